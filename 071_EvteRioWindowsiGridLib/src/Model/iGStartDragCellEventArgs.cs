using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGStartDragCellEventArgs : EventArgs {
		public iGStartDragCellEventArgs(object rowIndex, object p1, object mouseButton, object mousePos, System.Windows.Forms.Keys modifierKeys) { }
	}
}
