using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The settings of a column to add: its column data, its default cell and its header. A new
	/// pattern holds the grid's defaults (visible, 100 pixels wide, sizable, movable, sorted by text);
	/// the grid's own default column also has a cell style, which the style lookups fall back to.
	/// </summary>
	public class iGColPattern {
		public const int cDefaultWidth = 100;
		public iGColData fColData;
		public iGCellData DefaultCell;
		public iGColHdrData ColHdr;

		public iGColPattern() {
			fColData.Visible = true;
			fColData.Width = cDefaultWidth;
			fColData.MinWidth = 0;
			fColData.MaxWidth = int.MaxValue;
			fColData.AllowSizing = true;
			fColData.AllowMoving = true;
			fColData.AllowGrouping = true;
			fColData.IncludeInSelect = true;
			fColData.SortType = iGSortType.ByText;
			fColData.SortOrder = iGSortOrder.Ascending;
			DefaultCell = new iGCellData { ImageIndex = -1, SpanCols = 1, SpanRows = 1 };
			ColHdr = new iGColHdrData { ImageIndex = -1, SpanCols = 1, SpanRows = 1 };
		}

		public iGColPattern(iGrid grid) : this() { fColData.CellStyle = new iGCellStyle(); }

		public iGColData ColData { get { return fColData; } set { fColData = value; } }
		public string Key { get { return fColData.Key as string; } set { fColData.Key = value; } }
		public int Width { get { return fColData.Width; } set { fColData.Width = value; } }
		public int MinWidth { get { return fColData.MinWidth; } set { fColData.MinWidth = value; } }
		public bool Visible { get { return fColData.Visible; } set { fColData.Visible = value; } }
		public iGSortType SortType { get { return fColData.SortType; } set { fColData.SortType = value; } }
		public iGSortOrder SortOrder { get { return fColData.SortOrder; } set { fColData.SortOrder = value; } }
		public iGCellStyle CellStyle { get { return fColData.CellStyle; } set { fColData.CellStyle = value; } }
		public iGColHdrStyle ColHdrStyle { get { return fColData.ColHdrStyle; } set { fColData.ColHdrStyle = value; } }
		public string Text { get { return ColHdr.Value == null ? null : ColHdr.Value.ToString(); } set { ColHdr.Value = value; } }
	}
}
