using System.Windows.Forms;

namespace PriveLio
{
	namespace SkinLib
	{
		/// <summary>
		/// Declares no members of its own; everything it has comes from SkinnedControl.
		/// </summary>
		public class SkinnedTitlebar: SkinnedControl
		{
			public SkinnedTitlebar()
			{

			}
		} // End of Skin Titlebar.
	} // End of Namespace SkinLib
} // End of Namespace PriveLio

// End of File
