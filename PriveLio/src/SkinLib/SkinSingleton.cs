/*
 * Keeps one shared skin state for a single Windows Forms form and applies it to the form's direct
 * child controls. SKINSINGLETON creates the instance on first use, and Form must be assigned
 * before InstallSkin, InitHandlers, InitRegions or DrawControls do anything. InstallSkin sets the
 * form background from the control factory, registers the message filter, marks the skin active,
 * adds a system menu entry, sets the hover and leave colors and then calls InitHandlers and
 * InitRegions. From then on the mouse enter and leave handlers copy the hovered or leave colors,
 * fonts and scaled images onto the child under the mouse, and UninstallSkin removes the filter and
 * the handlers again.
 */
namespace PriveLio.SkinLib
{
    using PriveLio.SkinLib.SkinLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class SkinSingleton
    {
        private bool m_bDrawTitlebar;
        private bool m_bEnableNonClientAreaPaint;
        private bool m_bEnableVisualStyles;
        private bool m_bIsSkinActive;
        private bool m_bMouseHover;
        private bool m_bNonClientAreaDoubleBuffering;
        private bool m_bUseRegions;
        /// <summary>
        /// Style bits kept in one field for every control; ModifyStyle changes them without reading
        /// the control's own style.
        /// </summary>
        private uint m_dwCtrlStyle;
        private System.Drawing.Font m_FontDeact;
        private System.Drawing.Font m_FontHover;
        private System.Drawing.Font m_FontLeave;
        private System.Drawing.Font m_FontOrig;
        private System.Windows.Forms.Form m_frmForm;
        /// <summary>
        /// The Background* images are assigned to controls as they are, while the Image* images
        /// below are first scaled into a new bitmap for each control.
        /// </summary>
        private System.Drawing.Image m_imgBackgroundDeact;
        private System.Drawing.Image m_imgBackgroundHover;
        private System.Drawing.Image m_imgBackgroundLeave;
        private System.Drawing.Image m_imgBackgroundOrig;
        private System.Drawing.Image m_imgDeact;
        private System.Drawing.Image m_imgHovered;
        private System.Drawing.Image m_imgLeave;
        private System.Drawing.Image m_imgOrig;
        private System.Drawing.Image m_imgTitlebar;
        private SystemMenu m_sysMenu;
        /// <summary>
        /// Color.Empty until set; InstallSkin sets the hover and leave back and fore colors.
        /// </summary>
        private Color m_clrBackColorDeact = Color.Empty;
        private Color m_clrBackColorHovered = Color.Empty;
        private Color m_clrBackColorLeave = Color.Empty;
        private Color m_clrBackColorOrig = Color.Empty;
        private Color m_clrForeColorDeact = Color.Empty;
        private Color m_clrForeColorHovered = Color.Empty;
        private Color m_clrForeColorLeave = Color.Empty;
        private Color m_clrForeColorOrig = Color.Empty;
        /// <summary>
        /// Looks up a skinning wrapper by control type; DrawControls treats a null result as a
        /// control without a wrapper.
        /// </summary>
        private ControlFactory m_ctrlFactory = new ControlFactory();
        /// <summary>
        /// Holds the window DC only while PaintActive draws; that method releases it before
        /// returning.
        /// </summary>
        private IntPtr m_hDC = IntPtr.Zero;
        private SkinInfo m_SkinInfo = new SkinInfo();
        private string m_sName = "Default";
        private MessageFilter mobjMessageFilter;
        /// <summary>
        /// The shared instance; Create always overwrites it, while SKINSINGLETON creates it only
        /// when it is null.
        /// </summary>
        private static SkinSingleton skinSingleton;

        private SkinSingleton()
        {
            this.mobjMessageFilter = new MessageFilter();
            this.UseRegions = true;
            this.EnableNonClientAreaPaint = true;
            this.DrawTitleBar = true;
            // Setting false only stores the flag, because the setter turns visual styles on only
            // for true.
            this.EnableVisualStyles = false;
            // Form is still null during construction, so this call returns false and changes
            // nothing; regions are applied by InstallSkin and UpdateControls once a form is set.
            if (this.UseRegions)
            {
                this.InitRegions();
            }
        }

        /// <summary>
        /// Calling Create again replaces the shared instance, so earlier references keep the old
        /// one together with its form and handlers.
        /// </summary>
        public static SkinSingleton Create()
        {
            skinSingleton = new SkinSingleton();
            return skinSingleton;
        }

        private void ctrl_MouseEnter(object sender, EventArgs e)
        {
            this.DoMouseEnter((Control)sender);
        }

        private void ctrl_MouseLeave(object sender, EventArgs e)
        {
            this.DoMouseLeave((Control)sender);
        }

        private void ctrl_Paint(object sender, PaintEventArgs e)
        {

        }

        private void DoMouseEnter(Control ctrl)
        {
            ctrl.ForeColor = this.ForeColorHovered;
            ctrl.BackColor = this.BackColorHovered;
            if (this.ImageHovered != null)
            {
                Image old = ctrl.BackgroundImage;
                // The bitmap is scaled to the control's client size at the moment of entry; Tag
                // marks it as made by this instance.
                ctrl.BackgroundImage = new Bitmap(this.ImageHovered, ctrl.ClientRectangle.Width, ctrl.ClientRectangle.Height) { Tag = this };
                // Only a bitmap made here is disposed, not the skin's shared images.
                if ((old != null) && (old.Tag == this))
                    old.Dispose();
            }
            // FontHovered is null until a caller sets it, and in Windows Forms a null Font makes
            // the control use its parent's font.
            ctrl.Font = this.FontHovered;
        }

        private void DoMouseLeave(Control ctrl)
        {
            ctrl.ForeColor = this.ForeColorLeave;
            ctrl.BackColor = this.BackColorLeave;
            ctrl.Font = this.FontLeave;
            if (this.ImageLeave != null)
            {
                Image old = ctrl.BackgroundImage;
                ctrl.BackgroundImage = new Bitmap(this.ImageLeave, ctrl.ClientRectangle.Width, ctrl.ClientRectangle.Height) { Tag = this };
                if ((old != null) && (old.Tag == this))
                    old.Dispose();
            }
        }

        /// <summary>
        /// Binds each child that has a wrapper, looked up by the child's exact runtime type rather
        /// than by base type as InstallSkin does for the form, and draws only the child whose
        /// handle equals hWnd. Returns true when every child had a wrapper, and also when no form
        /// is set, since nothing is counted then.
        /// </summary>
        public bool DrawControls(IntPtr hWnd)
        {
            int iUnskinned = 0;
            SkinnedControl skinnedControl = null;
            if (this.m_frmForm != null)
            {
                foreach (Control control in this.m_frmForm.Controls)
                {
                    skinnedControl = this.m_ctrlFactory.GetObject(control.GetType());
                    if (skinnedControl != null)
                    {
                        skinnedControl.Control = control;
                        // Reading Handle creates the child's window handle if it has none yet.
                        if (control.Handle == hWnd)
                        {
                            skinnedControl.Draw();
                        }
                    }
                    else
                    {
                        iUnskinned++;
                    }
                }
                skinnedControl = this.m_ctrlFactory.GetObject(this.m_frmForm.GetType());
            }
            return (iUnskinned <= 0);
        }

        /// <summary>
        /// Returns false and does nothing when no form is set; otherwise every child gets
        /// BackgroundImageLeave as its background, painted at once, before its handlers are
        /// attached or removed.
        /// </summary>
        public bool InitHandlers(bool bEnable)
        {
            if (this.m_frmForm == null)
            {
                return false;
            }
            foreach (Control control in this.m_frmForm.Controls)
            {
                Graphics graphics;
                control.BackgroundImage = this.BackgroundImageLeave;
                // CreateGraphics draws straight onto the control now; the Invalidate at the end of
                // the loop queues a normal repaint afterwards.
                graphics = control.CreateGraphics();
                if (control.BackgroundImage != null)
                    graphics.DrawImage(control.BackgroundImage, control.ClientRectangle);
                graphics.Dispose();
                if (bEnable)
                {
                    // Entering then leaving puts the control in its leave look; the hover bitmap
                    // from the first call carries this instance as Tag, so the second call
                    // disposes it.
                    this.DoMouseEnter(control);
                    this.DoMouseLeave(control);
                    control.MouseEnter += new EventHandler(this.ctrl_MouseEnter);
                    control.MouseLeave += new EventHandler(this.ctrl_MouseLeave);
                    control.Paint += new PaintEventHandler(this.ctrl_Paint);
                }
                else
                {
                    // Removal works with new delegates because delegates with the same target and
                    // method compare equal.
                    control.MouseEnter -= new EventHandler(this.ctrl_MouseEnter);
                    control.MouseLeave -= new EventHandler(this.ctrl_MouseLeave);
                    control.Paint -= new PaintEventHandler(this.ctrl_Paint);
                }
                control.Update();
                control.Invalidate();
            }
            // The form-level handlers are attached or removed once, however many children the
            // form has.
            if (bEnable)
            {
                this.m_frmForm.Paint += new PaintEventHandler(this.m_frmForm_Paint);
                this.m_frmForm.Resize += new EventHandler(this.m_frmForm_Resize);
                this.m_frmForm.MouseUp += new MouseEventHandler(this.m_frmForm_MouseUp);
            }
            else
            {
                this.m_frmForm.Paint -= new PaintEventHandler(this.m_frmForm_Paint);
                this.m_frmForm.Resize -= new EventHandler(this.m_frmForm_Resize);
                this.m_frmForm.MouseUp -= new MouseEventHandler(this.m_frmForm_MouseUp);
            }
            return true;
        }

        public bool InitRegions()
        {
            RoundedRectangleRegion region = new RoundedRectangleRegion();
            if (this.Form == null)
            {
                return false;
            }
            foreach (Control control in this.m_frmForm.Controls)
            {
                // ClientRectangle always starts at 0,0, so the shape sits in the control's own
                // coordinates; it uses the size at this moment, so a resized control needs
                // UpdateControls or another InitRegions call.
                control.Region = region.GetRoundedRect(new RectangleF(control.ClientRectangle.Left, control.ClientRectangle.Top, control.ClientRectangle.Width, control.ClientRectangle.Height), 5);
            }
            return true;
        }

        public void InstallSkin()
        {
            if (this.m_frmForm == null)
            {
                MessageBox.Show("Please Set Form pointer to form which should be skinned!", "Skin initialization error!");
            }
            else
            {
                // The form background is looked up by the form's base type, so a form derived from
                // Form uses the wrapper registered for Form; any other form falls back to it too.
                this.m_frmForm.BackgroundImage = (this.m_ctrlFactory.GetObject(this.m_frmForm.GetType().BaseType) ?? this.m_ctrlFactory.GetObject(typeof(Form))).Properties.GetBackgroundImage(CONTROLSTATES.SINGLETON.ORIG.ToString());
                // The filter sees this thread's messages before they are dispatched until
                // UninstallSkin removes it.
                Application.AddMessageFilter(this.mobjMessageFilter);
                this.SetSkinActive(true);
                this.m_sysMenu = SystemMenu.FromForm(this.m_frmForm);
                this.m_sysMenu.AppendMenu(0x2b67, "Skins are in use...");
                // These colors must be set before InitHandlers, whose enter and leave calls copy
                // them onto each child straight away.
                this.BackColorLeave = Color.Black;
                this.BackColorHovered = Color.Black;
                this.ForeColorLeave = Color.Green;
                this.ForeColorHovered = Color.Orange;
                this.InitHandlers(true);
                if (this.UseRegions)
                {
                    this.InitRegions();
                }
            }
        }

        /// <summary>
        /// Passes the name to a SkinLoader and returns its result; nothing in this method stores
        /// what was loaded into this instance.
        /// </summary>
        public bool LoadSkin(string sName)
        {
            SkinLoader loader = new SkinLoader(sName);
            return loader.Load(sName);
        }

        /// <summary>
        /// Rescales the current form background to the form's size after each mouse-up; a form
        /// without a background image is left as it is.
        /// </summary>
        private void m_frmForm_MouseUp(object sender, MouseEventArgs e)
        {
            Image old = this.m_frmForm.BackgroundImage;
            if (old != null)
            {
                // The copy is scaled to Size, the whole window including borders, not to
                // ClientSize. It is made from the current image, so each mouse-up rescales the
                // previous copy.
                this.m_frmForm.BackgroundImage = new Bitmap(old, this.m_frmForm.Size) { Tag = this };
                // An image not tagged with this instance was not made here and is not disposed.
                if (old.Tag == this)
                    old.Dispose();
            }
            // false limits the invalidation to the form itself, without its children.
            this.m_frmForm.Invalidate(this.m_frmForm.ClientRectangle, false);
        }

        private void m_frmForm_Paint(object sender, PaintEventArgs e)
        {
        }

        private void m_frmForm_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds first and removes second, so a bit in both masks ends cleared: style 0x1 with add
        /// 0x6 and remove 0x2 gives 0x5. Only a change triggers a repaint, and the result is always
        /// true.
        /// </summary>
        private bool ModifyStyle(Control ctrl, uint dwStylesToRemove, uint dwStylesToAdd)
        {
            uint dwCtrlStyle = this.m_dwCtrlStyle;
            this.m_dwCtrlStyle |= dwStylesToAdd;
            this.m_dwCtrlStyle &= ~dwStylesToRemove;
            if (dwCtrlStyle != this.m_dwCtrlStyle)
            {
                ctrl.Invalidate();
                // SendMessage returns only after the control has handled WM_PAINT, whereas
                // Invalidate only queues a repaint.
                Win32Native.SendMessage(ctrl.Handle, (int)Win32Native.WinAPI_WM.WM_PAINT, IntPtr.Zero, IntPtr.Zero);
            }
            return true;
        }

        /// <summary>
        /// Does nothing unless DrawTitleBar is true, a form is set and ImageTitlebar is not null;
        /// then it stretches that image over the caption band and writes a fixed caption text into
        /// it.
        /// </summary>
        public void PaintActive(IntPtr hwnd, IntPtr wParam, IntPtr lParam, bool bIsActive)
        {
            if (this.DrawTitleBar && (this.m_frmForm != null))
            {
                Rectangle rcWindow = Rectangle.Empty;
                if (this.m_imgTitlebar != null)
                {
                    // GetWindowDC covers the whole window, borders and caption included, so the
                    // rectangle below is in window coordinates.
                    this.m_hDC = Win32Native.GetWindowDC(this.m_frmForm.Handle);
                    Win32Native.GetWindowRectFixed(this.m_frmForm.Handle, ref rcWindow);
                    Win32Native.GUIRECT grectClient = new Win32Native.GUIRECT();
                    int iCxSize = Win32Native.GetSystemMetrics(Win32Native.SM_CXSIZE);
                    int iCxBorder = Win32Native.GetSystemMetrics(Win32Native.SM_CXBORDER);
                    int iCxFrame = Win32Native.GetSystemMetrics(Win32Native.SM_CXFRAME);
                    int iCyFrame = Win32Native.GetSystemMetrics(Win32Native.SM_CYFRAME);
                    int iCySize = Win32Native.GetSystemMetrics(Win32Native.SM_CYSIZE);
                    // The band starts after the caption button width, border and frame and ends a
                    // frame width before the right edge; with SM_CXSIZE 36, SM_CXBORDER 1,
                    // SM_CXFRAME 4, SM_CYFRAME 4, SM_CYSIZE 22 and an 800-pixel window it runs
                    // from 41,4 to 796,27, so bounds is 755 by 23.
                    grectClient.left = iCxSize + iCxBorder + iCxFrame;
                    grectClient.top = iCyFrame;
                    grectClient.right = (rcWindow.Right - rcWindow.Left) - Win32Native.GetSystemMetrics(Win32Native.SM_CXFRAME);
                    grectClient.bottom = iCyFrame + iCySize + 1;
                    RectangleF bounds = new RectangleF(grectClient.left, grectClient.top, grectClient.right - grectClient.left, grectClient.bottom - grectClient.top);
                    Graphics graphics = Graphics.FromHdc(this.m_hDC);
                    if (this.m_imgTitlebar != null)
                    {
                        graphics.DrawImage(this.m_imgTitlebar, bounds);
                    }
                    CaptionButton button = new CaptionButton();
                    Rectangle layoutRectangle = Rectangle.Round(bounds);
                    // The text goes into the same band rounded to whole pixels; a count of -1
                    // makes DrawTextA read the string up to its terminating null.
                    Win32Native.DrawTextA(this.m_hDC, "Left Justified Caption", -1, ref layoutRectangle, 0);
                    // Each GetWindowDC call is paired with this ReleaseDC on the same window
                    // handle.
                    Win32Native.ReleaseDC(this.m_frmForm.Handle, this.m_hDC);
                    graphics.Dispose();
                }
            }
        }

        private void SetSkinActive(bool bEnable)
        {
            this.m_bIsSkinActive = bEnable;
        }

        public void Test()
        {
            SkinnedControl skinnedControl = new SkinnedTextBox();
            Image image = null;
            skinnedControl.Properties.SetBackgroundImage(CONTROLSTATES.SINGLETON.HOVERED.ToString(), image);
        }

        /// <summary>
        /// Only the filter, the handlers and the active flag change; controls keep the colors,
        /// fonts, background images and regions last applied, and the system menu entry stays. With
        /// no form set, InitHandlers returns false and only the filter and the flag change.
        /// </summary>
        public void UninstallSkin()
        {
            Application.RemoveMessageFilter(this.mobjMessageFilter);
            this.InitHandlers(false);
            this.SetSkinActive(false);
        }

        /// <summary>
        /// Reapplies the rounded regions using the children's current sizes.
        /// </summary>
        public void UpdateControls()
        {
            this.InitRegions();
        }

        public Color BackColorHovered
        {
            get
            {
                return this.m_clrBackColorHovered;
            }
            set
            {
                this.m_clrBackColorHovered = value;
            }
        }

        public Color BackColorLeave
        {
            get
            {
                return this.m_clrBackColorLeave;
            }
            set
            {
                this.m_clrBackColorLeave = value;
            }
        }

        public Image BackgroundImageDeact
        {
            get
            {
                return this.m_imgBackgroundDeact;
            }
            set
            {
                this.m_imgBackgroundDeact = value;
            }
        }

        public Image BackgroundImageHover
        {
            get
            {
                return this.m_imgBackgroundHover;
            }
            set
            {
                this.m_imgBackgroundHover = value;
            }
        }

        public Image BackgroundImageLeave
        {
            get
            {
                return this.m_imgBackgroundLeave;
            }
            set
            {
                this.m_imgBackgroundLeave = value;
            }
        }

        public Image BackgroundImageOrig
        {
            get
            {
                return this.m_imgBackgroundOrig;
            }
            set
            {
                this.m_imgBackgroundOrig = value;
            }
        }

        public bool DrawTitleBar
        {
            get
            {
                return this.m_bDrawTitlebar;
            }
            // Invalidate only queues a repaint, so that repaint runs after the new value is stored
            // on the line below.
            set
            {
                if (this.m_frmForm != null)
                {
                    this.m_frmForm.Invalidate();
                }
                this.m_bDrawTitlebar = value;
            }
        }

        public bool EnableNonClientAreaPaint
        {
            get
            {
                return this.m_bEnableNonClientAreaPaint;
            }
            set
            {
                this.m_bEnableNonClientAreaPaint = value;
            }
        }

        /// <summary>
        /// Visual styles can only be turned on here; setting false stores the flag but does not
        /// turn them off again.
        /// </summary>
        public bool EnableVisualStyles
        {
            get
            {
                return this.m_bEnableVisualStyles;
            }
            set
            {
                this.m_bEnableVisualStyles = value;
                if (value)
                {
                    Application.EnableVisualStyles();
                }
            }
        }

        public Font FontDeact
        {
            get
            {
                return this.m_FontDeact;
            }
            set
            {
                this.m_FontDeact = value;
            }
        }

        public Font FontHovered
        {
            get
            {
                return this.m_FontHover;
            }
            set
            {
                this.m_FontHover = value;
            }
        }

        public Font FontLeave
        {
            get
            {
                return this.m_FontLeave;
            }
            set
            {
                this.m_FontLeave = value;
            }
        }

        public Font FontOrig
        {
            get
            {
                return this.m_FontOrig;
            }
            set
            {
                this.m_FontOrig = value;
            }
        }

        public Color ForeColorHovered
        {
            get
            {
                return this.m_clrForeColorHovered;
            }
            set
            {
                this.m_clrForeColorHovered = value;
            }
        }

        public Color ForeColorLeave
        {
            get
            {
                return this.m_clrForeColorLeave;
            }
            set
            {
                this.m_clrForeColorLeave = value;
            }
        }

        public Form Form
        {
            get
            {
                return this.m_frmForm;
            }
            set
            {
                this.m_frmForm = value;
            }
        }

        public Image ImageDeact
        {
            get
            {
                return this.m_imgDeact;
            }
            set
            {
                this.m_imgDeact = value;
            }
        }

        public Image ImageHovered
        {
            get
            {
                return this.m_imgHovered;
            }
            set
            {
                this.m_imgHovered = value;
            }
        }

        public Image ImageLeave
        {
            get
            {
                return this.m_imgLeave;
            }
            set
            {
                this.m_imgLeave = value;
            }
        }

        public Image ImageOrig
        {
            get
            {
                return this.m_imgOrig;
            }
            set
            {
                this.m_imgOrig = value;
            }
        }

        public Image ImageTitlebar
        {
            get
            {
                return this.m_imgTitlebar;
            }
            set
            {
                this.m_imgTitlebar = value;
            }
        }

        public SkinInfo Info
        {
            get
            {
                return this.m_SkinInfo;
            }
            set
            {
                this.m_SkinInfo = value;
            }
        }

        /// <summary>
        /// Changed only by InstallSkin and UninstallSkin through SetSkinActive.
        /// </summary>
        public bool IsSkinActive
        {
            get
            {
                return this.m_bIsSkinActive;
            }
        }

        public bool MouseHover
        {
            get
            {
                return this.m_bMouseHover;
            }
            set
            {
                this.m_bMouseHover = value;
            }
        }

        public string Name
        {
            get
            {
                return this.m_sName;
            }
            set
            {
                this.m_sName = value;
            }
        }

        /// <summary>
        /// DefaultValue only informs designers and serialization; the actual false value comes from
        /// the field's default.
        /// </summary>
        [DefaultValue(false)]
        public virtual bool NonClientAreaDoubleBuffering
        {
            get
            {
                return this.m_bNonClientAreaDoubleBuffering;
            }
            set
            {
                this.m_bNonClientAreaDoubleBuffering = value;
            }
        }

        /// <summary>
        /// Creates the instance on first access; a later direct Create call replaces what this
        /// returns.
        /// </summary>
        public static SkinSingleton SKINSINGLETON
        {
            get
            {
                if (skinSingleton == null)
                {
                    Create();
                }
                return skinSingleton;
            }
        }

        public bool UseRegions
        {
            get
            {
                return this.m_bUseRegions;
            }
            set
            {
                this.m_bUseRegions = value;
            }
        }

        /// <summary>
        /// Plain holder for skin description text; Info starts as an empty instance with every
        /// field null.
        /// </summary>
        public class SkinInfo
        {
            public string Author;
            public string Comment;
            public string Homepage;
            public string Mail;
            public string Name;
            public string Screenshot;
            public string Thumbnail;
        }
    }
}
