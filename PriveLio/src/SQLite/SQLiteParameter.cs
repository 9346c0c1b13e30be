using System;
using System.Data;
using System.Data.Common;

namespace PriveLio.SQLite
{
	/// <summary>
	/// A named value for a SQLiteCommand. Without a given type it is bound as a string.
	/// </summary>
	public class SQLiteParameter : DbParameter
	{
		public SQLiteParameter()
		{
		}

		public SQLiteParameter(string parameterName, DbType dbType)
		{
			ParameterName = parameterName;
			DbType = dbType;
		}

		public override DbType DbType { get; set; } = DbType.String;
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }

		public override void ResetDbType()
		{
			DbType = DbType.String;
		}

		/// <summary>
		/// Called by SQLiteParameterCollection.Dispose; a parameter holds nothing to release.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
