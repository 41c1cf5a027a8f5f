/*
 * Stores a page's rows in two parallel arrays sized to the capacity: row data per slot and, for
 * each filled slot, a cell array as long as fColCount. Rows fill slots from 0 upward, and AddRows
 * only appends. Column inserts and removals rebuild the cell array of every filled row.
 */
using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// One block of row storage: up to pageCapacity rows, each with its row data and one cell data
	/// per column. Rows are addressed by their index inside the page (see iGRowNavigator).
	/// </summary>
	public class iGPage {
		public int fRowCount;
		private int fColCount;
		/// <summary>
		/// Holds iGRowData structs, so the SetRow* methods change the stored element in place,
		/// whereas editing a value returned by GetRowData changes only a copy.
		/// </summary>
		private iGRowData[] fRows;
		private iGCellData[][] fCells;

		public iGPage(int pageCapacity, int colCount) {
			fColCount = colCount;
			fRows = new iGRowData[pageCapacity];
			fCells = new iGCellData[pageCapacity][];
		}

		/// <summary>Appends count rows with copies of the default cells and the row data; returns the first new index.</summary>
		public int AddRows(int count, iGCellData[] defaultCells, iGRowData rowData) {
			// There is no capacity check: if first + count exceeds the page capacity, the array
			// writes throw IndexOutOfRangeException.
			int first = fRowCount;
			for (int i = 0; i < count; i++) {
				// Each slot gets its own copy of the struct, but reference fields such as
				// CellStyle, GroupInfo and Tag stay shared by all the new rows.
				fRows[first + i] = rowData;
				fCells[first + i] = CopyCells(defaultCells);
			}
			fRowCount += count;
			return first;
		}

		/// <summary>
		/// Returns a fresh array of fColCount cells: a null source gives default cells, a shorter
		/// one leaves the tail default, and a longer one is cut, e.g. 6 source cells with fColCount
		/// 4 keep only the first 4.
		/// </summary>
		private iGCellData[] CopyCells(iGCellData[] src) {
			iGCellData[] cells = new iGCellData[fColCount];
			if (src != null)
				Array.Copy(src, cells, Math.Min(src.Length, fColCount));
			return cells;
		}

		public iGRowData GetRowData(int rowIndex) { return fRows[rowIndex]; }
		public void SetRowData(int rowIndex, iGRowData rowData) { fRows[rowIndex] = rowData; }
		public iGCellData GetCellData(int rowIndex, int colIndex) { return fCells[rowIndex][colIndex]; }
		public void SetCellData(int rowIndex, int colIndex, iGCellData cellData) { fCells[rowIndex][colIndex] = cellData; }
		public void SetRowCells(int rowIndex, iGCellData[] cells) { fCells[rowIndex] = CopyCells(cells); }
		public void GetRowCells(int rowIndex, iGCellData[] cells) { Array.Copy(fCells[rowIndex], cells, Math.Min(cells.Length, fColCount)); }

		public void SetCellValue(int rowIndex, int colIndex, object value) { fCells[rowIndex][colIndex].Value = value; }
		public void SetCellAuxValue(int rowIndex, int colIndex, object value) { fCells[rowIndex][colIndex].AuxValue = value; }
		public void SetCellImageIndex(int rowIndex, int colIndex, int value) { fCells[rowIndex][colIndex].ImageIndex = value; }
		public void SetCellStyle(int rowIndex, int colIndex, iGCellStyle value) { fCells[rowIndex][colIndex].Style = value; }
		public void SetCellSpanCols(int rowIndex, int colIndex, int value) { fCells[rowIndex][colIndex].SpanCols = value; }
		public void SetCellSpanRows(int rowIndex, int colIndex, int value) { fCells[rowIndex][colIndex].SpanRows = value; }
		public void SetCellSpanColsRows(int rowIndex, int colIndex, int cols, int rows) { fCells[rowIndex][colIndex].SpanCols = cols; fCells[rowIndex][colIndex].SpanRows = rows; }

		public void SetRowKey(int rowIndex, string value) { fRows[rowIndex].Key = value; }
		public void SetRowLevel(int rowIndex, int value) { fRows[rowIndex].Level = value; }
		public void SetRowType(int rowIndex, iGRowType value) { fRows[rowIndex].Type = value; }
		public void SetRowSortable(int rowIndex, bool value) { fRows[rowIndex].Sortable = value; }
		public void SetRowSelectable(int rowIndex, bool value) { fRows[rowIndex].Selectable = value; }
		public void SetRowTreeButton(int rowIndex, iGTreeButtonState value) { fRows[rowIndex].TreeButton = value; }
		public void SetRowExpanded(int rowIndex, bool value) { fRows[rowIndex].Expanded = value; }
		public void SetRowLevelAndExpanded(int rowIndex, int level, bool expanded) { fRows[rowIndex].Level = level; fRows[rowIndex].Expanded = expanded; }
		public void SetRowVisibleParentExpanded(int rowIndex, bool value) { fRows[rowIndex].VisibleParentExpanded = value; }
		public void SetRowCellStyle(int rowIndex, iGCellStyle value) { fRows[rowIndex].CellStyle = value; }

		/// <summary>
		/// The returned object is the same instance now held in the row's GroupInfo.
		/// </summary>
		public iGGroupInfo SetRowGroupInfo(int rowIndex, object groupValue, string groupValueText, int itemCount) {
			iGGroupInfo info = new iGGroupInfo { fGroupValueText = groupValueText, fItemCount = itemCount };
			fRows[rowIndex].GroupInfo = info;
			return info;
		}

		/// <summary>Inserts count columns before colBeforeIndex in every row, filled from the default cells.</summary>
		public void AddCol(int colBeforeIndex, int count, iGCellData[] defaultCells) {
			// defaultCells is indexed by final column positions, so it needs at least
			// colBeforeIndex + count entries; fColCount 3, colBeforeIndex 1, count 2 turns [c0,
			// c1, c2] into [c0, d1, d2, c1, c2].
			for (int r = 0; r < fRowCount; r++) {
				iGCellData[] cells = new iGCellData[fColCount + count];
				Array.Copy(fCells[r], 0, cells, 0, colBeforeIndex);
				Array.Copy(defaultCells, colBeforeIndex, cells, colBeforeIndex, count);
				Array.Copy(fCells[r], colBeforeIndex, cells, colBeforeIndex + count, fColCount - colBeforeIndex);
				fCells[r] = cells;
			}
			// Updated after the loop, so later AddRows calls allocate rows of the new width.
			fColCount += count;
		}

		public void RemoveCol(int colIndex, int count) {
			// Example: fColCount 5, colIndex 1, count 2 keeps [c0, c3, c4].
			for (int r = 0; r < fRowCount; r++) {
				iGCellData[] cells = new iGCellData[fColCount - count];
				Array.Copy(fCells[r], 0, cells, 0, colIndex);
				Array.Copy(fCells[r], colIndex + count, cells, colIndex, fColCount - colIndex - count);
				fCells[r] = cells;
			}
			fColCount -= count;
		}
	}
}
