/*
 * A Windows Forms dialog that clears data from the configured database through
 * GlobalVar.sqlDataAccess.DeleteTable, either for one table picked from a list or for a fixed set
 * of eleven tables. On construction it builds its controls and then fills the table list, using
 * the list call that matches SystemParameters.DATABASETYPE. Both paths first ask a Yes/No
 * question, and nothing is deleted unless the user answers Yes. Each path reads the bool result of
 * DeleteTable to choose between an error message and a success message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro.ClassLibrary
{
    public class DataBaseTableClear : Form
    {
        public DataBaseTableClear()
        {
            // InitializeComponent must run first, because initial writes into txtDatabase and
            // cbxTableSelect, and those controls only exist after it.
            InitializeComponent();
            initial();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            Program.TRACKA("btnOK_Click");
            // The combo box uses DropDownList style, so its Text is empty only while no item is
            // selected.
            if (cbxTableSelect.Text == "")
            {
                FlexibleMessageBox.Show("Please select a table");
                return;
            }
            TableClear(cbxTableSelect.Text);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Shows the configured database name and loads the table names. Only "MSSQL" and "SQLITE"
        /// are recognised. Any other type shows an error, and because tables stays the new empty
        /// DataTable, the combo box stays empty.
        /// </summary>
        private void initial()
        {
            txtDatabase.Text = SystemSettings.SystemParameters.DATABASE;
            DataTable tables = new DataTable();
            if (SystemSettings.SystemParameters.DATABASETYPE == "MSSQL")
            {
                tables = GlobalVar.sqlDataAccess.listTables_MSSQL();
            }
            else if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
            {
                tables = GlobalVar.sqlDataAccess.listTables_SQLITE();           
            }
            else
            {
                FlexibleMessageBox.Show("[ERROR]\nSystemSettings.SystemParameters.DATABASETYPE = " + SystemSettings.SystemParameters.DATABASETYPE + " NOT FOUND");
            }
            // The first column of each returned row is taken as the table name; a null result from
            // the list call leaves the combo box empty.
            if (tables != null)
            {
                foreach (DataRow row in tables.Rows)
                {
                    cbxTableSelect.Items.Add(row[0].ToString());
                }
            }
        }
        /// <summary>
        /// Runs DeleteTable only after a Yes answer, and its bool result picks the message. Any
        /// exception is passed to Program.TRACKEX and no message box is shown.
        /// </summary>
        private void TableClear(string tablename)
        {
            try
            {
                
                if (FlexibleMessageBox.Show(GlobalVar.get_msg("清除資料庫除基本資料") + @":" + "\n\nTable = " + tablename + GlobalVar.get_msg("確定要執行嗎") + "?\n", GlobalVar.get_msg("清除資料庫除基本資料"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (!GlobalVar.sqlDataAccess.DeleteTable(tablename))
                    {
                        FlexibleMessageBox.Show("[ERROR]\nDelete " + tablename + " Table Fail\n");
                    }
                    else
                    {
                        FlexibleMessageBox.Show("[SUCCESS]\nClear " + tablename + " Table SUCCESSFULL");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }
        private void btnClearAllPath_Click(object sender, EventArgs e)
        {
            // Deletes eleven tables one after another. A failure only appends a line to strResult,
            // so every table is still attempted after an earlier one fails. The caption names the
            // tables that are left alone.
            if (FlexibleMessageBox.Show(
                    GlobalVar.get_msg("清除資料庫除基本資料")
                    + ":\n" + "\n"
                    + GlobalVar.get_msg("確定要執行嗎") +
                    "?\n",
                    GlobalVar.get_msg("清除資料庫除基本資料") + "Except CITYNAME, ROAD3, ROADA, VILLAGE, ID_INDEX, ID_INDEXITEM and SETUP tables\n",
                    MessageBoxButtons.YesNo)
                    == DialogResult.Yes)
            {
                string strResult = "";
                if (!GlobalVar.sqlDataAccess.DeleteTable("CONTROL_ID"))
                {
                    strResult += "Delete CONTROL_ID table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("CUSTOMER"))
                {
                    strResult += "Delete CUSTOMER table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("EMPLOYEE"))
                {
                    strResult += "Delete EMPLOYEE table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("LOGINDATA"))
                {
                    strResult += "Delete LOGINDATA table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("LOGINLIST"))
                {
                    strResult += "Delete LOGINLIST table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("PAT_INDEX"))
                {
                    strResult += "Delete PAT_INDEX table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("PATIENT"))
                {
                    strResult += "Delete PATIENT table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("PIC_DATA"))
                {
                    strResult += "Delete PIC_DATA table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("PIC_INDEX"))
                {
                    strResult += "Delete PIC_INDEX table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("REGIST"))
                {
                    strResult += "Delete REGIST table Fail\n";
                }
                if (!GlobalVar.sqlDataAccess.DeleteTable("ZIPLOG"))
                {
                    strResult += "Delete ZIPLOG table Fail\n";
                }
                // For example, if CUSTOMER and ZIPLOG fail, the error box lists those two lines
                // and the return skips the success message.
                if (strResult != "")
                {
                    FlexibleMessageBox.Show("[ERROR]\n" + strResult);
                    
                    return;
                }
                FlexibleMessageBox.Show("[SUCCESS]\nClear the Database SUCCESSFULL");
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

        /// <summary>
        /// Only btnClearAllPath, btnOK and btnCancel get Click handlers. btnServer and btnTable
        /// have none and serve as captions beside the text box and combo box.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.btnServer = new System.Windows.Forms.Button();
            this.btnTable = new System.Windows.Forms.Button();
            this.cbxTableSelect = new System.Windows.Forms.ComboBox();
            this.btnClearAllPath = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtDatabase
            // 
            this.txtDatabase.Enabled = false;
            this.txtDatabase.Location = new System.Drawing.Point(161, 23);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(178, 22);
            this.txtDatabase.TabIndex = 0;
            // 
            // btnServer
            // 
            this.btnServer.Location = new System.Drawing.Point(32, 23);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(94, 22);
            this.btnServer.TabIndex = 1;
            this.btnServer.Text = "資料庫名稱";
            this.btnServer.UseVisualStyleBackColor = true;
            // 
            // btnTable
            // 
            this.btnTable.Location = new System.Drawing.Point(32, 63);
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
            this.cbxTableSelect.Location = new System.Drawing.Point(161, 65);
            this.cbxTableSelect.Name = "cbxTableSelect";
            this.cbxTableSelect.Size = new System.Drawing.Size(178, 20);
            this.cbxTableSelect.TabIndex = 2;
            // 
            // btnClearAllPath
            // 
            this.btnClearAllPath.Location = new System.Drawing.Point(32, 115);
            this.btnClearAllPath.Name = "btnClearAllPath";
            this.btnClearAllPath.Size = new System.Drawing.Size(102, 37);
            this.btnClearAllPath.TabIndex = 1;
            this.btnClearAllPath.Text = "清除客製化資料";
            this.btnClearAllPath.UseVisualStyleBackColor = true;
            this.btnClearAllPath.Click += new System.EventHandler(this.btnClearAllPath_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(161, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 37);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(264, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 37);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Exit";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DataBaseTableClear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 188);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbxTableSelect);
            this.Controls.Add(this.btnClearAllPath);
            this.Controls.Add(this.btnTable);
            this.Controls.Add(this.btnServer);
            this.Controls.Add(this.txtDatabase);
            this.Name = "DataBaseTableClear";
            this.Text = "DataBaseTableClear";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Button btnServer;
        private System.Windows.Forms.Button btnTable;
        private System.Windows.Forms.ComboBox cbxTableSelect;
        private System.Windows.Forms.Button btnClearAllPath;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
