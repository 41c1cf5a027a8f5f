using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseUpEventArgs : EventArgs {
		public iGCellMouseUpEventArgs(object rowIndex, object p1, System.Windows.Forms.MouseButtons button, object cellBounds, object mousePos, System.Windows.Forms.Keys modifierKeys, object elemControl) { }
		internal bool DoDefault;
	}
}
