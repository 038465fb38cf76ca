/*
 * Wraps the program's database access in one class that talks either to a SQLite file or to a SQL
 * Server instance. Each call chooses the backend by whether
 * SystemSettings.SystemParameters.DATABASETYPE is exactly "SQLITE". Connection() opens or reuses
 * the matching connection and Diconnection() tears it down. Execute() and Query() call
 * Connection() first, rewrite N'...' literals for SQLite and apply prepaid gates; most table
 * helpers build SQL from values escaped with SqlText and pass it through them, while parameterized
 * update methods use the connection fields directly and need a connection already opened.
 * Connection flags are static and shared by every instance, and a separate group of methods reads
 * DBF tables through the VFPOLEDB OLE DB provider on short-lived connections of their own.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using MySql.Data.MySqlClient;
using System.Data.SQLite;

namespace ImagePro
{
    /// <summary>
    /// Creating an instance is cheap: only an unopened SqlConnection is built up front, and the
    /// SQLite connection is created lazily by Connection() once the database file is found.
    /// </summary>
    public class SQLDataAccess
    {
        /// <summary>
        /// SQL Server connection object kept for the life of the instance. Connection() assigns its
        /// ConnectionString and opens it, and Diconnection() only closes it without disposing, so
        /// the same object is reopened later.
        /// </summary>
        public SqlConnection _Connection;
        /// <summary>
        /// SQLite connection, null until Connection() finds the database file and set back to null
        /// by Diconnection(). Methods that use it directly end up in their catch blocks when it is
        /// null.
        /// </summary>
        private SQLiteConnection sqlite_connection;
        private string _Port;

        /// <summary>
        /// Static, so the outcome of the last connection attempt is shared by every SQLDataAccess
        /// instance, not just the one that made it.
        /// </summary>
        private static bool connection_OK = false;
        public bool Connection_OK { get => connection_OK; set => connection_OK = value; }
        /// <summary>
        /// Static flag set once a SQL Server connection has been attempted, and by the exception
        /// path of either backend. While it is set, Connection() does not retry on SQL Server and
        /// only returns Connection_OK; Diconnection() is the only method that clears it.
        /// </summary>
        private static bool connection_state_once = false;
        public bool Connection_State_once { get => connection_state_once; set => connection_state_once = value; }
        /// <summary>
        /// True after a failed attempt: tried but not connected. Query (on SQL Server), the schema
        /// helpers and several readers return early on it instead of paying another connection
        /// timeout.
        /// </summary>
        public bool ConnectOnce_Notconnected { get => (Connection_State_once == true && Connection_OK == false); }
        /// <summary>
        /// Database file path built from the settings with a backslash separator, e.g. SERVERPATH
        /// "D:\img" and DATABASE "imgpro" give "D:\img\imgpro.db".
        /// </summary>
        public string SQLITE_FILE { get => SystemSettings.SystemParameters.SERVERPATH + @"\" + SystemSettings.SystemParameters.DATABASE + ".db"; }

        /// <summary>
        /// The SQL Server connection has no connection string yet and stays closed until
        /// Connection() runs.
        /// </summary>
        public SQLDataAccess()
        {
            _Connection = new SqlConnection();
        }
        /// <summary>
        /// The finalizer only writes a console trace; it does not close or dispose either
        /// connection.
        /// </summary>
        ~SQLDataAccess()
        {
            Console.WriteLine("~SQLDataAccess() was called");
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each apostrophe, e.g. O'Neil
        /// becomes O''Neil. Null is returned unchanged, and string concatenation then renders it as
        /// nothing, so a null argument ends up as the empty literal ''.
        /// </summary>
        private static String SqlText(String value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Applies an encryption password to the SQLite database. With an open connection the key
        /// is changed in place; otherwise the password is set on the closed connection, saved into
        /// the settings, and a fresh connection is opened with it. Any exception, including a null
        /// sqlite_connection, is logged and returns false.
        /// </summary>
        public bool SetPassword_SQLITE(String password)
        {
            try
            {
                if (sqlite_connection.State == ConnectionState.Open)
                {
                    sqlite_connection.ChangePassword(password);
                }
                else
                {
                    sqlite_connection.SetPassword(password);
                    // Only this branch records the password in the settings, and it must happen
                    // before GetConnectionString so the new connection string carries the Password
                    // part.
                    SystemSettings.SystemParameters.SQLITEPASSWORD = password;
                    string connect_string = GetConnectionString();
                    sqlite_connection = new SQLiteConnection(connect_string);
                    sqlite_connection.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "SetPassword_SQLITE");
                return false;
            }

        }
        /// <summary>
        /// Changes the key of the SQLite database through the current connection. It neither opens
        /// a connection nor updates the stored password setting, so sqlite_connection must already
        /// be open; otherwise the exception is logged and false returned.
        /// </summary>
        public bool ChangePassword_SQLITE(String password)
        {
            try
            {
                sqlite_connection.ChangePassword(password);
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "ChangePassword_SQLITE");
                return false;
            }

        }


        /// <summary>
        /// Builds the provider connection string from the current settings on every call, so a
        /// settings change takes effect the next time a connection is opened.
        /// </summary>
        public string GetConnectionString()
        {
            string connect_string = "";
            _Port = SystemSettings.SystemParameters.PORT;


            // Any DATABASETYPE other than exactly "SQLITE" (case-sensitive) is treated as SQL
            // Server.
            if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
            {
                // The Password part is included only when SQLITEPASSWORD is non-empty, so an
                // unprotected file is opened without one.
                connect_string = @"Data Source=" + GlobalVar.UnixPath(SQLITE_FILE) + ";Version=3;" + (SystemSettings.SystemParameters.SQLITEPASSWORD != "" ? "Password=" + SystemSettings.SystemParameters.SQLITEPASSWORD + ";" : "") + "New=False;Compress=True;";
            }
            else
            {
                connect_string = "server=" + SystemSettings.SystemParameters.SERVER + ";";
                connect_string = connect_string + "database=" + SystemSettings.SystemParameters.DATABASE + ";";
                connect_string = connect_string + "User ID=" + SystemSettings.SystemParameters.USERID + ";";
                connect_string = connect_string + "Password=" + SystemSettings.SystemParameters.PASSWORD + ";";                
                // This 15-second timeout is the number Connection() swaps for 50 when it retries.
                connect_string = connect_string + "Connect Timeout=15;";
            }

            return connect_string;
        }
        /// <summary>
        /// Closes the connection for the current backend, clearing the static attempt flag first so
        /// the next Connection() tries again even when nothing was open. Returns true only when an
        /// open connection was actually closed; false when none was open or closing threw.
        /// </summary>
        public bool Diconnection()
        {
            try
            {
                Connection_State_once = false;
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    if (sqlite_connection != null)
                    {
                        if (sqlite_connection.State != ConnectionState.Closed)
                        {
                            sqlite_connection.Close();
                            // The SQLite connection is disposed and dropped, so Connection() will
                            // build a new one; the SQL Server object below is only closed and
                            // reused.
                            sqlite_connection.Dispose();
                            sqlite_connection = null;
                            return true;
                        }
                    }
                }
                else
                {
                    if (_Connection != null)
                    {
                        if (_Connection.State != ConnectionState.Closed)
                        {
                            _Connection.Close();
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Diconnection");
                return false;
            }
        }
        /// <summary>
        /// Ensures a usable connection and returns whether one is available. SQLite reuses an open
        /// connection or opens a new one only if the file exists. SQL Server is attempted at most
        /// once until Diconnection() resets the flag, and later calls return the cached
        /// Connection_OK without touching the network. A failed SQL Server attempt offers the user
        /// the choice to quit the program.
        /// </summary>
        public bool Connection()
        {
            // Start time for the elapsed-seconds console traces written on success and failure.
            DateTime now = DateTime.Now;
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    if (sqlite_connection != null)
                    {
                        if (sqlite_connection.State == ConnectionState.Open)
                        {
                            Connection_OK = true;
                            return true;
                        }
                    }

                    String connect_string = GetConnectionString();

                    // A missing file returns false with no message and leaves Connection_OK as it
                    // was.
                    if (GlobalVar.DirectoryFileExists(SQLITE_FILE) == true)
                    {
                        sqlite_connection = new SQLiteConnection(connect_string);
                        Console.WriteLine("sqlite_connection.DataSource = " + SQLITE_FILE);
                        sqlite_connection.Open();
                        Connection_OK = true;
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (Connection_State_once == false)
                    {
                        Console.WriteLine("SQLDataAccess.cs - Connection START =========================");
                        // Set before opening, so a failing or throwing open is not retried by
                        // later calls.
                        Connection_State_once = true;

                        // An already open connection skips reconfiguration; SqlConnection does not
                        // allow ConnectionString to be assigned while it is open.
                        if (_Connection.State == ConnectionState.Open)
                        {
                            Connection_OK = true;
                            return true;
                        }


                        String connect_string = GetConnectionString();

                        _Connection.ConnectionString = connect_string;
                        _Connection.Open();                        
                        if (_Connection.State == ConnectionState.Open)
                        {
                            Connection_OK = true;
                            Console.WriteLine("ConnectionTimeout: {0}", _Connection.ConnectionTimeout);
                            Console.WriteLine("SQLDataAccess.cs - Connection Success need = " + DateTime.Now.Subtract(now).TotalSeconds.ToString());
                        }
                        else
                        {
                            // Retry path: replaces the timeout's digits wherever they occur in the
                            // string, e.g. with ConnectionTimeout 15, "Connect Timeout=15;"
                            // becomes "Connect Timeout=50;", then opens again.
                            _Connection.ConnectionString = _Connection.ConnectionString.Replace(_Connection.ConnectionTimeout.ToString(), "50");
                            _Connection.Open();
                            if (_Connection.State == ConnectionState.Open)
                            {
                                Connection_OK = true;
                                Console.WriteLine("[WARNING]2nd time ConnectionTimeout: {0}", _Connection.ConnectionTimeout);
                                Console.WriteLine("SQLDataAccess.cs - Connection Success need = " + DateTime.Now.Subtract(now).TotalSeconds.ToString());
                            }
                            else
                            {
                                Connection_OK = false;
                                Console.WriteLine("[ERROR]SQLDataAccess.cs - Connection need = " + DateTime.Now.Subtract(now).TotalSeconds.ToString());
                                // On Yes the process exits. On No, Connection_OK stays false and
                                // the method falls through to return it.
                                if (FlexibleMessageBox.Show(GlobalVar.get_msg("要結束程式嗎") + "?\n" + GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動") + "\n", GlobalVar.get_msg("網路連結作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    Environment.Exit(Environment.ExitCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Already attempted: report the cached outcome.
                        return Connection_OK;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from either backend lands here. The attempt is marked done and
                // failed, so later SQL Server calls short-circuit until Diconnection() runs.
                Program.TRACKEX(ex, "Connection");
                Connection_State_once = true;
                Connection_OK = false;
                Console.WriteLine("[ERROR]SQLDataAccess.cs - Connection Exception need = " + DateTime.Now.Subtract(now).TotalSeconds.ToString());

                String sMessage = "";
                // The message names the database file for SQLite, or the server and database for
                // SQL Server, followed by the exception text.
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    sMessage = "SQLite Database = " + SystemSettings.SystemParameters.SERVERPATH + @"\" + SystemSettings.SystemParameters.DATABASE + ".db" + "\n";
                }
                else
                {
                    sMessage = "MSSQL Server = " + SystemSettings.SystemParameters.SERVER + "\n"
                                + "Database = " + SystemSettings.SystemParameters.DATABASE + "\n";

                }

                if (FlexibleMessageBox.Show(GlobalVar.get_msg("要結束程式嗎") + "?\n" + sMessage + GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動") + "\n" + "Exception : " + ex.Message + "\n", GlobalVar.get_msg("網路連結作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Environment.Exit(Environment.ExitCode);
                }

                return false;
            }
            // Reached only after a first SQL Server attempt; every SQLite branch returns earlier.
            return Connection_OK;
        }
        ///
        /// SQLITE 
        public String SQLITE_command(String command)
        {
            // Converts SQL Server-style N'...' Unicode literals to plain quoted literals for
            // SQLite, e.g. "CINDEX = N'A1'" becomes "CINDEX  ='A1'". The variants with different
            // spacing after '=' and ',' come first, and the final " N'" replacement handles any
            // remaining prefix that follows a space.
            command = command.Replace("=   N'", " ='").Replace("=  N'", " ='").Replace("= N'", " ='").Replace("=N'", " ='").Replace(",   N'", " ,'").Replace(",  N'", " ,'").Replace(", N'", " ,'").Replace(",N'", ",'").Replace(" N'", " '");
            // Also handles N' right after an opening parenthesis, and renames SUBSTRING to SUBSTR,
            // the name SQLite uses for that function.
            command = command.Replace("( N'", "( '").Replace("(N'", "('").Replace("SUBSTRING", "SUBSTR");
            Program.TRACKS("\nSQLITE_command = " + command);
            return command;
        }
        /// <summary>
        /// 執行SQL指令(非Select語法)
        /// </summary>
        /// <param name="command">SQL指令</param>
        /// <returns>True: 執行成功 / False: 執行失敗</returns>
        /// 
        public bool Execute(String command)
        {
            // Prepaid gate: outside debug and engineer modes, when prepaid is on and the remaining
            // count is negative, the statement is skipped and success is reported. int.Parse runs
            // before the try block and only after the first three tests pass, so a non-numeric
            // remaining count then throws to the caller.
            if (SystemSettings.SystemParameters.ImageProDEBUG != "Y" && SystemSettings.SystemParameters.ImageProENGINEER != "Y" && SystemSettings.SystemParameters.ImageProPREPAIDON == "Y" && int.Parse(SystemSettings.SystemParameters.ImageProPREPAIDREMAIN) < 0)
            {
                return true;
            }
            // Also skipped, still reporting success, when debug mode is off and
            // GlobalVar.is_dueday() is true.
            if (SystemSettings.SystemParameters.ImageProDEBUG != "Y" && GlobalVar.is_dueday() == true)
            {
                return true;
            }
            Console.WriteLine("Execute SQL = " + command);
            if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
            {
                // Rewriting before the trace means the log shows the SQL actually sent.
                command = SQLITE_command(command);
            }
            Program.TRACKS("Execute SQL = " + command);


            try
            {
                // A failed connection returns false without running the statement.
                if (!Connection()) { return false; }
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand MyCommand = new SQLiteCommand(command, sqlite_connection);
                    MyCommand.Connection = sqlite_connection;
                    // Each SQLite statement runs in its own transaction, committed right after it
                    // runs. If ExecuteNonQuery throws, Commit is skipped and disposing the
                    // transaction rolls it back.
                    using (SQLiteTransaction mytransaction = sqlite_connection.BeginTransaction())
                    {
                        MyCommand.CommandText = command;
                        MyCommand.ExecuteNonQuery();
                        mytransaction.Commit();
                    }
                    return true;
                }
                else
                {
                    // SQL Server statements run in autocommit mode on the shared connection; the
                    // affected-row count is not checked, so matching no rows still returns true.
                    SqlCommand comand = new SqlCommand(command, _Connection);
                    comand.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "\n[ERROR]Execute command = " + command);
                // Any failure drops the connection and resets the attempt flag, so the next call
                // reconnects from scratch.
                Diconnection();
                return false; ;
            }
        }
        /// <summary>
        /// 執行Select語法
        /// </summary>
        /// <param name="command">Select SQL指令</param>
        /// <returns>Datatble格式的查詢結果</returns>
        public DataTable Query(String command)
        {
            // Same prepaid gate as Execute, but it returns null instead of reporting success;
            // Query has no due-day check.
            if (SystemSettings.SystemParameters.ImageProDEBUG != "Y" && SystemSettings.SystemParameters.ImageProENGINEER != "Y" && SystemSettings.SystemParameters.ImageProPREPAIDON == "Y" && int.Parse(SystemSettings.SystemParameters.ImageProPREPAIDREMAIN) < 0)
            {
                return null;
            }
            Console.WriteLine("Query SQL = " + command);

            if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
            {
                command = SQLITE_command(command);
            }
            else
            {
                // SQL Server only: after a failed attempt, return null immediately.
                if (ConnectOnce_Notconnected) { return null; }
            }
            try
            {
                DataTable dtRecord = new DataTable();
                if (!Connection()) { return null; }

                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    using (SQLiteDataAdapter mAdapter = new SQLiteDataAdapter(command, sqlite_connection))
                    {
                        DataSet ds = new DataSet();
                        ds.Clear();
                        mAdapter.Fill(ds);
                        dtRecord = ds.Tables[0];
                    }
                }
                else
                {
                    // SQL Server rows are loaded straight from a data reader; no matching rows
                    // give an empty table, not null.
                    using (SqlCommand commandMySQL = new SqlCommand(command, _Connection))
                    {
                        using (SqlDataReader reader = commandMySQL.ExecuteReader())
                        {
                            dtRecord.Load(reader);
                            reader.Close();
                        }
                    }
                }
                return dtRecord;
            }
            catch (Exception ex)
            {
                // Errors are logged and return null, the same value the gate and the connection
                // checks return, so callers cannot tell these cases apart.
                Program.TRACKEX(ex, "\n[ERROR]Query command = " + command);
                return null;
            }
        }

        /// <summary>
        /// Same N'-literal rewrite as SQLITE_command, for DBF queries, but without the SUBSTRING
        /// rename.
        /// </summary>
        public String DBF_command(String command)
        {
            command = command.Replace("=   N'", " ='").Replace("=  N'", " ='").Replace("= N'", " ='").Replace("=N'", " ='").Replace(",   N'", " ,'").Replace(",  N'", " ,'").Replace(", N'", " ,'").Replace(",N'", ",'").Replace(" N'", " '");
            Console.WriteLine("DBF_command = " + command);
            return command;
        }
        /// <summary>
        /// Runs a query against a DBF file by opening the file's parent directory as the VFPOLEDB
        /// data source, so tables are named inside that folder. Each call opens and disposes its
        /// own connection; errors print to the console and return null.
        /// </summary>
        public DataTable Query_DBF(String dbfFileName, String sSQL)
        {
            // Directory.GetParent runs before the try block, so an invalid path throws to the
            // caller rather than returning null.
            String constr = "Provider=VFPOLEDB.1;Data Source=" + Directory.GetParent(dbfFileName).FullName;
            sSQL = DBF_command(sSQL);
            using (OleDbConnection conn = new OleDbConnection(constr))
            {
                OleDbCommand cmd = new OleDbCommand(sSQL, conn);
                DataTable dt = new DataTable();
                try
                {
                    conn.Open();
                    OleDbDataAdapter sda = new OleDbDataAdapter();
                    OleDbCommand cmd2 = new OleDbCommand(sSQL, conn);             
                    sda.SelectCommand = cmd2;
                    sda.Fill(dt);                  
                    conn.Close();                    
                    return dt;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error connecting database: " + ex.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Parameterized variant: sSQL must contain one positional ? placeholder, which is filled
        /// with value, or with an empty string when value is null.
        /// </summary>
        private DataTable Query_DBF(String dbfFileName, String sSQL, String value)
        {
            String constr = "Provider=VFPOLEDB.1;Data Source=" + Directory.GetParent(dbfFileName).FullName;
            sSQL = DBF_command(sSQL);
            using (OleDbConnection conn = new OleDbConnection(constr))
            using (OleDbCommand cmd = new OleDbCommand(sSQL, conn))
            {
                // OLE DB binds parameters by position, so the "?" name is only a label.
                cmd.Parameters.AddWithValue("?", value ?? "");
                DataTable dt = new DataTable();
                try
                {
                    conn.Open();
                    using (OleDbDataAdapter sda = new OleDbDataAdapter(cmd))
                    {
                        sda.Fill(dt);
                    }
                    conn.Close();
                    return dt;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error connecting database: " + ex.Message);
                    return null;
                }
            }
        }
        // 查詢表格架構 QuerySchema_MSSQL("BOX", "CODE")
        public DataTable QuerySchema_MSSQL(String tablename, String columnname)
        {
            // 查詢表格架構
            String sqlGetColumnNames = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + SqlText(tablename) + "' AND COLUMN_NAME = '" + SqlText(columnname) + "'";
            // Looks up the INFORMATION_SCHEMA.COLUMNS row for one column of one table on the SQL
            // Server connection, whatever DATABASETYPE says, and prints each row found. An empty
            // table means the column does not exist; null means no connection or an error.
            Console.WriteLine("QuerySchema SQL = " + sqlGetColumnNames);
            if (ConnectOnce_Notconnected) { return null; }
            DataTable dtRecord = new DataTable();

            try
            {
                if (!Connection()) { return null; }

                using (SqlCommand commandMySQL = new SqlCommand(sqlGetColumnNames, _Connection))
                {

                    using (SqlDataReader reader = commandMySQL.ExecuteReader())
                    {
                        dtRecord.Load(reader);
                        // DisplayData only writes the rows to the console; the returned table is
                        // unaffected.
                        DisplayData(dtRecord);
                        reader.Close();

                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QuerySchema_MSSQL");
                return null;
            }
            return dtRecord;
        }
        public bool QuerySchemaExist_MSSQL(String tablename, String columnname)
        {
            // 查詢表格架構
            String sqlGetColumnNames = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + SqlText(tablename) + "' AND COLUMN_NAME = '" + SqlText(columnname) + "'";
            // Same lookup as QuerySchema_MSSQL reduced to yes/no: true when at least one row comes
            // back. A missing connection or an error also gives false.
            Console.WriteLine("QuerySchema SQL = " + sqlGetColumnNames);
            if (ConnectOnce_Notconnected) { return false; }
            DataTable dtRecord = new DataTable();

            try
            {
                if (!Connection()) { return false; }

                using (SqlCommand commandMySQL = new SqlCommand(sqlGetColumnNames, _Connection))
                {

                    using (SqlDataReader reader = commandMySQL.ExecuteReader())
                    {
                        dtRecord.Load(reader);
                        DisplayData(dtRecord);
                        reader.Close();

                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QuerySchemaExist_MSSQL");
                return false;
            }

            if (dtRecord.Rows.Count > 0)
            {
                // DataRow.ToString() prints the type name, not the row's values.
                Console.WriteLine("QuerySchemaExist_MSSQL :" + dtRecord.Rows[0].ToString());
                return true;
            }
            else
            {
                return false;
            }
        }




        /// <summary>
        /// 查詢整個表格，相當於 Select * From 'tableName'
        /// </summary>
        /// <param name="table_name">表格.tableName</param>
        /// <returns></returns>
        public DataTable QueryDataTable(String table_name)
        {
            try
            {
                // table_name goes into the SQL as written, so it must be a valid table name; the
                // work and the null-on-failure handling are Query's.
                String sSQL = "SELECT * FROM " + table_name;
                Console.WriteLine("QuerySchema SQL = " + sSQL);
                DataTable dtRecord = new DataTable();
                return Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryDataTable");
                return null;
            }
        }


        /// <summary>
        /// 刪除表格中所有記錄
        /// </summary>
        /// <returns></returns>
        public bool DeleteTable(String table_name)
        {
            try
            {
                // Deletes every row but keeps the table. It goes through Execute, whose prepaid
                // and due-day gates report success without deleting anything.
                String sSQL = "DELETE FROM " + table_name;
                Console.WriteLine("Delete Table = " + table_name);
                if (!Execute(sSQL)) { return false; }
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DeleteTable");
                return false;
            }
        }
        public bool InsertTable_MSSQL(String table_name, DataTable dt)
        {
            try
            {
                // Sends dt as a table-valued parameter to a stored procedure named InsertTable.
                // Connection() is not called, so _Connection must already be open.
                using (var cmd = new SqlCommand("InsertTable", _Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new SqlParameter("@myTableType", dt));
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertTable_MSSQL");
                return false;
            }
        }




        /// <summary>
        /// Prints every table in the DBF file's folder, and each column with its type, to the
        /// console. It returns null in every case and has no try block, so errors propagate to the
        /// caller.
        /// </summary>
        public DataTable listTables_DBF(String filename)
        {
            string constr = "Provider=VFPOLEDB.1;Data Source=" + Directory.GetParent(filename).FullName;
            OleDbConnection conn = new OleDbConnection(constr);
            conn.Open();

            foreach (DataRow dr in conn.GetSchema(OleDbMetaDataCollectionNames.Tables).Rows)
            {
                Console.Out.WriteLine(dr["table_name"]);
                // The restriction array is catalog, schema, table, column; only the table name is
                // restricted.
                foreach (DataRow col in conn.GetSchema(OleDbMetaDataCollectionNames.Columns, new String[] { null, null, dr["table_name"].ToString(), null }).Rows)
                {
                    Console.Out.WriteLine(dr["table_name"] + "." + col["column_name"] + " = " + col["data_type"]);
                }
            }
            conn.Close();
            return null;
        }

        public DataTable listTables_MSSQL()
        {
            try
            {
                DataTable dtRecord = new DataTable();
                // Lists base tables by name in one column called Name, sorted and without the
                // diagram table; failures come back as Query's null.
                return Query("SELECT table_name AS Name FROM INFORMATION_SCHEMA.Tables WHERE TABLE_TYPE = 'BASE TABLE' AND TABLE_NAME NOT IN ('Sysdiagrams') ORDER BY table_name");
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "listTables_MSSQL");
                return null;
            }
        }
        public DataTable listTables_SQLITE()
        {
            try
            {
                DataTable dtRecord_SQLITE = new DataTable();

                // Reads table names from sqlite_master on its own short-lived connection,
                // independent of DATABASETYPE and of sqlite_connection.
                String connect_file = SystemSettings.SystemParameters.SERVERPATH + @"\" + SystemSettings.SystemParameters.DATABASE + ".db";
                String connect_string = "";
                String mysqlTable = "SELECT name FROM sqlite_master WHERE type='table' ORDER BY NAME";
                Console.WriteLine("listTables_SQLITE() sqlite_connectstring = " + connect_string);


                // A password is added only when the upper-cased path contains "P.DB", e.g.
                // "D:\img\imgp.db"; any other file name is opened without one.
                if (connect_file.ToUpper().Contains("P.DB"))
                {
                    connect_string = @"Data Source=" + connect_file + ";Version=3;Password=" + SystemSettings.SystemParameters.SQLITEPASSWORD + ";New=False;Compress=True;";
                }
                else
                {
                    connect_string = @"Data Source=" + connect_file + ";Version=3;New=False;Compress=True;";
                }
                return Query_SQLITE(connect_string, mysqlTable);

            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "listTables_SQLITE");
                return null;
            }
        }


        /// <summary>
        /// 查詢表格中所有欄位
        /// </summary>
        /// <param name="TableName">表格名稱</param>
        /// <returns>DataTable => Field1, Field2, Field3. ^_^</returns>
        public DataTable GetAllColumns(string TableName)
        {
            DataTable AllColumns = new DataTable();
            // Selects the name column of TableName and shows each value in its own message box,
            // blocking once per row. There is no try block, so a null result from Query throws out
            // of the method.
            String command = "SELECT name FROM " + TableName;

            AllColumns = Query(command);

            foreach (DataRow ff in AllColumns.Rows)
            {
                MessageBox.Show(Convert.ToString(ff["name"]));
            }
            return AllColumns;
        }

        /// <summary>
        /// 執行Select語法
        /// </summary>
        /// <param name="sSQL">Select SQL指令</param>
        /// <returns>Datatble格式的查詢結果</returns>
        public DataTable Query_SQLITE(string connect_string, String sSQL)
        {

            try
            {
                // UnixPath is applied to the whole connection string, not just the file path; the
                // connection is disposed when the using block ends.
                using (SQLiteConnection conn = new SQLiteConnection(GlobalVar.UnixPath(connect_string)))
                {
                    conn.Open();
                    SQLiteDataAdapter mAdapter = new SQLiteDataAdapter(sSQL, conn);
                    DataTable dtRecord = new DataTable();
                    DataSet ds = new DataSet();
                    ds.Clear();
                    mAdapter.Fill(ds);
                    // Only the first result set is returned.
                    dtRecord = ds.Tables[0];
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    return dtRecord;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Query_SQLITE");
                return null;
            }
        }

        /// <summary>
        /// Creates the ZIPLOG table on SQL Server unless listTables_MSSQL reports a table whose
        /// name contains "ZIPLOG". The match is a substring test, so a name such as "ZIPLOG_OLD"
        /// also counts as present.
        /// </summary>
        public bool CreateTable_ZIPLOG()
        {
            try
            {
                DataTable dt = listTables_MSSQL();
                string command;

                // A null table list, which is how a failed query comes back, falls through to the
                // CREATE attempt.
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr[0].ToString().Contains("ZIPLOG"))
                        {
                            return true;
                        }
                    }
                }

                // SQL Server DDL in the dbo schema. The nvarchar(14) PROCESSTIME column fits the
                // 14-character yyyyMMddHHmmss stamp used by ZIPLOG_ADD_CCOUNT, and NUM is filled
                // by InsertZIPLOG.
                command = "CREATE TABLE [dbo].[ZIPLOG]([USER_ID] [nvarchar](10) NULL, [BEGDATE] [nvarchar](10) NULL, " +
                                    "[BEGTIME] [nvarchar](8) NULL, [PROCESSTIME] [nvarchar](14) NULL, "
                                    + "[PROCESSTYPE] [nvarchar](100) NULL,"
                                    + "[COUNT] [nvarchar](100) NULL,"
                                     + "[PCSTATION] [nvarchar](50) NULL, "
                                    + "[PCIP] [nvarchar](15) NULL, "
                                    + "[OTHERS] [nvarchar](100) NULL, "
                                        + "[NUM] [int] NOT NULL) ON [PRIMARY]";

                try
                {
                    Execute(command);
                    return true;
                }
                catch (SqlException ex)
                {
                    Program.TRACKEX(ex, "CreateTable_ZIPLOG");
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Program.TRACKEX(ex, "CreateTable_ZIPLOG");
                return false;
            }
        }

        /// <summary>
        /// Prints SQL Server instances visible on the network, first through
        /// SqlDataSourceEnumerator and then through SMO's EnumAvailableSqlServers; both lists only
        /// go to the console.
        /// </summary>
        public void read_sql()
        {
            DataTable table = SqlDataSourceEnumerator.Instance.GetDataSources();
            DisplayData(table);


            // Get server connection objects.
            DataTable tbDatabases = Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers(false);
            DisplayData(tbDatabases);
        }
        /// <summary>
        /// Writes each row as "column = value" lines followed by a separator line.
        /// </summary>
        public void DisplayData(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn col in table.Columns)
                {
                    Console.WriteLine("{0} = {1}", col.ColumnName, row[col]);
                }
                Console.WriteLine("============================");
            }
        }

        public DataTable Query_ID_INDEXITEM(String CINDEX)
        {
            DataTable dtRecord = new DataTable();
            try
            {
                // Reads the items of one index, ordered by CCODE, through the shared
                // GlobalVar.sqlDataAccess instance rather than this one; a failed query returns
                // null.
                String sSQL = "SELECT CCODE, CNAME, CINDEX, CNOTE FROM ID_INDEXITEM WHERE CINDEX = N'" + SqlText(CINDEX) + "' ORDER BY CCODE";
                dtRecord = GlobalVar.sqlDataAccess.Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Query_ID_INDEXITEM");
                return null;
            }
            return dtRecord;
        }

        public bool UpdateID_INDEXITEM(String CCODE, String CNAME, String CINDEX, String CNOTE = "")
        {
            Program.TRACKA("UpdateID_INDEXITEM");
            String SqlCommand;
            // Parameterized update that finds the row by CNAME and CCODE and writes those same
            // values back, so only CINDEX and CNOTE actually change. It uses the connection fields
            // directly without Connection() or Execute's gates, so a connection must already be
            // open, and it returns true only when at least one row was affected.
            SqlCommand = "UPDATE ID_INDEXITEM SET CCODE=@CCODE, CNAME=@CNAME, CINDEX=@CINDEX, CNOTE=@CNOTE" +
                " WHERE CNAME=@CNAME AND CCODE=@CCODE";
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand myCommand = new SQLiteCommand(SqlCommand, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CCODE", CCODE);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CINDEX", CINDEX);
                    myCommand.Parameters.AddWithValue("@CNOTE", CNOTE);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(SqlCommand, _Connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CCODE", CCODE);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CINDEX", CINDEX);
                    myCommand.Parameters.AddWithValue("@CNOTE", CNOTE);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdateID_INDEXITEM");
                return false;
            }
        }
        public bool DeleteID_INDEXITEM(String CINDEX)
        {
            try
            {
                // Deletes every item of the given index, not a single item.
                String sSQL = "DELETE FROM ID_INDEXITEM WHERE CINDEX = N'" + SqlText(CINDEX) + "' ";
                if (!GlobalVar.sqlDataAccess.Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DeleteID_INDEXITEM");
                return false;
            }
            return true;
        }


        public bool UpdateCONTROL_ID(String CCODE, String CNAME, String CPASS)
        {
            Program.TRACKA("UpdateCONTROL_ID");
            String SqlCommand;
            // Finds the row by CNAME and writes the same CNAME back, so CCODE and CPASS are what
            // change. Returns true only if a row was affected, and needs an already open
            // connection like the other parameterized updates.
            SqlCommand = "UPDATE CONTROL_ID SET CCODE=@CCODE, CNAME=@CNAME, CPASS=@CPASS" +
                " WHERE CNAME=@CNAME";
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand myCommand = new SQLiteCommand(SqlCommand, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CCODE", CCODE);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CPASS", CPASS);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(SqlCommand, _Connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CCODE", CCODE);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CPASS", CPASS);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdateCONTROL_ID");
                return false;
            }
        }
        public bool InsertCONTROL_ID(String CCODE, String CNAME, String CPASS)
        {
            try
            {
                // Adds a CONTROL_ID row from escaped N'...' literals through the shared instance's
                // Execute, so Execute's gates apply.
                String sSQL = "INSERT INTO CONTROL_ID ( CCODE, CNAME, CPASS) ";
                sSQL = sSQL + " VALUES(N'" + SqlText(CCODE) + "'";
                sSQL = sSQL + " , N'" + SqlText(CNAME) + "'";
                sSQL = sSQL + " ,  N'" + SqlText(CPASS) + "'";
                sSQL = sSQL + ");";

                if (!GlobalVar.sqlDataAccess.Execute(sSQL)) { return false; }
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertCONTROL_ID");
                return false;
            }
        }
        /// <summary>
        /// Reads the encrypted prepaid balance from SETUP, decrypts it into
        /// SystemParameters.ImageProPREPAIDREMAIN and returns it as an integer. Sentinels: -999
        /// when the query failed (a zero balance row is then inserted), -1 when the decrypted text
        /// is not an integer, and -9999 after an exception, which includes a query that returns no
        /// rows because Rows[0] throws.
        /// </summary>
        public Int32 Get_ImageProPREPAIDREMAIN()
        {

            DataTable dt;
            try
            {
                dt = QuerySETUP("imgpro_System", "ImageProPREPAIDREMAIN");
                if (dt == null)
                {
                    // The encrypted "0" seeds the setting so later reads find a row.
                    InsertSETUP("imgpro_System", "ImageProPREPAIDREMAIN", GlobalVar.AesEncrypt("0"), "PrePaid Remain");
                    return -999;
                }
                else
                {
                    // The settings copy is replaced before parsing, so Execute and Query see the
                    // new text even when it is not a number.
                    SystemSettings.SystemParameters.ImageProPREPAIDREMAIN = GlobalVar.AesDecrypt(dt.Rows[0]["DATA"].ToString());

                    int iValue = 0;
                    if (int.TryParse(SystemSettings.SystemParameters.ImageProPREPAIDREMAIN, out iValue))
                    {

                        iValue = int.Parse(SystemSettings.SystemParameters.ImageProPREPAIDREMAIN);
                        return iValue;
                    }
                    else
                    {
                        return -1;
                    }
                }



            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Get_ImageProPREPAIDREMAIN");
                FlexibleMessageBox.Show("[ERROR]/n" + GlobalVar.get_msg("系統缺少參數，無法做結算，請洽詢廠商協助"));
                return -9999;
            }

        }

        public bool AddSetupParamterIfNotExisted(string groupID, string CNAME, string DATA, string CMEMO)
        {
            DataTable dt = new DataTable();
            try
            {
                // Inserts a SETUP entry only when QuerySETUP finds none or fails; an existing row
                // is left as it is and counts as success.
                dt = QuerySETUP(groupID, CNAME);
                if (dt == null || dt.Rows.Count <= 0)
                {
                    if (InsertSETUP(groupID, CNAME, DATA, CMEMO))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "AddSetupParamterIfNotExisted");
                return false;
            }
        }



        public DataTable QuerySETUP(String groupID)
        {
            DataTable dtRecord = new DataTable();
            try
            {
                // All settings of one group, read through the shared instance; null on failure.
                String sSQL = "SELECT CNAME, DATA, GROUP_ID, CMEMO, BEGDATE, ENDDATE FROM SETUP WHERE GROUP_ID = N'" + SqlText(groupID) + "'";
                dtRecord = GlobalVar.sqlDataAccess.Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QuerySETUP");
                return null;
            }
            return dtRecord;
        }
        public DataTable QuerySETUP(String groupID, String CNAME)
        {
            DataTable dtRecord = new DataTable();
            try
            {
                // One setting by group and name. A missing setting yields an empty table, while a
                // failed query yields null.
                String sSQL = "SELECT CNAME, DATA, GROUP_ID, CMEMO, BEGDATE, ENDDATE FROM SETUP WHERE GROUP_ID = N'" + SqlText(groupID) + "' AND CNAME = N'" + SqlText(CNAME) + "'";
                dtRecord = GlobalVar.sqlDataAccess.Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QuerySETUP");
                return null;
            }
            return dtRecord;
        }
        public bool InsertSETUP(String GROUPID, String CNAME, String DATA, String CMEMO)
        {
            try
            {
                String sSQL = "INSERT INTO SETUP ( GROUP_ID, CNAME, DATA, CMEMO, BEGDATE, ENDDATE) ";
                // The row is valid from today until a fixed far-future end date. In .NET the "/"
                // in a custom format is the culture's date separator, so the stored BEGDATE text
                // follows the current culture.
                sSQL = sSQL + " VALUES(N'" + SqlText(GROUPID) + "'" + ", N'" + SqlText(CNAME) + "'" + ", N'" + SqlText(DATA) + "'" + ", N'" + SqlText(CMEMO) + "', '" + DateTime.Now.ToString("yyyy/MM/dd") + "', '9999/12/31'" + ")";
                if (!GlobalVar.sqlDataAccess.Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertSETUP");
                return false;
            }
            // Mirrors the value into memory only after Execute returned true, which includes the
            // case where Execute's gates skipped the statement.
            GlobalVar.SetParameter(GROUPID, CNAME, DATA);//  這個動作必須要
            return true;
        }
        public bool UpdateSETUP(String GROUPID, String CNAME, String DATA, String CMEMO)
        {
            try
            {
                // CNAME is written back to the value it is matched on, so DATA and CMEMO are what
                // change. A missing row is not reported: Execute still returns true, and the
                // in-memory copy is refreshed anyway.
                String sSQL = "UPDATE SETUP SET CMEMO = N'" + SqlText(CMEMO) + "', CNAME = N'" + SqlText(CNAME) + "', DATA = N'" + SqlText(DATA) + "' WHERE GROUP_ID = N'" + SqlText(GROUPID) + "' AND CNAME = N'" + SqlText(CNAME) + "'";
                if (!GlobalVar.sqlDataAccess.Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdateSETUP");
                return false;
            }
            GlobalVar.SetParameter(GROUPID, CNAME, DATA);
            return true;
        }
        public bool DeleteSETUP(String GROUPID, String CNAME)
        {
            try
            {
                // Removes one setting by group and name; the in-memory copy set by SetParameter is
                // left as it was.
                String sSQL = "DELETE FROM SETUP WHERE GROUP_ID = N'" + SqlText(GROUPID) + "' AND CNAME = N'" + SqlText(CNAME) + "' ";
                if (!GlobalVar.sqlDataAccess.Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DeleteSETUP");
                return false;
            }
            return true;
        }

        public DataTable QueryIDSETUP(string systemID)
        {
            DataTable dt = new DataTable();
            try
            {
                // Code and name pairs for one SYSTEM_ID across all groups, in the order the
                // database returns them.
                String sSQL = "SELECT CODE, CNAME FROM IDSETUP WHERE SYSTEM_ID = N'" + SqlText(systemID) + "'";
                dt = Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryIDSETUP");
                return null;
            }
            return dt;
        }

        public bool InsertIDSETUP(string groupID, string code, string cname, string data, string keep, String systemID)
        {
            try
            {
                String sSQL = "INSERT INTO IDSETUP ( GROUP_ID, CODE, CNAME, DATA, KEEP, SYSTEM_ID) ";
                // All six values are written as escaped N'...' literals.
                sSQL = sSQL + " VALUES(N'" + SqlText(groupID)
                            + "'" + ", N'" + SqlText(code)
                            + "'" + ", N'" + SqlText(cname)
                            + "'" + ", N'" + SqlText(data)
                            + "'" + ", N'" + SqlText(keep)
                            + "'" + ", N'" + SqlText(systemID) + "')";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertIDSETUP");
                return false;
            }
            return true;
        }
        public bool UpdateIDSETUP(string code, string cname, string data, string keep, string currentCode, string groupID, String systemID)
        {
            try
            {
                // currentCode locates the row together with groupID and systemID, and code is its
                // new value, so this can rename a code, e.g. currentCode "A1" with code "A2".
                String sSQL = "UPDATE IDSETUP SET CODE = N'" + SqlText(code) + "'";
                sSQL = sSQL + ", CNAME = N'" + SqlText(cname) + "'";
                sSQL = sSQL + ", DATA = N'" + SqlText(data) + "'";
                sSQL = sSQL + ", KEEP = N'" + SqlText(keep) + "'";
                sSQL = sSQL + " WHERE GROUP_ID = N'" + SqlText(groupID) + "'";
                sSQL = sSQL + " AND CODE = N'" + SqlText(currentCode) + "'";
                sSQL = sSQL + " AND SYSTEM_ID = N'" + SqlText(systemID) + "'";

                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdateIDSETUP");
                return false;
            }
            return true;
        }
        public bool DeleteIDSETUP(string groupID, string code, String systemID)
        {
            try
            {
                // Removes one entry identified by group, code and system together.
                String sSQL = "DELETE FROM IDSETUP WHERE GROUP_ID = N'" + SqlText(groupID)
                    + "' AND CODE = N'" + SqlText(code) 
                    + "' AND  SYSTEM_ID = N'" + SqlText(systemID) + "'";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DeleteIDSETUP");
                return false;
            }
            return true;
        }


        public DataTable QueryMarkItems(string cIndex)
        {
            DataTable dt = new DataTable();
            try
            {
                // Items of one index ordered by CCODE; null on failure.
                String sSQL = "SELECT CNAME, CCODE, CINDEX FROM ID_MARKITEM WHERE CINDEX = N'" + SqlText(cIndex) + "' ORDER BY CCODE";
                dt = Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryMarkItems");
                return null;
            }
            return dt;
        }

        public bool InsertMarkItem(string cCdoe, string cName, string cNote)
        {
            try
            {
                // Writes CCODE, CNAME and CNOTE only; CINDEX is not given a value here, so the row
                // gets whatever the table supplies for that column.
                String sSQL = "INSERT INTO ID_MARKITEM ( CCODE, CNAME, CNOTE) ";
                sSQL = sSQL + " VALUES(N'" + SqlText(cCdoe)
                            + "'" + ", N'" + SqlText(cName)
                            + "'" + ", N'" + SqlText(cNote) + "')";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertMarkItem");
                return false;
            }
            return true;
        }
        public bool UpdateMarkItem(string cName, string cCdoe, string cIndex)
        {
            try
            {
                // Renames the item identified by code and index; the code and index themselves do
                // not change.
                String sSQL = "UPDATE ID_MARKITEM SET " +
                         " CNAME = N'" + SqlText(cName)

                       + "' WHERE CCODE = N'" + SqlText(cCdoe) + "' AND CINDEX = N'" + SqlText(cIndex) + "'";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdateMarkItem");
                return false;
            }
            return true;
        }
        public bool DeleteMarkItem(string cCode, string cIndex)
        {
            try
            {
                // Deletes the item with this code in this index only.
                String sSQL = "DELETE FROM ID_MARKITEM WHERE CCODE = N'" + SqlText(cCode) + "' AND CINDEX = N'" + SqlText(cIndex) + "'";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DeleteMarkItem");
                return false;
            }
            return true;
        }



        public DataTable QueryID_MARK()
        {
            DataTable dt = new DataTable();
            try
            {
                // All marks, unsorted.
                String sSQL = "SELECT CNAME, CCODE,  CNOTE FROM ID_MARK";
                dt = Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryID_MARK");
                return null;
            }
            return dt;
        }
        public bool InsertID_MARK(string cCdoe, string cName, string cNote)
        {
            try
            {
                String sSQL = "INSERT INTO ID_MARK ( CCODE, CNAME, CNOTE) ";
                sSQL = sSQL + " VALUES(N'" + SqlText(cCdoe)
                            + "'" + ", N'" + SqlText(cName)
                            + "'" + ", N'" + SqlText(cNote) + "')";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertID_MARK");
                return false;
            }
            return true;
        }
        public bool UpdateID_MARK(string cCode, string cName, string cNote, string currentCode)
        {
            try
            {
                // currentCode selects the mark and cCode may differ from it, which changes the
                // mark's code.
                String sSQL = "UPDATE ID_MARK SET CCODE = N'" + SqlText(cCode) + "', CNAME = N'" + SqlText(cName) + "', CNOTE = N'" + SqlText(cNote)

                     + "' WHERE CCODE = N'" + SqlText(currentCode) + "' ";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdateID_MARK");
                return false;
            }
            return true;
        }
        public bool DeleteID_MARK(string cCode)
        {
            try
            {
                String sSQL = "DELETE FROM ID_MARK WHERE CCODE = N'" + SqlText(cCode) + "' ";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DeleteID_MARK");
                return false;
            }
            return true;
        }
        private DataTable QueryPHRASE()
        {
            DataTable dt = new DataTable();
            try
            {
                // Phrase list ordered by ID; null on failure.
                String sSQL = "SELECT ID, SHORT, NAME FROM PHRASE ORDER BY ID";
                dt = Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryPHRASE");
                return null;
            }
            return dt;
        }
        private bool InsertPHRASE(string id, string shortName, string name)
        {
            try
            {
                String sSQL = "INSERT INTO PHRASE ( ID, SHORT, NAME) ";
                sSQL = sSQL + " VALUES(N'" + SqlText(id)
                            + "'" + ", N'" + SqlText(shortName)
                            + "'" + ", N'" + SqlText(name) + "')";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertPHRASE");
                return false;
            }
            return true;
        }
        private bool UpdatePHRASE(string id, string name, string shortName, string thisShort)
        {
            try
            {
                // Rows are identified by SHORT: thisShort finds the row and shortName replaces it,
                // along with ID and NAME.
                String sSQL = "UPDATE PHRASE SET ID = N'" + SqlText(id)
                    + "', NAME = N'" + SqlText(name)
                    + "', SHORT = N'" + SqlText(shortName)
                     + "' WHERE SHORT = N'" + SqlText(thisShort) + "'";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdatePHRASE");
                return false;
            }
            return true;
        }
        private bool DeletePHRASE(string thisShort)
        {
            try
            {
                // Deletes the phrase whose SHORT equals thisShort.
                String sSQL = "DELETE FROM PHRASE WHERE SHORT = N'" + SqlText(thisShort) + "'";
                if (!Execute(sSQL)) { return false; }
            }

            catch (Exception ex)
            {
                Program.TRACKEX(ex, "DeletePHRASE");
                return false;
            }
            return true;
        }
        public DataTable QueryZIPLOG_Table(String begindate, String enddate)
        {
            // Returns usage log rows whose BEGDATE lies between the bounds, excluding user
            // IMAGEPRO, ordered by date and time. Null means an empty bound, no rows or a failure
            // alike.
            if (String.IsNullOrEmpty(begindate) || String.IsNullOrEmpty(enddate))
            {
                return null;
            }
            DataTable dt = new DataTable();
            try
            {
                // BEGDATE is stored as text, so BETWEEN compares strings; the bounds must use the
                // stored zero-padded format for the string range to follow date order.
                String sSQL = "SELECT * FROM ZIPLOG WHERE (BEGDATE BETWEEN '" + SqlText(begindate) + "' AND '" + SqlText(enddate) + "') AND USER_ID != 'IMAGEPRO'";
                sSQL += " ORDER BY BEGDATE, BEGTIME";
                dt = Query(sSQL);


                if (dt != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        Console.WriteLine("QueryZIPLOG_COUNT_SUM(" + begindate + ", " + enddate + ") - count = " + dt.Rows.Count.ToString());
                        return dt;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryZIPLOG_Table");
                return null;
            }

        }
        public DataTable QueryZIPLOG_Table(String begindate, String enddate, String USER_ID)
        {
            if (String.IsNullOrEmpty(begindate) || String.IsNullOrEmpty(enddate))
            {
                return null;
            }
            DataTable dt = new DataTable();
            try
            {
                // Same range restricted to one user; passing IMAGEPRO returns that user's rows,
                // which the other overload excludes.
                String sSQL = "SELECT * FROM ZIPLOG WHERE (BEGDATE BETWEEN '" + SqlText(begindate) + "' AND '" + SqlText(enddate) + "') AND USER_ID = '" + SqlText(USER_ID) + "'";
                sSQL += " ORDER BY BEGDATE, BEGTIME";
                dt = Query(sSQL);


                if (dt != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        Console.WriteLine("QueryZIPLOG_COUNT_SUM(" + begindate + ", " + enddate + ") - count = " + dt.Rows.Count.ToString());
                        return dt;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryZIPLOG_Table");
                return null;
            }

        }

        /// <summary>
        /// Sums the COUNT column over the date range, skipping IMAGEPRO rows in any letter case and
        /// counts that are not integers; e.g. COUNT values "3", "x", "5" give 8. No rows give 0,
        /// and an exception shows a message and returns -1.
        /// </summary>
        public Int32 QueryZIPLOG_COUNT_SUM(String begindate, String enddate)
        {
            DataTable dt = new DataTable();
            try
            {
                // Goes through the shared instance; its null for "no rows" becomes the 0 returned
                // below.
                dt = GlobalVar.sqlDataAccess.QueryZIPLOG_Table(begindate, enddate);

                Int32 tempCount = 0;
                Int32 itemp = 0;

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if ((!(dt.Rows[i]["USER_ID"].ToString().ToUpper() == "IMAGEPRO")) && (int.TryParse(dt.Rows[i]["COUNT"].ToString(), out itemp)))
                            {
                                tempCount += itemp;
                            }
                        }                        
                    }
                }
                return tempCount;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryZIPLOG_COUNT_SUM");

                FlexibleMessageBox.Show("[ERROR]QueryZIPLOG_COUNT_SUM(" + begindate + ", " + enddate + ") FAIL");
                return -1;
            }
        }


        /// <summary>
        /// Logs one processing event in ZIPLOG with the current date and time, this PC's name and
        /// IP and a sequence number, then adds COUNT to GlobalVar.TXTCOUNT and, in prepaid mode,
        /// deducts it from the balance. It returns false only if the row could not be written;
        /// problems in the later steps are shown in message boxes and still return true.
        /// </summary>
        public bool InsertZIPLOG(string USER_ID, string PROCESSTIME, string PROCESSTYPE, string COUNT, string OTHERS = "")
        {
            string BEGDATE = DateTime.Now.ToString("yyyy/MM/dd");
            string BEGTIME = DateTime.Now.ToString("HH:mm:ss");

            string command;
            string num;
            try
            {
                command = "SELECT * FROM ZIPLOG";
                // NUM is the current row count plus one, e.g. 41 existing rows give "42". A null
                // result from Query throws here and the catch returns false.
                num = (Query(command).Rows.Count + 1).ToString();

                command = "INSERT INTO ZIPLOG ( USER_ID, BEGDATE, BEGTIME, PROCESSTIME, PROCESSTYPE, COUNT, PCSTATION, PCIP, OTHERS, NUM)";
                // USER_ID is the only value written without the N prefix.
                command = command + " VALUES('" + SqlText(USER_ID) + "'";
                command = command + " , N'" + BEGDATE + "'";
                command = command + " , N'" + BEGTIME + "'";
                command = command + " , N'" + SqlText(PROCESSTIME) + "'";
                command = command + " , N'" + SqlText(PROCESSTYPE) + "'";
                command = command + " , N'" + SqlText(COUNT) + "'";
                command = command + " , N'" + SqlText(GlobalVar.LOG_PC) + "'";
                command = command + " , N'" + SqlText(GlobalVar.LOG_IP) + "'";
                command = command + " , N'" + SqlText(OTHERS) + "'";
                command = command + " , N'" + num + "'";
                command += " )";

                Console.WriteLine("InsertData() - SQL command = " + command);
                if (!Execute(command))
                {
                    Program.TRACKS("[ERROR]InsertZIPLOG FAIL");
                    return false;
                }

                try
                {
                    Int32 itemp;
                    // The running total is advanced only when it already holds an integer; a
                    // non-integer COUNT makes Int32.Parse throw, which is logged without failing
                    // the insert.
                    if (Int32.TryParse(GlobalVar.TXTCOUNT, out itemp))
                    {
                        GlobalVar.TXTCOUNT = (Int32.Parse(GlobalVar.TXTCOUNT) + Int32.Parse(COUNT)).ToString();
                    }
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex, "InsertZIPLOG");
                }
            }
            catch (Exception ex)
            {                
                Program.TRACKEX(ex, "InsertZIPLOG");
                return false;
            }



            // Without prepaid mode the method ends here.
            if (SystemSettings.SystemParameters.ImageProPREPAIDON != "Y")
            {
                return true;
            }
            try
            {
                // e.g. a remaining balance of 10 and COUNT 3 store 7, encrypted, in SETUP. The
                // settings copy changes first, so it drops even if UpdateSETUP fails.
                Int32 tempRemain = int.Parse(SystemSettings.SystemParameters.ImageProPREPAIDREMAIN) - int.Parse(COUNT);
                SystemSettings.SystemParameters.ImageProPREPAIDREMAIN = tempRemain.ToString();
                if (!GlobalVar.sqlDataAccess.UpdateSETUP("imgpro_System", "ImageProPREPAIDREMAIN", GlobalVar.AesEncrypt(SystemSettings.SystemParameters.ImageProPREPAIDREMAIN), "PrePaid Remain"))
                {
                    FlexibleMessageBox.Show("[ERROR]/n" + GlobalVar.get_msg("系統缺少參數，無法做結算，請洽詢廠商協助"));
                }                              

                // When the balance is used up the user is told, and outside engineer and debug
                // modes the program exits.
                if (GlobalVar.is_ImageProPrePaid_ZERO())
                {
                    FlexibleMessageBox.Show(GlobalVar.get_msg("點數已經用完，請洽詢廠商") + "!\n" + SystemSettings.SystemParameters.ImageProCOMPANY + "\n" + SystemSettings.SystemParameters.ImageProSALE + "\n");
                    if (SystemSettings.SystemParameters.ImageProENGINEER != "Y" && SystemSettings.SystemParameters.ImageProDEBUG != "Y")
                    {
                        Environment.Exit(Environment.ExitCode);
                    }
                }
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("[ERROR]/n" + GlobalVar.get_msg("系統缺少參數，無法做結算，請洽詢廠商協助"));
                Program.TRACKEX(ex, "InsertZIPLOG");
            }

            return true;
        }

        public bool ZIPLOG_ADD_CCOUNT(string USER_ID, string PROCESSTIME, string PROCESSTYPE, string COUNT, string OTHERS = "")
        {
            // Passes straight through to InsertZIPLOG.
            return InsertZIPLOG(USER_ID, PROCESSTIME, PROCESSTYPE, COUNT, OTHERS);
        }
        public bool ZIPLOG_ADD_CCOUNT(string PROCESSTYPE, string COUNT, string OTHERS = "")
        {
            // Fills USER_ID from GlobalVar.USERID and PROCESSTIME from the clock as 14 digits in
            // yyyyMMddHHmmss form.
            return InsertZIPLOG(GlobalVar.USERID, DateTime.Now.ToString("yyyyMMddHHmmss"), PROCESSTYPE, COUNT, OTHERS);
        }




        //LOGINLIST

        public DataTable QueryLOGINLIST(String BEGDATE)
        {
            // Login records for one exact BEGDATE ordered by time; null for an empty date, no rows
            // or a failure.
            if (String.IsNullOrEmpty(BEGDATE))
            {
                return null;
            }
            DataTable dt = new DataTable();
            try
            {
                String sSQL = "SELECT BEGDATE, BEGTIME, OTHERS FROM LOGINLIST " +
                                " WHERE BEGDATE = N'" + SqlText(BEGDATE) + "' ";
                sSQL += "ORDER BY BEGDATE, BEGTIME";
                dt = Query(sSQL);

                if (dt != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        return dt;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryLOGINLIST");
                return null;
            }

        }



        public string QueryLOGINLIST_OTHERS(String BEGDATE)
        {
            // Returns the OTHERS value (column index 2) of the earliest login on that date. Gives
            // "0" when there are no rows or the query failed, "-1" after an exception, and null
            // for an empty date.
            if (String.IsNullOrEmpty(BEGDATE))
            {
                return null;
            }
            DataTable dt = new DataTable();
            try
            {

                String sSQL = "SELECT BEGDATE, BEGTIME, OTHERS FROM LOGINLIST " +
                               " WHERE BEGDATE = N'" + SqlText(BEGDATE) + "' ";
                sSQL += " ORDER BY BEGDATE, BEGTIME";
                dt = Query(sSQL);

                if (dt != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        return dt.Rows[0][2].ToString();
                    }
                }

                return "0";
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryLOGINLIST_OTHERS");
                return "-1";
            }

        }
        public DataTable QueryLOGINLIST_OTHERS(String begindate, String enddate)
        {
            // Login records between two BEGDATE strings, compared as text; null for an empty
            // bound, no rows or a failure.
            if (String.IsNullOrEmpty(begindate) || String.IsNullOrEmpty(enddate))
            {
                return null;
            }
            DataTable dt = new DataTable();
            try
            {
                String sSQL = "SELECT BEGDATE, BEGTIME, OTHERS FROM LOGINLIST "
                            + " WHERE BEGDATE BETWEEN '" + SqlText(begindate) + "' AND '" + SqlText(enddate) + "'";
                sSQL += " ORDER BY BEGDATE, BEGTIME";
                dt = Query(sSQL);
                if (dt != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        Console.WriteLine("QueryLOGINLIST_OTHERS(" + begindate + ", " + enddate + ") - count = " + dt.Rows.Count.ToString());
                        return dt;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryLOGINLIST_OTHERS");
                return null;
            }

        }

        public bool Update_LOGINLIST(String BEGDATE, String BEGTIME, String OTHERS)
        {
            Program.TRACKA("Update_LOGINLIST");
            String SqlCommand;
            // Finds the row by BEGDATE and BEGTIME and writes them back unchanged, so only OTHERS
            // changes. Needs an already open connection and returns true only when a row was
            // affected.
            SqlCommand = "UPDATE LOGINLIST SET BEGDATE=@BEGDATE, BEGTIME=@BEGTIME, OTHERS=@OTHERS " +
                " WHERE BEGDATE=@BEGDATE AND BEGTIME=@BEGTIME";
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand myCommand = new SQLiteCommand(SqlCommand, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@BEGDATE", BEGDATE);
                    myCommand.Parameters.AddWithValue("@BEGTIME", BEGTIME);
                    myCommand.Parameters.AddWithValue("@OTHERS", OTHERS);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(SqlCommand, _Connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@BEGDATE", BEGDATE);
                    myCommand.Parameters.AddWithValue("@BEGTIME", BEGTIME);
                    myCommand.Parameters.AddWithValue("@OTHERS", OTHERS);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Update_LOGINLIST");
                return false;
            }
        }



        //PIC_DATA

        public string QueryEnrollment(string patientID, string visitDate, string filePath, string fileName)
        {
            // Any empty argument returns an empty string without querying.
            if (String.IsNullOrEmpty(patientID)) return "";
            if (String.IsNullOrEmpty(visitDate)) return "";
            if (String.IsNullOrEmpty(filePath)) return "";
            if (String.IsNullOrEmpty(fileName)) return "";
            string enrollment = "";
            DataTable dt = new DataTable();
            try
            {
                // WHERE 1 = 1 lets each condition be appended with AND.
                String sSQL = "SELECT CTEXT, CPATH FROM PIC_DATA WHERE 1 = 1";
                sSQL = sSQL + " AND CHART_ID = '" + SqlText(patientID) + "'";
                sSQL = sSQL + " AND CDATE = N'" + SqlText(visitDate) + "'";
                sSQL = sSQL + " AND CFILE = N'" + SqlText(fileName) + "'";
                // CPATH is compared in C# with exact, case-sensitive equality, and the first
                // matching row wins. A null result from Query throws, and the catch returns an
                // empty string.
                foreach (DataRow dr in Query(sSQL).Rows)
                {
                    if (dr["CPATH"].ToString() == filePath)
                    {
                        enrollment = dr["CTEXT"].ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryEnrollment");
                return "";
            }
            return enrollment;
        }

        public bool InsertEnrollment(string patientID, string patientCode, string patientName, string visitDate, string filePath, string fileName, string enrollment)
        {
            try
            {
                // Adds one note row for a patient image through Execute, so Execute's gates apply.
                String sSQL = "INSERT INTO PIC_DATA ( CDATE, CHART_ID, CHART_CODE, CNAME, CPATH, CFILE, CTEXT) ";
                sSQL = sSQL + " VALUES(N'" + SqlText(visitDate) + "'" + ", N'" + SqlText(patientID) + "'" + ", N'" + SqlText(patientCode) + "'"
                    + ", N'" + SqlText(patientName) + "'" + ", N'" + SqlText(filePath) + "'" + ", N'" + SqlText(fileName) + "'" + ", N'" + SqlText(enrollment) + "')";
                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "InsertEnrollment");
                return false;
            }
            return true;
        }

        public bool UpdateEnrollment(string patientID, string patientCode, string patientName, string visitDate, string filePath, string fileName, string enrollment)
        {
            try
            {
                // Replaces the note by sending a DELETE and an INSERT to Execute as one batch. The
                // DELETE does not filter on CPATH, so rows for the same date, chart and file under
                // any path are removed before the new row is inserted.
                String sSQL = "DELETE FROM PIC_DATA ";
                // Only the first 10 characters are kept, e.g. a value in yyyy/MM/dd HH:mm:ss form
                // keeps just the date part. A shorter value throws, and the method returns false.
                visitDate = visitDate.Substring(0, 10);
                sSQL = sSQL + " WHERE CDATE = N'" + SqlText(visitDate) + "'";
                sSQL = sSQL + " AND CHART_ID = '" + SqlText(patientID) + "'";
                sSQL = sSQL + " AND CFILE = N'" + SqlText(fileName) + "';";

                sSQL = sSQL + "INSERT INTO PIC_DATA ( CDATE, CHART_ID, CHART_CODE, CNAME, CPATH, CFILE, CTEXT) ";
                sSQL = sSQL + " VALUES(N'" + SqlText(visitDate) + "'" + ", '" + SqlText(patientID) + "'" + ", N'" + SqlText(patientCode) + "'"
                    + ", N'" + SqlText(patientName) + "'" + ", N'" + SqlText(filePath) + "'" + ", N'" + SqlText(fileName) + "'" + ", N'" + SqlText(enrollment) + "');";

                if (!Execute(sSQL)) { return false; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdateEnrollment");
                return false;
            }
            return true;
        }

        public bool Update_PIC_DATA(String CPATH, String CNAME, String CHART_CODE, String CFILE)
        {
            Program.TRACKA("Update_PIC_DATA");
            String SqlCommand;
            // Every PIC_DATA row with the given CFILE gets the new path, name and chart code,
            // whatever its chart or date.
            SqlCommand = "UPDATE PIC_DATA SET CPATH=@CPATH, CNAME=@CNAME, CHART_CODE=@CHART_CODE" +
                " WHERE CFILE=@CFILE";
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand myCommand = new SQLiteCommand(SqlCommand, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CPATH", CPATH);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);
                    myCommand.Parameters.AddWithValue("@CFILE", CFILE);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(SqlCommand, _Connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CPATH", CPATH);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);
                    myCommand.Parameters.AddWithValue("@CFILE", CFILE);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Update_PIC_DATA");
                return false;
            }
        }







        //PIC_INDEX 
        public DataTable QueryPIC_INDEX_alldata()
        {
            Program.TRACKA("QueryPIC_INDEX_alldata");
            DataTable dtRecord = new DataTable();
            // WHERE 1= 1 selects every row; the rows are sorted by chart code and then date.
            String sSQL = " SELECT * FROM PIC_INDEX ";
            sSQL += " WHERE 1= 1 ";
            sSQL += " ORDER BY CHART_CODE, CDATE ";
            try
            {
                dtRecord = GlobalVar.sqlDataAccess.Query(sSQL);
                // Returns null for an empty table as well as for a failed query.
                if (dtRecord == null || dtRecord.Rows.Count <= 0) { return null; }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryPIC_INDEX_alldata");
                return null;
            }
            return dtRecord;
        }



        public bool Update_PIC_INDEX(String NEWCPATH, String CNAME, String CHART_CODE, String CPATH, String CFILENAME)
        {
            Program.TRACKA("Update_PIC_INDEX");
            String SqlCommand;
            // Moves an image record: rows at the old CPATH with the given CFILENAME get NEWCPATH
            // and the new name and chart code.
            SqlCommand = "UPDATE PIC_INDEX SET CPATH=@NEWCPATH, CNAME=@CNAME, CHART_CODE=@CHART_CODE" +
                " WHERE CPATH=@CPATH AND CFILENAME=@CFILENAME";
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand myCommand = new SQLiteCommand(SqlCommand, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@NEWCPATH", NEWCPATH);
                    myCommand.Parameters.AddWithValue("@CPATH", CPATH);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);
                    myCommand.Parameters.AddWithValue("@CFILENAME", CFILENAME);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(SqlCommand, _Connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@NEWCPATH", NEWCPATH);
                    myCommand.Parameters.AddWithValue("@CPATH", CPATH);
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);
                    myCommand.Parameters.AddWithValue("@CFILENAME", CFILENAME);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Update_PIC_INDEX");
                return false;
            }
        }


        public bool UpdatePatient_Image(byte[] img, String patientID)
        {
            Program.TRACKA("UpdatePatient_Image");
            try
            {
                // The image bytes are bound as @img, while CHART_ID is an escaped literal.
                String query = "UPDATE PATIENT SET BMP = @img WHERE CHART_ID = '" + SqlText(patientID) + "';";

                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {                    
                    // On SQLite the array, possibly null, is passed as it is.
                    SQLiteCommand myCommand = new SQLiteCommand(query, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@img", img);
                    if (myCommand.ExecuteNonQuery() > 0)
                        return true;
                    else
                        return false;
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(query, _Connection);
                    myCommand.Parameters.Clear();

                    // AddWithValue with a null value leaves the parameter unsent, so a null image
                    // is bound explicitly as a VarBinary DBNull to clear the column.
                    if (img == null)
                    {
                        myCommand.Parameters.Add("@img", SqlDbType.VarBinary).Value = DBNull.Value;
                    }
                    else
                    {
                        myCommand.Parameters.AddWithValue("@img", img);
                    }
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }


            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "UpdatePatient_Image");
                return false;
            }
        }

        public DataTable QueryEmployee()
        {
            // Returns null right after a failed SQL Server attempt; otherwise it gives employee
            // numbers and names, or null on failure.
            if (ConnectOnce_Notconnected) { return null; }

            DataTable dtRecord = new DataTable();
            try
            {
                String sSQL = "SELECT EMP_NO, CNAME FROM EMPLOYEE";
                dtRecord = Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryEmployee");
                return null;
            }
            return dtRecord;
        }



        //PAT_INDEX
        public DataTable QueryPatientImprove(String patientID, String kind)
        {
            if (ConnectOnce_Notconnected) { return null; }
            DataTable dtRecord = new DataTable();
            try
            {
                // Entries of one kind for one patient, ordered by kind and code.
                String sSQL = "SELECT CKIND, CCODE, CDATA FROM PAT_INDEX " +
                    "WHERE CKIND = N'" + SqlText(kind) + "' AND CHART_ID ='" + SqlText(patientID) + "' ORDER BY CKIND, CCODE";

                dtRecord = Query(sSQL);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryPatientImprove");
                return null;
            }
            return dtRecord;
        }

        /// <summary>
        /// 讀取所有病患資料清單，不包括以前的病歷記錄
        /// </summary>
        public DataTable QueryData_PATIENT()
        {
            if (ConnectOnce_Notconnected) { return null; }

            String command;
            DataTable dtRecord = new DataTable();
            try
            {
                string sample = "";
                // Sample mode outside debug caps the list at 50 rows using SQL Server's TOP(50)
                // syntax.
                if (SystemSettings.SystemParameters.ImageProSAMPLE == "Y" && SystemSettings.SystemParameters.ImageProDEBUG != "Y")
                {
                    sample = "TOP(50)";
                }
                command = "SELECT " + sample + " P.CHART_ID, P.CHART_CODE, P.CNAME, P.BIRTHDAY, P.TELNO, P.TEL_MOBIL, P.INTRODUCER, P.SALES" +
                    "  FROM PATIENT P";
                command += " ORDER BY CHART_CODE ";
                Console.WriteLine("QueryData_PATIENT() - sSQL = " + command);
                dtRecord = Query(command);

                // An empty or failed read is only logged; the null or empty table is still
                // returned.
                if (dtRecord == null || dtRecord.Rows.Count == 0)
                {
                    Console.WriteLine("QueryData_PATIENT() - 讀取不到資料庫, 請檢查系統設定, 或請諮詢廠商", "讀取會員作業");
                }
                else
                {
                    Console.WriteLine("dtRecord.Rows.Count = " + dtRecord.Rows.Count.ToString());
                }

            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryData_PATIENT");
                return null;
            }
            return dtRecord;

        }



        public DataTable QueryData_PATIENT_DBF()
        {
            DataTable dtRecord = new DataTable();
            try
            {
                // ImageProPatientDB is a DBF file path, used both as the FROM target and, in
                // Query_DBF, to find the folder to open.
                String constr = SystemSettings.SystemParameters.ImageProPatientDB;

                // kcstmr is selected twice, so the result has eight columns, the first two both
                // holding the key.
                String command = "SELECT kcstmr, kcstmr, mname, mbirthdt, mtelh, mrec, mmedi, labeno  FROM " + constr;
                command += " ORDER BY kcstmr ";
                Console.WriteLine("QueryData_PATIENT_DBF() - sSQL = " + command);

                dtRecord = Query_DBF(constr, command);

                if (dtRecord == null || dtRecord.Rows.Count == 0)
                {
                    Console.WriteLine("QueryData_PATIENT_DBF() - 讀取不到資料庫, 請檢查系統設定, 或請諮詢廠商", "讀取會員作業");
                }
                else
                {
                    Console.WriteLine("dtRecord.Rows.Count = " + dtRecord.Rows.Count.ToString());
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "QueryData_PATIENT_DBF");
                return null;
            }
            return dtRecord;
        }

        public void PopulatingDataGridView(DataGridView grdRecord, DataTable table)
        {
            // Copies every table value as text into the grid by position, after clearing the grid:
            // table row i goes to grid row i and column j to cell j. The grid therefore needs at
            // least as many columns as the table.
            grdRecord.Rows.Clear();

            Int32 i = grdRecord.Rows.Count;
            Console.WriteLine("PopulatingDataGridView() - grdRecord.Rows.Count = " + i.ToString());

            Int32 i1 = 0;
            Int32 i2 = 0;

            foreach (DataRow dr in table.Rows)
            {
                // i1 tracks the row just added, since Rows.Add appends after the rows already
                // filled.
                grdRecord.Rows.Add();
                i2 = 0;
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    grdRecord.Rows[i1].Cells[i2].Value = dr[dc].ToString();
                    i2++;
                }
                i1++;
            }
            Int32 i3 = grdRecord.Rows.Count;
            Console.WriteLine("PopulatingDataGridView() - grdRecord.Rows.Count = " + i3.ToString());
        }



        public DataTable QueryPatient(string chart_id)
        {

            DataTable result = new DataTable();
            try
            {
                // Full PATIENT row for one CHART_ID. Errors print to the console instead of the
                // trace log, and return null.
                string command = "SELECT * FROM  PATIENT" +
                    " WHERE CHART_ID = '" + SqlText(chart_id) + "'";
                result = Query(command);
            }
            catch (Exception ex)
            {
                Console.WriteLine("QueryPatient() Exception = " + ex.Message);
                return null;
            }

            return result;
        }
        public DataTable QueryPatient()
        {

            DataTable result = new DataTable();
            try
            {
                // All patients ordered by CHART_ID.
                string command = "SELECT * FROM  PATIENT" +
                    " WHERE 1 = 1 ORDER BY CHART_ID";
                result = Query(command);

            }
            catch (Exception ex)
            {
                Console.WriteLine("QueryPatient() Exception = " + ex.Message);
                return null;
            }

            return result;
        }



        public DataTable QueryPatient_DBF(string chart_id)
        {

            DataTable result = new DataTable();
            String constr = SystemSettings.SystemParameters.ImageProPatientDB;
            try
            {
                // Looks up one patient by kcstmr through the parameterized Query_DBF overload. A
                // null result makes the Rows access below throw, and the catch returns null.
                string command = "SELECT * FROM " + constr +
                    " WHERE kcstmr = ?";
                result = Query_DBF(constr, command, chart_id);

                Console.WriteLine("QueryPatient_DBF - dtRecord.Rows.Count = " + result.Rows.Count.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("QueryPatient() Exception = " + ex.Message);
                return null;
            }

            return result;
        }


        public bool Update_PATIENT_FIRSTDATE_by_CHART_ID(String FIRSTDATE, String CHART_ID)
        {
            Program.TRACKA("Update_PATIENT_FIRSTDATE_by_CHART_ID");
            String SqlCommand;
            // Sets FIRSTDATE for one CHART_ID. Returns true only when a row matched, and needs an
            // already open connection.
            SqlCommand = "UPDATE PATIENT SET FIRSTDATE=@FIRSTDATE" +
                " WHERE CHART_ID=@CHART_ID";
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand myCommand = new SQLiteCommand(SqlCommand, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@FIRSTDATE", FIRSTDATE);
                    myCommand.Parameters.AddWithValue("@CHART_ID", CHART_ID);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(SqlCommand, _Connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@FIRSTDATE", FIRSTDATE);
                    myCommand.Parameters.AddWithValue("@CHART_ID", CHART_ID);
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Update_PATIENT_FIRSTDATE_by_CHART_ID");
                return false;
            }
        }





        public bool Update_PATIENT_Part_by_CHART_CODE(String CHART_CODE, String CNAME, String BIRTHDAY, String TELNO)
        {
            Program.TRACKA("Update_PATIENT_Part_by_CHART_CODE");
            String SqlCommand;
            // Updates name, birthday and phone for every patient with the given CHART_CODE.
            // Returns true only when at least one row was affected, and needs an already open
            // connection.
            SqlCommand = "UPDATE PATIENT SET CNAME=@CNAME, BIRTHDAY=@BIRTHDAY, TELNO=@TELNO" +
                " WHERE CHART_CODE=@CHART_CODE";
            try
            {
                if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
                {
                    SQLiteCommand myCommand = new SQLiteCommand(SqlCommand, sqlite_connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@BIRTHDAY", BIRTHDAY);
                    myCommand.Parameters.AddWithValue("@TELNO", TELNO);
                    myCommand.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);

                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(SqlCommand, _Connection);
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@CNAME", CNAME);
                    myCommand.Parameters.AddWithValue("@BIRTHDAY", BIRTHDAY);
                    myCommand.Parameters.AddWithValue("@TELNO", TELNO);
                    myCommand.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);


                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Update_PATIENT_Part_by_CHART_CODE");
                return false;
            }
        }
    }
}
