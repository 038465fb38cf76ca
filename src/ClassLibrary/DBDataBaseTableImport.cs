/*
 * Replaces the contents of one table in the configured server SQLite database with rows read from
 * a delimited text file. The constructor fills the table list, the database name and the delimiter
 * from system settings, and the file button sets the import path. OK checks that the file exists
 * and that a table is chosen before it calls TableImport. TableImport reads the file into a
 * DataTable and strips double quotes from every cell. It then deletes all existing rows and
 * inserts each file row by position, all in one transaction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using log4net;
using Ookii.Dialogs;
using System.IO;
using log4net.Repository.Hierarchy;

namespace ImagePro.ClassLibrary
{
    public partial class DBDataBaseTableImport : Form
    {
        public DBDataBaseTableImport()
        {
            // InitializeComponent must run before initial, because initial fills controls that it
            // creates.
            InitializeComponent();
            initial();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            Program.TRACKA();
            // File.Exists is false for a folder path, so the import path must name an existing
            // file.
            if (!File.Exists(txtImportFile.Text))
            {
                FlexibleMessageBox.Show("[ERROR] CANNOT find the Filename");
                return;
            }
            if (cbxTableSelect.Text == "")
            {
                FlexibleMessageBox.Show("Please select a table");
                return;
            }

            TableImport(cbxTableSelect.Text, txtImportFile.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Puts the chosen folder path into the import box; the browser always starts from the
        /// current directory.
        /// </summary>
        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            using (VistaFolderBrowserDialog dlg = new VistaFolderBrowserDialog())
            {
                dlg.Reset();
                dlg.SelectedPath = Directory.GetCurrentDirectory();
                dlg.Description = "DB資料庫表單目錄";
                DialogResult result = dlg.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    txtImportFile.Text = dlg.SelectedPath;
                }
            }
        }
        private void initial()
        {
            // Each row's "name" column from the shared table listing becomes one combo entry; a
            // null listing leaves the list empty.
            DataTable dt = GlobalVar.sqlDataAccess.listTables_SQLITE();
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    cbxTableSelect.Items.Add(row["name"].ToString());
                }
            }
            
            // The database box only displays the configured name; TableImport never reads it.
            txtDatabase.Text = SystemSettings.SystemParameters.DATABASE;

            //fileDelimiter
            txtFileDelimiter.Text = SystemSettings.SystemParameters.FileDelimiter;
        }


        /// <summary>
        /// Replaces every row of the table with the file's rows. The delete and the inserts commit
        /// together, so a failure partway leaves the table as it was.
        /// </summary>
        public void TableImport(string tablename, string filename)
        {
            try
            {
                DateTime dt1 = System.DateTime.Now;
                // There is no choice of source file: the target is built from the settings, so
                // SERVERPATH C:\data and DATABASE main give C:\data\main.db.
                string DataBasefilename = SystemSettings.SystemParameters.SERVERPATH + "\\" + SystemSettings.SystemParameters.DATABASE + ".db";
                string connectionString = "Data Source=" + DataBasefilename + ";Version=3;New=False;Compress=True;";
                // The delimiter box is read at import time, so edits made after the form opened
                // are used; a null or empty result goes to the CANNOT read message at the end.
                using (DataTable ddt = ReadDataFromCSVFile.GetDataTabletFromCSVFile(filename, txtFileDelimiter.Text))
                {
                    string ErrorMsg = "";

                    if (ddt != null && ddt.Rows.Count > 0)
                    {
                        // 20190522 clear all '"' in the ddt
                        foreach (System.Data.DataRow row in ddt.Rows)
                        {
                            foreach (System.Data.DataColumn column in ddt.Columns)
                            {
                                String strValue = row[column].ToString();
                                // Every double quote in every cell is removed, not only the
                                // enclosing ones, so both "abc" and ab"c become abc, and each cell
                                // is written back as a string.
                                row[column] = row[column].ToString().Replace("\"", "");
                            }
                        }

                        if (ddt != null)
                        { 
                            if (ddt.Rows.Count > 0)
                            {
                                try
                                {
                                    // The connection string passes through GlobalVar.UnixPath
                                    // before use, and the connection is disposed when the block
                                    // ends, including on an exception.
                                    using (SQLiteConnection conn = new SQLiteConnection(GlobalVar.UnixPath(connectionString)))
                                    {
                                        conn.Open();
                                        string quotedTable = "\"" + tablename.Replace("\"", "\"\"") + "\"";
                                        // WHERE 1 == 1 is true for every row, so the delete
                                        // empties the table; because it runs inside transaction
                                        // tr, nothing is removed unless the later Commit runs.
                                        string Deletecommand = "DELETE FROM " + quotedTable + " WHERE 1 == 1";

                                        //clear the table
                                        using (System.Data.SQLite.SQLiteTransaction tr = conn.BeginTransaction())
                                        {
                                            System.Console.WriteLine("TableImport delete command = " + Deletecommand);
                                            using (System.Data.SQLite.SQLiteCommand Delinsertsql = new System.Data.SQLite.SQLiteCommand(Deletecommand, conn, tr))
                                            {
                                                Delinsertsql.ExecuteNonQuery();
                                            }



                                            // The rows commit with the delete, so a failing row
                                            // rolls the whole import back.
                                            for (int i = 0; i < ddt.Rows.Count; i++)
                                            {
                                                //The insert sql command
                                                string command = "INSERT INTO " + quotedTable + " VALUES (";
                                                // Values are bound by position, not by column name,
                                                // so the file's column count and order must match
                                                // the table's; for three columns the command is
                                                // INSERT INTO "t" VALUES (@p0, @p1, @p2).
                                                command = command + "@p0";
                                                for (int j = 1; j < ddt.Columns.Count; j++)                                         
                                                {                                                  
                                                    command = command + ", @p" + j;
                                                }
                                                
                                                command = command + ")";
                                                using (System.Data.SQLite.SQLiteCommand insertsql = new System.Data.SQLite.SQLiteCommand(command, conn, tr))
                                                {
                                                    for (int j = 0; j < ddt.Columns.Count; j++)
                                                    {
                                                        // Every value is bound as a string, so the column's
                                                        // SQLite affinity decides how it is stored; a file
                                                        // with more or fewer columns than the table makes
                                                        // the insert fail.
                                                        insertsql.Parameters.AddWithValue("@p" + j, ddt.Rows[i][j].ToString());
                                                    }
                                                    insertsql.ExecuteNonQuery();
                                                }
                                            }
                                            // Commit runs only after the last row is inserted;
                                            // leaving the using block without it disposes the
                                            // transaction uncommitted.
                                            tr.Commit();
                                        }

                                        conn.Close();
                                    }
                                }
                                catch (Exception ee)
                                {
                                    // A failure shows this message and, because ErrorMsg is now
                                    // non-empty, the CANNOT Write message below as well, so the
                                    // user sees two dialogs.
                                    Program.TRACKEX(ee);
                                    ErrorMsg = ErrorMsg + "\nTableImport - tablename = " + tablename + " IMPORT FAIL\n";
                                    FlexibleMessageBox.Show("[ERROR]TableImport\nTable = " + tablename + " IMPORT FAIL\nTake Time = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString() + " sec.");
                                }

                            }
                            else
                            {
                                System.Console.WriteLine("[WARNING]TableImport - tablename = " + tablename + " NO DATA, SKIP\n");
                            }                        
                        }
                        else
                        {
                            FlexibleMessageBox.Show("[ERROR]TableImport\nTable = " + tablename + " READ FAIL\nTake Time = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString() + " sec.");
                            ErrorMsg = ErrorMsg + "Table = " + tablename + " READ FAIL\n";
                        }

                        // Success is judged only by ErrorMsg staying empty, which holds when the
                        // delete, every insert and the commit all complete.
                        if (ErrorMsg == "")
                        {
                            FlexibleMessageBox.Show("TableImport\nTable = " + tablename + "\nfilename = " + filename + "\nis success");
                        }
                        else
                            FlexibleMessageBox.Show("[ERROR]TableImport\nCANNOT Write into Server by the " + filename + " Import File, \nTake Time = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString() + " sec.");
                    }
                    else
                    {
                        FlexibleMessageBox.Show("[ERROR]TableImport\nCANNOT read the " + filename + " Import File, \nTake Time = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString() + " sec.");
                    }
                }
            }
            catch (Exception ee)
            {
                // Exceptions outside the database block, such as one thrown while reading the
                // file, are only logged, and no message is shown.
                Program.TRACKEX(ee);
            }
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            try {
                // The dialog starts in the current directory and shows .csv and .txt files first;
                // cancelling leaves the import path unchanged.
                using (OpenFileDialog OpenFileDialog1 = new OpenFileDialog())
                {
                    OpenFileDialog1.Filter = "csv/txt files (*.csv; *.txt)|*.csv;*.txt|All files (*.*)|*.*";
                   
                    OpenFileDialog1.FilterIndex = 1;
                    OpenFileDialog1.RestoreDirectory = true;
                    OpenFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();

                    if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txtImportFile.Text = OpenFileDialog1.FileName;
                    }
                }
            }
            catch (ObjectDisposedException oe)
            {
                // An ObjectDisposedException is logged with its own label; any other exception is
                // logged by the general handler below.
                Program.TRACKEX("ObjectDisposedException", oe);
            }
            catch (Exception ee)
            {
                Program.TRACKEX(ee);
            }
        }
        
    }
}
