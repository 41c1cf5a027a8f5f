using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellsComparer {
		internal static int CompareCells(iGrid p0, iGSortData[] sortData, int sortDataIdx, iGCellData cellData1, iGCellData cellData2, iGCellStyle rowStyle, iGCellStyle rowStyle2, int rowIndex1, int rowIndex2, int rowIndex19, int rowIndex210, bool p11, bool p12) { throw new NotImplementedException(); }
	}
}
