using System.Windows.Forms;

namespace PriveLio
{
	namespace SkinLib
	{
		public class SkinnedGroupBox : SkinnedControl
		{
			#region [ CONSTRUCTOR ]
			/**
				* Constructor that does nothing.
				**/
			public SkinnedGroupBox()
			{

			}
			#endregion
		} // End of skinned Groupbox control class
	} // End of SkinLib Namespace
} // End of PriveLio Namespace
// *** End of File
