/*
 * Shows the grid's internal ordered row list as iGRow objects. Each index or enumeration step
 * builds a new iGRow from the stored item. Count and the items are read from the list each time,
 * so no copy is kept.
 */
using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The selected rows of an iGrid, in row order.</summary>
	public class iGSelectedRowsCollection : IEnumerable<iGRow> {
		private readonly iGrid fGrid;
		private readonly iGInternalOrderedRowCollection fRows;
		public iGSelectedRowsCollection(iGrid grid, iGInternalOrderedRowCollection rows) { fGrid = grid; fRows = rows; }
		public int Count { get { return fRows.Count; } }
		public iGRow this[int index] { get { return new iGRow(fGrid, fRows.GetItem(index)); } }
		public IEnumerator<iGRow> GetEnumerator() { for (int i = 0; i < fRows.Count; i++) yield return this[i]; }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
