// Stands in for the spreadsheet grid's cell and row/column accessors: a cell or a block of
// cells of a SheetView; setting a property sets it on every cell of the block.
using System.Drawing;

namespace FarPoint.Win.Spread
{
	public class Cell
	{
		private readonly SheetView sheet;
		private readonly int row, column, row2, column2;

		internal Cell(SheetView sheet, int row, int column, int row2, int column2)
		{
			this.sheet = sheet; this.row = row; this.column = column; this.row2 = row2; this.column2 = column2;
		}

		private CellData First { get { return sheet.Get(row, column, false) ?? new CellData(); } }

		private void Set(System.Action<CellData> set)
		{
			for (int r = row; r <= row2; r++)
				for (int c = column; c <= column2; c++)
					set(sheet.Get(r, c, true));
		}

		public object Value { get { return First.Value; } set { Set(d => d.Value = value); } }
		public string Text { get { return First.Text; } set { Set(d => d.Text = value); } }
		public bool Locked { get { return First.Locked; } set { Set(d => d.Locked = value); } }
		public Color BackColor { get { return First.BackColor; } set { Set(d => d.BackColor = value); } }
		public Color ForeColor { get { return First.ForeColor; } set { Set(d => d.ForeColor = value); } }
		public CellType.NumberCellType CellType { get { return First.CellType; } set { Set(d => d.CellType = value); } }
		public CellHorizontalAlignment HorizontalAlignment { get { return First.HorizontalAlignment; } set { Set(d => d.HorizontalAlignment = value); } }
	}

	public class CellsAccessor
	{
		private readonly SheetView sheet;
		internal CellsAccessor(SheetView sheet) { this.sheet = sheet; }
		public Cell this[int row, int column] { get { return new Cell(sheet, row, column, row, column); } }
		public Cell this[int row, int column, int row2, int column2] { get { return new Cell(sheet, row, column, row2, column2); } }
	}

	public class Column
	{
		public string Label { get; set; }
		public int Width { get; set; }
	}

	public class ColumnsAccessor
	{
		private readonly SheetView sheet;
		internal ColumnsAccessor(SheetView sheet) { this.sheet = sheet; }
		public Column this[int index] { get { return sheet.GetColumn(index); } }
	}

	public class Row
	{
		public Row(int index) { Index = index; Height = SheetView.RowHeight; }
		public int Index { get; private set; }
		public int Height { get; set; }
	}

	public class RowsAccessor
	{
		private readonly SheetView sheet;
		internal RowsAccessor(SheetView sheet) { this.sheet = sheet; }
		public int Count { get { return sheet.RowCount; } }
		public void Add(int index, int count) { sheet.ShiftRows(index, count); }
		public void Remove(int index, int count) { sheet.ShiftRows(index, -count); }
	}

	public class ColumnHeader
	{
		/// <summary>
		/// The column header always has exactly one row here, while the real control lets its
		/// column-header row count be changed.
		/// </summary>
		private readonly Row[] rows = { new Row(0) };
		public Row[] Rows { get { return rows; } }
	}

	public class SortInfo
	{
		public SortInfo(int index, bool ascending) { Index = index; Ascending = ascending; }
		public int Index { get; private set; }
		public bool Ascending { get; private set; }
	}

	public enum CellHorizontalAlignment { General, Left, Center, Right }

	public enum TextFileFlags { None = 0, ForceCellDelimiter = 1, ExportFormattedData = 2 }
}

namespace FarPoint.Win.Spread.Model
{
	public class CellRange
	{
		public CellRange(int row, int column, int rowCount, int columnCount)
		{
			Row = row; Column = column; RowCount = rowCount; ColumnCount = columnCount;
		}
		public int Row { get; private set; }
		public int Column { get; private set; }
		public int RowCount { get; private set; }
		public int ColumnCount { get; private set; }
	}

	public enum IncludeHeaders { None, ColumnHeadersCustomOnly, RowHeadersCustomOnly, BothCustomOnly }
}

namespace FarPoint.Win.Spread.CellType
{
	/// <summary>A numeric cell type; Format sets the .NET number format its cells show ("@" = as text).</summary>
	public class NumberCellType
	{
		internal string FormatString { get; private set; }
		public void Format(string format) { FormatString = format; }
	}
}

namespace FarPoint.Win
{
}
