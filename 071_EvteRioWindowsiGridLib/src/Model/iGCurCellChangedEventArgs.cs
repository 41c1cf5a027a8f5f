using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurCellChangedEventArgs : EventArgs {
		public iGCurCellChangedEventArgs(int? prevRow, int? prevCol, int? curRow, int? curCol) { }
	}
}
