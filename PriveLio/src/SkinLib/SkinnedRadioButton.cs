/*
 * Subclasses SkinnedControl with an empty constructor and adds no other members to its base.
 */
using System.Windows.Forms;
	
namespace PriveLio.SkinLib
{
	public class SkinnedRadioButton : SkinnedControl
	{
        #region Implementation of SkinnedControl
						
     
	    // Constructor 
        public SkinnedRadioButton() 
        {
        }
          
        			
		#endregion
	}
}
