// Stands in for the spreadsheet grid's sheet: cell values and texts held in a dictionary, with
// rows/columns, selection, a private clipboard, sorting and tab-text file save/load.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	public class SheetView : ISupportInitialize
	{
		internal const int RowHeight = 18, DefaultColumnWidth = 60;
		internal readonly Dictionary<long, CellData> data = new Dictionary<long, CellData>();
		private readonly List<CellRange> selections = new List<CellRange>();
		private readonly Dictionary<int, Column> columns = new Dictionary<int, Column>();
		private List<Dictionary<int, CellData>> clipboard;
		private int activeRow, activeColumn;

		public SheetView()
		{
			Reset();
		}

		internal FpSpread Owner { get; set; }
		public string SheetName { get; set; }
		public int RowCount { get; set; }
		public int ColumnCount { get; set; }
		public bool Protect { get; set; }
		public CellsAccessor Cells { get { return new CellsAccessor(this); } }
		public ColumnsAccessor Columns { get { return new ColumnsAccessor(this); } }
		public RowsAccessor Rows { get { return new RowsAccessor(this); } }
		public ColumnHeader ColumnHeader { get; private set; }
		public Row ActiveRow { get { return new Row(activeRow); } }

		public void Reset()
		{
			data.Clear();
			columns.Clear();
			selections.Clear();
			RowCount = 500;
			ColumnCount = 26;
			SheetName = "Sheet1";
			ColumnHeader = new ColumnHeader();
		}

		public void BeginInit() { }
		public void EndInit() { }

		internal static long Key(int row, int column) { return ((long)row << 32) | (uint)column; }

		internal CellData Get(int row, int column, bool create)
		{
			CellData cell;
			if (!data.TryGetValue(Key(row, column), out cell) && create)
			{
				cell = new CellData();
				data[Key(row, column)] = cell;
			}
			return cell;
		}

		internal Column GetColumn(int index)
		{
			Column column;
			if (!columns.TryGetValue(index, out column))
			{
				column = new Column { Label = ToColumnLetters(index), Width = DefaultColumnWidth };
				columns[index] = column;
			}
			return column;
		}

		private static string ToColumnLetters(int index)
		{
			string s = string.Empty;
			for (index++; index > 0; index = (index - 1) / 26)
			{
				s = (char)('A' + (index - 1) % 26) + s;
			}
			return s;
		}

		public void SetActiveCell(int row, int column)
		{
			activeRow = row;
			activeColumn = column;
		}

		public void AddSelection(int row, int column, int rowCount, int columnCount)
		{
			selections.Add(new CellRange(row, column, rowCount, columnCount));
		}

		public CellRange GetSelection(int index)
		{
			if (index < selections.Count)
			{
				return selections[index];
			}
			return new CellRange(activeRow, activeColumn, 1, 1);
		}

		private CellRange Selection { get { return selections.Count > 0 ? selections[selections.Count - 1] : new CellRange(activeRow, activeColumn, 1, 1); } }

		/// <summary>
		/// Copies into a list held by this sheet rather than onto the system clipboard as Spread
		/// does, so only ClipboardPaste on this same sheet sees the cells and other programs see
		/// nothing.
		/// </summary>
		public void ClipboardCopy()
		{
			CellRange r = Selection;
			clipboard = new List<Dictionary<int, CellData>>();
			for (int i = 0; i < r.RowCount; i++)
			{
				Dictionary<int, CellData> row = new Dictionary<int, CellData>();
				for (int j = 0; j < r.ColumnCount; j++)
				{
					CellData c = Get(r.Row + i, r.Column + j, false);
					if (c != null)
					{
						row[j] = c.Clone();
					}
				}
				clipboard.Add(row);
			}
		}

		public void ClipboardCut()
		{
			ClipboardCopy();
			CellRange r = Selection;
			for (int i = 0; i < r.RowCount; i++)
			{
				for (int j = 0; j < r.ColumnCount; j++)
				{
					data.Remove(Key(r.Row + i, r.Column + j));
				}
			}
			selections.Clear();
		}

		public void ClipboardPaste()
		{
			if (clipboard == null)
			{
				return;
			}
			for (int i = 0; i < clipboard.Count; i++)
			{
				foreach (KeyValuePair<int, CellData> c in clipboard[i])
				{
					data[Key(activeRow + i, activeColumn + c.Key)] = c.Value.Clone();
				}
			}
		}

		/// <summary>Sorts the rows (byRows) or columns of the range by the sort keys' columns (rows).</summary>
		public void SortRange(int row, int column, int rowCount, int columnCount, bool byRows, SortInfo[] sortInfo)
		{
			int count = byRows ? rowCount : columnCount;
			List<Dictionary<int, CellData>> lines = new List<Dictionary<int, CellData>>();
			for (int i = 0; i < count; i++)
			{
				Dictionary<int, CellData> line = new Dictionary<int, CellData>();
				int width = byRows ? columnCount : rowCount;
				for (int j = 0; j < width; j++)
				{
					CellData c = byRows ? Get(row + i, column + j, false) : Get(row + j, column + i, false);
					if (c != null)
					{
						line[byRows ? column + j : row + j] = c;
					}
				}
				lines.Add(line);
			}
			IOrderedEnumerable<Dictionary<int, CellData>> sorted = null;
			foreach (SortInfo s in sortInfo)
			{
				Func<Dictionary<int, CellData>, object> key = l => { CellData c; return l.TryGetValue(s.Index, out c) ? c.SortKey : null; };
				IComparer<object> cmp = new KeyComparer();
				sorted = sorted == null
					? (s.Ascending ? lines.OrderBy(key, cmp) : lines.OrderByDescending(key, cmp))
					: (s.Ascending ? sorted.ThenBy(key, cmp) : sorted.ThenByDescending(key, cmp));
			}
			List<Dictionary<int, CellData>> result = sorted == null ? lines : sorted.ToList();
			for (int i = 0; i < count; i++)
			{
				int width = byRows ? columnCount : rowCount;
				for (int j = 0; j < width; j++)
				{
					int r = byRows ? row + i : row + j, c = byRows ? column + j : column + i;
					CellData cell;
					if (result[i].TryGetValue(byRows ? c : r, out cell)) data[Key(r, c)] = cell; else data.Remove(Key(r, c));
				}
			}
		}

		/// <summary>Empty cells sort after filled ones; numbers before text.</summary>
		private class KeyComparer : IComparer<object>
		{
			public int Compare(object x, object y)
			{
				if (x == null || y == null) return x == null ? (y == null ? 0 : 1) : -1;
				if (x is double && y is double) return ((double)x).CompareTo((double)y);
				if (x is double) return -1;
				if (y is double) return 1;
				return string.Compare((string)x, (string)y, StringComparison.CurrentCulture);
			}
		}

		/// <summary>Moves a block of cells; counts of zero or less move nothing.</summary>
		public void MoveRange(int fromRow, int fromColumn, int toRow, int toColumn, int rowCount, int columnCount, bool dataOnly)
		{
			if (rowCount <= 0 || columnCount <= 0)
			{
				return;
			}
			// dataOnly is ignored: the whole cell record, with its colours, lock flag and cell
			// type, moves either way, whereas Spread moves only the data when dataOnly is true.
			Dictionary<long, CellData> moved = new Dictionary<long, CellData>();
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					CellData c = Get(fromRow + i, fromColumn + j, false);
					data.Remove(Key(fromRow + i, fromColumn + j));
					if (c != null) moved[Key(toRow + i, toColumn + j)] = c;
				}
			}
			foreach (KeyValuePair<long, CellData> m in moved) data[m.Key] = m.Value;
		}

		internal void ShiftRows(int index, int count)
		{
			List<KeyValuePair<long, CellData>> all = data.ToList();
			data.Clear();
			foreach (KeyValuePair<long, CellData> kv in all)
			{
				int r = (int)(kv.Key >> 32), c = (int)(uint)kv.Key;
				if (r < index) data[kv.Key] = kv.Value;
				else if (count > 0 || r >= index - count) data[Key(r + count, c)] = kv.Value;
			}
			RowCount = Math.Max(0, RowCount + count);
		}

		/// <summary>Writes the used cells as text: cells split by columnDelimiter, rows by rowDelimiter.</summary>
		public bool SaveTextFile(string fileName, TextFileFlags flags, IncludeHeaders headers, string rowDelimiter, string columnDelimiter, string cellDelimiter)
		{
			// flags, headers and cellDelimiter are ignored: no header rows or columns are written
			// and cells are never enclosed, whereas Spread applies all three.
			int lastRow = -1, lastColumn = -1;
			foreach (long key in data.Keys)
			{
				lastRow = Math.Max(lastRow, (int)(key >> 32));
				lastColumn = Math.Max(lastColumn, (int)(uint)key);
			}
			StringBuilder sb = new StringBuilder();
			for (int r = 0; r <= lastRow; r++)
			{
				for (int c = 0; c <= lastColumn; c++)
				{
					if (c > 0) sb.Append(columnDelimiter);
					CellData cell = Get(r, c, false);
					if (cell != null) sb.Append(cell.Text);
				}
				sb.Append(rowDelimiter);
			}
			File.WriteAllText(fileName, sb.ToString());
			return true;
		}

		/// <summary>Reads a tab-separated text file into the cells as text.</summary>
		public bool LoadTextFile(string fileName, TextFileFlags flags)
		{
			// flags is ignored in this stub, whereas Spread applies the TextFileFlags it is given.
			data.Clear();
			string[] lines = File.ReadAllText(fileName).Replace("\r\n", "\n").Split('\n');
			for (int r = 0; r < lines.Length; r++)
			{
				string[] cells = lines[r].Split('\t');
				for (int c = 0; c < cells.Length; c++)
				{
					if (cells[c].Length > 0) Get(r, c, true).Value = cells[c];
				}
			}
			RowCount = Math.Max(RowCount, lines.Length);
			return true;
		}
	}

	internal class CellData
	{
		public object Value;
		public bool Locked = true;
		public System.Drawing.Color BackColor = System.Drawing.Color.Empty, ForeColor = System.Drawing.Color.Empty;
		public CellType.NumberCellType CellType;
		public CellHorizontalAlignment HorizontalAlignment;

		public string Text
		{
			get
			{
				if (Value == null) return string.Empty;
				if (CellType != null && Value is IFormattable && CellType.FormatString != null && CellType.FormatString != "@")
					return ((IFormattable)Value).ToString(CellType.FormatString, CultureInfo.CurrentCulture);
				return Convert.ToString(Value, CultureInfo.CurrentCulture);
			}
			set { Value = value; }
		}

		internal object SortKey
		{
			get
			{
				double d;
				if (Value == null || Text.Length == 0) return null;
				if (Value is string ? double.TryParse((string)Value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) : double.TryParse(Text, out d)) return d;
				return Text;
			}
		}

		public CellData Clone() { return (CellData)MemberwiseClone(); }
	}
}
