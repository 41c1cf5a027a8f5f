using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGCellNavigator {
		internal static iGCellNavigator Empty;
		internal bool IsEmpty;
		internal int RowIndex;
		internal int ColIndex;
		public iGCellNavigator(int rowIndex, int colIndex) { }
		public iGCellNavigator(object rowIndex, int p1) { }
		public iGCellNavigator(object p0, object colIndex) { }
		public iGCellNavigator(int p0, object colIndex) { }
	}
}
