using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using MySQL_Data;
using ImagePro;

namespace MySQL_Data
{
	class MySqlDataAccess
	{
		#region Variable Declaration
		public MySqlConnection _Connection;

		private string _Server;
		private string _Database;
		private string _UserID;
		private string _Password;
		private string _Port;
		#endregion

		#region Constructor | Destructor
		public MySqlDataAccess()
		{
			_Connection = new MySqlConnection();
		}

		/// <summary>
		/// Closes a still-open connection, logging rather than throwing, because an exception
		/// escaping a finalizer ends the process.
		/// </summary>
		~MySqlDataAccess()
		{
			try
			{
				if (_Connection.State != ConnectionState.Closed)
				{
					_Connection.Close();
				}
			}
			catch (Exception ex)
			{
				Program.TRACKEX(ex);
			}
		}
		#endregion

		#region MySql DB
		public void SetParameter(string server, string databaseName, string userID, string password, string port)
		{
			_Server = server;
			_Database = databaseName;
			_UserID = userID;
			_Password = password;
			_Port = port;
		}
		public string GetConnectionString()
		{
			return "server=" + _Server + ";uid=" + _UserID + ";pwd=" + _Password + ";database=" + _Database;
		}

		public bool Connection()
		{
			try
			{
				// An open connection is reused, so the connection string is only assigned while
				// closed.
				if (_Connection.State == ConnectionState.Open) return true;

				_Connection.ConnectionString = GetConnectionString();
				_Connection.Open();
			}
			catch (Exception ex)
			{
				Program.TRACKEX(ex);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Returns false instead of throwing when connecting or running the command fails.
		/// </summary>
		public bool Execute(string command)
		{
			try
			{
				if (!Connection())
					return false;

				MySqlCommand cmd = new MySqlCommand(command, _Connection);
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				Program.TRACKEX(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns null, not an empty table, on any failure, so callers must check for null.
		/// </summary>
		public DataTable Query(string command)
		{
			DataTable dataTable = new DataTable();
			try
			{
				if (!Connection())
					return null;

				MySqlCommand cmd = new MySqlCommand(command, _Connection);
				using (MySqlDataReader reader = cmd.ExecuteReader())
				{
					dataTable.Load(reader);
				}
			}
			catch (Exception ex)
			{
				Program.TRACKEX(ex);
				return null;
			}
			return dataTable;
		}
		#endregion
	}
}
