/*
 * Exposes the grid's rows by index or key, building a fresh iGRow wrapper on every access, and
 * forwards inserts and removals to iGrid's AddRowRange and RemoveRowRange.
 */
using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The rows of an iGrid (Rows).</summary>
	public class iGRowCollection : IEnumerable<iGRow> {
		private readonly iGrid fGrid;
		public iGRowCollection(iGrid grid) { fGrid = grid; }

		/// <summary>
		/// Setting Count either appends rows or removes them from the end: setting a Count of 10 to
		/// 7 removes rows 7 to 9.
		/// </summary>
		public int Count { get { return fGrid.fRowCount; } set { if (value > Count) AddRange(value - Count); else if (value < Count) RemoveRange(value, Count - value); } }

		public iGRow this[int index] { get { fGrid.CheckRowIndex(index); return new iGRow(fGrid, index); } }
		public iGRow this[string key] { get { return new iGRow(fGrid, fGrid.RowIndexFromKeyChecked(key)); } }


		public iGRow Add() { return this[fGrid.AddRowRange(Count, 1)]; }
		public iGRow Add(string key) { iGRow row = Add(); row.Key = key; return row; }
		public iGRow Add(iGRowPattern pattern) { return this[fGrid.AddRowRange(Count, 1, pattern)]; }
		public iGRow Insert(int rowBefore) { return this[fGrid.AddRowRange(rowBefore, 1)]; }

		public iGRow[] AddRange(int count) { return InsertRange(Count, count); }
		/// <summary>
		/// Wrappers are built from the first index that AddRowRange returns, so the new rows occupy
		/// first through first + count - 1.
		/// </summary>
		public iGRow[] InsertRange(int rowBefore, int count) {
			int first = fGrid.AddRowRange(rowBefore, count);
			iGRow[] rows = new iGRow[count];
			for (int i = 0; i < count; i++) rows[i] = new iGRow(fGrid, first + i);
			return rows;
		}

		public void RemoveAt(int index) { fGrid.RemoveRowRange(index, 1); }
		public void RemoveAt(string key) { RemoveAt(fGrid.RowIndexFromKeyChecked(key)); }
		public void Remove(iGRow row) { RemoveAt(row.Index); }
		/// <summary>
		/// A count of 0 or less does nothing, so Clear on an empty grid makes no call.
		/// </summary>
		public void RemoveRange(int index, int count) { if (count > 0) fGrid.RemoveRowRange(index, count); }
		public void Clear() { RemoveRange(0, Count); }

		/// <summary>
		/// Count is read again on each step, so rows removed during the loop end it early.
		/// </summary>
		public IEnumerator<iGRow> GetEnumerator() { for (int i = 0; i < Count; i++) yield return new iGRow(fGrid, i); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
