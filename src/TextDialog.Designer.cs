namespace ImagePro
{
    partial class TextDialog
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
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextDialog));
            this.txtTheText = new System.Windows.Forms.TextBox();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.ckbSelect = new System.Windows.Forms.CheckBox();
            this.ArrowClass = new System.Windows.Forms.ListView();
            this.ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ArrowContent = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnFont = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtTheText
            // 
            this.txtTheText.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtTheText.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtTheText.Location = new System.Drawing.Point(12, 4);
            this.txtTheText.Multiline = true;
            this.txtTheText.Name = "txtTheText";
            this.txtTheText.Size = new System.Drawing.Size(332, 66);
            this.txtTheText.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(405, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "確定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(471, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "離開";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClear.Location = new System.Drawing.Point(350, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(49, 32);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // ckbSelect
            // 
            this.ckbSelect.AutoSize = true;
            this.ckbSelect.Location = new System.Drawing.Point(351, 42);
            this.ckbSelect.Name = "ckbSelect";
            this.ckbSelect.Size = new System.Drawing.Size(48, 16);
            this.ckbSelect.TabIndex = 6;
            this.ckbSelect.Text = "複選";
            this.ckbSelect.UseVisualStyleBackColor = true;
            this.ckbSelect.Visible = false;
            // 
            // ArrowClass
            // 
            this.ArrowClass.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader});
            this.ArrowClass.LabelEdit = true;
            this.ArrowClass.Location = new System.Drawing.Point(12, 76);
            this.ArrowClass.Name = "ArrowClass";
            this.ArrowClass.Size = new System.Drawing.Size(239, 266);
            this.ArrowClass.TabIndex = 7;
            this.ArrowClass.UseCompatibleStateImageBehavior = false;
            this.ArrowClass.View = System.Windows.Forms.View.Details;
            this.ArrowClass.SelectedIndexChanged += new System.EventHandler(this.ArrowClass_SelectedIndexChanged);
            this.ArrowClass.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ArrowClass_MouseDoubleClick);
            // 
            // ColumnHeader
            // 
            this.ColumnHeader.Text = "標記選擇作業";
            this.ColumnHeader.Width = 231;
            // 
            // ArrowContent
            // 
            this.ArrowContent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.ArrowContent.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.ArrowContent.LabelEdit = true;
            this.ArrowContent.Location = new System.Drawing.Point(273, 77);
            this.ArrowContent.Name = "ArrowContent";
            this.ArrowContent.Size = new System.Drawing.Size(254, 266);
            this.ArrowContent.TabIndex = 8;
            this.ArrowContent.UseCompatibleStateImageBehavior = false;
            this.ArrowContent.View = System.Windows.Forms.View.Details;
            this.ArrowContent.DoubleClick += new System.EventHandler(this.ArrowContent_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "標記內容";
            this.columnHeader1.Width = 246;
            // 
            // btnFont
            // 
            this.btnFont.Image = ((System.Drawing.Image)(resources.GetObject("btnFont.Image")));
            this.btnFont.Location = new System.Drawing.Point(405, 42);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(122, 28);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "Text Font";
            this.btnFont.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // TextDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(531, 356);
            this.Controls.Add(this.ArrowContent);
            this.Controls.Add(this.ArrowClass);
            this.Controls.Add(this.ckbSelect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.txtTheText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TextDialog";
            this.Opacity = 0.9D;
            this.ShowInTaskbar = false;
            this.Text = "標記選擇作業";
            this.Load += new System.EventHandler(this.TextDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtTheText;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.FontDialog dlgFont;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox ckbSelect;
        private System.Windows.Forms.ListView ArrowClass;
        private System.Windows.Forms.ColumnHeader ColumnHeader;
        private System.Windows.Forms.ListView ArrowContent;
        private System.Windows.Forms.ColumnHeader columnHeader1;
    }
}
