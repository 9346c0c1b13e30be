using System;
using System.Windows.Forms;

namespace PriveLio.SkinLib.SkinLib
{
    /// <summary>
    /// Added to the application by InstallSkin and removed by UninstallSkin. Hands paint messages
    /// to the shared SkinSingleton and lets every message through.
    /// </summary>
    public class MessageFilter : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case (int)Win32Native.WinAPI_WM.WM_PAINT:
                    SkinSingleton.SKINSINGLETON.DrawControls(m.HWnd);
                    break;
                case Win32Native.WM_NCPAINT:
                case Win32Native.WM_NCACTIVATE:
                    // WM_NCACTIVATE tells in wParam whether the window becomes active; a window
                    // whose frame is painted is taken as active.
                    SkinSingleton.SKINSINGLETON.PaintActive(m.HWnd, m.WParam, m.LParam, (m.Msg == Win32Native.WM_NCPAINT) || (m.WParam != IntPtr.Zero));
                    break;
            }
            return false;
        }
    }
}
