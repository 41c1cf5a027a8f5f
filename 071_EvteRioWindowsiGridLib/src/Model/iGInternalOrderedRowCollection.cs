using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGInternalOrderedRowCollection {
		public iGInternalOrderedRowCollection(iGrid p0) { }
		internal int Count;
		internal int IndexOf(int r) { throw new NotImplementedException(); }
		internal int IndexOf(int r, int selRowsIndexInList) { throw new NotImplementedException(); }
		internal bool Contains(int mergedRow) { throw new NotImplementedException(); }
		internal void OnRowRangeMoved(int srcIndex, int dstIndex, int count) { throw new NotImplementedException(); }
		internal void OnRowRangeAdded(int rowBefore, int count) { throw new NotImplementedException(); }
		internal void OnRowRangeRemoved(int rowIndex, int count) { throw new NotImplementedException(); }
		internal void Clear() { throw new NotImplementedException(); }
		internal int GetItem(int p0) { throw new NotImplementedException(); }
		internal void Add(int rowIndex) { throw new NotImplementedException(); }
		internal void RemoveAt(int czIndex) { throw new NotImplementedException(); }
		internal void OnSort(iGRowNavigatorMapItem[] map, int rowIndex) { throw new NotImplementedException(); }
		internal void Insert(int irstRowIndex, int p1) { throw new NotImplementedException(); }
		internal void SetCapacity(int rowCount) { throw new NotImplementedException(); }
		internal void Insert(int rowIndex, object count) { throw new NotImplementedException(); }
	}
}
