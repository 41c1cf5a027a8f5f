using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrMouseDownEventArgs : EventArgs {
		public iGRowHdrMouseDownEventArgs(object rowIndex, System.Windows.Forms.MouseButtons buttons, object cellBounds, object mousePos, System.Windows.Forms.Keys modifierKeys) { }
		internal bool DoDefault;
	}
}
