using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Small drawing helpers: arrows, hatched rectangles and the ellipsis glyph.</summary>
	public static class iGDrawGridItem {
		/// <summary>The vertical resolution used to convert point fonts for printing.</summary>
		public static float DpiY = 96f;

		/// <summary>
		/// The height of the largest arrow pointing in dir that fits width x height, and the top left
		/// (left, top) at which it is centred.
		/// </summary>
		public static int GetTriangleArrowHeight(ref int left, ref int top, int width, int height, iGArrowDirection dir, bool odd) {
			bool vertical = dir == iGArrowDirection.Up || dir == iGArrowDirection.Down;
			int h = vertical ? Math.Min(height, (width + 1) / 2) : Math.Min(width, (height + 1) / 2);
			if (h < 0) h = 0;
			int w = 2 * h - 1;
			if (vertical) { left += (width - w) / 2 + 2; top += (height - h) / 2 + 2; }
			else { left += (width - h) / 2 + 2; top += (height - w) / 2 + 2; }
			return h;
		}

		/// <summary>Draws an arrow of height h with its base at (left, top); returns the length of its base.</summary>
		public static int DrawTriangleArrow(Graphics g, Color color, int left, int top, int h, iGArrowDirection dir) {
			if (h <= 0) return 0;
			int w = 2 * h - 1;
			Point[] pts;
			switch (dir) {
				case iGArrowDirection.Up: pts = new[] { new Point(left, top + h - 1), new Point(left + w - 1, top + h - 1), new Point(left + h - 1, top) }; break;
				case iGArrowDirection.Down: pts = new[] { new Point(left, top), new Point(left + w - 1, top), new Point(left + h - 1, top + h - 1) }; break;
				case iGArrowDirection.Left: pts = new[] { new Point(left + h - 1, top), new Point(left + h - 1, top + w - 1), new Point(left, top + h - 1) }; break;
				default: pts = new[] { new Point(left, top), new Point(left, top + w - 1), new Point(left + h - 1, top + h - 1) }; break;
			}
			using (SolidBrush b = new SolidBrush(color)) g.FillPolygon(b, pts);
			return w;
		}

		public static void DrawTriangleArrowOnButton(Graphics g, Color color, int x, int y, int width, int height, iGArrowDirection dir, bool enabled) {
			int left = x, top = y;
			int h = GetTriangleArrowHeight(ref left, ref top, width - 4, height - 4, dir, false);
			DrawTriangleArrow(g, enabled ? color : SystemColors.GrayText, left, top, Math.Min(h, 4), dir);
		}

		public static void DrawRectangleWithBrush(Graphics g, Brush brush, int x, int y, int width, int height) {
			if (width <= 0 || height <= 0) return;
			g.FillRectangle(brush, x, y, width, 1);
			g.FillRectangle(brush, x, y + height - 1, width, 1);
			g.FillRectangle(brush, x, y, 1, height);
			g.FillRectangle(brush, x + width - 1, y, 1, height);
		}

		/// <summary>Three dots centred in the area.</summary>
		public static void DrawEllipsisGlyph(Graphics g, Color color, int x, int y, int width, int height) {
			using (SolidBrush b = new SolidBrush(color)) {
				int cy = y + height / 2, cx = x + width / 2;
				for (int i = -1; i <= 1; i++) g.FillRectangle(b, cx + 3 * i - 1, cy, 2, 2);
			}
		}
	}
}
