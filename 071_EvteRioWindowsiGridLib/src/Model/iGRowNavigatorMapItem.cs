using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGRowNavigatorMapItem {
		internal static iGRowNavigatorMapItem[] FromRowNavigatorArray(iGRowNavigator[] rowsMap, int rowIndex, int rowCount) { throw new NotImplementedException(); }
		internal static void SetRowNavigatorArray(iGRowNavigatorMapItem[] map, iGRowNavigator[] rowsMap, int rowIndex) { throw new NotImplementedException(); }
		internal int InitialRowIndex;
	}
}
