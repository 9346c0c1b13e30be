using System.Windows.Forms;

namespace PriveLio.SkinLib
{
    /// <summary>
    /// What the skin asks of a skinned control: the control it wraps, its per-state properties
    /// and drawing.
    /// </summary>
    public interface ISkinnedControl
    {
        bool Draw();

        Control Control { get; set; }

        SkinnedControlState Properties { get; }
    }
}
