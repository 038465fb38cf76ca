using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using static ImagePro.SystemSettings;

namespace ImagePro
{
    /// <summary>
    /// SQLite系統移轉: copies the program's tables (the tables of the SQLite file) between the
    /// SQLite file and the SQL Server database named in the settings, in either direction.
    /// Each target table is emptied and reloaded from the source table.
    /// </summary>
    public class DatabaseTransfer : Form
    {
        /// <summary>
        /// Like DrPhotoTransfer, the constructor shows the dialog itself.
        /// </summary>
        public DatabaseTransfer() : this(true) { }

        /// <summary>
        /// With show false, the form is built without being displayed, so Transfer can be called
        /// directly.
        /// </summary>
        public DatabaseTransfer(bool show)
        {
            InitializeComponent();
            txtSQLiteFile.Text = SystemParameters.SERVERPATH + "\\" + SystemParameters.DATABASE + ".db";
            txtMSSQLServer.Text = SystemParameters.SERVER;
            txtMSSQLDatabase.Text = SystemParameters.DATABASE;
            ListTables();
            // ShowDialog blocks here until the dialog is closed.
            if (show) ShowDialog();
        }

        private string SQLiteConnectString()
        {
            string connect_string = "Data Source=" + txtSQLiteFile.Text + ";Version=3;New=False;Compress=True;";
            // The password is added only when one is set, so an unprotected file opens without it.
            if (SystemParameters.SQLITEPASSWORD != "") connect_string += "Password=" + SystemParameters.SQLITEPASSWORD + ";";
            return GlobalVar.UnixPath(connect_string);
        }

        private string MSSQLConnectString()
        {
            return "server=" + txtMSSQLServer.Text + ";database=" + txtMSSQLDatabase.Text + ";User ID=" + SystemParameters.USERID
                + ";Password=" + SystemParameters.PASSWORD + ";Connect Timeout=15;";
        }

        /// <summary>
        /// The table list is the SQLite file's tables.
        /// </summary>
        private void ListTables()
        {
            cbxTableSelect.Items.Clear();
            // Without the SQLite file the table list is empty. Both directions copy only tables
            // that exist in that file.
            if (!File.Exists(txtSQLiteFile.Text)) return;
            // SQLite's internal sqlite_ tables are left out of the list.
            DataTable dt = GlobalVar.sqlDataAccess.Query_SQLITE(SQLiteConnectString(), "SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%' ORDER BY name");
            if (dt == null) return;
            foreach (DataRow row in dt.Rows)
            {
                cbxTableSelect.Items.Add(row["name"].ToString());
            }
        }

        private void Log(string msg)
        {
            Console.WriteLine("DatabaseTransfer - " + msg);
            txtProcess.AppendText(msg + "\r\n");
            // Lets the log box repaint between tables while the loop holds the UI thread.
            Application.DoEvents();
        }

