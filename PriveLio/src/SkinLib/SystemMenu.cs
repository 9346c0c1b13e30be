using System;
using System.Windows.Forms;

namespace PriveLio.SkinLib.SkinLib
{
    /// <summary>
    /// The system menu of a form, reached through the form's window handle.
    /// </summary>
    public class SystemMenu
    {
        private IntPtr m_hSysMenu;

        private SystemMenu(IntPtr hSysMenu)
        {
            m_hSysMenu = hSysMenu;
        }

        /// <summary>
        /// Throws NoSystemMenuException when the form has no system menu.
        /// </summary>
        public static SystemMenu FromForm(Form form)
        {
            // bRevert 0 gives the current menu instead of resetting it.
            IntPtr hSysMenu = Win32Native.GetSystemMenu(form.Handle, 0);
            if (hSysMenu == IntPtr.Zero)
            {
                throw new NoSystemMenuException();
            }
            return new SystemMenu(hSysMenu);
        }

        /// <summary>
        /// Appends a text entry (flags 0 = MF_STRING) with the given item identifier. Returns false
        /// when the menu refuses it.
        /// </summary>
        public bool AppendMenu(int nID, string sItem)
        {
            return Win32Native.apiAppendMenu(m_hSysMenu, 0, nID, sItem) != 0;
        }
    }
}
