using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGNativeMethods {
		internal static void IntersectClipRect(IntPtr hdc, int x, int y, int p3, int p4) { throw new NotImplementedException(); }
		internal static void SelectClipRgn(IntPtr hdc, IntPtr oldClipHrgn) { throw new NotImplementedException(); }
		internal static object EM_GETPASSWORDCHAR;
		internal static object SendMessage(IntPtr handle, object eM_GETPASSWORDCHAR, IntPtr zero, IntPtr zero3) { throw new NotImplementedException(); }
		internal static IntPtr CreateCompatibleBitmap(IntPtr startDC, int width, int height) { throw new NotImplementedException(); }
		internal static IntPtr CreateCompatibleDC(IntPtr startDC) { throw new NotImplementedException(); }
		internal static void SelectObject(IntPtr bitmapDC, IntPtr cachedBitmap) { throw new NotImplementedException(); }
		internal static void DeleteObject(IntPtr bitmapDC) { throw new NotImplementedException(); }
		internal static IntPtr CreateRectRgn(int p0, int p1, int p2, int p3) { throw new NotImplementedException(); }
		internal static int GetClipRgn(IntPtr hDC, IntPtr oldClipHrgn) { throw new NotImplementedException(); }
		internal static int GetClipRgn(nint hdc, nint gdiClipRegion) { throw new NotImplementedException(); }
		internal static void DeleteObject(nint gdiClipRegion) { throw new NotImplementedException(); }
		internal static object ILD_TRANSPARENT;
		internal static void ImageList_DrawIndirect(ref object imldp) { throw new NotImplementedException(); }
		internal static bool GetUpdateRect(IntPtr handle, IntPtr zero, bool p2) { throw new NotImplementedException(); }
		internal static object ScrollWindowExFlags;
		internal static void ScrollWindowEx(IntPtr handle, int p1, int scrollValueDelta, ref object scrollableArea_e, ref object scrollableArea_e4, IntPtr zero, IntPtr zero6, object sW_INVALIDATE) { throw new NotImplementedException(); }
		internal static int GetClipRgn(IntPtr gLineHdc, object gLinePenOldClip) { throw new NotImplementedException(); }
		internal static void DeleteObject(object gLinePenOldClip) { throw new NotImplementedException(); }
	}
}
