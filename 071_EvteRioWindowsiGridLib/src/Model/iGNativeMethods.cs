/*
 * Declares gdi32, user32 and comctl32 entry points and wraps the clip, region, update-rect and
 * message calls in methods that test IsAvailable first. When IsAvailable is false, those wrappers
 * return fixed results instead of calling the libraries, so no native library gets loaded. The
 * scroll, image-list, DC and bitmap imports have no such guard.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The Windows API calls of the grid's paint, scroll, editor and image paths (gdi32, user32, comctl32).
	/// Where these libraries are absent (Mono on Linux) the clip calls do nothing: every native clip is
	/// paired with the same GDI+ clip, which then does the clipping; native scrolling and image-list
	/// drawing are not used (IsAvailable).
	/// </summary>
	internal static class iGNativeMethods {
		/// <summary>
		/// Read once when the type initializes and true only on Windows NT-family platforms; every
		/// guarded wrapper below branches on it.
		/// </summary>
		internal static readonly bool IsAvailable = Environment.OSVersion.Platform == PlatformID.Win32NT;

		/// <summary>
		/// Edit-control message that asks a text box for its password character.
		/// </summary>
		internal const int EM_GETPASSWORDCHAR = 0x00D2;
		internal const int ILD_TRANSPARENT = 0x0001;

		[Flags]
		internal enum ScrollWindowExFlags {
			SW_SCROLLCHILDREN = 0x0001,
			SW_INVALIDATE = 0x0002,
			SW_ERASE = 0x0004,
		}

		/// <summary>
		/// Same field order as the Win32 RECT, with right and bottom as exclusive edges:
		/// Rectangle(10, 20, 30, 40) becomes left 10, top 20, right 40, bottom 60.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct iGRECT {
			public int left, top, right, bottom;
			public iGRECT(Rectangle r) { left = r.Left; top = r.Top; right = r.Right; bottom = r.Bottom; }
		}

		/// <summary>
		/// Laid out like the comctl32 structure; cbSize has to hold the marshalled size of this
		/// struct before ImageList_DrawIndirect reads it.
		/// </summary>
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

		/// <summary>
		/// These are private under Native* names, so they are reached only through the
		/// IsAvailable-guarded wrappers below.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "IntersectClipRect")] private static extern int NativeIntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom);
		[DllImport("gdi32.dll", EntryPoint = "SelectClipRgn")] private static extern int NativeSelectClipRgn(IntPtr hdc, IntPtr hrgn);
		[DllImport("gdi32.dll", EntryPoint = "GetClipRgn")] private static extern int NativeGetClipRgn(IntPtr hdc, IntPtr hrgn);
		[DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")] private static extern IntPtr NativeCreateRectRgn(int left, int top, int right, int bottom);
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")] private static extern bool NativeDeleteObject(IntPtr hObject);
		/// <summary>
		/// A DC from CreateCompatibleDC is freed with DeleteDC and a bitmap from
		/// CreateCompatibleBitmap with DeleteObject; SelectObject returns the previous object,
		/// which is selected back before the new one is deleted.
		/// </summary>
		[DllImport("gdi32.dll")] internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);
		[DllImport("gdi32.dll")] internal static extern IntPtr CreateCompatibleDC(IntPtr hdc);
		[DllImport("gdi32.dll")] internal static extern bool DeleteDC(IntPtr hdc);
		[DllImport("gdi32.dll")] internal static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height);
		[DllImport("user32.dll", EntryPoint = "SendMessage")] private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "GetUpdateRect")] private static extern bool NativeGetUpdateRect(IntPtr hWnd, IntPtr lpRect, bool erase);
		/// <summary>
		/// This calls user32 directly, so it is to be used only after IsAvailable has been checked.
		/// </summary>
		[DllImport("user32.dll")] internal static extern int ScrollWindowEx(IntPtr hWnd, int dx, int dy, ref iGRECT scroll, ref iGRECT clip, IntPtr hrgnUpdate, IntPtr prcUpdate, ScrollWindowExFlags flags);
		[DllImport("comctl32.dll")] internal static extern bool ImageList_DrawIndirect(ref IMAGELISTDRAWPARAMS pimldp);
	
		internal static int IntersectClipRect(IntPtr hdc, int left, int top, int right, int bottom) { return IsAvailable ? NativeIntersectClipRect(hdc, left, top, right, bottom) : 1; }
	
		internal static int SelectClipRgn(IntPtr hdc, IntPtr hrgn) { return IsAvailable ? NativeSelectClipRgn(hdc, hrgn) : 1; }
	
		/// <summary>
		/// Without the native call it reports 0, the result GetClipRgn gives for a device context
		/// that has no clip region.
		/// </summary>
		internal static int GetClipRgn(IntPtr hdc, IntPtr hrgn) { return IsAvailable ? NativeGetClipRgn(hdc, hrgn) : 0; }
	
		internal static IntPtr CreateRectRgn(int left, int top, int right, int bottom) { return IsAvailable ? NativeCreateRectRgn(left, top, right, bottom) : IntPtr.Zero; }
	
		/// <summary>
		/// Off Windows it returns true without freeing anything; CreateRectRgn there hands out only
		/// the null handle.
		/// </summary>
		internal static bool DeleteObject(IntPtr hObject) { return IsAvailable ? NativeDeleteObject(hObject) : true; }
	
		// Without the native call the window counts as having an update region, so the grid repaints instead of scrolling pixels.
		internal static bool GetUpdateRect(IntPtr hWnd, IntPtr lpRect, bool erase) { return IsAvailable ? NativeGetUpdateRect(hWnd, lpRect, erase) : true; }
	
		/// <summary>
		/// Off Windows, EM_GETPASSWORDCHAR returns the character '*' as the result, and any other
		/// message returns zero.
		/// </summary>
		internal static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam) { return IsAvailable ? NativeSendMessage(hWnd, msg, wParam, lParam) : msg == EM_GETPASSWORDCHAR ? (IntPtr)'*' : IntPtr.Zero; }
	}
}
