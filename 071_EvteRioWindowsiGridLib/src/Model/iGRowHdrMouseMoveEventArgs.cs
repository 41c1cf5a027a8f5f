using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrMouseMoveEventArgs : EventArgs {
		public iGRowHdrMouseMoveEventArgs(object rowIndex, System.Windows.Forms.MouseButtons button, object cellBounds, object mousePos) { }
	}
}
