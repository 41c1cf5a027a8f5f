/*
 * Exposes a grid's columns as zero-based iGCol views. Public index i maps to internal index i+1,
 * because internal index 0 is the row text column. Every add, insert and remove is forwarded to
 * the grid's range methods, and each accessor builds a new iGCol that holds only the grid and an
 * index.
 */
using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The columns of an iGrid (Cols).</summary>
	public class iGColCollection : IEnumerable<iGCol> {
		private readonly iGrid fGrid;
		public iGColCollection(iGrid grid) { fGrid = grid; }

		/// <summary>
		/// Growing appends new columns and shrinking removes from the end: going from 5 to 3
		/// removes public columns 3 and 4.
		/// </summary>
		public int Count { get { return fGrid.fColCount - 1; } set { if (value > Count) AddRange(value - Count); else if (value < Count) RemoveRange(value, Count - value); } }

		/// <summary>
		/// The range check is done on the internal index.
		/// </summary>
		public iGCol this[int index] { get { fGrid.CheckColIndex(index + 1); return new iGCol(fGrid, index + 1); } }
		public iGCol this[string key] { get { return new iGCol(fGrid, fGrid.ColIndexFromKeyChecked(key)); } }

		public bool KeyExists(string key) { return fGrid.ColIndexFromKey(key) != -1; }

		public iGCol Add() { return Insert(Count); }
		public iGCol Add(string key) { iGCol col = Add(); col.Key = key; return col; }
		public iGCol Add(string key, string text) { iGCol col = Add(key); col.Text = text; return col; }
		public iGCol Add(string key, string text, int width) { iGCol col = Add(key, text); col.Width = width; return col; }
		/// <summary>
		/// fColCount is the internal position just past the last column, the same as Count + 1, so
		/// the pattern column is appended.
		/// </summary>
		public iGCol Add(iGColPattern pattern) { fGrid.AddColRange(fGrid.fColCount, new[] { pattern }, 1); return this[Count - 1]; }

		/// <summary>
		/// The new column takes the public index colBeforeIndex, which is why this[colBeforeIndex]
		/// returns it.
		/// </summary>
		public iGCol Insert(int colBeforeIndex) { fGrid.AddColRange(colBeforeIndex + 1, null, 1); return this[colBeforeIndex]; }

		public iGCol[] AddRange(int count) {
			// Count is captured before adding, so the returned views are exactly the new columns.
			int first = Count;
			fGrid.AddColRange(first + 1, null, count);
			iGCol[] cols = new iGCol[count];
			for (int i = 0; i < count; i++) cols[i] = this[first + i];
			return cols;
		}

		public iGCol[] AddRange(iGColPattern[] patterns) {
			int first = Count;
			// A null patterns array throws on patterns.Length before the grid is called.
			fGrid.AddColRange(fGrid.fColCount, patterns, patterns.Length);
			iGCol[] cols = new iGCol[patterns.Length];
			for (int i = 0; i < cols.Length; i++) cols[i] = this[first + i];
			return cols;
		}

		public void RemoveAt(int index) { fGrid.RemoveColRange(index + 1, 1); }
		public void RemoveAt(string key) { fGrid.RemoveColRange(fGrid.ColIndexFromKeyChecked(key), 1); }
		public void Remove(iGCol col) { RemoveAt(col.Index); }
		/// <summary>
		/// A count of zero or less does nothing, so Clear on an empty collection is a no-op.
		/// </summary>
		public void RemoveRange(int index, int count) { if (count > 0) fGrid.RemoveColRange(index + 1, count); }
		public void Clear() { RemoveRange(0, Count); }

		public iGCol FromIndex(int index) { return this[index]; }
		/// <summary>
		/// The public order gets +1 to become the internal order, and the grid maps that order to
		/// an internal index; this path does no range check.
		/// </summary>
		public iGCol FromOrder(int order) { return new iGCol(fGrid, fGrid.GetColIndex(order + 1)); }

		/// <summary>The column under the x coordinate, or null.</summary>
		public iGCol FromX(int x) {
			int colIndex, colX, colWidth;
			// The column's x and width outputs are discarded; only the index is used.
			return fGrid.GetColFromX(x, out colIndex, out colX, out colWidth) ? new iGCol(fGrid, colIndex) : null;
		}

		/// <summary>Fits all the columns to their contents.</summary>
		public void AutoWidth() { fGrid.AutoWidthCols(false, 0, fGrid.fRowCount); }

		/// <summary>
		/// Starts at 1 to skip the row text column. fColCount is read on each step, so removing
		/// columns during the loop moves the end.
		/// </summary>
		public IEnumerator<iGCol> GetEnumerator() { for (int i = 1; i < fGrid.fColCount; i++) yield return new iGCol(fGrid, i); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
