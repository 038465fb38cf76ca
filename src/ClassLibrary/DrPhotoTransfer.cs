/*
 * Copies the rows of SQL Server tables from one database (the DrPhoto box) into another on the
 * same server (the ImagePro box). When the target is missing, it first creates it and its tables
 * from an embedded script. The transfer button checks the source, asks for confirmation and calls
 * DrPhotoToImagePro. That method lists the target's base tables, or takes the one picked in the
 * combo box, and hands each to MSSQL_Transfer_Table, which reads all source rows, deletes all
 * target rows and bulk-copies. Connection strings join the text boxes with the shared
 * SystemParameters credentials, and failures are logged through Program.TRACKEX and come back as
 * false or null.
 */
using ImagePro.Properties;
using ImagePro.Users;
using ProgressEventArgs = ImagePro.Users.ProgressEventArgs;
using log4net;
using MySql.Data.MySqlClient;
using static ImagePro.SystemSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ImagePro.ClassLibrary
{
    /// <summary>
    /// Apart from its controls and the static ProgressChanged event the form keeps no fields. Every
    /// method reads the server and database names straight from the text boxes when it runs, so
    /// edits take effect on the next click.
    /// </summary>
    public class DrPhotoTransfer : Form
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private Button btnCancel;
        private Label lblSQLiteDatabase;
        private TextBox txtDrPhotoDatabase;
        /// <summary>
        /// During a full transfer this shows the name of the table currently being copied.
        /// </summary>
        private TextBox txtProcess;
        private ProgressBar progressBar1;
        private Panel panel1;
        private TextBox txtMSSQLServer;
        private TextBox txtImageProDatabase;
        private Label lblMSSQLServer;
        private Label lblImageProDatabase;
        private Button btnDrPhotoToImagePro;
        /// <summary>
        /// DropDownList style keeps Text empty until an item is picked. Empty means every table is
        /// transferred; a picked name limits the run to that table. Items are filled by pressing
        /// Enter in the target database box.
        /// </summary>
        private ComboBox cbxTableSelect;
        private Button btnTable;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;

        /// <summary>
        /// Constructing the form also shows it: ShowDialog runs modally at the end, so new
        /// DrPhotoTransfer() returns only after the user closes the window. Only the server box is
        /// prefilled, from SystemParameters.SERVER.
        /// </summary>
        public DrPhotoTransfer()
        {
            InitializeComponent();
            Console.WriteLine("DrPhotoTransfer_Load() - PhotoSourceDirectory = " + SystemParameters.SERVERPATH);
            Console.WriteLine("DrPhotoTransfer_Load() - PhotoTargetDirectory = " + SystemParameters.DATABASE);
            txtMSSQLServer.Text = SystemParameters.SERVER;
            ShowDialog();
        }


        //退出
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Raised once per table during a full transfer, with a whole percent and a null sender.
        /// Being static, its subscribers are shared by every instance of the form.
        /// </summary>
        private static event EventHandler<ProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 字樣擋轉換
        /// </summary>
        public void set_language()
        {
            // Each caption is looked up by the control's Name plus ".Text" within this form's
            // Name, so the keys follow the designer names and renaming a control changes its
            // lookup key.
            btnCancel.Text = GlobalVar.get_index(btnCancel.Name + ".Text", Name);
            lblSQLiteDatabase.Text = GlobalVar.get_index(lblSQLiteDatabase.Name + ".Text", Name);
            lblMSSQLServer.Text = GlobalVar.get_index(lblMSSQLServer.Name + ".Text", Name);
            lblImageProDatabase.Text = GlobalVar.get_index(lblImageProDatabase.Name + ".Text", Name);
            Text = GlobalVar.get_index(Name + ".Text", Name);
        }

        /// <summary>
        /// This function will replace string, which is case insensitive, with new string
        /// </summary>
        /// <param name="str">The string in which we need to replace</param>
        /// <param name="oldValue">old substring which to be replaced</param>
        /// <param name="newValue">new substring to replaces</param>
        /// <returns></returns>
        static string ReplaceCaseInsensitive(string str, string oldValue, string newValue)
        {
            // cache the length, so that it does not have to re-calculated again and again
            int newValueLength = newValue.Length;
            // Searching resumes after the inserted text, so a newValue that contains oldValue is
            // not matched again. Example: "aXbxc" with "x" to "yy" first becomes "ayybxc"; the
            // next search starts at 3, finds index 4, and ends with "ayybyyc".
            int position = 0;           // initial catacter an index for string
            string returnString = str;
            // find the index of first matched substring
            int foundIndex = returnString.IndexOf(oldValue, StringComparison.InvariantCultureIgnoreCase);

            // repeat this loop till the string is fully processed
            while (foundIndex > -1) //iteration
            {
                // remove the matched substring
                returnString = returnString.Remove(foundIndex, oldValue.Length);
                // insert the new substring at the index where matched substring was found and removed
                returnString = returnString.Insert(foundIndex, newValue);
                // set the index where to start our next search the matched substring
                position = foundIndex + newValueLength;
                // find the index of matced string from the new position
                foundIndex = returnString.IndexOf(oldValue, position, StringComparison.InvariantCultureIgnoreCase);
            }
            return returnString;
        }

        /// <summary>
        /// Builds a copy of a connection string for logging, with the password replaced by
        /// asterisks; a Password entry is set even when the input had none. The builder rewrites
        /// the whole string, so keyword names and order may differ from the input. A string the
        /// builder cannot parse gives an empty string.
        /// </summary>
        private static string HidePassword(string connect_string)
        {
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connect_string);
                builder.Password = "*****";
                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                return "";
            }
        }

        /// <summary>
        /// Runs a query against SQLite and returns the first result table. Any failure is logged
        /// and returns null, including a statement that yields no result set, because ds.Tables[0]
        /// then does not exist.
        /// </summary>
        private DataTable Query_SQLITE(string connect_string, string sSQL)
        {
            try
            {
                using (SQLiteConnection sqlite_data_conn = new SQLiteConnection(connect_string))
                {
                    sqlite_data_conn.Open();

                    SQLiteDataAdapter sqlite_data_adpt = new SQLiteDataAdapter(sSQL, sqlite_data_conn);
                    DataTable sqlite_data_tbl = new DataTable();

                    DataSet ds = new DataSet();
                    ds.Clear();
                    sqlite_data_adpt.Fill(ds);

                    DataTable returnTbl = ds.Tables[0];

                    if (sqlite_data_conn.State == ConnectionState.Open)
                    {
                        sqlite_data_conn.Close();
                    }

                    return returnTbl;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }
        }

        /// <summary>
        /// Runs one non-query statement inside a transaction and returns true after the commit. If
        /// ExecuteNonQuery throws, Commit is never reached and disposing the uncommitted
        /// transaction rolls it back; the error is logged and false is returned.
        /// </summary>
        private Boolean SQLITE_Execute(string connect_string, string sSQL)
        {
            try
            {
                using (SQLiteConnection sqlite_data_conn = new SQLiteConnection(connect_string))
                {
                    sqlite_data_conn.Open();

                    using (var sqlite_data_trans = sqlite_data_conn.BeginTransaction())
                    {
                        using (SQLiteCommand queryPhotoInfo = new SQLiteCommand(sSQL, sqlite_data_conn))
                        {
                            queryPhotoInfo.CommandText = sSQL;
                            queryPhotoInfo.ExecuteNonQuery();
                            sqlite_data_trans.Commit();

                            if (sqlite_data_conn.State == ConnectionState.Open)
                            {
                                sqlite_data_conn.Close();
                            }

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
        }

        /// <summary>
        /// Runs a single statement on whatever database the connection string names.
        /// DrPhotoToImagePro passes the master connection here, since a connection naming a
        /// database that does not yet exist would fail to open.
        /// </summary>
        private Boolean MSSQL_CrateDatabaes(string connect_string, string sSQL)
        {
            try
            {
                Console.WriteLine("MSSQL_CrateDatabaes() connect_string = " + HidePassword(connect_string));
                using (SqlConnection conn = new SqlConnection(connect_string))
                {
                    conn.Open();
                    using (SqlCommand cmd1 = conn.CreateCommand())
                    {
                        cmd1.CommandText = sSQL;
                        cmd1.ExecuteNonQuery();
                    }
                    conn.Close();

                    return true;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
        }

        /// <summary>
        /// Loads the whole result of a query into a DataTable through a data reader. Callers must
        /// tell null (any exception, logged) apart from an empty table (query ran, no rows).
        /// </summary>
        private DataTable MSSQL_Query(string connect_string, string sSQL)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection conn = new SqlConnection(connect_string))
                {
                    conn.Open();

                    using (SqlCommand cmd1 = new SqlCommand(sSQL, conn))
                    {
                        using (SqlDataReader sdr = cmd1.ExecuteReader())
                        {
                            // Load takes column names and types from the reader, so the table
                            // mirrors the query's result schema.
                            dt.Load(sdr);
                            sdr.Close();
                        }
                    }
                    conn.Close();
                }
                return dt;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }
        }

        /// <summary>
        /// Prints the command, runs it as a non-query, and returns whether it succeeded. Only
        /// SqlException is caught and logged with the command text; other exceptions, such as a
        /// malformed connection string, pass to the caller.
        /// </summary>
        private Boolean MSSQL_Execute(string connect_string, string command)
        {
            Console.WriteLine("Execute SQL = " + command);
            try
            {
                // Establish MSSQL connection
                using (SqlConnection MSSqlConnection = new SqlConnection(connect_string))
                {
                    MSSqlConnection.Open();
                    using (SqlCommand query1 = new SqlCommand(command, MSSqlConnection))
                    {
                        query1.ExecuteNonQuery();
                    }
                    MSSqlConnection.Close();
                }
                return true;
            }
            catch (SqlException ex)
            {
                Program.TRACKEX(ex, "\n[ERROR]Execute command = " + command);
                return false;
            }
        }

        /// <summary>
        /// Opens the Visual FoxPro OLE DB provider on the folder that contains the given file. It
        /// writes every table name, and each column with its data type, to the console, then
        /// returns null.
        /// </summary>
        public static DataTable listTables_DBF(string filename)
        {
            OleDbConnection connection = new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + Directory.GetParent(filename).FullName);
            connection.Open();

            DataTable schema = connection.GetSchema(OleDbMetaDataCollectionNames.Tables);

            foreach (DataRow row in schema.Rows)
            {
                Console.Out.WriteLine(row["table_name"]);

                // then iterate the columns of each table:
                DataTable columns = connection.GetSchema(OleDbMetaDataCollectionNames.Columns, new string[] { null, null, row["table_name"].ToString(), null });
                foreach (DataRow column in columns.Rows)
                {
                    Console.Out.WriteLine(row["table_name"] + "." + column["column_name"] + " = " + column["data_type"]);
                }
            }
            connection.Close();
            return null;
        }

        //-----------------------------------------------
        // DBF 的專屬 Query 
        // 回傳一個 DataTable Dao4 and Ado.net 是最穩定且支援到OFFICE 2010 的穩定.
        //-----------------------------------------------
        public static DataTable Query_DBF(string connect_string, string sSQL, string dbfFileName)
        {
            //http://msdn.microsoft.com/en-us/library/ms974559.aspx
            using (OleDbConnection conn = new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + Directory.GetParent(dbfFileName).FullName))
            {
                OleDbCommand cmd = new OleDbCommand(sSQL, conn);
                DataTable returnDT = new DataTable();
                // The provider's Data Source is the folder holding dbfFileName, so sSQL names
                // tables by their file names in that folder. On failure the message goes to the
                // console and null is returned.
                try
                {
                    conn.Open();

                    OleDbDataAdapter theDataAdapter = new OleDbDataAdapter();
                    OleDbCommand theCommand = new OleDbCommand(sSQL, conn);
                    theDataAdapter.SelectCommand = theCommand;
                    theDataAdapter.Fill(returnDT);
                    conn.Close();

                    return returnDT;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error connecting database: " + ex.Message);

                    return null;
                }
            }
        }

        /// <summary>
        /// Runs a T-SQL script batch by batch over one open connection and returns true when every
        /// batch ran. Errors are shown to the user in a message box, not logged.
        /// </summary>
        private Boolean MSSQL_SqlScriptFile(string script, string connectionString)
        {
            try
            {
                // Splits only on lines holding nothing but GO in any case, with optional
                // whitespace. "CREATE TABLE A (...)\nGO\nCREATE TABLE B (...)" becomes two
                // commands, while "GO 5" or GO followed by a comment does not split.
                IEnumerable<string> commandStrings = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                using (SqlConnection connction = new SqlConnection(connectionString))
                {
                    connction.Open();
                    foreach (string commandString in commandStrings)
                    {
                        // Blank pieces, such as the text after a final GO, are skipped instead of
                        // being sent as empty commands.
                        if (commandString.Trim() != "")
                        {
                            using (SqlCommand cmd = new SqlCommand(commandString, connction))
                            {
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (SqlException e)
                                {
                                    // Handle exception
                                    string cmdText = commandString.Length > 100 ? commandString.Substring(0, 100) + " ...\n..." : commandString;
                                    // The first failing batch stops the run, and batches already
                                    // executed stay applied because no transaction spans the
                                    // script. e.LineNumber counts within that batch, and at most
                                    // its first 100 characters are shown.
                                    MessageBox.Show(String.Format("Please check the SqlServer script.\nFile: {0} \nLine: {1} \nError: {2} \nSQL Command: \n{3}", "ImagePro.sql", e.LineNumber, e.Message, cmdText), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return false;
                                }
                            }
                        }
                    }
                    connction.Close();
                    return true;
                }
            }
            catch (Exception Ex)
            {
                // Connection failures and other non-SQL errors are shown here directly and also
                // return false.
                MessageBox.Show(Ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        //-----------------------------------------------
        // 將一個 DataTable 寫入到 DB 中
        //-----------------------------------------------
        public static bool MSSQL_InsertDataIntoSQLServerUsingSQLBulkCopy(DataTable csvFileData, string mssql_connectstring, string tablename)
        {
            // Returns true once all rows are written; any exception is logged and returns false.
            try
            {
                using (SqlConnection cn = new SqlConnection(mssql_connectstring))
                {
                    cn.Open();
                    if (cn.State == ConnectionState.Open)
                    {
                        using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cn))
                        {
                            bulkCopy.DestinationTableName = tablename;
                            // Each DataTable column maps by name to a destination column with the
                            // same name. Column order may therefore differ, but every DataTable
                            // column name must exist in the destination table or WriteToServer
                            // throws.
                            foreach (var column in csvFileData.Columns)
                                bulkCopy.ColumnMappings.Add(column.ToString(), column.ToString());
                            bulkCopy.WriteToServer(csvFileData);
                        }
                        return true;
                    }
                    else
                    {
                        FlexibleMessageBox.Show(@"[ERROR]InsertDataIntoSQLServerUsingSQLBulkCopy" + "\n" + "CANNOT connect to db, skip");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
        }

        /// <summary>
        /// Drives the whole transfer and returns true only when every chosen table copied without
        /// error. It builds the connection strings and ensures the target exists, either by
        /// confirming an overwrite or by creating it and running the schema script. It then copies
        /// the selected table or every target base table. Per-table failures go into errMsg without
        /// stopping the loop and are shown together at the end.
        /// </summary>
        private Boolean DrPhotoToImagePro()
        {
            DateTime t1;
            string mssql_connectstring_master;
            string mssql_drphoto;
            string cmd;
            string mssql_connectstring;
           
            try
            {
                // Start time for the elapsed seconds shown when any table fails.
                t1 = DateTime.Now;

                // 資料庫連接字串
                mssql_connectstring_master = "server=" + txtMSSQLServer.Text + @";database=master;User Id=" + SystemParameters.USERID + ";Password=" + SystemParameters.PASSWORD + ";MultipleActiveResultSets=True;";
                // Closing brackets are doubled so the name stays one bracket-quoted identifier: a
                // name "a]b" gives CREATE DATABASE [a]]b].
                cmd = @"CREATE DATABASE [" + txtImageProDatabase.Text.Replace("]", "]]") + "]";
                // This string names the target database directly, so it can only open once that
                // database exists. It is used for the schema script, the table list and every
                // write.
                mssql_connectstring = "server=" + txtMSSQLServer.Text + @";database=" + txtImageProDatabase.Text + ";User Id=" + SystemParameters.USERID + ";Password=" + SystemParameters.PASSWORD + ";MultipleActiveResultSets=True;";

                // 資料庫結構 SQL 命令                
                string ImagePro = Resources.ImagePro2;

                // 檢查 ImagePro 是否存在
                if (MSSQL_CheckDatabase(txtImageProDatabase.Text))
                {
                    Console.WriteLine("DrPhotoToImagePro\nMSSQL Server=" + txtMSSQLServer.Text + ", Database=" + txtImageProDatabase.Text + " is existed, Skip create database\n");

                    // An existing target is reused without rerunning the script, and its tables
                    // will be emptied one by one, so the user must confirm; No ends the run with
                    // false and no further message.
                    DialogResult dlgResult = FlexibleMessageBox.Show(GlobalVar.get_msg("確定要清空") + " ?\n" +
                            "MSSQL Server=" + txtMSSQLServer.Text + ", Database=" + txtImageProDatabase.Text + ", Table = " + cbxTableSelect.Text,
                            "DrPhotoToImagePro", MessageBoxButtons.YesNo);
                    if (dlgResult == DialogResult.No) return false;
                }
                else
                {
                    // 等待5秒, 確定 mssql_connectstring 的連線 = txtDatabase.Text 一定成功
                    System.Threading.Thread.Sleep(1000 * 5);

                    Console.WriteLine("DrPhotoToImagePro() 1.create a new MSSQL DATABASE, mssql_connectstring = " + cmd);
                    // On failure here nothing else runs, and the user sees the server and database
                    // names.
                    if (!MSSQL_CrateDatabaes(mssql_connectstring_master, cmd))
                    {
                        FlexibleMessageBox.Show(@"[ERROR]" + "\n" + @"Create MSSQL Database FAIL"
                            + "\n" + @"Server=" + txtMSSQLServer.Text + "\n" + @"Databae=" + txtImageProDatabase.Text);
                        return false;
                    }
                    // 等待2秒, 確定 mssql_connectstring 的連線 = txtDatabase.Text 一定成功
                    System.Threading.Thread.Sleep(1000 * 2);

                    // Create Database 
                    Console.WriteLine("DrPhotoToImagePro() mssql_connectstring = " + HidePassword(mssql_connectstring_master));

                    // If any batch of the schema script fails, the run stops and the new database
                    // keeps whatever the earlier batches created.
                    if (!MSSQL_SqlScriptFile(ImagePro, mssql_connectstring))
                    {
                        FlexibleMessageBox.Show(@"[ERROR]" + "\n" + @"Create MSSQL Database Tables FAIL"
                            + "\n" + @"Server=" + txtMSSQLServer.Text + "\n" + @"Databae=" + txtImageProDatabase.Text);

                        return false;
                    }
                    // 等待2秒, 確定table建立好了
                    System.Threading.Thread.Sleep(1000 * 2);
                }

                //------------------------------------DrPhoto --> ImagePro-----------------------
                string mssql_drphoto_connectstring = "server=" + txtMSSQLServer.Text + ";database=" + txtDrPhotoDatabase.Text + ";User Id=" + SystemParameters.USERID + ";Password=" + SystemParameters.PASSWORD + ";MultipleActiveResultSets=True;";

                // Collects one line per failed table; still empty at the end means success.
                string errMsg = "";

                string tablename = "";
                // Counts tables started, for the progress percentage; the guard stops it from
                // passing the row count.
                ushort idx = 0;

                // (1)相告特定 Table
                if (cbxTableSelect.Text != "")
                {
                    try
                    {
                        // A picked name comes from the target's table list and is read from the
                        // source under the same name.
                        tablename = cbxTableSelect.Text;
                        Console.WriteLine("START transfer Tablename = " + tablename);
                        if (!MSSQL_Transfer_Table(mssql_drphoto_connectstring,
                            mssql_connectstring,
                            txtMSSQLServer.Text,
                            txtDrPhotoDatabase.Text,
                            txtImageProDatabase.Text,
                            tablename))
                        {
                            errMsg += "[ERROR]transfer Tablename = " + tablename + "\r\n";
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.TRACKEX(ex);
                        errMsg += "[Exception ERROR]transfer Tablename = " + tablename + "\r\n";
                    }
                }
                else
                {
                    //ex Query MSSQL Tables from MSSQL
                    string sql = @"SELECT table_name AS Name FROM INFORMATION_SCHEMA.Tables WHERE TABLE_TYPE = 'BASE TABLE' AND TABLE_NAME NOT IN ('Sysdiagrams') ORDER BY table_name";
                    // The tables to copy come from the target database, not the source. A table
                    // only in the source is never copied, and one missing from the source shows up
                    // as a failed table.
                    DataTable dt = MSSQL_Query(mssql_connectstring, sql);
                    // A failed query (null) and a database with no tables both abort before any
                    // table is touched.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        FlexibleMessageBox.Show(@"[ERROR]" + "\n" + @"Get MSSQL Database Tables FAIL"
                            + "\n" + @"Databae=" + txtImageProDatabase.Text);
                        return false;
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        try
                        {
                            tablename = dr[0].ToString();

                            if (ProgressChanged != null)
                            {
                                if (idx < dt.Rows.Count) idx++;
                                // Percent is the share of tables started so far, truncated to a
                                // whole number: with 8 tables, the third gives 100 × 3 / 8 = 37.5,
                                // reported as 37.
                                ProgressChanged(null, new ProgressEventArgs((Decimal)(Int32)(100.0 * (float)idx / dt.Rows.Count)));
                            }

                            txtProcess.Text = "DrPhotoTransfer: table name = " + tablename;

                            // The copy runs on the UI thread, so DoEvents is what lets the window
                            // repaint txtProcess between tables.
                            System.Windows.Forms.Application.DoEvents();
                            System.Threading.Thread.Sleep(1);  //要睡著下個步驟才會執行

                            Console.WriteLine("START transfer Tablename = " + tablename);

                            if (!MSSQL_Transfer_Table(mssql_drphoto_connectstring,
                                mssql_connectstring,
                                txtMSSQLServer.Text,
                                txtDrPhotoDatabase.Text,
                                txtImageProDatabase.Text,
                                tablename))
                            {
                                errMsg += "[ERROR]transfer Tablename = " + tablename + "\r\n";
                            }
                        }
                        catch (Exception e)
                        {
                            Program.TRACKEX(e);
                            errMsg += "[Exception ERROR]transfer Tablename = " + tablename + "\r\n";
                        }
                    }
                }
                // done 顯示處理時間
                if (errMsg != "")
                {
                    // Any failed table makes the whole run return false after listing the failed
                    // names and the elapsed time. Success shows nothing here and leaves the
                    // message to the caller.
                    FlexibleMessageBox.Show(@"[ERROR]DrPhotoToImagePro" + "\n"
                                    + "DrPhoto DATABASE = " + txtDrPhotoDatabase.Text + "\n"
                                    + "Output MSSQL SERVER = " + txtMSSQLServer.Text + ",DATABASE = " + txtImageProDatabase.Text + "\n"
                                    + errMsg + "\n"
                                    + "Take Time = " + System.DateTime.Now.Subtract(t1).TotalSeconds.ToString() + " sec.\n"
                                    );

                    return false;
                }
                return true;
            }
            catch (Exception Ex)
            {
                // Failures outside the per-table try blocks are logged and end the run with false.
                Program.TRACKEX(Ex);
                return false;
            }
        }
        //------------------------------------------------------------
        // 轉換 Table 資料                                 
        //------------------------------------------------------------
        public Boolean MSSQL_Transfer_Table(
            string Iconnect_string,
            string Oconnect_string,
            string ServerNmae,
            string IDatabaeName,
            string ODatabaeName,
            string TableName)
        {
            // Copying replaces, not merges: every source row is read first, then all target rows
            // are deleted and the source rows bulk-inserted. A source that cannot be read, or has
            // no rows, returns false before the target is touched. Empty source tables are
            // therefore counted as failures, and their target rows are kept.
            DataTable dt = new DataTable();
            dt = MSSQL_Query_Table(Iconnect_string, ServerNmae, IDatabaeName, TableName);
            if (dt == null)
            {
                Console.WriteLine(@"[ERROR]MSSQL_Transfer_Table - CANNOT read the Table = " + TableName + "\r\n"
                    + "ServerNmae = " + ServerNmae
                    + ", Input Database = " + IDatabaeName
                    + ", Output Database = " + ODatabaeName + "\r\n"
                    );
                return false;
            }
            else if (dt.Rows.Count <= 0)
            {
                Console.WriteLine(@"[WARN]MSSQL_Transfer_Table - No Data Table = " + TableName + "\n"
                    + "ServerNmae = " + ServerNmae
                    + ", Input Database = " + IDatabaeName
                    + ", Output Database = " + ODatabaeName + "\r\n"
                    );
                return false;
            }
            //透過 MSSQL DELETE 刪除所有資料
            string cmd = "DELETE FROM [" + TableName.Replace("]", "]]") + "];";
            // The DELETE commits on its own before the bulk copy starts, so if the copy then fails
            // the target table is left with no rows.
            if (!MSSQL_Execute(Oconnect_string, cmd)) return false;

            //將 dt 寫入 MSSQL 
            if (!MSSQL_BulkInsertDataTable(dt, Oconnect_string, TableName)) return false;


            return true;
        }
        //------------------------------------------------------------
        // 讀取 Table 資料                                 
        //------------------------------------------------------------
        public DataTable MSSQL_Query_Table(string connect_string, string ServerNmae, 
            string DatabaeName, string TableName)
        {
            try
            {
                // Builds its connection from the server and database names plus the shared
                // credentials, then selects every row and column of the table. A null from
                // MSSQL_Query passes through unchanged.
                string connect_string2 = "server=" + ServerNmae + ";database=" + DatabaeName + ";User Id=" + SystemParameters.USERID + ";Password=" + SystemParameters.PASSWORD + ";MultipleActiveResultSets=True;";
                //取得所有資料
                string SQL1 = "SELECT * FROM [" + TableName.Replace("]", "]]") + "]";
                return MSSQL_Query(connect_string2, SQL1);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }
        }

        //------------------------------------------------------------
        // 讀取所有 Table 中列表
        //------------------------------------------------------------
        public DataTable MSSQL_Query_TableList(string connect_string, string ServerName, string DatabaeName)
        {
            try
            {
                // Returns the named database's base tables in name order, leaving out Sysdiagrams;
                // null on failure.
                string connect_string2 = "server=" + ServerName + ";database=" + DatabaeName + ";User Id=" + SystemParameters.USERID + ";Password=" + SystemParameters.PASSWORD + ";MultipleActiveResultSets=True;";
                DataTable table;
                //取得 MSSQL 的所有欄位
                string SQL1 = @"SELECT table_name AS Name FROM INFORMATION_SCHEMA.Tables WHERE TABLE_TYPE = 'BASE TABLE' AND TABLE_NAME NOT IN ('Sysdiagrams') ORDER BY table_name";

                table = MSSQL_Query(connect_string2, SQL1);
                return table;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }
        }
        //------------------------------------------------------------
        // 轉換 Table 資料
        //  return true: SUCCESS
        //         false: FALSE
        //------------------------------------------------------------
        public bool MSSQL_BulkInsertDataTable(DataTable dataTable, string connect_string, string tableName)
        {
            bool ret;
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(connect_string))
                {
                    sqlConnection.Open();

                    // With no column mappings, columns go by position, so the source's SELECT *
                    // order must match the target table. TableLock locks the table and
                    // FireTriggers runs insert triggers. UseInternalTransaction with the default
                    // batch size of 0 sends all rows as one batch in one transaction, so a failure
                    // rolls back every row of this copy.
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(sqlConnection, SqlBulkCopyOptions.TableLock |
                        SqlBulkCopyOptions.FireTriggers | SqlBulkCopyOptions.UseInternalTransaction, null))
                    {
                        bulkCopy.DestinationTableName = tableName;
                        bulkCopy.WriteToServer(dataTable);
                        ret = true;
                    }

                    sqlConnection.Close();
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                ret = false;
            }
            return ret;
        }

        //------------------------------------------------------------
        // [需求]:檢查 ImagePro 是否存在, 存在回傳 true
        // 判斷指定的Database是否存在
        //------------------------------------------------------------
        private Boolean MSSQL_CheckDatabase(string databaseName)
        {
            try
            {
                // The connection opens the database being checked, so a missing database fails at
                // Open, is logged and returns false, the same as a count of 0. An unreachable
                // server or rejected login also reads as not existing.
                string connect_string = "server=" + txtMSSQLServer.Text + ";database=" + databaseName + ";User Id=" + SystemParameters.USERID + ";Password=" + SystemParameters.PASSWORD + ";MultipleActiveResultSets=True;";
                string strSql = "select count(*) from master.dbo.sysdatabases where name=@database";
                using (SqlConnection con = new SqlConnection(connect_string))
                {
                    using (SqlCommand cmd = new SqlCommand(strSql, con))
                    {
                        // The name goes in as a parameter, not joined into the SQL text; exactly
                        // one matching row gives true.
                        cmd.Parameters.Add("@database", SqlDbType.NVarChar).Value = databaseName;
                        con.Open();
                        if ((int)cmd.ExecuteScalar() == 1)
                        {
                            con.Close();
                            return true;
                        }
                        else
                        {
                            con.Close();
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
        }

        //----------------------------------------------
        // DrPhoto -> ImagePro 
        //----------------------------------------------
        private void btnDrPhotoToImagePro_Click(object sender, EventArgs e)
        {
            try
            {
                // The source must already exist; a missing target is instead created by
                // DrPhotoToImagePro.
                if (!MSSQL_CheckDatabase(txtDrPhotoDatabase.Text))
                {
                    FlexibleMessageBox.Show("DrPhotoToImagePro\nMSSQL Server=" + txtMSSQLServer.Text + ", Database=" + txtDrPhotoDatabase.Text + " 不存在\n", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string table_msg = "";
                // When a table is picked, the confirmation names it, showing whether one table or
                // the whole database will be replaced.
                if (cbxTableSelect.Text != "")
                {
                    table_msg = "Only process table = " + cbxTableSelect.Text+"\r\n";
                }
                if (FlexibleMessageBox.Show("DrPhotoToImagePro\r\n\r\nMSSQL Server=" + txtMSSQLServer.Text + "\r\nSource:\r\nDrPhoto Database=" + txtDrPhotoDatabase.Text + "\r\nTarget:\r\nImagePro Database=" + txtImageProDatabase.Text + "\r\n" + table_msg,
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                // Only success is reported here; on false, DrPhotoToImagePro has already shown its
                // own message or the user declined the overwrite.
                if (DrPhotoToImagePro())
                {
                    FlexibleMessageBox.Show("[SUCCESS]\r\nDrPhotoToImagePro\r\nSource:\r\nDrPhoto Database=" + txtDrPhotoDatabase.Text + "\r\nTarget:\r\nMSSQL Server="
                        + txtMSSQLServer.Text + ", ImagePro Database=" + txtImageProDatabase.Text + "\r\n" + table_msg);
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        private void txtImageProDatabase_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the target database box refills the table picker from that database.
            // Clearing the items also clears the selection, so a failed query leaves the next
            // transfer covering every table.
            if (e.KeyCode == Keys.Return)
            {
                cbxTableSelect.Items.Clear();
                string mssql_drphoto_connectstring = "server=" + txtMSSQLServer.Text + ";database=" + txtImageProDatabase.Text + ";User Id=" + SystemParameters.USERID + ";Password=" + SystemParameters.PASSWORD + ";MultipleActiveResultSets=True;";
                //ex Query MSSQL Tables from MSSQL
                string sql = @"SELECT table_name AS Name FROM INFORMATION_SCHEMA.Tables WHERE TABLE_TYPE = 'BASE TABLE' AND TABLE_NAME NOT IN ('Sysdiagrams') ORDER BY table_name";
                DataTable dt = MSSQL_Query(mssql_drphoto_connectstring, sql);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The query aliases the column as Name, and DataRow lookup falls back to a
                        // case-insensitive match, so "name" finds it.
                        cbxTableSelect.Items.Add(dr["name"].ToString());
                    }
                }
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new Button();
            lblSQLiteDatabase = new Label();
            txtDrPhotoDatabase = new TextBox();
            txtProcess = new TextBox();
            progressBar1 = new ProgressBar();
            panel1 = new Panel();
            txtMSSQLServer = new TextBox();
            txtImageProDatabase = new TextBox();
            lblMSSQLServer = new Label();
            lblImageProDatabase = new Label();
            btnDrPhotoToImagePro = new Button();
            cbxTableSelect = new ComboBox();
            btnTable = new Button();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(317, 187);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(84, 35);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Exit";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // lblSQLiteDatabase
            // 
            lblSQLiteDatabase.AutoSize = true;
            lblSQLiteDatabase.Location = new System.Drawing.Point(11, 64);
            lblSQLiteDatabase.Name = "lblSQLiteDatabase";
            lblSQLiteDatabase.Size = new System.Drawing.Size(131, 12);
            lblSQLiteDatabase.TabIndex = 1;
            lblSQLiteDatabase.Text = "Import Database (DrPhoto)";
            // 
            // txtDrPhotoDatabase
            // 
            txtDrPhotoDatabase.Location = new System.Drawing.Point(154, 61);
            txtDrPhotoDatabase.Name = "txtDrPhotoDatabase";
            txtDrPhotoDatabase.Size = new System.Drawing.Size(247, 22);
            txtDrPhotoDatabase.TabIndex = 2;
            // 
            // txtProcess
            // 
            txtProcess.Dock = DockStyle.Top;
            txtProcess.Location = new System.Drawing.Point(0, 0);
            txtProcess.Name = "txtProcess";
            txtProcess.Size = new System.Drawing.Size(595, 22);
            txtProcess.TabIndex = 3;
            // 
            // progressBar1
            // 
            progressBar1.Dock = DockStyle.Fill;
            progressBar1.Location = new System.Drawing.Point(0, 22);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(595, 31);
            progressBar1.TabIndex = 4;
            // 
            // panel1
            // 
            panel1.Controls.Add(progressBar1);
            panel1.Controls.Add(txtProcess);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 234);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(595, 53);
            panel1.TabIndex = 5;
            // 
            // txtMSSQLServer
            // 
            txtMSSQLServer.Location = new System.Drawing.Point(154, 12);
            txtMSSQLServer.Name = "txtMSSQLServer";
            txtMSSQLServer.Size = new System.Drawing.Size(247, 22);
            txtMSSQLServer.TabIndex = 2;
            // 
            // txtImageProDatabase
            // 
            txtImageProDatabase.Location = new System.Drawing.Point(154, 144);
            txtImageProDatabase.Name = "txtImageProDatabase";
            txtImageProDatabase.Size = new System.Drawing.Size(247, 22);
            txtImageProDatabase.TabIndex = 2;
            txtImageProDatabase.KeyDown += new KeyEventHandler(txtImageProDatabase_KeyDown);
            // 
            // lblMSSQLServer
            // 
            lblMSSQLServer.AutoSize = true;
            lblMSSQLServer.Location = new System.Drawing.Point(11, 17);
            lblMSSQLServer.Name = "lblMSSQLServer";
            lblMSSQLServer.Size = new System.Drawing.Size(75, 12);
            lblMSSQLServer.TabIndex = 1;
            lblMSSQLServer.Text = "MSSQL Server";
            // 
            // lblImageProDatabase
            // 
            lblImageProDatabase.AutoSize = true;
            lblImageProDatabase.Location = new System.Drawing.Point(11, 147);
            lblImageProDatabase.Name = "lblImageProDatabase";
            lblImageProDatabase.Size = new System.Drawing.Size(137, 12);
            lblImageProDatabase.TabIndex = 1;
            lblImageProDatabase.Text = "Export Database (ImagePro)";
            // 
            // btnDrPhotoToImagePro
            // 
            btnDrPhotoToImagePro.Location = new System.Drawing.Point(13, 187);
            btnDrPhotoToImagePro.Name = "btnDrPhotoToImagePro";
            btnDrPhotoToImagePro.Size = new System.Drawing.Size(152, 35);
            btnDrPhotoToImagePro.TabIndex = 0;
            btnDrPhotoToImagePro.Text = "DrPhotoToImagePro";
            btnDrPhotoToImagePro.UseVisualStyleBackColor = true;
            btnDrPhotoToImagePro.Click += new EventHandler(btnDrPhotoToImagePro_Click);
            // 
            // cbxTableSelect
            // 
            cbxTableSelect.AllowDrop = true;
            cbxTableSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxTableSelect.FormattingEnabled = true;
            cbxTableSelect.Location = new System.Drawing.Point(154, 113);
            cbxTableSelect.Name = "cbxTableSelect";
            cbxTableSelect.Size = new System.Drawing.Size(164, 20);
            cbxTableSelect.TabIndex = 7;
            // 
            // btnTable
            // 
            btnTable.Location = new System.Drawing.Point(13, 113);
            btnTable.Name = "btnTable";
            btnTable.Size = new System.Drawing.Size(129, 22);
            btnTable.TabIndex = 6;
            btnTable.Text = "只轉單一表單名稱";
            btnTable.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(418, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(137, 12);
            label1.TabIndex = 1;
            label1.Text = "目前連接的資料庫伺服器";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(418, 64);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(77, 12);
            label2.TabIndex = 1;
            label2.Text = "匯入的資料庫";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(336, 118);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(179, 12);
            label3.TabIndex = 1;
            label3.Text = "匯出的資料庫, 可以單選一個表單";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(418, 147);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(77, 12);
            label4.TabIndex = 1;
            label4.Text = "匯出的資料庫";
            // 
            // DrPhotoTransfer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(595, 287);
            Controls.Add(cbxTableSelect);
            Controls.Add(btnTable);
            Controls.Add(panel1);
            Controls.Add(txtImageProDatabase);
            Controls.Add(txtDrPhotoDatabase);
            Controls.Add(txtMSSQLServer);
            Controls.Add(lblImageProDatabase);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(lblMSSQLServer);
            Controls.Add(lblSQLiteDatabase);
            Controls.Add(btnCancel);
            Controls.Add(btnDrPhotoToImagePro);
            Name = "DrPhotoTransfer";
            Text = "DrPhot to ImagePro Database Transfer";
            TopMost = true;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
