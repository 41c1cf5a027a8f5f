// Stands in for the grid's progress-bar cell add-on: cells of an attached column whose value is a
// fraction (0..1) are drawn as a bar filled to that fraction with the percentage written on it.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
    public class iGProgressBarCellManager
    {
        readonly HashSet<iGCol> _cols = new HashSet<iGCol>();
        readonly HashSet<iGrid> _grids = new HashSet<iGrid>();

        public Color BarColor { get; set; } = Color.LimeGreen;

        /// <summary>Draws the cells of the column as progress bars from now on.</summary>
        public void Attach(iGrid grid, iGCol col)
        {
            _cols.Add(col);
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            if (_grids.Add(grid))
                grid.CustomDrawCellForeground += DrawCell;
        }

        public void Detach(iGrid grid, iGCol col)
        {
            _cols.Remove(col);
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.None;
        }

        void DrawCell(object sender, iGCustomDrawCellEventArgs e)
        {
            var grid = (iGrid)sender;
            var col = grid.Cols[e.ColIndex];
            if (!_cols.Contains(col))
                return;

            object value = grid.Cells[e.RowIndex, e.ColIndex].Value;
            if (value == null || value == DBNull.Value)
                return;
            double fraction = Math.Max(0, Math.Min(1, Convert.ToDouble(value)));

            Rectangle r = Rectangle.Inflate(e.CellRect, -2, -2);
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (var brush = new SolidBrush(BarColor))
                e.G.FillRectangle(brush, r.X, r.Y, (int)(r.Width * fraction), r.Height);
            e.G.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                e.G.DrawString($"{fraction:P0}", grid.Font, Brushes.Black, r, format);
        }
    }
}
