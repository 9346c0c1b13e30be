using System;
using System.Data;
    using System.Collections;
    
namespace PriveLio
{
	namespace SQLite
	{
		/// <summary>
		/// Holds only SQLiteParameter items. Names are matched without regard to case.
		/// </summary>
		public sealed class SQLiteParameterCollection : CollectionBase, IDataParameterCollection, IDisposable
		{
			internal SQLiteParameterCollection()
			{
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="param"></param>
			/// <returns></returns>
			public SQLiteParameter Add(SQLiteParameter param)
			{
				// Returns the instance it was given, so a caller can add and configure it in one
				// expression.
				Add ((object)param);
				return param;
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="param"></param>
			/// <returns></returns>
			public int Add(object param)
			{
				// Null is rejected. The same parameter instance cannot be added twice. Any type
				// other than SQLiteParameter fails at the cast.
				if (param == null) 
					throw new ArgumentNullException();
				
				if (InnerList.Contains (param)) 
					throw new ArgumentException ("Parameter is already added into the collection");
				
				return InnerList.Add ((SQLiteParameter)param);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parameterName"></param>
			/// <param name="dbType"></param>
			/// <returns></returns>
			public SQLiteParameter Add(string parameterName, DbType dbType)
			{
				return Add(parameterName, dbType, 0);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parameterName"></param>
			/// <param name="val"></param>
			/// <returns></returns>
			public SQLiteParameter Add(string parameterName, object val)
			{
				//By default, it will be string, most databases will convert it 
				//automatically!
				SQLiteParameter ret = Add(parameterName, DbType.String);
				// The type stays DbType.String whatever type the value has.
				ret.Value = val;
				return ret;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="parameterName"></param>
			/// <param name="dbType"></param>
			/// <param name="size"></param>
			/// <returns></returns>
			public SQLiteParameter Add(string parameterName, DbType dbType, int size)
			{
				return Add(parameterName, dbType, size, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parameterName"></param>
			/// <param name="dbType"></param>
			/// <param name="size"></param>
			/// <param name="sourceColumn"></param>
			/// <returns></returns>
			public SQLiteParameter Add(string parameterName, DbType dbType, 
				int size, string sourceColumn)
			{
				
				SQLiteParameter returnValue = new SQLiteParameter (parameterName, dbType);
				// A size of 0 is what the name-and-type overloads pass.
				returnValue.Size = size;
				
				// When sourceColumn is null, the parameter keeps its default SourceColumn.
				if (sourceColumn != null)
					returnValue.SourceColumn = sourceColumn;
				
				return Add(returnValue);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parameterName"></param>
			/// <returns></returns>
			public bool Contains(string parameterName)
			{
				return IndexOf (parameterName) >= 0;
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parameterName"></param>
			/// <returns></returns>
			public int IndexOf(string parameterName)
			{
				// A null name gives -1. Items whose name is null are skipped.
				if (parameterName != null)
				{
					int max = InnerList.Count;
					for( int I=0; I < max; I++ )
					{
						string s = this[I].ParameterName;
						// Uses an ordinal-free, invariant-culture, case-insensitive compare, so
						// "@Id" finds "@ID". Add does not check names, so the first match wins.
						if ((s!=null) && (string.Compare(s, parameterName, true, System.Globalization.CultureInfo.InvariantCulture) == 0))
							return I;
					}
				}
				return -1;
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parameterName"></param>
			public void RemoveAt (string parameterName)
			{
				throw new NotSupportedException();
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public SQLiteParameter this[int index]
			{
				get { return (SQLiteParameter)InnerList[index]; }
				set { throw new NotSupportedException(); }
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="pParamName"></param>
			/// <returns></returns>
			public SQLiteParameter this[string pParamName]
			{
				
				get
				{
					int index = IndexOf (pParamName);
					// A missing name gives null rather than an exception.
					if (index < 0)
						return null;
					return InnerList[index] as SQLiteParameter;
				}
				set { throw new NotSupportedException(); }
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="pParamName"></param>
			/// <returns></returns>
			object System.Data.IDataParameterCollection.this[string pParamName]
			{	
				get { return this[pParamName]; }
				// Forwards to the typed setter, so this always throws NotSupportedException as
				// well.
				set { this[pParamName] = value as SQLiteParameter; }
			}
			
			public void Dispose()
			{
				// Disposes every parameter but leaves them in the collection.
				foreach( SQLiteParameter item in this )
				{
					item.Dispose();
				}
			}
		}
	} // End of SQLite Namespace
} // End of PriveLio Namespace EOF
