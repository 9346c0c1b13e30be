/*
 * A SkinnedControl subclass with an empty constructor; all behavior comes from the base.
 */
using System.Windows.Forms;


namespace PriveLio.SkinLib
{
    public class SkinnedTreeView : SkinnedControl
    {
        #region Implementation of SkinnedControl
						
     
	    // Constructor 
        public SkinnedTreeView() 
        {
        }
          
        			
		#endregion
    }
}
