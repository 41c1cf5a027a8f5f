/*
 * Keeps the header's visibility and width, asking the grid to invalidate and readjust scroll bars
 * only when a value actually changes. It paints one header cell as a background fill followed by
 * the glyph the grid reports for that row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The row header of an iGrid (RowHeader): the strip left of the cells that marks the current
	/// row. Hidden by default.
	/// </summary>
	public class iGRowHeader : IDisposable {
		private readonly iGrid fGrid;
		private bool fVisible;
		private int fWidth = 20;

		public iGRowHeader(iGrid grid) { fGrid = grid; }

		public bool Visible { get { return fVisible; } set { if (fVisible != value) { fVisible = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); } } }
		public int Width { get { return fWidth; } set { if (fWidth != value) { fWidth = value; fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw(); } } }
		public bool HotTracking { get; set; } = true;
		public Color BackColor { get; set; } = SystemColors.Control;

		/// <summary>The width the row header takes: 0 while it is hidden.</summary>
		public int EffectiveWidth() { return fVisible ? fWidth : 0; }

		/// <summary>
		/// Depends only on the grid font: a 13-pixel font height gives 17.
		/// </summary>
		public int GetPreferredHeight(Graphics g, int rowIndex, bool rightToLeft) { return fGrid.Font.Height + 4; }

		public void DrawRowHdrWithGridLines(Graphics g, int x, int y, int height, int rowIndex, iGControlState state, bool selected, bool lastFrozen, bool rightToLeft) {
			// Uses the header's own width, and the border is drawn after the fill so that it stays
			// on top.
			DrawRowHdrWithoutGridLines(g, x, y, fWidth, height, rowIndex, state, selected, true, true, rightToLeft);
			ControlPaint.DrawBorder3D(g, new Rectangle(x, y, fWidth, height), Border3DStyle.RaisedInner);
		}

		public void DrawRowHdrWithoutGridLines(Graphics g, int x, int y, int width, int height, int rowIndex, iGControlState state, bool selected, bool drawBackground, bool drawSystemBackground, bool rightToLeft) {
			if (width <= 0 || height <= 0) return;
			if (drawBackground)
				using (SolidBrush b = new SolidBrush(selected ? SystemColors.ControlDark : BackColor)) g.FillRectangle(b, x, y, width, height);
			if (rowIndex >= 0)
				DrawRowHdrGlyph(g, fGrid.GetRowHdrGlyph(rowIndex), x, y, width, height, rightToLeft);
		}

		/// <summary>The current row gets a triangle, the row being edited a bar.</summary>
		public void DrawRowHdrGlyph(Graphics g, iGRowHdrGlyph glyph, int x, int y, int width, int height, bool rightToLeft) {
			if (glyph == iGRowHdrGlyph.None) return;
			// Half the shorter side, capped at 8: a 20 by 24 cell gives 8, and a 10 by 24 cell
			// gives 5.
			int size = Math.Min(Math.Min(width, height) / 2, 8);
			int cx = x + width / 2, cy = y + height / 2;
			// Tests for equality, so Editing | CurRow together skips this branch and draws the
			// triangle.
			if (glyph == iGRowHdrGlyph.Editing) {
				g.FillRectangle(SystemBrushes.ControlText, cx - 1, cy - size / 2, 2, size);
				return;
			}
			// dir mirrors the x offsets for right-to-left; with cx 10 and size 8, the points are
			// (6, cy-4), (14, cy) and (6, cy+4).
			int dir = rightToLeft ? -1 : 1;
			Point[] pts = { new Point(cx - dir * size / 2, cy - size / 2), new Point(cx + dir * size / 2, cy), new Point(cx - dir * size / 2, cy + size / 2) };
			g.FillPolygon(SystemBrushes.ControlText, pts);
		}

		public void Dispose() { }
	}
}
