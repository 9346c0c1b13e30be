/*
 * Wraps a Mono.Data.Sqlite command. CommandText and Connection pass straight through to it, while
 * parameters are kept in a separate collection that Bind copies onto the inner command before each
 * Execute call and before SQLiteDataAdapter.Fill.
 */
using System;
using Mono.Data.Sqlite;

namespace PriveLio.SQLite
{
	/// <summary>
	/// An SQL statement on a SQLiteConnection. The items of Parameters are bound each time the
	/// statement runs.
	/// </summary>
	public class SQLiteCommand
	{
		private SqliteCommand oSqliteCommand = new SqliteCommand();
		private SQLiteConnection oConnection;
		private SQLiteParameterCollection oParameters = new SQLiteParameterCollection();

		public SQLiteCommand()
		{
		}

		public SQLiteCommand(string commandText, SQLiteConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public SQLiteConnection Connection
		{
			get { return oConnection; }
			set
			{
				oConnection = value;
				// A null connection throws NullReferenceException here, because its inner
				// connection is read.
				oSqliteCommand.Connection = value.oSqliteConnection;
			}
		}

		public string CommandText
		{
			get { return oSqliteCommand.CommandText; }
			set { oSqliteCommand.CommandText = value; }
		}

		public SQLiteParameterCollection Parameters
		{
			get { return oParameters; }
		}

		public SQLiteParameter CreateParameter()
		{
			// The new parameter is not added to Parameters; the caller must add it.
			return new SQLiteParameter();
		}

		public int ExecuteNonQuery()
		{
			return Bind().ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return Bind().ExecuteScalar();
		}

		public SQLiteDataReader ExecuteReader()
		{
			return new SQLiteDataReader(Bind().ExecuteReader());
		}

		/// <summary>
		/// Hands the current items of Parameters to the Mono.Data.Sqlite command.
		/// </summary>
		internal SqliteCommand Bind()
		{
			// Clearing first stops the bindings from an earlier run from piling up when the
			// command is executed again.
			oSqliteCommand.Parameters.Clear();
			foreach (SQLiteParameter param in oParameters)
			{
				// Only the name, type and value are carried over.
				SqliteParameter oSqliteParam = new SqliteParameter(param.ParameterName, param.DbType);
				oSqliteParam.Value = param.Value;
				oSqliteCommand.Parameters.Add(oSqliteParam);
			}
			return oSqliteCommand;
		}
	}
}
