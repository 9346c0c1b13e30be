using System.Drawing;
using System.Drawing.Drawing2D;
namespace PriveLio.SkinLib
{
    /// <summary>
    ///  Base Class which shapes must derive from
    /// </summary>
    public abstract class RegionShape
    {
        /// <summary>
        /// Stays null until a caller assigns one; this class neither creates nor disposes the
        /// region.
        /// </summary>
        private Region m_Region;

        /// <summary>
        /// The region object which holds the shape of RegionShape
        /// </summary>
        public Region Region
        {
            get { return m_Region; }
            set { m_Region = value; }
        }
    }
}
