using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellClickEventArgs : EventArgs {
		public iGCellClickEventArgs(object rowIndex, object p1, object cellBounds, System.Windows.Forms.Keys modifierKeys, iGElemControl elemControl) { }
		internal bool DoDefault;
	}
}
