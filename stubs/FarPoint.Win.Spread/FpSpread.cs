// Stands in for the commercial spreadsheet grid control: a plain grid control over its SheetViews
// (cells, labels, selection, text file save/load), drawn as a simple table.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
	public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

	public class FpSpread : Control, ISupportInitialize
	{
		private readonly SheetViewCollection sheets;
		private int viewports = 1;

		public FpSpread()
		{
			sheets = new SheetViewCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
		}

		public event CellClickEventHandler CellClick;

		public SheetViewCollection Sheets { get { return sheets; } }

		public SheetView ActiveSheet
		{
			// The first sheet is always returned here, created if none exists; the real control
			// returns the sheet at its active sheet index.
			get
			{
				if (sheets.Count == 0)
				{
					sheets.Add(new SheetView());
				}
				return sheets[0];
			}
		}

		/// <summary>
		/// Viewports are only counted and repainted here, ignoring row and column; the real control
		/// splits or joins the view there.
		/// </summary>
		public void AddViewport(int row, int column) { viewports++; Invalidate(); }
		public void RemoveViewport(int row, int column) { if (viewports > 1) viewports--; Invalidate(); }
		/// <summary>
		/// Nothing happens here, as this grid has no cell editor; the real control ends editing of
		/// the active cell.
		/// </summary>
		public void StopCellEditing() { }
		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			SheetView sheet = ActiveSheet;
			int row = e.Y / SheetView.RowHeight - 1;
			int column = e.X / SheetView.DefaultColumnWidth - 1;
			sheet.SetActiveCell(Math.Max(row, 0), Math.Max(column, 0));
			CellClickEventHandler handler = CellClick;
			if (handler != null)
			{
				handler(this, new CellClickEventArgs(row, column, e.X, e.Y, e.Button));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			SheetView sheet = ActiveSheet;
			Graphics g = e.Graphics;
			int h = SheetView.RowHeight;
			int x = SheetView.DefaultColumnWidth;
			using (Brush header = new SolidBrush(SystemColors.Control))
			{
				g.FillRectangle(header, 0, 0, Width, h);
				g.FillRectangle(header, 0, 0, SheetView.DefaultColumnWidth, Height);
				for (int c = 0; c < sheet.ColumnCount && x < Width; c++)
				{
					int w = Math.Max(sheet.Columns[c].Width, 10);
					g.DrawRectangle(Pens.Gray, x, 0, w, h);
					g.DrawString(sheet.Columns[c].Label, Font, Brushes.Black, x + 2, 2);
					for (int r = 0; r < sheet.RowCount && (r + 1) * h < Height; r++)
					{
						g.DrawRectangle(Pens.LightGray, x, (r + 1) * h, w, h);
						if (c == 0)
						{
							g.DrawString((r + 1).ToString(), Font, Brushes.Black, 2, (r + 1) * h + 2);
						}
						string text = sheet.Cells[r, c].Text;
						if (text.Length > 0)
						{
							g.DrawString(text, Font, Brushes.Black, x + 2, (r + 1) * h + 2);
						}
					}
					x += w;
				}
			}
		}
	}

	public class SheetViewCollection
	{
		private readonly List<SheetView> list = new List<SheetView>();
		private readonly FpSpread owner;

		internal SheetViewCollection(FpSpread owner) { this.owner = owner; }

		public SheetView this[int index] { get { return list[index]; } }
		public int Count { get { return list.Count; } }
		public void Add(SheetView sheet) { list.Add(sheet); sheet.Owner = owner; }
		public void AddRange(SheetView[] sheets) { foreach (SheetView s in sheets) Add(s); }
		public void Clear() { list.Clear(); }
	}

	public class CellClickEventArgs : EventArgs
	{
		public CellClickEventArgs(int row, int column, int x, int y, MouseButtons button)
		{
			Row = row; Column = column; X = x; Y = y; Button = button;
		}
		public int Row { get; private set; }
		public int Column { get; private set; }
		public int X { get; private set; }
		public int Y { get; private set; }
		public MouseButtons Button { get; private set; }
		public bool Cancel { get; set; }
	}
}
