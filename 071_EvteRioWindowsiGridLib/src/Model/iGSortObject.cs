using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSortObject {
		internal static iGSortData[] GetData(object sortObject) { throw new NotImplementedException(); }
		public iGSortObject(int colCount, iGrid p1, bool p2) { }
		internal static void GetData(object lastGroupObject, object sortObject, bool p2, bool isGrouping, bool isGrouping4, out iGSortData[] sortData, out iGSortData[] groupData) { throw new NotImplementedException(); }
		internal int Count;
		internal int GetColIndexFromSortIndex(int i) { throw new NotImplementedException(); }
		internal void OnGridAddColRange(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		internal iGSortParam[] fParams;
		internal void OnGridRemoveColRange(int colIndex, int count) { throw new NotImplementedException(); }
		internal void CopyPropertiesTo(iGSortObject groupObject) { throw new NotImplementedException(); }
		internal void MoveGroupCol(int p0, int moveToOrderOrGroupIndex) { throw new NotImplementedException(); }
		internal void InsertVisibleCols(int moveToOrderOrGroupIndex, int swapColOrder, int swapColCount) { throw new NotImplementedException(); }
		internal void SetSortOrder(object sortIndex, iGSortOrder none) { throw new NotImplementedException(); }
		internal void Clear() { throw new NotImplementedException(); }
	}
}
