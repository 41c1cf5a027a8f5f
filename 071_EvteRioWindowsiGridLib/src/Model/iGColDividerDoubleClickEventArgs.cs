using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColDividerDoubleClickEventArgs : EventArgs {
		public iGColDividerDoubleClickEventArgs(int rowIndex, int p1) { }
		internal bool DoDefault;
	}
}
