/*
 * Gathers the native Windows structures, constants and user32, gdi32 and uxtheme imports that
 * skinning code needs to paint a window's frame and client area itself. These cover getting device
 * contexts, building and combining clipping regions, reading system metrics, drawing themed parts
 * and text, and sending or posting messages. The structs mirror native layouts so they can be
 * passed by reference across interop, and the constants supply the message numbers, flags and
 * indices those calls expect. Apart from the RECT constructors, GetWindowRectFixed is the only
 * code with a managed body.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace PriveLio.SkinLib
{
	/// <summary>
	/// Win32Native Summary
	/// </summary>
	public class Win32Native
	{
		/// <summary>
		/// Instance handles for a window and a theme, both starting at IntPtr.Zero; a handle from
		/// OpenThemeData belongs in hTheme and is released with CloseThemeData.
		/// </summary>
		public IntPtr pWindowHandle = IntPtr.Zero;
		public IntPtr hTheme = IntPtr.Zero;

		/// <summary>
		/// A structure representing a rectangle.
		/// </summary>
		public struct RECT
		{
			/// <summary>
			/// The left edge of the rectangle.
			/// </summary>
			public int left;
			/// <summary>
			/// The top edge of the rectangle.
			/// </summary>
			public int top;
			/// <summary>
			/// The right edge of the rectangle.
			/// </summary>
			public int right;
			/// <summary>
			/// The bottom edge of the rectangle.
			/// </summary>
			public int bottom;

			/// <summary>
			/// Converts System.Drawing's origin-and-size form to edges: Rectangle(10, 20, 100, 50)
			/// becomes left 10, top 20, right 110, bottom 70.
			/// </summary>
			public RECT(System.Drawing.Rectangle rect)
			{
				this.left = rect.Left;
				this.top = rect.Top;
				this.right = rect.Right;
				this.bottom = rect.Bottom;
			}

			public RECT(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}
		}

		/// <summary>
		/// Field order matches the native WINDOWPOS record that NCCALCSIZE_PARAMS.lppos points to.
		/// </summary>
		public struct WINDOWPOS
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int flags;
		}
		/// <summary>
		/// Layout of the block that lParam points to during WM_NCCALCSIZE when wParam is nonzero;
		/// rgrc0 holds the proposed window rectangle on entry and the client area on return.
		/// </summary>
		public struct NCCALCSIZE_PARAMS
		{
			public RECT rgrc0;
			public RECT rgrc1;
			public RECT rgrc2;
			public IntPtr lppos;
		}
		/// <summary>
		/// Pack=4 and the fixed 32-byte reserved array reproduce the native PAINTSTRUCT size, so
		/// BeginPaint and EndPaint read and write the right fields; the two must be called as a
		/// pair with the same struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=4)]
		private struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public int fErase;
			public RECT rcPaint;
			public int fRestore;
			public int fIncUpdate;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public byte[] rgbReserved;
		}
		/// <summary>
		/// Combine Region Options.
		/// </summary>
		public enum CombineRegionOptions
		{
			/// <summary>
			/// These are the GDI region modes passed to CombineRgn; RGN_MIN and RGN_MAX are bounds
			/// that share values with RGN_AND and RGN_COPY.
			/// </summary>
			RGN_AND = 1,
			RGN_COPY = 5,
			RGN_DIFF = 4,
			RGN_MAX = 5,
			RGN_MIN = 1,
			RGN_OR = 2,
			RGN_XOR = 3
		}
		/// <summary>
		/// Windows Messages.
		/// </summary>
		public enum WinAPI_WM
		{
			/// <summary>
			/// MF_BYCOMMAND takes the implicit value 0, the same as WM_NULL, and the MF_ members
			/// are menu flags rather than messages, so one number can map to more than one name
			/// here.
			/// </summary>
			MF_BYCOMMAND,
			MF_BYPOSITION = 1024,
			MF_POPUP = 16,
			WM_CREATE = 1,
			WM_LBUTTONDOWN = 513,
			WM_LBUTTONUP = 514,
			WM_MBUTTONDOWN = 519,
			WM_MBUTTONUP = 520,
			WM_MOUSEMOVE = 512,
			WM_NCCALCSIZE = 131,
			WM_NCCREATE = 129,
			WM_NCDESTROY = 130,
			WM_NCHITTEST = 132,
			WM_NCLBUTTONDOWN = 161,
			WM_NCLBUTTONUP = 162,
			WM_NCMBUTTONDOWN = 167,
			WM_NCMBUTTONUP = 168,
			WM_NCMOUSEMOVE = 160,
			WM_NCPAINT = 133,
			WM_NCRBUTTONDOWN = 164,
			WM_NCRBUTTONUP = 165,
			WM_NULL = 0,
			WM_PAINT = 15,
			WM_RBUTTONDOWN = 516,
			WM_RBUTTONUP = 517,
			WM_SIZE = 5,
			WM_SIZING = 532
		}
		/// <summary>
		/// DrawFrameControl types.
		/// </summary>
		public enum DFCTYPE
		{
			DFC_BUTTON = 4
		}
		/// <summary>
		/// DrawFrameControl states.
		/// </summary>
		public enum DFCS
		{
			DFCS_BUTTON3STATE = 8
		}

		/// <summary>
		/// The DCX_ values are declared long except DCX_WINDOW, while GetDCEx takes uint flags, so
		/// the long ones need an explicit cast before combining; for example DCX_WINDOW |
		/// (uint)DCX_INTERSECTRGN gives 129.
		/// </summary>
		public const long DCX_CACHE = 2;
		public const long DCX_CLIPCHILDREN = 8;
		public const long DCX_CLIPSIBLINGS = 16;
		public const long DCX_EXCLUDERGN = 64;
		public const long DCX_EXCLUDEUPDATE = 256;
		public const long DCX_INTERSECTRGN = 128;
		public const long DCX_INTERSECTUPDATE = 512;
		public const long DCX_LOCKWINDOWUPDATE = 1024;
		public const long DCX_NORESETATTRS = 4;
		public const long DCX_PARENTCLIP = 32;
		public const uint DCX_WINDOW = 1;
		public const int DFC_CAPTION = 1;
		public const int DFCS_CAPTIONCLOSE = 0;
		public const int DFCS_CAPTIONMAX = 2;
		public const int DFCS_CAPTIONRESTORE = 3;
		public const int DT_CENTER = 1;
		public const int DT_LEFT = 0;
		/// <summary>
		/// GWL_ indices are the negative offsets that GetWindowLong and SetWindowLong expect for
		/// style and extended style.
		/// </summary>
		private const int GWL_EXSTYLE = -20;
		private const int GWL_STYLE = -16;
		/// <summary>
		/// Shared static region handle, zero until assigned; a region from CreateRectRgn or
		/// CombineRgn is released with DeleteObject.
		/// </summary>
		public static IntPtr HRGN;
		public const int RGN_DIFF = 4;
		private const int SB_BOTH = 3;
		private const int SB_CTL = 2;
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		/// <summary>
		/// SM_ indices are passed to GetSystemMetrics to read border, frame, caption and
		/// caption-button sizes.
		/// </summary>
		public const int SM_CXBORDER = 5;
		public const int SM_CXFRAME = 32;
		public const int SM_CXSIZE = 30;
		public const int SM_CYCAPTION = 4;
		public const int SM_CYFRAME = 33;
		public const int SM_CYSIZE = 31;
		/// <summary>
		/// SWP_ values are bit flags that can be ORed together; SWP_FRAMECHANGED (32) makes Windows
		/// send WM_NCCALCSIZE again.
		/// </summary>
		private const uint SWP_FRAMECHANGED = 32;
		private const uint SWP_HIDEWINDOW = 128;
		private const uint SWP_NOACTIVATE = 16;
		private const uint SWP_NOCOPYBITS = 256;
		private const uint SWP_NOMOVE = 2;
		private const uint SWP_NOOWNERZORDER = 512;
		private const uint SWP_NOREDRAW = 8;
		private const uint SWP_NOSENDCHANGING = 1024;
		private const uint SWP_NOSIZE = 1;
		private const uint SWP_NOZORDER = 4;
		private const uint SWP_SHOWWINDOW = 64;
		/// <summary>
		/// Plain int copies of several message numbers, repeating values from WinAPI_WM so they can
		/// be used without a cast.
		/// </summary>
		private const int WM_ERASEBKGND = 20;
		public const int WM_NCACTIVATE = 134;
		public const int WM_NCCALCSIZE = 131;
		public const int WM_NCHITTEST = 132;
		public const int WM_NCLBUTTONDOWN = 161;
		public const int WM_NCMOUSEMOVE = 160;
		public const int WM_NCPAINT = 133;
		private const int WM_PAINT = 15;
		private const int WM_PRINTCLIENT = 792;
		public const int WM_SETTEXT = 12;
		public const int WM_SIZE = 5;
		public const int WM_SIZING = 532;
		public const int WM_SYSCOMMAND = 274;
		private const int WM_THEMECHANGED = 794;
		private const int WS_BORDER = 8388608;
		private const int WS_DISABLED = 134217728;
		private const int WS_EX_CLIENTEDGE = 512;

		/// <summary>
		/// Bound to the W entry points with Unicode marshalling, so menu item text is passed as
		/// UTF-16.
		/// </summary>
		[DllImport("USER32", EntryPoint="AppendMenuW", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int apiAppendMenu(IntPtr MenuHandle, int Flags, int NewID, string Item);
		[DllImport("USER32", EntryPoint="InsertMenuW", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int apiInsertMenu(IntPtr hMenu, int Position, int Flags, int NewId, string Item);
		[DllImport("user32.dll", EntryPoint="BeginPaint", CallingConvention=CallingConvention.Winapi)]
		private static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);
		[DllImport("user32.dll", EntryPoint="CallWindowProc")]
		public static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);
		[DllImport("uxtheme.dll", CallingConvention=CallingConvention.Winapi), PreserveSig]
		public static extern void CloseThemeData(IntPtr hTheme);
		[DllImport("Gdi32.dll", SetLastError=true)]
		public static extern int CombineRgn(IntPtr dst, IntPtr src1, IntPtr src2, CombineRegionOptions options);
		[DllImport("gdi32.dll")]
		public static extern long CreatePatternBrush(long hBitmap);
		[DllImport("Gdi32.dll", SetLastError=true)]
		public static extern IntPtr CreateRectRgn(int left, int top, int right, int bottom);
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateRectRgnIndirect([In] ref RECT lprc);
		[DllImport("user32", EntryPoint="DefWindowProc")]
		public static extern int DefWindowProcA(IntPtr hwnd, int wMsg, int wParam, int lParam);
		[DllImport("Gdi32.dll", SetLastError=true)]
		public static extern int DeleteObject(IntPtr obj);
		[DllImport("user32.dll")]
		public static extern void DisableProcessWindowsGhosting();
		/// <summary>
		/// The Rectangle is marshalled as a RECT, so its X, Y, Width and Height are read as left,
		/// top, right and bottom; callers must store the right and bottom edges in Width and
		/// Height.
		/// </summary>
		[DllImport("user32")]
		public static extern int DrawFrameControl(IntPtr hdc, ref System.Drawing.Rectangle lpRect, int uType, int uState);
		/// <summary>
		/// The same Rectangle-as-RECT rule as DrawFrameControl applies here; an nCount of -1 tells
		/// DrawText that the string is null-terminated.
		/// </summary>
		[DllImport("user32", EntryPoint="DrawText")]
		public static extern int DrawTextA(IntPtr hdc, string lpStr, int nCount, ref System.Drawing.Rectangle lpRect, int wFormat);
		[DllImport("uxtheme.dll", CallingConvention=CallingConvention.Winapi), PreserveSig]
		public static extern void DrawThemeBackground(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, ref RECT clipRect);
		[DllImport("uxtheme.dll", CallingConvention=CallingConvention.Winapi), PreserveSig]
		public static extern void DrawThemeEdge(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT destRect, uint edge, uint flags, ref RECT contentRect);
		[DllImport("uxtheme.dll", CallingConvention=CallingConvention.Winapi), PreserveSig]
		public static extern void DrawThemeIcon(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, IntPtr hIml, int imageIndex);
		[DllImport("uxtheme.dll", CallingConvention=CallingConvention.Winapi), PreserveSig]
		public static extern void DrawThemeParentBackground(IntPtr hWnd, IntPtr hDC, ref RECT rect);
		[DllImport("uxtheme.dll", CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Unicode), PreserveSig]
		public static extern void DrawThemeText(IntPtr hTheme, IntPtr hDC, int partId, int stateId, [MarshalAs(UnmanagedType.LPTStr)] string text, int charCount, uint textFlags, uint textFlags2, ref RECT rect);
		[DllImport("user32.dll", EntryPoint="EndPaint", CallingConvention=CallingConvention.Winapi)]
		private static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);
		[DllImport("user32.dll")]
		public static extern IntPtr GetActiveWindow();
		/// <summary>
		/// Returns a device context that must be given back with ReleaseDC; with DCX_WINDOW it
		/// covers the whole window, including the non-client frame.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetDCEx(IntPtr hwnd, IntPtr hrgn, uint flags);
		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();
		[DllImport("user32.dll")]
		public static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);
		[DllImport("user32.dll")]
		public static extern int GetSystemMetrics(int nIndex);
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hwnd);
		[DllImport("user32.dll")]
		public static extern int GetWindowLong(IntPtr hWnd, int nIndex);
		[DllImport("user32.dll")]
		public static extern int GetWindowRect(IntPtr hWnd, ref Rectangle lpRect);
		/// <summary>
		/// Retrieve Window Rectange of given handle. No need for windows to recalculate coordinates relative to current window size.
		/// </summary>
		public static int GetWindowRectFixed(IntPtr hwnd, ref Rectangle aRect)
		{
			Rectangle rectangle;
			rectangle = new Rectangle(0, 0, 0, 0);
			int iReturn = GetWindowRect(hwnd, ref rectangle);
			// The native call writes edges into the Rectangle's four slots, so Width and Height
			// hold right and bottom here; subtracting left and top gives real sizes, so edges 100,
			// 50, 500, 350 yield Rectangle(100, 50, 400, 300).
			aRect = new Rectangle(rectangle.Left, rectangle.Top, rectangle.Width - rectangle.Left, rectangle.Height - rectangle.Top);
			return iReturn;
		}
		[DllImport("uxtheme.dll")]
		public static extern bool IsAppThemed();
		[DllImport("uxtheme.dll")]
		public static extern int IsThemeActive();
		/// <summary>
		/// The returned handle is paired with CloseThemeData; IntPtr.Zero means there is no theme
		/// data for the class list.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet=CharSet.Unicode), PreserveSig]
		public static extern IntPtr OpenThemeData(IntPtr hWnd, [MarshalAs(UnmanagedType.LPTStr)] string classList);
		/// <summary>
		/// PostMessage queues the message and returns at once, while SendMessage waits until the
		/// window procedure has handled it.
		/// </summary>
		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool PostMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg, IntPtr wParam, IntPtr lParam);
		[DllImport("User32", CharSet=CharSet.Unicode)]
		public static extern int RedrawWindow(IntPtr hWnd, ref RECT Re, IntPtr H, uint Fl);
		[DllImport("user32")]
		public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);
		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern int SendMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg, IntPtr wParam, IntPtr lParam);
		[DllImport("gdi32.dll")]
		public static extern int SetBkMode(IntPtr hdc, int nBkMode);
		[DllImport("user32.dll")]
		public static extern int SetWindowLong(IntPtr hwnd, int nIndex, int dwNewLong);
		[DllImport("uxtheme.dll")]
		public static extern void SetWindowTheme(IntPtr hWnd, string subAppName, string subIdList);
		[DllImport("user32.dll")]
		private static extern int ShowScrollBar(IntPtr hWnd, int wBar, int bShow);
		
		public Win32Native.GUIRECT rc1;
		/// <summary>
		/// GUIRECT uses 64-bit fields, so unlike RECT it does not share the native rectangle
		/// layout.
		/// </summary>
		public struct GUIRECT
		{
			public long left;
			public long top;
			public long right;
			public long bottom;
		}
	}
}
