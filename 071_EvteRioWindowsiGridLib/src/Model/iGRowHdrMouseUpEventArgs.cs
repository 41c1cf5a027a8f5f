using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrMouseUpEventArgs : EventArgs {
		public iGRowHdrMouseUpEventArgs(object rowIndex, System.Windows.Forms.MouseButtons button, object cellBounds, object mousePos, System.Windows.Forms.Keys modifierKeys) { }
		internal bool DoDefault;
	}
}
