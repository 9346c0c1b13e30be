/*
 * A SkinnedControl whose Draw override returns false, as the base does.
 */
using System.Windows.Forms;


namespace PriveLio.SkinLib
{
    public class SkinnedForm : SkinnedControl
    {

        override public bool Draw()
        {
            return false;
        }
    }
}
