/*
 * Gives access to cells by index or key, by hit test, and by enumeration, and each access builds a
 * new iGCell view; public column indices are one less than the internal ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The cells of an iGrid (Cells), addressed by row and column index or key.</summary>
	public class iGCellCollection : IEnumerable<iGCell> {
		private readonly iGrid fGrid;
		public iGCellCollection(iGrid grid) { fGrid = grid; }


		/// <summary>
		/// Adds one to the public column index before the check, so public column 0 becomes
		/// internal column 1.
		/// </summary>
		public iGCell this[int rowIndex, int colIndex] { get { fGrid.CheckRowIndex(rowIndex); fGrid.CheckColIndex(colIndex + 1); return new iGCell(fGrid, rowIndex, colIndex + 1); } }
		/// <summary>
		/// The key lookup gives an internal index, so one is taken off here and the indexer above
		/// adds it back.
		/// </summary>
		public iGCell this[int rowIndex, string colKey] { get { return this[rowIndex, fGrid.ColIndexFromKeyChecked(colKey) - 1]; } }
		public iGCell this[string rowKey, int colIndex] { get { return this[fGrid.RowIndexFromKeyChecked(rowKey), colIndex]; } }
		public iGCell this[string rowKey, string colKey] { get { return this[fGrid.RowIndexFromKeyChecked(rowKey), fGrid.ColIndexFromKeyChecked(colKey) - 1]; } }

		/// <summary>The cell at the point in client coordinates, or null.</summary>
		public iGCell FromPoint(int x, int y) {
			int rowIndex, colIndex;
			Rectangle bounds;
			return fGrid.GetCellFromPoint(x, y, true, out rowIndex, out colIndex, out bounds) ? new iGCell(fGrid, rowIndex, colIndex) : null;
		}

		public IEnumerator<iGCell> GetEnumerator() {
			// Walks the rows in order and, within each row, the internal columns from 1, so
			// internal column 0 is never produced.
			for (int r = 0; r < fGrid.fRowCount; r++)
				for (int c = 1; c < fGrid.fColCount; c++)
					yield return new iGCell(fGrid, r, c);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
