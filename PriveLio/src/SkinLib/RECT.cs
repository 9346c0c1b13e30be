/*
 * Holds a rectangle as four int edges for native interop and converts it to and from
 * System.Drawing.Rectangle.
 */
using System.Runtime.InteropServices;
using System.Drawing;

namespace PriveLio.SkinLib
{
    /// <summary>
    /// Explicit offsets lay the fields out as Left, Top, Right, Bottom, whatever order they are
    /// declared in.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct RECT
    {
        [FieldOffset(12)]
        public int Bottom;
        [FieldOffset(0)]
        public int Left;
        [FieldOffset(8)]
        public int Right;
        [FieldOffset(4)]
        public int Top;

        public RECT(Rectangle rect)
        {
            Left = rect.Left;
            Top = rect.Top;
            Right = rect.Right;
            Bottom = rect.Bottom;
        }

        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public Rectangle ToRectangle()
        {
            return Rectangle.FromLTRB(Left, Top, Right, Bottom);
        }
    }

}
