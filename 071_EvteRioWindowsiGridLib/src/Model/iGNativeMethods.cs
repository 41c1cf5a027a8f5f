using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The Windows API calls of the grid's paint, scroll, editor and image paths (gdi32, user32, comctl32).
	/// </summary>
	internal static class iGNativeMethods {
		internal const int EM_GETPASSWORDCHAR = 0x00D2;
		internal const int ILD_TRANSPARENT = 0x0001;

		[Flags]
		internal enum ScrollWindowExFlags {
			SW_SCROLLCHILDREN = 0x0001,
			SW_INVALIDATE = 0x0002,
			SW_ERASE = 0x0004,
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct iGRECT {
			public int left, top, right, bottom;
			public iGRECT(Rectangle r) { left = r.Left; top = r.Top; right = r.Right; bottom = r.Bottom; }
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct IMAGELISTDRAWPARAMS {
			public int cbSize;
			public IntPtr himl;
			public int i;
			public IntPtr hdcDst;
			public int x, y, cx, cy, xBitmap, yBitmap;
			public int rgbBk, rgbFg;
			public int fStyle;
			public int dwRop, fState, Frame, crEffect;
		}

		[DllImport("gdi32.dll")] internal static extern int IntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom);
		[DllImport("gdi32.dll")] internal static extern int SelectClipRgn(IntPtr hdc, IntPtr hrgn);
		[DllImport("gdi32.dll")] internal static extern int GetClipRgn(IntPtr hdc, IntPtr hrgn);
		[DllImport("gdi32.dll")] internal static extern IntPtr CreateRectRgn(int left, int top, int right, int bottom);
		[DllImport("gdi32.dll")] internal static extern bool DeleteObject(IntPtr hObject);
		[DllImport("gdi32.dll")] internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);
		[DllImport("gdi32.dll")] internal static extern IntPtr CreateCompatibleDC(IntPtr hdc);
		[DllImport("gdi32.dll")] internal static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height);
		[DllImport("user32.dll")] internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll")] internal static extern bool GetUpdateRect(IntPtr hWnd, IntPtr lpRect, bool erase);
		[DllImport("user32.dll")] internal static extern int ScrollWindowEx(IntPtr hWnd, int dx, int dy, ref iGRECT scroll, ref iGRECT clip, IntPtr hrgnUpdate, IntPtr prcUpdate, ScrollWindowExFlags flags);
		[DllImport("comctl32.dll")] internal static extern bool ImageList_DrawIndirect(ref IMAGELISTDRAWPARAMS pimldp);
	}
}
