/*
 * A SkinnedControl subclass that adds nothing and keeps the base behavior, whose Draw returns
 * false.
 */
using System.Windows.Forms;
	
namespace PriveLio.SkinLib
{
	public class SkinnedLabel : SkinnedControl
	{
        #region Implementation of SkinnedControl
						
     
	    // Constructor 
        public SkinnedLabel() 
        {
        }
          
        			
		#endregion
	}
}
