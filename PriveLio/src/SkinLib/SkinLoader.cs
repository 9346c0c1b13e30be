using System.Drawing;
using System.IO;

namespace PriveLio.SkinLib.SkinLib
{
    /// <summary>
    /// Loads a skin into the shared SkinSingleton. A skin is the file skins\&lt;name&gt;.skin in
    /// SettingsManager's "name = value~" lines: Name, Author, Comment, Homepage, Mail, Screenshot
    /// and Thumbnail for SkinSingleton.Info, and BackgroundLeave, ImageHovered and ImageLeave,
    /// each naming an image file in the same folder.
    /// </summary>
    public class SkinLoader
    {
        private const string SKINDIR = "skins";
        private string m_sSkinFile;

        public SkinLoader(string sName)
        {
            m_sSkinFile = Path.Combine(SKINDIR, sName + ".skin");
        }

        /// <summary>
        /// Returns false when there is no skin file of that name. A missing image throws from
        /// Image.FromFile.
        /// </summary>
        public bool Load(string sName)
        {
            // SettingsManager would create a missing file, so it is looked for first.
            if (!File.Exists(m_sSkinFile))
            {
                return false;
            }
            SettingsManager oSkin = new SettingsManager(m_sSkinFile);
            SkinSingleton skin = SkinSingleton.SKINSINGLETON;
            skin.Name = sName;
            skin.Info.Name = oSkin.GetValue("Name");
            skin.Info.Author = oSkin.GetValue("Author");
            skin.Info.Comment = oSkin.GetValue("Comment");
            skin.Info.Homepage = oSkin.GetValue("Homepage");
            skin.Info.Mail = oSkin.GetValue("Mail");
            skin.Info.Screenshot = oSkin.GetValue("Screenshot");
            skin.Info.Thumbnail = oSkin.GetValue("Thumbnail");
            // The skin file names the form's leave image BackgroundLeave.
            skin.BackgroundImageLeave = this.LoadImage(oSkin.GetValue("BackgroundLeave"));
            skin.ImageHovered = this.LoadImage(oSkin.GetValue("ImageHovered"));
            skin.ImageLeave = this.LoadImage(oSkin.GetValue("ImageLeave"));
            return true;
        }

        /// <summary>
        /// Image.FromFile gets no MONO_IOMAP mapping of backslashes, so the path is combined.
        /// </summary>
        private Image LoadImage(string sFile)
        {
            return Image.FromFile(Path.Combine(SKINDIR, sFile));
        }
    }
}
