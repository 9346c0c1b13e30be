/*
 * Subclasses SkinnedControl with only an empty constructor, so it behaves exactly like its base.
 */
using System.Windows.Forms;
	
namespace PriveLio.SkinLib
{
	public class SkinnedCheckBox : SkinnedControl
	{
        #region Implementation of SkinnedControl
						
     
	    // Constructor 
        public SkinnedCheckBox() 
        {
        }
          
        			
		#endregion
	}
}
