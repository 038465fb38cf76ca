/*
 * Wraps one SQLite connection for the application, building its connection string from
 * SystemSettings.SystemParameters and opening it on demand. Execute, Query, QuerySchema and
 * QuerySchemaExist_MSSQL each call Connection first, which reuses an open connection or opens a
 * new one and, on failure, asks the user whether to exit. The flag connection_OK is static, so
 * every instance shares it, and Query and the schema methods return null or false without trying
 * to connect until some earlier call has set it to true. The other methods list tables, read whole
 * tables, print DataTables to the console and list SQL Server instances seen from this machine.
 */
using System;
using System.Windows.Forms;

using System.Data.SQLite;

using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using System.Data.Sql;
using Microsoft.SqlServer.Management.Smo;



namespace ImagePro
{
    public class SQLiteDataAccess
    {
        /// <summary>
        /// Created empty in the constructor and given its connection string only when Connection
        /// opens it.
        /// </summary>
        public SQLiteConnection _Connection;
        /// <summary>
        /// Overwritten by GetConnectionString with the configured server path, and also used by
        /// Connection to build the file path it checks.
        /// </summary>
        string _ServerPath;
        string _Database;
        /// <summary>
        /// Static, so a successful or failed Connection on any instance changes what every other
        /// instance's Query and schema methods do.
        /// </summary>
        static bool connection_OK = false;

        public string Database
        {
            get { return _Database; }
            set { _Database = value; }
        }

        public string SERVERPATH
        {
            get { return _ServerPath; }
            set { _ServerPath = value; }
        }

        public bool Connection_OK
        {
            get { return connection_OK; }
            set { connection_OK = value; }
        }


        public SQLiteDataAccess()
        {
            _Connection = new System.Data.SQLite.SQLiteConnection();
        }

        /// <summary>
        /// Closes the connection when the object is finalized; any exception during the close is
        /// only traced, so finalization itself does not throw.
        /// </summary>
        ~SQLiteDataAccess()
        {
            try
            {
                if(_Connection != null)
                { 
                    if (_Connection.State != System.Data.ConnectionState.Closed)
                    {
                        _Connection.Close();
                    }
                }
           }
           catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
       }

        /// <summary>
        /// Reads the configured path, database and password rather than the Database property, so
        /// that property has no effect on which file is opened.
        /// </summary>
        public string GetConnectionString()
        {
            // For example, a server path of C:\data and a database of main give "Data
            // Source=C:\data\main;Version=3;Password=...;New=False;Compress=True;".
            string connectionString = "Data Source="
                + SystemSettings.SystemParameters.SERVERPATH + "\\" + SystemSettings.SystemParameters.DATABASE + ";" +
                "Version=3;Password=" + SystemSettings.SystemParameters.SQLITEPASSWORD + ";" +
                "New=False;Compress=True;";
            _ServerPath = SystemSettings.SystemParameters.SERVERPATH;
            // The pattern stops at the next semicolon, so "Password=abc;New=False" is logged as
            // "Password=***;New=False" and the password is never written out.
            Console.WriteLine("SQLiteDataAcces.cs - GetConnectionString = " + Regex.Replace(connectionString, "Password=[^;]*", "Password=***"));
            return connectionString;
        }

