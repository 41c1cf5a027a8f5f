using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrMouseUpEventArgs : EventArgs {
		public iGColHdrMouseUpEventArgs(object rowIndex, int p1, iGColHdrKind p2, System.Windows.Forms.MouseButtons button, object cellBounds, object mousePos, System.Windows.Forms.Keys modifierKeys, object elemControl) { }
	}
}
