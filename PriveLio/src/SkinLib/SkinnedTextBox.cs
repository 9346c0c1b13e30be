/*
 * A skinned text box whose Draw always returns false.
 */
#region Using...

#endregion

namespace PriveLio.SkinLib
{
	public class SkinnedTextBox : SkinnedControl
	{
		#region Setup methods...
		public override bool Draw()
		{
			return false;
		}
		#endregion
	}
}
