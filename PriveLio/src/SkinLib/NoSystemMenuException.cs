using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace PriveLio
{
	namespace SkinLib
	{
		/** 
			* No system menu exception class
			**/
		[
			Serializable(),
			SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter ),
		]
		public class NoSystemMenuException: Exception
		{
			/**
				* Constructor that does nothing.
				**/
			public NoSystemMenuException()
			{

			}
		} // End of exception.
	} // End of SkinLib Namespace
} // End of PriveLio NameSpace

// End of file.
