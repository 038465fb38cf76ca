namespace ImagePro
{
    partial class ParameterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTool = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnFirst = new System.Windows.Forms.ToolStripButton();
            this.btnPrevious = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnLast = new System.Windows.Forms.ToolStripButton();
            this.btnUpdate = new System.Windows.Forms.ToolStripButton();
            this.btnInsert = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.btnlabel1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.grdGroups = new System.Windows.Forms.DataGridView();
            this.ColGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.grdItems = new System.Windows.Forms.DataGridView();
            this.ColCName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColGroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBeginDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelectSavePath = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCMEMO = new System.Windows.Forms.TextBox();
            this.txtGROUP_ID = new System.Windows.Forms.TextBox();
            this.txtDATA = new System.Windows.Forms.TextBox();
            this.txtCNAME = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            this.pnlTool.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGroups)).BeginInit();
            this.pnlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlTool);
            this.pnlTop.Controls.Add(this.pnlTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(4);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1161, 64);
            this.pnlTop.TabIndex = 3;
            // 
            // pnlTool
            // 
            this.pnlTool.Controls.Add(this.toolStrip2);
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTool.Location = new System.Drawing.Point(110, 0);
            this.pnlTool.Margin = new System.Windows.Forms.Padding(4);
            this.pnlTool.Name = "pnlTool";
            this.pnlTool.Size = new System.Drawing.Size(1051, 64);
            this.pnlTool.TabIndex = 2;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFirst,
            this.btnPrevious,
            this.btnNext,
            this.btnLast,
            this.btnUpdate,
            this.btnInsert,
            this.btnDelete,
            this.btnExit,
            this.btnCancel,
            this.btnSave,
            this.btnSearch});
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1051, 58);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 5;
            this.toolStrip2.Text = "測試";
            // 
            // btnFirst
            // 
            this.btnFirst.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnFirst.Image = global::ImagePro.Properties.Resources._33_Top_32;
            this.btnFirst.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFirst.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(43, 55);
            this.btnFirst.Text = "首筆";
            this.btnFirst.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFirst.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnPrevious.Image = global::ImagePro.Properties.Resources._33_Prev_32;
            this.btnPrevious.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(43, 55);
            this.btnPrevious.Text = "上筆";
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click_1);
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnNext.Image = global::ImagePro.Properties.Resources._33_Next_32;
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(43, 55);
            this.btnNext.Text = "下筆";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnLast.Image = global::ImagePro.Properties.Resources._33_End_32;
            this.btnLast.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLast.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(43, 55);
            this.btnLast.Text = "末筆";
            this.btnLast.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnUpdate.Image = global::ImagePro.Properties.Resources._33_Edit_32;
            this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(43, 55);
            this.btnUpdate.Text = "修改";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnInsert.Image = global::ImagePro.Properties.Resources._33_Add_32;
            this.btnInsert.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(43, 56);
            this.btnInsert.Text = "新增";
            this.btnInsert.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnInsert.Visible = false;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnDelete.Image = global::ImagePro.Properties.Resources._33_Delete_32;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(43, 56);
            this.btnDelete.Text = "刪除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnExit.Image = global::ImagePro.Properties.Resources._33_Exit_32;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(43, 55);
            this.btnExit.Text = "離開";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnCancel.Image = global::ImagePro.Properties.Resources._33_Cancel_32;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(43, 55);
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnSave.Image = global::ImagePro.Properties.Resources._33_Save_32;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(43, 55);
            this.btnSave.Text = "存檔";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("微軟正黑體", 11F);
            this.btnSearch.Image = global::ImagePro.Properties.Resources._33_Search_32;
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(43, 56);
            this.btnSearch.Text = "尋找";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSearch.Visible = false;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.btnlabel1);
            this.pnlTitle.Controls.Add(this.label1);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(4);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(110, 64);
            this.pnlTitle.TabIndex = 1;
            // 
            // btnlabel1
            // 
            this.btnlabel1.Location = new System.Drawing.Point(0, 0);
            this.btnlabel1.Name = "btnlabel1";
            this.btnlabel1.Size = new System.Drawing.Size(110, 64);
            this.btnlabel1.TabIndex = 1;
            this.btnlabel1.Text = "參數設定";
            this.btnlabel1.UseCompatibleTextRendering = true;
            this.btnlabel1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新細明體", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "參數設定";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.grdGroups);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 64);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(205, 627);
            this.pnlLeft.TabIndex = 4;
            // 
            // grdGroups
            // 
            this.grdGroups.AllowUserToResizeRows = false;
            this.grdGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColGroup});
            this.grdGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGroups.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdGroups.Location = new System.Drawing.Point(0, 0);
            this.grdGroups.Name = "grdGroups";
            this.grdGroups.RowTemplate.Height = 24;
            this.grdGroups.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdGroups.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdGroups.Size = new System.Drawing.Size(205, 627);
            this.grdGroups.TabIndex = 0;
            this.grdGroups.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdGroups_CellClick);
            this.grdGroups.SelectionChanged += new System.EventHandler(this.grdGroups_SelectionChanged);
            // 
            // ColGroup
            // 
            this.ColGroup.DataPropertyName = "GROUP_ID";
            this.ColGroup.HeaderText = "群組名稱";
            this.ColGroup.Name = "ColGroup";
            this.ColGroup.Width = 150;
            // 
            // pnlBody
            // 
            this.pnlBody.AutoScroll = true;
            this.pnlBody.Controls.Add(this.grdItems);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 165);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(956, 462);
            this.pnlBody.TabIndex = 5;
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToResizeRows = false;
            this.grdItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCName,
            this.ColData,
            this.ColGroupID,
            this.ColCMemo,
            this.ColBeginDate,
            this.ColEndDate});
            this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdItems.Location = new System.Drawing.Point(0, 0);
            this.grdItems.MultiSelect = false;
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowTemplate.Height = 24;
            this.grdItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new System.Drawing.Size(956, 462);
            this.grdItems.TabIndex = 0;
            this.grdItems.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdItems_CellClick);
            // 
            // ColCName
            // 
            this.ColCName.DataPropertyName = "CNAME";
            this.ColCName.HeaderText = "名稱";
            this.ColCName.MinimumWidth = 100;
            this.ColCName.Name = "ColCName";
            this.ColCName.ReadOnly = true;
            this.ColCName.Width = 180;
            // 
            // ColData
            // 
            this.ColData.DataPropertyName = "DATA";
            this.ColData.HeaderText = "資料值";
            this.ColData.MinimumWidth = 150;
            this.ColData.Name = "ColData";
            this.ColData.ReadOnly = true;
            this.ColData.Width = 200;
            // 
            // ColGroupID
            // 
            this.ColGroupID.DataPropertyName = "GROUP_ID";
            this.ColGroupID.HeaderText = "群組名稱";
            this.ColGroupID.MinimumWidth = 100;
            this.ColGroupID.Name = "ColGroupID";
            this.ColGroupID.ReadOnly = true;
            this.ColGroupID.Width = 150;
            // 
            // ColCMemo
            // 
            this.ColCMemo.DataPropertyName = "CMEMO";
            this.ColCMemo.HeaderText = "備註";
            this.ColCMemo.MinimumWidth = 250;
            this.ColCMemo.Name = "ColCMemo";
            this.ColCMemo.ReadOnly = true;
            this.ColCMemo.Width = 300;
            // 
            // ColBeginDate
            // 
            this.ColBeginDate.DataPropertyName = "BEGDATE";
            this.ColBeginDate.HeaderText = "開始日期";
            this.ColBeginDate.MinimumWidth = 90;
            this.ColBeginDate.Name = "ColBeginDate";
            this.ColBeginDate.ReadOnly = true;
            this.ColBeginDate.Visible = false;
            // 
            // ColEndDate
            // 
            this.ColEndDate.DataPropertyName = "ENDDATE";
            this.ColEndDate.HeaderText = "結束日期";
            this.ColEndDate.MinimumWidth = 90;
            this.ColEndDate.Name = "ColEndDate";
            this.ColEndDate.ReadOnly = true;
            this.ColEndDate.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectFile);
            this.panel1.Controls.Add(this.btnSelectSavePath);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtCMEMO);
            this.panel1.Controls.Add(this.txtGROUP_ID);
            this.panel1.Controls.Add(this.txtDATA);
            this.panel1.Controls.Add(this.txtCNAME);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(956, 165);
            this.panel1.TabIndex = 0;
            // 
            // btnSelectSavePath
            // 
            this.btnSelectSavePath.Enabled = false;
            this.btnSelectSavePath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnSelectSavePath.Location = new System.Drawing.Point(523, 49);
            this.btnSelectSavePath.Name = "btnSelectSavePath";
            this.btnSelectSavePath.Size = new System.Drawing.Size(30, 27);
            this.btnSelectSavePath.TabIndex = 23;
            this.btnSelectSavePath.UseVisualStyleBackColor = true;
            this.btnSelectSavePath.Click += new System.EventHandler(this.btnSelectSavePath_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 23);
            this.label3.TabIndex = 21;
            this.label3.Text = "名稱";
            this.label3.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 23);
            this.label2.TabIndex = 20;
            this.label2.Text = "資料值";
            this.label2.UseCompatibleTextRendering = true;
            // 
            // txtCMEMO
            // 
            this.txtCMEMO.Location = new System.Drawing.Point(116, 118);
            this.txtCMEMO.Name = "txtCMEMO";
            this.txtCMEMO.Size = new System.Drawing.Size(401, 25);
            this.txtCMEMO.TabIndex = 19;
            // 
            // txtGROUP_ID
            // 
            this.txtGROUP_ID.Location = new System.Drawing.Point(116, 84);
            this.txtGROUP_ID.Name = "txtGROUP_ID";
            this.txtGROUP_ID.ReadOnly = true;
            this.txtGROUP_ID.Size = new System.Drawing.Size(147, 25);
            this.txtGROUP_ID.TabIndex = 18;
            // 
            // txtDATA
            // 
            this.txtDATA.Location = new System.Drawing.Point(116, 50);
            this.txtDATA.Name = "txtDATA";
            this.txtDATA.Size = new System.Drawing.Size(401, 25);
            this.txtDATA.TabIndex = 17;
            // 
            // txtCNAME
            // 
            this.txtCNAME.Location = new System.Drawing.Point(116, 16);
            this.txtCNAME.Name = "txtCNAME";
            this.txtCNAME.Size = new System.Drawing.Size(401, 25);
            this.txtCNAME.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("新細明體", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(564, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(197, 23);
            this.label6.TabIndex = 15;
            this.label6.Text = "紅色字體表示與ini 檔案不同";
            this.label6.UseCompatibleTextRendering = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 23);
            this.label5.TabIndex = 15;
            this.label5.Text = "群組名稱";
            this.label5.UseCompatibleTextRendering = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 23);
            this.label4.TabIndex = 14;
            this.label4.Text = "備註";
            this.label4.UseCompatibleTextRendering = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlBody);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(205, 64);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(956, 627);
            this.panel2.TabIndex = 22;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Enabled = false;
            this.btnSelectFile.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnSelectFile.Location = new System.Drawing.Point(564, 49);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(30, 27);
            this.btnSelectFile.TabIndex = 23;
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(600, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 20);
            this.label7.TabIndex = 20;
            this.label7.Text = "(file)";
            this.label7.UseCompatibleTextRendering = true;
            // 
            // ParameterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1161, 691);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("新細明體", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "參數設定";
            this.Load += new System.EventHandler(this.ParameterForm_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTool.ResumeLayout(false);
            this.pnlTool.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGroups)).EndInit();
            this.pnlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlTool;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.DataGridView grdGroups;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.DataGridView grdItems;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCMEMO;
        private System.Windows.Forms.TextBox txtGROUP_ID;
        private System.Windows.Forms.TextBox txtDATA;
        private System.Windows.Forms.TextBox txtCNAME;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnFirst;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnLast;
        private System.Windows.Forms.ToolStripButton btnInsert;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnUpdate;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColGroup;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnlabel1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnSelectSavePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColGroupID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBeginDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEndDate;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label7;
    }
}
