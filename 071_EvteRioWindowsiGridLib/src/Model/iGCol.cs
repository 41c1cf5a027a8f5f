using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// A column of an iGrid: a view on the grid's column data at one index. Internal index 0 is the
	/// grid's row text column, so the public Index is the internal index minus one.
	/// </summary>
	public class iGCol {
		internal readonly iGrid fGrid;
		public int fIndex;

		public iGCol(iGrid grid, int index) { fGrid = grid; fIndex = index; }

		public int Index { get { return fIndex - 1; } }
		public int Order { get { return fGrid.GetColOrder(fIndex) - 1; } set { fGrid.MoveCols(fGrid.GetColOrder(fIndex), value + 1, 1); } }

		private iGColData Data { get { return fGrid.GetColData(fIndex); } }
		private void Change(Func<iGColData, iGColData> change) { fGrid.SetColData(fIndex, change(fGrid.GetColData(fIndex))); fGrid.Invalidate(); }

		public string Key { get { return Data.Key as string; } set { fGrid.SetColKey(fIndex, value); } }
		public int Width { get { return Data.Width; } set { fGrid.SetColWidth(fIndex, value); } }
		public int MinWidth { get { return Data.MinWidth; } set { Change(d => { d.MinWidth = value; return d; }); } }
		public int MaxWidth { get { return Data.MaxWidth; } set { Change(d => { d.MaxWidth = value; return d; }); } }
		public bool Visible { get { return Data.Visible; } set { Change(d => { d.Visible = value; return d; }); } }
		public bool AllowSizing { get { return Data.AllowSizing; } set { fGrid.SetColAllowSizing(fIndex, value); } }
		public bool AllowMoving { get { return Data.AllowMoving; } set { Change(d => { d.AllowMoving = value; return d; }); } }
		public bool AllowGrouping { get { return Data.AllowGrouping; } set { Change(d => { d.AllowGrouping = value; return d; }); } }
		public bool IncludeInSelect { get { return Data.IncludeInSelect; } set { Change(d => { d.IncludeInSelect = value; return d; }); } }
		public iGSortType SortType { get { return Data.SortType; } set { Change(d => { d.SortType = value; return d; }); } }
		public iGSortOrder SortOrder { get { return Data.SortOrder; } set { Change(d => { d.SortOrder = value; return d; }); } }
		public object Tag { get { return Data.Tag; } set { Change(d => { d.Tag = value; return d; }); } }

		/// <summary>The column's cell style; a column without one gets a new style on first read, so it can be set in place.</summary>
		public iGCellStyle CellStyle {
			get {
				iGCellStyle style = Data.CellStyle;
				if (style == null) { style = new iGCellStyle(); fGrid.SetColCellStyle(fIndex, style); }
				return style;
			}
			set { fGrid.SetColCellStyle(fIndex, value); }
		}

		public iGColHdrStyle ColHdrStyle {
			get {
				iGColHdrStyle style = Data.ColHdrStyle;
				if (style == null) { style = new iGColHdrStyle(); fGrid.SetColColHdrStyle(fIndex, style); }
				return style;
			}
			set { fGrid.SetColColHdrStyle(fIndex, value); }
		}

		/// <summary>The header of the column (its cell in the lowest header row).</summary>
		public iGColHdr ColHdr { get { return new iGColHdr(fGrid, fGrid.fHeaderRowCount - 1, fIndex); } }

		/// <summary>The text of the column header.</summary>
		public string Text {
			get { object v = fGrid.GetColHdrData(fGrid.fHeaderRowCount - 1, fIndex).Value; return v == null ? null : v.ToString(); }
			set { fGrid.SetColHdrValueAndInvalidateGrid(fGrid.fHeaderRowCount - 1, fIndex, value); }
		}

		public object DefaultCellValue { get { return fGrid.GetDefaultCell(fIndex).Value; } set { fGrid.SetDefaultCellValue(fIndex, value); } }

		/// <summary>A pattern holding this column's settings, to add equal columns.</summary>
		public iGColPattern Pattern {
			get {
				return new iGColPattern { fColData = Data, DefaultCell = fGrid.GetDefaultCell(fIndex), ColHdr = fGrid.GetColHdrData(fGrid.fHeaderRowCount - 1, fIndex) };
			}
			set {
				fGrid.SetColData(fIndex, value.fColData);
				fGrid.SetDefaultCell(fIndex, value.DefaultCell);
			}
		}

		public iGColCellCollection Cells { get { return new iGColCellCollection(fGrid, fIndex); } }

		/// <summary>Fits the width to the header and cell contents.</summary>
		public void AutoWidth() { AutoWidth(true); }
		public void AutoWidth(bool allowDecrease) { fGrid.AutoWidthCol(fIndex, false, 0, fGrid.fRowCount, allowDecrease, iGRowTextKinds.All); }


		public override bool Equals(object obj) { iGCol c = obj as iGCol; return c != null && c.fGrid == fGrid && c.fIndex == fIndex; }
		public override int GetHashCode() { return fIndex; }
	}

	/// <summary>The cells of one column.</summary>
	public class iGColCellCollection : IEnumerable<iGCell> {
		private readonly iGrid fGrid;
		private readonly int fColIndex;
		internal iGColCellCollection(iGrid grid, int colIndex) { fGrid = grid; fColIndex = colIndex; }
		public int Count { get { return fGrid.fRowCount; } }
		public iGCell this[int rowIndex] { get { fGrid.CheckRowIndex(rowIndex); return new iGCell(fGrid, rowIndex, fColIndex); } }
		public iGCell this[string rowKey] { get { return new iGCell(fGrid, fGrid.RowIndexFromKeyChecked(rowKey), fColIndex); } }
		public IEnumerator<iGCell> GetEnumerator() { for (int r = 0; r < fGrid.fRowCount; r++) yield return new iGCell(fGrid, r, fColIndex); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
