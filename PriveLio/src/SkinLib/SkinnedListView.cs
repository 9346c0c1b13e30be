/*
 * Subclasses SkinnedControl with an empty constructor and adds no other members to its base.
 */
using System.Windows.Forms;
	
namespace PriveLio.SkinLib
{
	public class SkinnedListView : SkinnedControl
	{
        #region Implementation of SkinnedControl
						
     
	    // Constructor 
        public SkinnedListView() 
        {
        }
          
        			
		#endregion
	}
}
