using System;

namespace PriveLio.SkinLib
{
    /// <summary>
    /// Draws into the non-client area (the border) of a window.
    /// </summary>
    public interface INCDrawingHelper
    {
        void Draw(IntPtr hWnd, System.Drawing.Graphics g, System.Drawing.Color color);
    }
}
