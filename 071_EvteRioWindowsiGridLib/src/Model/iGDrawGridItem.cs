using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGDrawGridItem {
		internal static int GetTriangleArrowHeight(ref int left, ref int top, int p2, int p3, iGArrowDirection dir, bool p5) { throw new NotImplementedException(); }
		internal static int DrawTriangleArrow(System.Drawing.Graphics g, System.Drawing.Color color, int left, int top, int h, iGArrowDirection dir) { throw new NotImplementedException(); }
		internal static void DrawTriangleArrowOnButton(System.Drawing.Graphics g, System.Drawing.Color col, int x, int y, int width, int height, iGArrowDirection direction, bool p7) { throw new NotImplementedException(); }
		internal static void DrawRectangleWithBrush(System.Drawing.Graphics g, System.Drawing.Drawing2D.HatchBrush brush, int x, int y, int width, int height) { throw new NotImplementedException(); }
		internal static float DpiY;
		internal static void DrawRectangleWithBrush(System.Drawing.Graphics g, System.Drawing.Brush lineBrush, int contentsX, int contentsY, int colHdrWidth, int colHdrHeight) { throw new NotImplementedException(); }
		internal static void DrawEllipsisGlyph(System.Drawing.Graphics g, System.Drawing.Color ellipsisColor, int x, int y, int width, int height) { throw new NotImplementedException(); }
	}
}
