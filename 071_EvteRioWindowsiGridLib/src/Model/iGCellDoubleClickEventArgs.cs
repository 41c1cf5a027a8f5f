using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDoubleClickEventArgs : EventArgs {
		public iGCellDoubleClickEventArgs(object rowIndex, object p1, object cellBounds, object elemControl) { }
		internal bool DoDefault;
	}
}
