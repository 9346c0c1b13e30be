using System;

namespace PriveLio.SQLite
{
	/// <summary>
	/// SQLite exception class.  If you are expecting some kind of text
	/// in UTF-8, UTF-16, or ISO-8859 format and it has blobs of binary
	/// data, SQLite will throw and instance of this class. However, if
	/// you explicitly mark the type of the value as SQLiteDataType.Blob
	/// no exception is thrown. Note, in the case of UTF-16 data a single
	/// 0x00 byte will not throw an exception, because an all-zero UTF-16
	/// character is valid.
	/// </summary>
	public class SQLiteException : System.Exception 
	{
		/// <summary>
		/// Allows the creation of the SQLiteException class with a specified
		/// error message.
		/// </summary>
		/// <param name="message">Error Conditions</param>
		internal SQLiteException(string message)	: base(message) {}

	}

	/// <summary>
	/// Exception thrown if you're using version 2 of SQLite and have binary
	/// data in the database.
	/// </summary>
	public class BinaryDataWithZerosException : SQLiteException 
	{
		/// <summary>
		/// Derives from SQLiteException, so a handler for the base type also catches it; the
		/// constructor is internal, so only this assembly can throw it.
		/// </summary>
		internal BinaryDataWithZerosException() : base("SQLite version 2 doesn't support binary data with zeros inside it") {}
	}
}
