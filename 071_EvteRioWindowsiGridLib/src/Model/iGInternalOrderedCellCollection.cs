/*
 * Keeps a list of cell positions sorted by row and then column, searched by binary search and kept
 * free of duplicates by Add. When rows or columns are inserted, removed or moved, or rows are
 * sorted, the matching handler maps every cell through Remap. Remap drops cells whose row or
 * column no longer exists and re-sorts the rest, so the positions stay valid and in order.
 */
using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// A list of cells sorted by row index, then column index (the selected cells, the merged cells).
	/// IndexOf answers with the position, or with the bitwise complement of the insertion point.
	/// </summary>
	public class iGInternalOrderedCellCollection {
		private readonly iGrid fGrid;
		private readonly List<iGCellNavigator> fItems = new List<iGCellNavigator>();
		/// <summary>
		/// Orders by row, then column: (1,9) comes before (2,0), and (2,3) before (2,5). Every
		/// search depends on the list being kept in this order.
		/// </summary>
		private static readonly IComparer<iGCellNavigator> cComparer = Comparer<iGCellNavigator>.Create((a, b) => a.RowIndex != b.RowIndex ? a.RowIndex.CompareTo(b.RowIndex) : a.ColIndex.CompareTo(b.ColIndex));

		public iGInternalOrderedCellCollection(iGrid grid) { fGrid = grid; }

		public int Count { get { return fItems.Count; } }
		public iGCellNavigator GetItem(int index) { return fItems[index]; }
		public bool Contains(iGCellNavigator cell) { return IndexOf(cell) >= 0; }
		public int IndexOf(iGCellNavigator cell) { return fItems.BinarySearch(cell, cComparer); }
		/// <summary>
		/// Searches only from startIndex to the end, but the result, or its complement, is a
		/// position in the whole list.
		/// </summary>
		public int IndexOf(iGCellNavigator cell, int startIndex) { return fItems.BinarySearch(startIndex, fItems.Count - startIndex, cell, cComparer); }

		/// <summary>The position of the first cell of the row, or the complement of where it would be.</summary>
		public int IndexOfRow(int rowIndex) { return IndexOfRow(rowIndex, 0); }
		/// <summary>
		/// The probe's column, int.MinValue, sorts before every cell of its row, so the complement
		/// of the result is where that row begins. With (1,0), (2,3) and (2,5), row 2 gives 1,
		/// while row 3 gives the complement of 3 because position 3 is past the end.
		/// </summary>
		public int IndexOfRow(int rowIndex, int startIndex) {
			int i = IndexOf(new iGCellNavigator(rowIndex, int.MinValue), startIndex);
			i = ~i;
			return i < fItems.Count && fItems[i].RowIndex == rowIndex ? i : ~i;
		}

		/// <summary>
		/// Inserting at the complement of a miss keeps the order; a cell that is already present is
		/// not added again.
		/// </summary>
		public void Add(iGCellNavigator cell) { int i = IndexOf(cell); if (i < 0) fItems.Insert(~i, cell); }
		/// <summary>
		/// Does not check the order, so the caller must pass a position that keeps row-then-column
		/// order, such as a complement from IndexOf.
		/// </summary>
		public void Insert(iGCellNavigator cell, int index) { fItems.Insert(index, cell); }
		public void Remove(iGCellNavigator cell) { int i = IndexOf(cell); if (i >= 0) fItems.RemoveAt(i); }
		public void RemoveAt(int index) { fItems.RemoveAt(index); }
		public void Clear() { fItems.Clear(); }
		/// <summary>
		/// Only ever grows the capacity; a smaller value is ignored.
		/// </summary>
		public void SetCapacity(int capacity) { if (capacity > fItems.Capacity) fItems.Capacity = capacity; }

		/// <summary>
		/// Maps into a separate list, drops cells mapped to Empty and sorts the result, because a
		/// move or a sort can change the relative order. It then refills the same list object.
		/// </summary>
		private void Remap(Func<iGCellNavigator, iGCellNavigator> map) {
			List<iGCellNavigator> items = new List<iGCellNavigator>(fItems.Count);
			foreach (iGCellNavigator c in fItems) { iGCellNavigator n = map(c); if (!n.IsEmpty) items.Add(n); }
			items.Sort(cComparer);
			fItems.Clear();
			fItems.AddRange(items);
		}

		/// <summary>
		/// Gives where index i lands after count items at srcIndex move to start at dstIndex. With
		/// src 2, dst 5 and count 2, rows 2 and 3 become 5 and 6, and rows 4 to 6 drop to 2 to 4.
		/// With src 5 and dst 2, rows 5 and 6 become 2 and 3, and rows 2 to 4 rise to 4 to 6.
		/// </summary>
		internal static int MovedIndex(int i, int srcIndex, int dstIndex, int count) {
			if (i >= srcIndex && i < srcIndex + count) return dstIndex + (i - srcIndex);
			if (dstIndex < srcIndex && i >= dstIndex && i < srcIndex) return i + count;
			if (dstIndex > srcIndex && i >= srcIndex + count && i < dstIndex + count) return i - count;
			return i;
		}

		/// <summary>
		/// Maps each sorted item's old row to rowIndex + i; with rowIndex 10, a map[0] from row 12
		/// maps 12 to 10. A repeated old row keeps its last entry.
		/// </summary>
		internal static Dictionary<int, int> SortMap(iGRowNavigatorMapItem[] map, int rowIndex) {
			Dictionary<int, int> newIndex = new Dictionary<int, int>(map.Length);
			for (int i = 0; i < map.Length; i++) newIndex[map[i].InitialRowIndex] = rowIndex + i;
			return newIndex;
		}

		/// <summary>
		/// A negative row or column marks a removed cell, and returning Empty makes Remap drop it.
		/// </summary>
		private static iGCellNavigator Shift(iGCellNavigator c, int row, int col) { return row < 0 || col < 0 ? iGCellNavigator.Empty : new iGCellNavigator(row, col); }

		public void OnRowRangeAdded(int rowBefore, int count) { Remap(c => Shift(c, c.RowIndex >= rowBefore ? c.RowIndex + count : c.RowIndex, c.ColIndex)); }
		/// <summary>
		/// Cells in the removed rows are dropped and later ones move up: removing 2 rows at 3 keeps
		/// row 2, drops rows 3 and 4, and turns row 5 into 3.
		/// </summary>
		public void OnRowRangeRemoved(int rowIndex, int count) { Remap(c => Shift(c, c.RowIndex < rowIndex ? c.RowIndex : c.RowIndex < rowIndex + count ? -1 : c.RowIndex - count, c.ColIndex)); }
		public void OnRowRangeMoved(int srcIndex, int dstIndex, int count) { Remap(c => Shift(c, MovedIndex(c.RowIndex, srcIndex, dstIndex, count), c.ColIndex)); }
		public void OnColRangeAdded(int colBeforeIndex, int count) { Remap(c => Shift(c, c.RowIndex, c.ColIndex >= colBeforeIndex ? c.ColIndex + count : c.ColIndex)); }
		public void OnColRangeRemoved(int colIndex, int count) { Remap(c => Shift(c, c.RowIndex, c.ColIndex < colIndex ? c.ColIndex : c.ColIndex < colIndex + count ? -1 : c.ColIndex - count)); }

		public void OnSort(iGRowNavigatorMapItem[] map, int rowIndex) {
			Dictionary<int, int> newIndex = SortMap(map, rowIndex);
			// Rows that the sort map does not name keep their index.
			Remap(c => { int n; return Shift(c, newIndex.TryGetValue(c.RowIndex, out n) ? n : c.RowIndex, c.ColIndex); });
		}
	}
}