        /// <summary>
        /// toMSSQL true: SQLite -> MSSQL, false: MSSQL -> SQLite. Returns true when every table
        /// was copied.
        /// </summary>
        public bool Transfer(bool toMSSQL)
        {
            DateTime dt1 = DateTime.Now;
            if (!File.Exists(txtSQLiteFile.Text))
            {
                FlexibleMessageBox.Show("[ERROR]\nSQLite file = " + txtSQLiteFile.Text + " 不存在");
                return false;
            }
            try
            {
                // This connection is opened only to fail early, before any table is emptied.
                using (SqlConnection test = new SqlConnection(MSSQLConnectString()))
                {
                    test.Open();
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                FlexibleMessageBox.Show("[ERROR]\n無法連接資料庫 MSSQL Server = " + txtMSSQLServer.Text + ", Database = " + txtMSSQLDatabase.Text + "\n" + ex.Message);
                return false;
            }

            string strResult = "";
            int count = 0;
            foreach (object item in cbxTableSelect.Items)
            {
                string table = item.ToString();
                // Blank text copies every listed table. Otherwise only an exact name match is
                // copied. A name not in the list copies nothing and still reports success with
                // Tables = 0.
                if (cbxTableSelect.Text != "" && table != cbxTableSelect.Text) continue;
                // A failing table is logged and the loop continues. That table's transaction is
                // not committed.
                try
                {
                    int rows = toMSSQL ? SQLiteToMSSQL(table) : MSSQLToSQLite(table);
                    Log(table + " : " + rows + " rows");
                    count++;
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                    Log("[ERROR] " + table + " : " + ex.Message);
                    strResult += table + " Transfer Fail\n";
                }
            }
            string direction = toMSSQL ? "SQLite -> MSSQL" : "MSSQL -> SQLite";
            if (strResult != "")
            {
                FlexibleMessageBox.Show("[ERROR]\n" + direction + "\n" + strResult);
                return false;
            }
            FlexibleMessageBox.Show("[SUCCESS]\n" + direction + "\nTables = " + count + "\nTake Time = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString() + " sec.");
            return true;
        }

        private int SQLiteToMSSQL(string table)
        {
            // The SQLite identifier is wrapped in double quotes, with any embedded quote doubled.
            DataTable dt = GlobalVar.sqlDataAccess.Query_SQLITE(SQLiteConnectString(), "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"");
            // A null result is turned into an exception, so this table counts as failed.
            if (dt == null) throw new Exception("CANNOT read SQLite table " + table);
            using (SqlConnection conn = new SqlConnection(MSSQLConnectString()))
            {
                conn.Open();
                using (SqlTransaction tr = conn.BeginTransaction())
                {
                    // DELETE and the bulk copy share one transaction. If the copy fails, the
                    // target keeps its old rows.
                    using (SqlCommand cmd = new SqlCommand("DELETE FROM [" + table.Replace("]", "]]") + "]", conn, tr))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    // The transaction is passed in because a command on a connection with an open
                    // transaction must be enlisted in it.
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, tr))
                    {
                        bulkCopy.DestinationTableName = "[" + table.Replace("]", "]]") + "]";
                        // Columns are mapped by name, so their order may differ. Every source
                        // column must exist in the target table.
                        foreach (DataColumn column in dt.Columns)
                            bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                        bulkCopy.WriteToServer(dt);
                    }
                    tr.Commit();
                }
            }
            return dt.Rows.Count;
        }

        private int MSSQLToSQLite(string table)
        {
            // The whole source table is read into memory before the SQLite side is opened.
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(MSSQLConnectString()))
            {
                conn.Open();
                using (SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM [" + table.Replace("]", "]]") + "]", conn))
                {
                    da.Fill(dt);
                }
            }
            string quotedTable = "\"" + table.Replace("\"", "\"\"") + "\"";
            // Each column gets a quoted name and a positional parameter. For 3 columns: "@p0, @p1,
            // @p2".
            string columns = "", values = "";
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                columns += (j > 0 ? ", " : "") + "\"" + dt.Columns[j].ColumnName.Replace("\"", "\"\"") + "\"";
                values += (j > 0 ? ", " : "") + "@p" + j;
            }
            using (SQLiteConnection conn = new SQLiteConnection(SQLiteConnectString()))
            {
                conn.Open();
                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM " + quotedTable, conn, tr))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    // One command per row, all inside a single transaction, so the rows are
                    // committed together or not at all.
                    foreach (DataRow row in dt.Rows)
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO " + quotedTable + " (" + columns + ") VALUES (" + values + ")", conn, tr))
                        {
                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                // Parameter @pj takes row[j], the value of the j-th column named
                                // in the INSERT.
                                cmd.Parameters.AddWithValue("@p" + j, row[j]);
                            }
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tr.Commit();
                }
            }
            return dt.Rows.Count;
        }

        private void btnSQLite2MSSQL_Click(object sender, EventArgs e)
        {
            if (FlexibleMessageBox.Show("SQLite -> MSSQL\n\nSQLite = " + txtSQLiteFile.Text + "\nMSSQL Server = " + txtMSSQLServer.Text + ", Database = " + txtMSSQLDatabase.Text + "\n" + GlobalVar.get_msg("確定要執行嗎") + "?",
                Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Transfer(true);
            }
        }

        private void btnMSSQL2SQLite_Click(object sender, EventArgs e)
        {
            if (FlexibleMessageBox.Show("MSSQL -> SQLite\n\nMSSQL Server = " + txtMSSQLServer.Text + ", Database = " + txtMSSQLDatabase.Text + "\nSQLite = " + txtSQLiteFile.Text + "\n" + GlobalVar.get_msg("確定要執行嗎") + "?",
                Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Transfer(false);
            }
        }

        private void btnSQLiteFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fDlg = new OpenFileDialog())
            {
                fDlg.Title = "Select file";
                fDlg.InitialDirectory = SystemParameters.SERVERPATH;
                fDlg.Filter = "DB Files(*.db)|*.db|All Files(*.*)|*.*";
                fDlg.RestoreDirectory = true;
                if (fDlg.ShowDialog() == DialogResult.OK)
                {
                    txtSQLiteFile.Text = fDlg.FileName;
                    ListTables();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.txtSQLiteFile = new TextBox();
            this.btnSQLiteFile = new Button();
            this.lblMSSQLServer = new Label();
            this.txtMSSQLServer = new TextBox();
            this.lblMSSQLDatabase = new Label();
            this.txtMSSQLDatabase = new TextBox();
            this.lblTable = new Label();
            this.cbxTableSelect = new ComboBox();
            this.btnSQLite2MSSQL = new Button();
            this.btnMSSQL2SQLite = new Button();
            this.btnCancel = new Button();
            this.txtProcess = new TextBox();
            this.SuspendLayout();
            this.btnSQLiteFile.Location = new System.Drawing.Point(20, 20);
            this.btnSQLiteFile.Size = new System.Drawing.Size(120, 23);
            this.btnSQLiteFile.Text = "SQLite 檔案";
            this.btnSQLiteFile.Click += new EventHandler(this.btnSQLiteFile_Click);
            this.txtSQLiteFile.Location = new System.Drawing.Point(150, 20);
            this.txtSQLiteFile.Size = new System.Drawing.Size(330, 22);
            this.txtSQLiteFile.ReadOnly = true;
            this.lblMSSQLServer.Location = new System.Drawing.Point(20, 55);
            this.lblMSSQLServer.Size = new System.Drawing.Size(120, 23);
            this.lblMSSQLServer.Text = "MSSQL Server";
            this.txtMSSQLServer.Location = new System.Drawing.Point(150, 55);
            this.txtMSSQLServer.Size = new System.Drawing.Size(330, 22);
            this.lblMSSQLDatabase.Location = new System.Drawing.Point(20, 90);
            this.lblMSSQLDatabase.Size = new System.Drawing.Size(120, 23);
            this.lblMSSQLDatabase.Text = "資料庫名稱";
            this.txtMSSQLDatabase.Location = new System.Drawing.Point(150, 90);
            this.txtMSSQLDatabase.Size = new System.Drawing.Size(330, 22);
            this.lblTable.Location = new System.Drawing.Point(20, 125);
            this.lblTable.Size = new System.Drawing.Size(120, 23);
            this.lblTable.Text = "表單名稱(空白=全部)";
            this.cbxTableSelect.Location = new System.Drawing.Point(150, 125);
            this.cbxTableSelect.Size = new System.Drawing.Size(330, 20);
            this.btnSQLite2MSSQL.Location = new System.Drawing.Point(20, 165);
            this.btnSQLite2MSSQL.Size = new System.Drawing.Size(140, 37);
            this.btnSQLite2MSSQL.Text = "SQLite -> MSSQL";
            this.btnSQLite2MSSQL.Click += new EventHandler(this.btnSQLite2MSSQL_Click);
            this.btnMSSQL2SQLite.Location = new System.Drawing.Point(180, 165);
            this.btnMSSQL2SQLite.Size = new System.Drawing.Size(140, 37);
            this.btnMSSQL2SQLite.Text = "MSSQL -> SQLite";
            this.btnMSSQL2SQLite.Click += new EventHandler(this.btnMSSQL2SQLite_Click);
            this.btnCancel.Location = new System.Drawing.Point(380, 165);
            this.btnCancel.Size = new System.Drawing.Size(100, 37);
            this.btnCancel.Text = "Exit";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.txtProcess.Location = new System.Drawing.Point(20, 215);
            this.txtProcess.Size = new System.Drawing.Size(460, 150);
            this.txtProcess.Multiline = true;
            this.txtProcess.ScrollBars = ScrollBars.Vertical;
            this.txtProcess.ReadOnly = true;
            this.ClientSize = new System.Drawing.Size(500, 385);
            this.Controls.AddRange(new Control[] { this.btnSQLiteFile, this.txtSQLiteFile, this.lblMSSQLServer, this.txtMSSQLServer,
                this.lblMSSQLDatabase, this.txtMSSQLDatabase, this.lblTable, this.cbxTableSelect, this.btnSQLite2MSSQL,
                this.btnMSSQL2SQLite, this.btnCancel, this.txtProcess });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "DatabaseTransfer";
            this.Text = "SQLite<->MSSQL";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox txtSQLiteFile;
        private Button btnSQLiteFile;
        private Label lblMSSQLServer;
        private TextBox txtMSSQLServer;
        private Label lblMSSQLDatabase;
        private TextBox txtMSSQLDatabase;
        private Label lblTable;
        private ComboBox cbxTableSelect;
        private Button btnSQLite2MSSQL;
        private Button btnMSSQL2SQLite;
        private Button btnCancel;
        private TextBox txtProcess;
    }
}
