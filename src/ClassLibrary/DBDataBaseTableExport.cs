/*
 * Exports one table of an SQLite database file to a delimited text file from a Windows form. The
 * constructor fills the table list and the default values from system settings, and the file
 * button can switch to another .db file and add its tables to the list. OK checks the save folder
 * and the table choice, then hands the table name to TableExport, which queries every row and
 * writes a header line plus one line per row. OpenConnection and Manipulate are public helpers:
 * one opens a connection to a given file, the other runs one statement inside a transaction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using Ookii.Dialogs;
using System.IO;
using log4net;
using log4net.Repository.Hierarchy;

namespace ImagePro.ClassLibrary
{
    public partial class DBDataBaseTableExport : Form
    {
        public DBDataBaseTableExport()
        {
            // InitializeComponent must run before initial, because initial writes into the combo
            // box and text boxes that it creates.
            InitializeComponent();
            initial();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both checks must pass before anything is exported; each failure shows a message and
            // leaves the form open so the user can correct it.
            Program.TRACKA();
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
            using (VistaFolderBrowserDialog dlg = new VistaFolderBrowserDialog())
            {
                dlg.Reset();
                dlg.SelectedPath = txtSavePath.Text;
                dlg.Description = "DB資料庫表單目錄";
                DialogResult result = dlg.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    txtSavePath.Text = dlg.SelectedPath;
                }
            }
        }
        private void initial()
        {
            // Table names come from the shared data-access object's SQLite table listing; a null
            // result leaves the list empty, and each row's "name" column becomes one entry.
            DataTable dt = GlobalVar.sqlDataAccess.listTables_SQLITE();
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    cbxTableSelect.Items.Add(row["name"].ToString());
                }
            }
            // The database box starts as the configured database name, and TableExport compares
            // the box against that name to pick its source file.
            txtSavePath.Text = Directory.GetCurrentDirectory();
            txtDatabase.Text = SystemSettings.SystemParameters.DATABASE;

            //fileDelimiter
            txtFileDelimiter.Text = SystemSettings.SystemParameters.FileDelimiter;
        }

        /// <summary>
        /// Function : TableExport(string tablename)
        /// Abstract : DataBase export
        /// </summary>
        private void TableExport(string tablename)
        {
            try
            {
                DateTime dt1 = System.DateTime.Now;
                // Inner double quotes are doubled and the name is wrapped in double quotes, so a
                // name such as my"t becomes "my""t" and is read as one identifier.
                String sqlCommand = "SELECT * FROM \"" + tablename.Replace("\"", "\"\"") + "\"";
                // The source is the file chosen with the file button, else SERVERPATH\DATABASE.db.
                String DataBasefilename = txtDatabase.Text != SystemSettings.SystemParameters.DATABASE ? txtDatabase.Text : SystemSettings.SystemParameters.SERVERPATH + "\\" + SystemSettings.SystemParameters.DATABASE + ".db";
                String connectionString = "Data Source=" + DataBasefilename + ";Version=3;New=False;Compress=True;";
                using (DataTable DDT = GlobalVar.sqlDataAccess.Query_SQLITE(connectionString, sqlCommand))
                {
                    // A null result returns without any message, while a result with no rows is
                    // reported below as a read error.
                    if (DDT == null) { return; }
                    if (DDT.Rows.Count > 0)
                    {
                        // The name carries a timestamp to the second, so table Items exported at
                        // 14:05:09 gives Items_<yyyyMMdd>140509(out).csv; the writer opens in
                        // append mode, so a second export of the same table within the same second
                        // adds to the same file.
                        String exportfilename = txtSavePath.Text + "\\" + tablename + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "(out).csv";
                        StreamWriter exportesw = new StreamWriter(exportfilename, true);
                        //Write Header
                        int iCount = DDT.Columns.Count;
                        string fileDelimiter = txtFileDelimiter.Text;

                        for (int i = 0; i < iCount; i++)
                        {
                            exportesw.Write("\"" + DDT.Columns[i]?.ToString() + "\"");
                            // The delimiter goes only between fields, so a three-column table
                            // yields name1, delimiter, name2, delimiter, name3, with none at the
                            // end of the line.
                            if (i < iCount - 1) exportesw.Write(fileDelimiter);
                        }
                        exportesw.Write(exportesw.NewLine);

                        foreach (DataRow row in DDT.Rows)
                        {
                            // A DBNull cell writes nothing but still gets its delimiter, so with a
                            // comma delimiter the row ("x", null, a"b) becomes "x",,"a""b";
                            // non-null values have their inner quotes doubled.
                            for (int j = 0; j < iCount; j++)
                            {
                                // 20200527 for CSV file
                                if (!Convert.IsDBNull(row[j])) exportesw.Write("\"" + row[j].ToString().Replace("\"", "\"\"") + "\"");
                                if (j < iCount - 1) exportesw.Write(fileDelimiter);
                            }
                            exportesw.Write(exportesw.NewLine);
                        }
                        // The writer is closed before the message, so the file is complete when
                        // the user is told the export is done; the elapsed time counts from the
                        // start of TableExport and includes the query.
                        exportesw.Close();
                        FlexibleMessageBox.Show("Server : " + txtDatabase.Text + "\nTable : " + tablename + "\nExport to " + exportfilename + " is Done, \nTake Time = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString() + " sec.");

                    }
                    else
                    {
                        // A table with zero rows produces no file and is reported as unreadable.
                        FlexibleMessageBox.Show("[ERROR]CANNOT read the " + tablename + " Table, \nTake Time = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString() + " sec.");
                    }
                    
                }
            }
            catch (Exception ee)
            {
                // Any exception from the query or the file writing is only logged through
                // Program.TRACKEX, and no message is shown.
                Program.TRACKEX(ee);

            }
        }


        private void btnDBDatabaseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fDlg = new OpenFileDialog();
            fDlg.Title = "Select file";
            fDlg.InitialDirectory = SystemSettings.SystemParameters.DefaultDatabaseBackupPath;
            fDlg.Filter = "DB Files(*.db)|*.db|All Files(*.*)|*.*";
            fDlg.FilterIndex = 1;
            fDlg.RestoreDirectory = true;
            if (fDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path replaces the database box, and because it then differs from the
                // configured name, TableExport reads from this file instead of the server
                // database.
                txtDatabase.Text = fDlg.FileName;
                DataTable dt = GlobalVar.sqlDataAccess.Query_SQLITE("Data Source=" + txtDatabase.Text + ";Version=3;New=False;Compress=True;", "SELECT name FROM sqlite_master WHERE type='table' ORDER BY NAME");
                // Table names are appended without clearing the combo box, so names from the
                // startup database and from earlier picks stay in the list.
                foreach (DataRow row in dt.Rows)
                {
                    cbxTableSelect.Items.Add(row["name"].ToString());
                }
                // DoEvents processes pending window messages so the updated list can repaint
                // before the handler returns.
                System.Windows.Forms.Application.DoEvents();
            }

        }

        public SQLiteConnection OpenConnection(string database)
        {
            // Each call creates and opens a new connection for the given file path with UTF-8
            // encoding; the caller owns the returned open connection and must close it.
            var result = new SQLiteConnection()
            {
                ConnectionString = "Data Source=" + database + ";Version=3;New=False;Compress=True;UseUTF8Encoding=True;"
            };

            if (result.State == ConnectionState.Open)
            {
                result.Close();
            }

            result.Open();

            return result;
        }

        public void Manipulate(string database, string sqlManipulate)
        {
            // The statement runs in its own transaction: it commits on success, and on any
            // exception the transaction rolls back and the exception is rethrown to the caller.
            var connection = OpenConnection(database);
            var manipulate = new SQLiteCommand(sqlManipulate, connection);

            var transaction = connection.BeginTransaction();
            try
            {
                manipulate.Transaction = transaction;
                manipulate.ExecuteNonQuery();
                transaction.Commit();
            }
            catch (Exception exception)
            {
                transaction.Rollback();
                throw exception;
            }

            // This close is reached only after a successful commit; the rethrow leaves the method
            // before it.
            if (connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }

    }
}
