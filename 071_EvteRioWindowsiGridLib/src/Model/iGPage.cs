using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGPage {
		internal void SetCellData(object rowIndex, int i, iGCellData copy) { throw new NotImplementedException(); }
		internal void SetCellValue(object rowIndex, int col, object p2) { throw new NotImplementedException(); }
		internal void SetRowCells(object rowIndex, object defaultCells) { throw new NotImplementedException(); }
		internal void SetRowData(object rowIndex, iGRowData rowData) { throw new NotImplementedException(); }
		internal int fRowCount;
		public iGPage(int pageCapacity, int colCount) { }
		internal int AddRows(int canAddToPage, object defaultCells, iGRowData rowData) { throw new NotImplementedException(); }
		internal iGRowData GetRowData(object rowIndex) { throw new NotImplementedException(); }
		internal iGCellData GetCellData(object rowIndex, int colIndex) { throw new NotImplementedException(); }
		internal void AddCol(int colBeforeIndex, int count, object defaultCells) { throw new NotImplementedException(); }
		internal void RemoveCol(int colIndex, int count) { throw new NotImplementedException(); }
		internal void SetRowLevel(object rowIndex, int sortDataIndex) { throw new NotImplementedException(); }
		internal void SetCellImageIndex(object rowIndex, int p1, int p2) { throw new NotImplementedException(); }
		internal void SetRowCellStyle(object rowIndex, iGCellStyle levelStyle) { throw new NotImplementedException(); }
		internal iGGroupInfo SetRowGroupInfo(object rowIndex, object groupValue, string groupValueText, int itemCount) { throw new NotImplementedException(); }
		internal void SetCellValue(int pageRowIndex, int p1, object groupTitle) { throw new NotImplementedException(); }
		internal void SetRowKey(object rowIndex, string value) { throw new NotImplementedException(); }
		internal void GetRowCells(object rowIndex, iGCellData[] cells) { throw new NotImplementedException(); }
		internal void SetRowType(object rowIndex, iGRowType value) { throw new NotImplementedException(); }
		internal void SetRowSortable(object rowIndex, bool value) { throw new NotImplementedException(); }
		internal void SetRowSelectable(object rowIndex, bool value) { throw new NotImplementedException(); }
		internal void SetRowTreeButton(object rowIndex, iGTreeButtonState value) { throw new NotImplementedException(); }
		internal void SetRowLevelAndExpanded(object rowIndex, int level, bool expanded) { throw new NotImplementedException(); }
		internal void SetRowExpanded(object rowIndex, bool value) { throw new NotImplementedException(); }
		internal void SetCellAuxValue(object rowIndex, int colIndex, object value) { throw new NotImplementedException(); }
		internal void SetCellStyle(object rowIndex, int colIndex, iGCellStyle value) { throw new NotImplementedException(); }
		internal void SetCellSpanCols(object rowIndex, int colIndex, int value) { throw new NotImplementedException(); }
		internal void SetCellSpanRows(object rowIndex, int colIndex, int value) { throw new NotImplementedException(); }
		internal void SetCellSpanColsRows(object rowIndex, int colIndex, int valueCols, int valueRows) { throw new NotImplementedException(); }
		internal void SetRowVisibleParentExpanded(object rowIndex, bool value) { throw new NotImplementedException(); }
	}
}
