/*
 * A SkinnedControl subclass with only an empty constructor, inheriting all base behavior.
 */
using System.Windows.Forms;
	
namespace PriveLio.SkinLib
{
	public class SkinnedRichTextBox : SkinnedControl
	{
	    // Constructor 
        public SkinnedRichTextBox() 
        {
        }
	}
}
