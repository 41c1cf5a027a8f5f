using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGArrayManager {
		internal static object ExtendArray(SolidBrush[] levelAreaBrushes, System.Type p1, int length, int p3, int length4, bool p5) { throw new NotImplementedException(); }
		internal static void MoveElement(iGRowNavigator[] rowsMap, int srcIndex, int dstIndex, int count) { throw new NotImplementedException(); }
		internal static object ExtendArray(iGRowNavigator[] rowsMap, System.Type p1, int rowBefore, int count, int rowCount, bool p5) { throw new NotImplementedException(); }
		internal static object ExtendArray(object defaultCells, System.Type p1, int colBeforeIndex, int count, int colCount, bool p5) { throw new NotImplementedException(); }
		internal static object ExtendArray(iGColData[] colDatas, System.Type p1, int colBeforeIndex, int count, int colCount, bool p5) { throw new NotImplementedException(); }
		internal static object ExtendArray(int[] colIdxFromOrd, System.Type p1, int colBeforeOrder, int count, int colCount, bool p5) { throw new NotImplementedException(); }
		internal static object ShortenArray(object defaultCells, System.Type p1, int colIndex, int count, int colCount, bool p5) { throw new NotImplementedException(); }
		internal static object ShortenArray(iGColData[] colDatas, System.Type p1, int colIndex, int count, int colCount, bool p5) { throw new NotImplementedException(); }
	}
}
