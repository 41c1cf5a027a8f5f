/*
 * Wraps an iGrid and a fixed row index; reading a property fetches the row's data from the grid
 * each time, and most setters hand the value to a matching iGrid method. The index is captured at
 * construction, so after rows are inserted, removed or moved, the same object refers to whatever
 * row then holds that index. iGRowCellCollection exposes that row's cells through a public column
 * index shifted by one from the grid's internal index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>A row of an iGrid: a view on the grid's row data at one index.</summary>
	public class iGRow {
		internal readonly iGrid fGrid;
		private readonly int fIndex;

		public iGRow(iGrid grid, int index) { fGrid = grid; fIndex = index; }

		public int Index { get { return fIndex; } }

		private iGRowData Data { get { return fGrid.GetRowData(fIndex); } }
		/// <summary>
		/// Reads the row struct, lets change edit that copy, writes it back with SetRowData and
		/// invalidates the grid; without the write-back the edit would be lost, because iGRowData
		/// is a value type.
		/// </summary>
		private void Change(Func<iGRowData, iGRowData> change) { fGrid.SetRowData(fIndex, change(fGrid.GetRowData(fIndex))); fGrid.Invalidate(); }

		public string Key { get { return Data.Key; } set { fGrid.SetRowKey(fIndex, value); } }
		public int Height { get { return Data.Height; } set { fGrid.SetRowHeight(fIndex, value); } }
		public bool Visible { get { return Data.Visible; } set { fGrid.SetRowVisible(fIndex, value); } }
		public bool Expanded { get { return Data.Expanded; } set { fGrid.SetRowExpandedInternal(fIndex, value); } }
		public bool Selectable { get { return Data.Selectable; } set { fGrid.SetRowSelectable(fIndex, value); } }
		public bool Sortable { get { return Data.Sortable; } set { fGrid.SetRowSortable(fIndex, value); } }
		public iGRowType Type { get { return Data.Type; } set { fGrid.SetRowType(fIndex, value); } }
		public iGTreeButtonState TreeButton { get { return Data.TreeButton; } set { fGrid.SetRowTreeButton(fIndex, value); } }
		public object Tag { get { return Data.Tag; } set { Change(d => { d.Tag = value; return d; }); } }
		public iGCellStyle CellStyle { get { return Data.CellStyle; } set { fGrid.SetRowCellStyle(fIndex, value); } }
		public Rectangle Bounds { get { return fGrid.GetRowBounds(fIndex, true); } }
		public Rectangle HdrBounds { get { return fGrid.GetRowHdrBounds(fIndex); } }

		public iGRowCellCollection Cells { get { return new iGRowCellCollection(fGrid, fIndex); } }

		/// <summary>Moves the row so that it stands before the row now at rowBefore.</summary>
		public void Move(int rowBefore) { fGrid.MoveRows(fIndex, 1, rowBefore); }


		/// <summary>
		/// Two wrappers are equal when they share the grid and the index; the hash uses only the
		/// index, which stays consistent with that.
		/// </summary>
		public override bool Equals(object obj) { iGRow r = obj as iGRow; return r != null && r.fGrid == fGrid && r.fIndex == fIndex; }
		public override int GetHashCode() { return fIndex; }
	}

	/// <summary>The cells of one row.</summary>
	public class iGRowCellCollection : IEnumerable<iGCell> {
		private readonly iGrid fGrid;
		private readonly int fRowIndex;
		internal iGRowCellCollection(iGrid grid, int rowIndex) { fGrid = grid; fRowIndex = rowIndex; }
		public int Count { get { return fGrid.fColCount - 1; } }
		/// <summary>
		/// Public index 0 maps to grid column 1, so the check runs on colIndex + 1, and Count is
		/// fColCount - 1 to match.
		/// </summary>
		public iGCell this[int colIndex] { get { fGrid.CheckColIndex(colIndex + 1); return new iGCell(fGrid, fRowIndex, colIndex + 1); } }
		public iGCell this[string colKey] { get { return new iGCell(fGrid, fRowIndex, fGrid.ColIndexFromKeyChecked(colKey)); } }
		public IEnumerator<iGCell> GetEnumerator() { for (int c = 1; c < fGrid.fColCount; c++) yield return new iGCell(fGrid, fRowIndex, c); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
