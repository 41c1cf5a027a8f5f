/*
 * Shows the grid's internal ordered cell list as iGCell objects. Each index or enumeration step
 * reads the stored cell position and builds a new iGCell for it. Count and the items are read from
 * the list each time, so no copy is kept.
 */
using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The selected (or merged) cells of an iGrid, in row then column order.</summary>
	public class iGSelectedCellsCollection : IEnumerable<iGCell> {
		private readonly iGrid fGrid;
		private readonly iGInternalOrderedCellCollection fCells;
		public iGSelectedCellsCollection(iGrid grid, iGInternalOrderedCellCollection cells) { fGrid = grid; fCells = cells; }
		public int Count { get { return fCells.Count; } }
		public iGCell this[int index] { get { iGCellNavigator n = fCells.GetItem(index); return new iGCell(fGrid, n.RowIndex, n.ColIndex); } }
		public IEnumerator<iGCell> GetEnumerator() { for (int i = 0; i < fCells.Count; i++) yield return this[i]; }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
