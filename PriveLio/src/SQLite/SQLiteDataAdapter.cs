using System;
using System.Data;
using Mono.Data.Sqlite;

namespace PriveLio.SQLite
{
	/// <summary>
	/// Fills a DataTable with the rows of SelectCommand.
	/// </summary>
	public class SQLiteDataAdapter
	{
		public SQLiteCommand SelectCommand { get; set; }

		/// <summary>
		/// As in ADO.NET, a closed connection is opened for the query and closed again.
		/// </summary>
		public int Fill(DataTable dataTable)
		{
			return new SqliteDataAdapter(SelectCommand.Bind()).Fill(dataTable);
		}
	}
}
