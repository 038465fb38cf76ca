/*
 * A Windows Forms dialog that exports one database table to a delimited text file in a chosen
 * folder. On construction it fills the table list from listTables_MSSQL, then loads the database
 * name and delimiter from SystemParameters. The save folder starts as the current directory and
 * can be changed through a folder browser. OK checks the folder and the selection, then
 * TableExport reads the whole table with QueryDataTable and writes it out. The final message
 * reports the file path and the elapsed seconds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ImagePro.ClassLibrary
{
    public class DataBaseTableExport : Form
    {
        public DataBaseTableExport()
        {
            InitializeComponent();
            initial();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            Program.TRACKA("btnOK_Click");
            // The folder is checked before the table, so a bad path is reported even when no table
            // is selected.
            if (!GlobalVar.DirectoryFileExists(txtSavePath.Text))
            {
                FlexibleMessageBox.Show("[ERROR] CANNOT find the save path");
                return;
            }
            if (cbxTableSelect.Text == "")
            {
                FlexibleMessageBox.Show("Please select a table");
                return;
            }
            TableExport(cbxTableSelect.Text);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            // The browser opens at the current path, and txtSavePath changes only when the user
            // confirms with OK.
            using (Ookii.Dialogs.VistaFolderBrowserDialog dlg = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                dlg.Reset();
                dlg.SelectedPath = txtSavePath.Text;
                dlg.Description = "資料庫表單目錄";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtSavePath.Text = dlg.SelectedPath;
                }
            }
        }
        private void initial()
        {
            DataTable tables= GlobalVar.sqlDataAccess.listTables_MSSQL();
            if (tables != null)
            {
                foreach(DataRow row in tables.Rows)
                {
                    cbxTableSelect.Items.Add(row[0].ToString());
                }
            }
            txtDatabase.Text = SystemSettings.SystemParameters.DATABASE;
            txtFileDelimiter.Text = SystemSettings.SystemParameters.FileDelimiter;
            txtSavePath.Text = Directory.GetCurrentDirectory(); //用應用程式啟動目錄為目標路徑
        }
        /// <summary>
        /// Writes a header line of quoted column names, then one line per data row, using the
        /// delimiter currently typed in txtFileDelimiter. Exceptions go to Program.TRACKEX and no
        /// message is shown.
        /// </summary>
        private void TableExport(string tablename)
        {
            try
            {
                DateTime TestTime = DateTime.Now;
                using (DataTable ContentDT = GlobalVar.sqlDataAccess.QueryDataTable(tablename))
                {
                    // A table with zero rows is reported as unreadable and no file is created.
                    if (ContentDT.Rows.Count > 0)
                    {
                        // Produces a name such as PATIENT_yyyyMMddHHmmss(out).csv in the save
                        // folder. The second StreamWriter argument, true, opens the file for
                        // appending, so an existing file with that name is extended rather than
                        // replaced.
                        string CSVResultPath = txtSavePath.Text + "\\" + tablename + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "(out).csv";
                        StreamWriter writer = new StreamWriter(CSVResultPath, true);
                        int colCount = ContentDT.Columns.Count;
                        string strDelimiter = txtFileDelimiter.Text;
                        // The delimiter goes between columns but not after the last one, so three
                        // columns with ";" give "A";"B";"C".
                        for (int i = 0; i < colCount; i++)
                        {
                            writer.Write("\"" + ContentDT.Columns[i]?.ToString() + "\"");
                            if (i < colCount - 1)
                            {
                                writer.Write(strDelimiter);
                            }
                        }
                        writer.Write(writer.NewLine);

                        foreach (DataRow row in ContentDT.Rows)
                        {
                            for (int i = 0; i < colCount; i++)
                            {
                                // A DBNull value writes nothing between the delimiters, while an
                                // empty string writes "". Embedded quotes are doubled, so He said
                                // "hi" is written as "He said ""hi""".
                                if (!Convert.IsDBNull(row[i]))
                                {
                                    writer.Write("\"" + row[i].ToString().Replace("\"", "\"\"") + "\"");
                                }
                                if (i < colCount - 1)
                                {
                                    writer.Write(strDelimiter);
                                }
                            }
                            writer.Write(writer.NewLine);
                        }
                        // Close flushes the file before the message reports that the export is
                        // done.
                        writer.Close();
                        FlexibleMessageBox.Show(
                                "Server : " + txtDatabase.Text 
                                + "\nTable : " + tablename
                                + "\nExport to " + CSVResultPath + " is Done, "
                                + "\nTake Time = " + DateTime.Now.Subtract(TestTime).TotalSeconds.ToString() + " sec.");
                    }
                    else
                    {
                        FlexibleMessageBox.Show("[ERROR]CANNOT read the " + tablename +" Table, \nTake Time = " + DateTime.Now.Subtract(TestTime).TotalSeconds.ToString() + " sec.");

                    }
                }
            }
            catch(Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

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
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.btnServer = new System.Windows.Forms.Button();
            this.btnTable = new System.Windows.Forms.Button();
            this.cbxTableSelect = new System.Windows.Forms.ComboBox();
            this.btnSavePath = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelectSavePath = new System.Windows.Forms.Button();
            this.txtSavePath = new System.Windows.Forms.TextBox();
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
            // btnSavePath
            // 
            this.btnSavePath.Location = new System.Drawing.Point(51, 105);
            this.btnSavePath.Name = "btnSavePath";
            this.btnSavePath.Size = new System.Drawing.Size(94, 22);
            this.btnSavePath.TabIndex = 1;
            this.btnSavePath.Text = "儲存目錄";
            this.btnSavePath.UseVisualStyleBackColor = true;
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
            // btnSelectSavePath
            // 
            this.btnSelectSavePath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnSelectSavePath.Location = new System.Drawing.Point(483, 105);
            this.btnSelectSavePath.Name = "btnSelectSavePath";
            this.btnSelectSavePath.Size = new System.Drawing.Size(30, 22);
            this.btnSelectSavePath.TabIndex = 4;
            this.btnSelectSavePath.UseVisualStyleBackColor = true;
            this.btnSelectSavePath.Click += new System.EventHandler(this.btnSelectSavePath_Click);
            // 
            // txtSavePath
            // 
            this.txtSavePath.Enabled = false;
            this.txtSavePath.Location = new System.Drawing.Point(180, 105);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new System.Drawing.Size(297, 22);
            this.txtSavePath.TabIndex = 0;
            // 
            // btnFileDelimiter
            // 
            this.btnFileDelimiter.Location = new System.Drawing.Point(383, 64);
            this.btnFileDelimiter.Name = "btnFileDelimiter";
            this.btnFileDelimiter.Size = new System.Drawing.Size(94, 22);
            this.btnFileDelimiter.TabIndex = 1;
            this.btnFileDelimiter.Text = "表單間隔符號";
            this.btnFileDelimiter.UseVisualStyleBackColor = true;
            // 
            // txtFileDelimiter
            // 
            this.txtFileDelimiter.Location = new System.Drawing.Point(483, 64);
            this.txtFileDelimiter.Name = "txtFileDelimiter";
            this.txtFileDelimiter.Size = new System.Drawing.Size(30, 22);
            this.txtFileDelimiter.TabIndex = 0;
            // 
            // DataBaseTableExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 214);
            this.Controls.Add(this.btnSelectSavePath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbxTableSelect);
            this.Controls.Add(this.btnSavePath);
            this.Controls.Add(this.btnFileDelimiter);
            this.Controls.Add(this.btnTable);
            this.Controls.Add(this.btnServer);
            this.Controls.Add(this.txtFileDelimiter);
            this.Controls.Add(this.txtSavePath);
            this.Controls.Add(this.txtDatabase);
            this.Name = "DataBaseTableExport";
            this.Text = "DataBaseTableExport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Button btnServer;
        private System.Windows.Forms.Button btnTable;
        private System.Windows.Forms.ComboBox cbxTableSelect;
        private System.Windows.Forms.Button btnSavePath;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelectSavePath;
        private System.Windows.Forms.TextBox txtSavePath;
        private System.Windows.Forms.Button btnFileDelimiter;
        private System.Windows.Forms.TextBox txtFileDelimiter;
    }
}
