using System.Windows.Forms;

namespace PriveLio.SkinLib
{
	/// <summary>
	/// SkinnedListBox Summary
	/// </summary>
	public class SkinnedListBox : SkinnedControl
	{
		#region Public Methods.
		/// <summary>
		/// Draws the object.
		/// </summary>
		/// <returns>[true] when successful, [false] if not.</returns>
		public override bool Draw()
		{
			// Runs the shared drawing from the base class first; the result this method returns
			// does not depend on it.
			base.Draw();
		
			// Always reports failure, whatever the base drawing did.
			return false;
		}
		#endregion
	}
}
