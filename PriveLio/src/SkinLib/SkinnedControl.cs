using System.Drawing;
using System.Windows.Forms;

namespace PriveLio.SkinLib
{
    public abstract class SkinnedControl : ISkinnedControl
    {
        private Control m_Ctrl;

        protected Form m_Form;

        private System.Drawing.Graphics m_Graphics;

        private System.Drawing.Region m_Region;

        // Drawing of the control will not be skinned if this is set to false.
        // Before setting to true or false, set Region to null
        private bool m_bDrawSkinned = true;

        // Additional information that can be set by the control
        // and needs to be queried by the Form
        private SkinnedControlState m_skinnedControlState;

        public SkinnedControl()
        {
            this.DrawSkinned = true;
            m_skinnedControlState = new SkinnedControlState();
        }

        virtual public bool Draw()
        {
            return false;
        }

        virtual public void SetRegion(System.Drawing.Region region)
        {
            m_Region = region;
        }

        virtual public Control Control
        {
            get
            {
                return m_Ctrl;
            }
            set
            {
                m_Ctrl = value;
            }
        }

        public bool DrawSkinned
        {
            get
            {
                return m_bDrawSkinned;
            }
            set
            {
                m_bDrawSkinned = value;
            }
        }

        public System.Drawing.Graphics Graphics
        {
            get
            {
                if (m_Ctrl != null)
                {
                    m_Graphics = m_Ctrl.CreateGraphics();
                    return m_Graphics;
                }
				
                return null;
            }
        }

        public SkinnedControlState Properties
        {
            get
            {
                return m_skinnedControlState;
            }
        }

        public virtual System.Drawing.Region Region
        {
            get
            {
                return m_Region;
            }
            set
            {
                m_Region = value;
            }
        }
    }
}
