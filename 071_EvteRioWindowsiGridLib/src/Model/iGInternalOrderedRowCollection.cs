using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// A sorted list of row indexes (the selected rows). IndexOf answers with the position, or with
	/// the bitwise complement of the insertion point when the row is absent (as List.BinarySearch).
	/// </summary>
	public class iGInternalOrderedRowCollection {
		private readonly iGrid fGrid;
		private readonly List<int> fItems = new List<int>();

		public iGInternalOrderedRowCollection(iGrid grid) { fGrid = grid; }

		public int Count { get { return fItems.Count; } }
		public int GetItem(int index) { return fItems[index]; }
		public bool Contains(int rowIndex) { return IndexOf(rowIndex) >= 0; }
		public int IndexOf(int rowIndex) { return fItems.BinarySearch(rowIndex); }
		public int IndexOf(int rowIndex, int startIndex) { return fItems.BinarySearch(startIndex, fItems.Count - startIndex, rowIndex, null); }
		public void Add(int rowIndex) { int i = IndexOf(rowIndex); if (i < 0) fItems.Insert(~i, rowIndex); }
		public void Insert(int rowIndex, int index) { fItems.Insert(index, rowIndex); }
		public void RemoveAt(int index) { fItems.RemoveAt(index); }
		public void Clear() { fItems.Clear(); }
		public void SetCapacity(int capacity) { if (capacity > fItems.Capacity) fItems.Capacity = capacity; }

		private void Remap(Func<int, int> newIndex) {
			List<int> items = new List<int>(fItems.Count);
			foreach (int r in fItems) { int n = newIndex(r); if (n >= 0) items.Add(n); }
			items.Sort();
			fItems.Clear();
			fItems.AddRange(items);
		}

		public void OnRowRangeAdded(int rowBefore, int count) { Remap(r => r >= rowBefore ? r + count : r); }
		public void OnRowRangeRemoved(int rowIndex, int count) { Remap(r => r < rowIndex ? r : r < rowIndex + count ? -1 : r - count); }
		public void OnRowRangeMoved(int srcIndex, int dstIndex, int count) { Remap(r => iGInternalOrderedCellCollection.MovedIndex(r, srcIndex, dstIndex, count)); }

		/// <summary>After a sort of the rows from rowIndex: the row first at map[i].InitialRowIndex is now at rowIndex + i.</summary>
		public void OnSort(iGRowNavigatorMapItem[] map, int rowIndex) {
			Dictionary<int, int> newIndex = iGInternalOrderedCellCollection.SortMap(map, rowIndex);
			Remap(r => { int n; return newIndex.TryGetValue(r, out n) ? n : r; });
		}
	}
}
