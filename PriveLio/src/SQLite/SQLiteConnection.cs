using System;
using System.Data;
using Mono.Data.Sqlite;

namespace PriveLio.SQLite
{
	/// <summary>
	/// Connection to an SQLite database file, e.g.
	/// "Data Source=database/CSDB.sqlite;Version=3;New=False;Compress=True;".
	/// The work is done by Mono.Data.Sqlite.
	/// </summary>
	public class SQLiteConnection
	{
		internal SqliteConnection oSqliteConnection = new SqliteConnection();

		public string ConnectionString
		{
			get { return oSqliteConnection.ConnectionString; }
			set { oSqliteConnection.ConnectionString = value; }
		}

		public ConnectionState State
		{
			get { return oSqliteConnection.State; }
		}

		public void Open()
		{
			oSqliteConnection.Open();
		}

		public void Close()
		{
			oSqliteConnection.Close();
		}
	}
}
