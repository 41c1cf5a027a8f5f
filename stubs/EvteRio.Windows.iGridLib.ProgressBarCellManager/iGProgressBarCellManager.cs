// Stands in for the grid's progress-bar cell add-on (a separate assembly that is not in the
// repository): the cells of an attached column show their value (0-100) as a bar.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Draws the cells of the attached columns as progress bars of their numeric value (percent).</summary>
	public class iGProgressBarCellManager {
		private readonly Dictionary<iGrid, HashSet<int>> fCols = new Dictionary<iGrid, HashSet<int>>();

		private Color BarColor { get; } = SystemColors.Highlight;

		/// <summary>The cells of col show bars from now on.</summary>
		public void Attach(iGrid grid, iGCol col) {
			HashSet<int> cols;
			if (!fCols.TryGetValue(grid, out cols)) {
				cols = new HashSet<int>();
				fCols[grid] = cols;
				grid.CustomDrawCellForeground += Grid_CustomDrawCellForeground;
			}
			cols.Add(col.Index);
			col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			grid.Invalidate();
		}

		private void Grid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e) {
			iGrid grid = (iGrid)sender;
			if (e.RowIndex < 0 || !fCols[grid].Contains(e.ColIndex)) return;
			object value = grid.Cells[e.RowIndex, e.ColIndex].Value;
			double percent;
			if (value == null || value is DBNull || !double.TryParse(Convert.ToString(value), out percent)) return;
			percent = Math.Max(0, Math.Min(100, percent));
			Rectangle r = Rectangle.Inflate(e.CellRect, -2, -2);
			if (r.Width <= 0 || r.Height <= 0) return;
			using (SolidBrush b = new SolidBrush(BarColor))
				e.G.FillRectangle(b, r.X, r.Y, (int)(r.Width * percent / 100), r.Height);
			e.G.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
			TextRendererDraw(e.G, ((int)percent) + " %", grid.Font, r);
		}

		private static void TextRendererDraw(Graphics g, string text, Font font, Rectangle r) {
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(text, font, SystemBrushes.ControlText, r, sf);
		}
	}
}
