namespace PriveLio.SkinLib
{
    /// <summary>
    /// A button of the skinned title bar. PaintActive creates one; it draws nothing yet.
    /// It lies in PriveLio.SkinLib itself: SkinSingleton imports both PriveLio.SkinLib.SkinLib and
    /// System.Windows.Forms, which has an enum CaptionButton, and only a type of the enclosing
    /// namespace is found before those imports.
    /// </summary>
    public class CaptionButton
    {
    }
}
