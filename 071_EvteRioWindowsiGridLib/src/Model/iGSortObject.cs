using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSortObject {
		public static iGSortData[] GetData(object sortObject) { throw new NotImplementedException(); }
		public iGSortObject(int colCount, iGrid p1, bool p2) { }
		public static void GetData(object lastGroupObject, object sortObject, bool p2, bool isGrouping, bool isGrouping4, out iGSortData[] sortData, out iGSortData[] groupData) { throw new NotImplementedException(); }
		public int Count;
		public int GetColIndexFromSortIndex(int i) { throw new NotImplementedException(); }
		public void OnGridAddColRange(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		public iGSortParam[] fParams;
		public void OnGridRemoveColRange(int colIndex, int count) { throw new NotImplementedException(); }
		public void CopyPropertiesTo(iGSortObject groupObject) { throw new NotImplementedException(); }
		public void MoveGroupCol(int p0, int moveToOrderOrGroupIndex) { throw new NotImplementedException(); }
		public void InsertVisibleCols(int moveToOrderOrGroupIndex, int swapColOrder, int swapColCount) { throw new NotImplementedException(); }
		public void SetSortOrder(object sortIndex, iGSortOrder none) { throw new NotImplementedException(); }
		public void Clear() { throw new NotImplementedException(); }
	}
}
