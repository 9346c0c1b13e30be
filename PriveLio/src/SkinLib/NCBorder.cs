using System;
using System.Drawing;
using System.Windows.Forms;


namespace PriveLio.SkinLib
{
    public class NCBorder : INCDrawingHelper
    {
        public void Draw(IntPtr hWnd, System.Drawing.Graphics g, 
            System.Drawing.Color color)
        {

            Rectangle r;
            r = new Rectangle();

            // get the window rect
            Win32Native.GetWindowRectFixed(hWnd, ref r);

            // get the non-client area DC
            IntPtr hDC = Win32Native.GetWindowDC(hWnd);

            // create the border rect from it (the borders are always at
            // the top left starting at 0,0
            Rectangle rect = new Rectangle(0, 0,
                r.Right - r.Left, r.Bottom - r.Top);

            // draw the border
            Win32Native.DrawFrameControl(hDC, ref rect,
                (int)Win32Native.DFCTYPE.DFC_BUTTON,
                (int)Win32Native.DFCS.DFCS_BUTTON3STATE);

            // the DC from GetWindowDC has to be released again
            Win32Native.ReleaseDC(hWnd, hDC);
        }
    }
}
