using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGColHdrNavigator {
		internal static iGColHdrNavigator Empty;
		internal bool IsEmpty;
		internal int RowIndex;
		internal int ColIndex;
		internal System.Drawing.Region Bounds;
		public iGColHdrNavigator(object rowIndex, int curColIdx, object cellBounds) { }
		public iGColHdrNavigator(int rowIndex, int colIndex, System.Drawing.Rectangle p2) { }
	}
}
