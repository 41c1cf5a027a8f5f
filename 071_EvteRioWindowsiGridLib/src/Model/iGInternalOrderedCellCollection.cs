using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGInternalOrderedCellCollection {
		public iGInternalOrderedCellCollection(iGrid p0) { }
		internal int Count;
		internal void OnRowRangeMoved(int srcIndex, int dstIndex, int count) { throw new NotImplementedException(); }
		internal void OnRowRangeAdded(int rowBefore, int count) { throw new NotImplementedException(); }
		internal void OnRowRangeRemoved(int rowIndex, int count) { throw new NotImplementedException(); }
		internal void Clear() { throw new NotImplementedException(); }
		internal void Add(iGCellNavigator p0) { throw new NotImplementedException(); }
		internal void Remove(iGCellNavigator p0) { throw new NotImplementedException(); }
		internal iGCellNavigator GetItem(int p0) { throw new NotImplementedException(); }
		internal void OnColRangeAdded(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		internal void OnColRangeRemoved(int colIndex, int count) { throw new NotImplementedException(); }
		internal int IndexOf(iGCellNavigator p0) { throw new NotImplementedException(); }
		internal void RemoveAt(int czIndex) { throw new NotImplementedException(); }
		internal bool Contains(iGCellNavigator p0) { throw new NotImplementedException(); }
		internal void OnSort(iGRowNavigatorMapItem[] map, int rowIndex) { throw new NotImplementedException(); }
		internal int IndexOfRow(int irstRowIndex) { throw new NotImplementedException(); }
		internal int IndexOfRow(int rowIndexCur, int startIndex) { throw new NotImplementedException(); }
		internal int IndexOf(iGCellNavigator cellNavigator, int rowIndexIdx) { throw new NotImplementedException(); }
		internal void Insert(iGCellNavigator cellNavigator, int p1) { throw new NotImplementedException(); }
		internal void SetCapacity(int p0) { throw new NotImplementedException(); }
		internal void Insert(iGCellNavigator p0, object count) { throw new NotImplementedException(); }
	}
}
