namespace ImagePro.ClassLibrary
{
    partial class DataBaseTableImport
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.btnServer = new System.Windows.Forms.Button();
            this.btnTable = new System.Windows.Forms.Button();
            this.cbxTableSelect = new System.Windows.Forms.ComboBox();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.txtImportFile = new System.Windows.Forms.TextBox();
            this.btnFileDelimiter = new System.Windows.Forms.Button();
            this.txtFileDelimiter = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtDatabase
            // 
            this.txtDatabase.Enabled = false;
            this.txtDatabase.Location = new System.Drawing.Point(180, 24);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(164, 22);
            this.txtDatabase.TabIndex = 0;
            // 
            // btnServer
            // 
            this.btnServer.Location = new System.Drawing.Point(51, 24);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(94, 22);
            this.btnServer.TabIndex = 1;
            this.btnServer.Text = "資料庫名稱";
            this.btnServer.UseVisualStyleBackColor = true;
            // 
            // btnTable
            // 
            this.btnTable.Location = new System.Drawing.Point(51, 64);
            this.btnTable.Name = "btnTable";
            this.btnTable.Size = new System.Drawing.Size(94, 22);
            this.btnTable.TabIndex = 1;
            this.btnTable.Text = "表單名稱";
            this.btnTable.UseVisualStyleBackColor = true;
            // 
            // cbxTableSelect
            // 
            this.cbxTableSelect.AllowDrop = true;
            this.cbxTableSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTableSelect.FormattingEnabled = true;
            this.cbxTableSelect.Location = new System.Drawing.Point(180, 66);
            this.cbxTableSelect.Name = "cbxTableSelect";
            this.cbxTableSelect.Size = new System.Drawing.Size(164, 20);
            this.cbxTableSelect.TabIndex = 2;
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Location = new System.Drawing.Point(51, 105);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new System.Drawing.Size(94, 22);
            this.btnSaveFile.TabIndex = 1;
            this.btnSaveFile.Text = "匯入檔案";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(83, 161);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 37);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(245, 161);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 37);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnSelectFile.Location = new System.Drawing.Point(483, 105);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(30, 22);
            this.btnSelectFile.TabIndex = 4;
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // txtImportFile
            // 
            this.txtImportFile.Enabled = false;
            this.txtImportFile.Location = new System.Drawing.Point(180, 105);
            this.txtImportFile.Name = "txtImportFile";
            this.txtImportFile.Size = new System.Drawing.Size(297, 22);
            this.txtImportFile.TabIndex = 0;
            // 
            // btnFileDelimiter
            // 
            this.btnFileDelimiter.Location = new System.Drawing.Point(383, 66);
            this.btnFileDelimiter.Name = "btnFileDelimiter";
            this.btnFileDelimiter.Size = new System.Drawing.Size(94, 22);
            this.btnFileDelimiter.TabIndex = 6;
            this.btnFileDelimiter.Text = "表單間隔符號";
            this.btnFileDelimiter.UseVisualStyleBackColor = true;
            // 
            // txtFileDelimiter
            // 
            this.txtFileDelimiter.Location = new System.Drawing.Point(483, 66);
            this.txtFileDelimiter.Name = "txtFileDelimiter";
            this.txtFileDelimiter.Size = new System.Drawing.Size(30, 22);
            this.txtFileDelimiter.TabIndex = 5;
            // 
            // DataBaseTableImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 214);
            this.Controls.Add(this.btnFileDelimiter);
            this.Controls.Add(this.txtFileDelimiter);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbxTableSelect);
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.btnTable);
            this.Controls.Add(this.btnServer);
            this.Controls.Add(this.txtImportFile);
            this.Controls.Add(this.txtDatabase);
            this.Name = "DataBaseTableImport";
            this.Text = "DataBaseTableImport";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Button btnServer;
        private System.Windows.Forms.Button btnTable;
        private System.Windows.Forms.ComboBox cbxTableSelect;
        private System.Windows.Forms.Button btnSaveFile;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.TextBox txtImportFile;
        private System.Windows.Forms.Button btnFileDelimiter;
        private System.Windows.Forms.TextBox txtFileDelimiter;
    }
}
