using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>A cell of an iGrid: a view on the grid's cell data at one row and (internal) column index.</summary>
	public class iGCell {
		internal readonly iGrid fGrid;
		private readonly int fRowIndex;
		private readonly int fColIndex;

		public iGCell(iGrid grid, int rowIndex, int colIndex) { fGrid = grid; fRowIndex = rowIndex; fColIndex = colIndex; }

		public int RowIndex { get { return fRowIndex; } }
		public int ColIndex { get { return fColIndex - 1; } }
		public iGRow Row { get { return new iGRow(fGrid, fRowIndex); } }
		public iGCol Col { get { return new iGCol(fGrid, fColIndex); } }
		public string ColKey { get { return Col.Key; } }

		private iGCellData Data { get { return fGrid.GetCellData(fRowIndex, fColIndex); } }

		public object Value { get { return Data.Value; } set { fGrid.SetCellValueAndInvalidateGrid(fRowIndex, fColIndex, value, false, false, true); } }
		public object AuxValue { get { return Data.AuxValue; } set { fGrid.SetCellAuxValueAndInvalidateGrid(fRowIndex, fColIndex, value, false); } }
		public int ImageIndex { get { return Data.ImageIndex; } set { fGrid.SetCellImageIndexAndInvalidateGrid(fRowIndex, fColIndex, value, false); } }
		public iGCellStyle Style { get { return Data.Style; } set { fGrid.SetCellStyleAndInvalidateGrid(fRowIndex, fColIndex, value, false); } }
		public int SpanCols { get { return Data.SpanCols; } set { fGrid.SetCellSpanCols(fRowIndex, fColIndex, value); } }
		public int SpanRows { get { return Data.SpanRows; } set { fGrid.SetCellSpanRows(fRowIndex, fColIndex, value); } }

		/// <summary>The text the cell shows (its value formatted by its style).</summary>
		public string Text { get { return fGrid.GetCellText(fRowIndex, fColIndex); } }

		public bool Selected { get { return fGrid.GetCellSelected(fRowIndex, fColIndex); } set { fGrid.SetCellSelectedAndInvalidateGrid(fRowIndex, fColIndex, value); } }

		/// <summary>Whether the cell is read-only, from the cell, row and column styles (the first that sets it); setting it sets the cell's own style.</summary>
		public iGBool ReadOnly {
			get {
				foreach (iGCellStyle s in new[] { Data.Style, fGrid.GetRowData(fRowIndex).CellStyle, fGrid.GetColData(fColIndex).CellStyle })
					if (s != null && s.ReadOnly != iGBool.NotSet) return s.ReadOnly;
				return fGrid.ReadOnly ? iGBool.True : iGBool.False;
			}
			set {
				iGCellStyle style = Data.Style == null ? new iGCellStyle() : Data.Style.Clone();
				style.ReadOnly = value;
				Style = style;
			}
		}

		/// <summary>The cell type from the cell, row and column styles (the first that sets it).</summary>
		public iGCellType EffectiveType {
			get {
				foreach (iGCellStyle s in new[] { Data.Style, fGrid.GetRowData(fRowIndex).CellStyle, fGrid.GetColData(fColIndex).CellStyle })
					if (s != null && s.Type != iGCellType.NotSet) return s.Type;
				return iGCellType.Text;
			}
		}

		public Rectangle Bounds { get { return fGrid.GetCellBounds(fRowIndex, fGrid.GetColOrder(fColIndex), true); } }

		public void EnsureVisible() { fGrid.EnsureVisibleCell(fRowIndex, fColIndex); }

		public override bool Equals(object obj) { iGCell c = obj as iGCell; return c != null && c.fGrid == fGrid && c.fRowIndex == fRowIndex && c.fColIndex == fColIndex; }
		public override int GetHashCode() { return fRowIndex * 397 ^ fColIndex; }
	}
}
