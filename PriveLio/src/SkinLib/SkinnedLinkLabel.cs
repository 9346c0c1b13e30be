using System.Windows.Forms;

namespace PriveLio
{
	namespace SkinLib
	{
		/// <summary>
		/// Declares no members of its own; everything it has comes from SkinnedControl.
		/// </summary>
		public class SkinnedLinkLabel: SkinnedControl
		{
			#region [ CONSTRUCTOR ]
			/**
				* Constructor that does nothing.
				**/
			public SkinnedLinkLabel()
			{

			}
			#endregion
		} // End of class
	} // End of SkinLib
} // End os PriveLio Namespace
// End of file.
