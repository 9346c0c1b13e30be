using System;
using Mono.Data.Sqlite;

namespace PriveLio.SQLite
{
	/// <summary>
	/// Reads the rows of SQLiteCommand.ExecuteReader one after the other.
	/// </summary>
	public class SQLiteDataReader
	{
		private SqliteDataReader oSqliteReader;

		internal SQLiteDataReader(SqliteDataReader reader)
		{
			oSqliteReader = reader;
		}

		public bool Read()
		{
			return oSqliteReader.Read();
		}

		/// <summary>
		/// Copies the columns of the current row into values, as many as fit.
		/// </summary>
		public int GetValues(object[] values)
		{
			return oSqliteReader.GetValues(values);
		}

		public void Close()
		{
			oSqliteReader.Close();
		}
	}
}