        /// <summary>
        /// Returns true when the connection is null or already closed as well, and false only when
        /// Close throws.
        /// </summary>
        public bool Diconnection()
        {
            try
            {
                if (_Connection != null)
                    if (_Connection.State != System.Data.ConnectionState.Closed)
                    {
                        _Connection.Close();
                    }
                return true;

            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true at once if the connection is already open; otherwise it sets the connection
        /// string again and opens it, recording the outcome in the shared flag.
        /// </summary>
        public bool Connection() 
        {
            DateTime data_ini = DateTime.Now;

            try
            {
                // A missing database file only produces a log line here; opening still goes ahead.
                if (!GlobalVar.DirectoryFileExists(_ServerPath + "\\" + _Database + ".db"))
                {
                    Console.WriteLine("SQLiteDataAccess.cs - Connection START =========================");
                }

                if (_Connection.State == System.Data.ConnectionState.Open)
                {
                    Connection_OK = true;
                    return true;
                }

                _Connection.ConnectionString = this.GetConnectionString();
                _Connection.Open();

                if (_Connection.State == System.Data.ConnectionState.Open)
                {
                    Connection_OK = true;
                    Console.WriteLine("ConnectionTimeout: {0}", _Connection.ConnectionTimeout); 
                    Console.WriteLine("SQLiteDataAccess.cs - Connection Success need = " + DateTime.Now.Subtract(data_ini).TotalSeconds.ToString());
                }
                else
                {
                    Connection_OK = false;
                    Console.WriteLine("[ERROR]SQLiteDataAccess.cs - Connection need = " + DateTime.Now.Subtract(data_ini).TotalSeconds.ToString());

                    // Answering Yes ends the process; answering No lets the method go on and
                    // return false.
                    if (FlexibleMessageBox.Show(GlobalVar.get_msg("要結束程式嗎") + "?\n" +
                      GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動") + "\n", GlobalVar.get_msg("網路連結作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {

                        System.Environment.Exit(Environment.ExitCode);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                Connection_OK = false;

                Console.WriteLine("[ERROR]SQLiteDataAccess.cs - Connection Exception need = " + DateTime.Now.Subtract(data_ini).TotalSeconds.ToString());

                // Same exit prompt as above, with the exception message appended so the user can
                // see why opening failed.
                if (FlexibleMessageBox.Show(GlobalVar.get_msg("要結束程式嗎") + "?\n" +
                    GlobalVar.get_msg("無法連接資料庫，請檢查ini檔案，資料庫設定有誤，或資料庫未啟動") + "\n" +
                    "Exception : " + ex.Message + "\n", GlobalVar.get_msg("網路連結作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {

                    System.Environment.Exit(Environment.ExitCode);
                }

            }
            return Connection_OK;
        }

        /// <summary>
        /// Returns true when the statement ran or when it was skipped, and false when the
        /// connection could not be opened or the command threw.
        /// </summary>
        public bool Execute(string command)
        {
            // Outside debug mode, when GlobalVar.is_dueday is true, the statement is not run at
            // all and success is still reported.
            if (SystemSettings.SystemParameters.ImageProDEBUG != "Y" && GlobalVar.is_dueday())
            {
                return true;
            }


            Program.TRACKS("Execute SQL = " + command);

            try
            {
                if (!Connection())
                {
                    return false;
                }

                SQLiteCommand sqliteCmd = new SQLiteCommand(command, this._Connection);
                // The affected-row count is not used; success depends only on the call not
                // throwing.
                int i = sqliteCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when the shared flag is false, when opening fails or when the command
        /// throws, so callers must check for null before reading Rows.
        /// </summary>
        public DataTable Query(string command)
        {
           System.Console.WriteLine("Query SQL = " + command);

            // This check comes before Connection, so Query never opens a connection by itself
            // while the flag is false.
            if (!Connection_OK)
            {
                return null;
            }

            using (DataTable table = new DataTable())
            {
                try
                {
                    if (!Connection())
                    {
                        return null;
                    }

                    using (var cmd = new SQLiteCommand(command, this._Connection))
                    {

                        using (var reader = cmd.ExecuteReader())
                        {
                            // Load reads every row from the reader and builds the columns from the
                            // result's schema.
                            table.Load(reader);
                            reader.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                    return null;
                }
            return table;

            }
        }

        public DataTable QuerySchema(string tablename,string columnname)
        {
            // Returns one row with the table name, column name and declared type when the column
            // exists, and no rows when it does not.
            string command = "SELECT @tablename AS TABLE_NAME, name AS COLUMN_NAME, type AS DATA_TYPE FROM pragma_table_info(@tablename) WHERE name = @columnname";

            System.Console.WriteLine("QuerySchema SQL = " + command);

            if(!Connection_OK)
            {
                return null;
            }

            DataTable table = new DataTable();

            try
            {
                if (!Connection())
                {
                    return null;
                }

                using (var cmd = new SQLiteCommand(command, this._Connection))
                {
                    cmd.Parameters.AddWithValue("@tablename", tablename);
                    cmd.Parameters.AddWithValue("@columnname", columnname);

                    using (var reader = cmd.ExecuteReader())
                    {
                        table.Load(reader);

                        // Prints each row that was found to the console before the table is
                        // returned.
                        DisplayData(table);

                        reader.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }

            return table;
        }

        public bool QuerySchemaExist_MSSQL(string tablename, string columnname)
        {
            string command = "SELECT @tablename AS TABLE_NAME, name AS COLUMN_NAME, type AS DATA_TYPE FROM pragma_table_info(@tablename) WHERE name = @columnname";

            System.Console.WriteLine("QuerySchema SQL = " + command);

            // False here can mean either that the column is missing or that no connection has been
            // made; callers cannot tell which.
            if (!Connection_OK)
            {
                return false;
            }

            DataTable table = new DataTable();

            try
            {
                if (!Connection())
                {
                    return false;
                }

                using (var cmd = new SQLiteCommand(command, this._Connection))
                {
                    cmd.Parameters.AddWithValue("@tablename", tablename);
                    cmd.Parameters.AddWithValue("@columnname", columnname);

                    using (var reader = cmd.ExecuteReader())
                    {
                        table.Load(reader);

                        DisplayData(table);

                        reader.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }

            if (table.Rows.Count > 0)
            {
                System.Console.WriteLine("QuerySchemaExist_MSSQL :" + table.Rows[0].ToString());
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Writes to the console the SQL Server instances listed in the local registry, then those
        /// found by the ADO.NET and SMO network enumerators.
        /// </summary>
        public void read_sql()
        {
            // Retrieve the enumerator instance and then the data.
            Microsoft.Win32.RegistryKey sqlKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server");
            // The registry key or value may be absent, in which case nothing from the registry is
            // printed.
            string[] instances = sqlKey == null ? null : (string[])sqlKey.GetValue("InstalledInstances");
            if (instances != null && instances.Length > 0)
            {
                foreach (string element in instances)
                {
                    // The default instance is addressed by machine name alone, while a named
                    // instance such as SQLEXPRESS is printed as machine\SQLEXPRESS.
                    if (element == "MSSQLSERVER")
                        System.Console.WriteLine(Environment.MachineName);
                    else
                        System.Console.WriteLine(Environment.MachineName + @"\" + element);
                }
            }
        
            DataTable table = SqlDataSourceEnumerator.Instance.GetDataSources();

            DisplayData(table);

            DataTable dtSources = SmoApplication.EnumAvailableSqlServers(false);

            DisplayData(dtSources);
        }

        /// <summary>
        /// Prints one "column = value" line per cell and a separator after each row; an empty table
        /// prints nothing.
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

        /// <summary>
        /// Quotes the table name before building SELECT *, then returns Query's result, which may
        /// be null.
        /// </summary>
        public DataTable QueryDataTable(string table_name)
        {
            string command = "SELECT * FROM " + QuoteIdentifier(table_name);

            System.Console.WriteLine("QuerySchema SQL = " + command);

            DataTable table = new DataTable();

            return Query(command);
        }


        /// <summary>
        /// Lists user tables sorted by name, leaving out SQLite's internal sqlite_ tables and one
        /// named Sysdiagrams; returns null when Query fails.
        /// </summary>
        public DataTable listTables()
        {
            DataTable table = new DataTable();
            table = this.Query("SELECT name AS Name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' AND name NOT IN ('Sysdiagrams') ORDER BY name");
            return table;
        }


        /// <summary>
        /// Selects the name column from the named table itself and shows each value in its own
        /// message box before returning the rows.
        /// </summary>
        public DataTable GetAllColumns(string TableName)
        {
            DataTable columnNames = new DataTable();

            string strQuery = "SELECT name FROM " + QuoteIdentifier(TableName);
            columnNames = this.Query(strQuery);
            // Query may return null, so Rows is read only after a check.
            if (columnNames != null)
            foreach (DataRow rw in columnNames.Rows)
            {
                MessageBox.Show(Convert.ToString(rw["name"]));
            }
            return columnNames;
        }

        /// <summary>
        /// Wraps the name in double quotes and doubles any quote inside it, so my"tab becomes
        /// "my""tab"; a null name becomes "".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

    }
}
