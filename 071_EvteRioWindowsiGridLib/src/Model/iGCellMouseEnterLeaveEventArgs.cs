using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseEnterLeaveEventArgs : EventArgs {
		public iGCellMouseEnterLeaveEventArgs(object rowIndex, object p1, object cellBounds) { }
	}
}
