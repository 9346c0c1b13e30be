using System.Windows.Forms;

namespace PriveLio
{
	namespace SkinLib
	{
		/// <summary>
		/// Declares no members of its own; everything it has comes from SkinnedControl.
		/// </summary>
		public class SkinnedComboBox: SkinnedControl
		{
			#region [ CONSTRUCTOR ]
			/**
				* Standard Constructor
				**/
			public SkinnedComboBox()
			{

			}
			#endregion
		} // End of Skinned ComboBox Control
	} // End of SkinLib Namespace
} // End of PriveLio Namespace
// *** END OF FILE
