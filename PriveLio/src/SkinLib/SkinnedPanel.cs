/*
 * A SkinnedControl whose Draw returns false without drawing and whose SetRegion ignores the region
 * it is given.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;

namespace PriveLio.SkinLib
{
    public class SkinnedPanel : SkinnedControl
    {
        public override bool Draw()
        {
            return false;
        }

        public override void SetRegion(Region region)
        {
        }
    }

}
