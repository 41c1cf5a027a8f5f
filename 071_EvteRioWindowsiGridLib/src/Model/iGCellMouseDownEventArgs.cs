using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseDownEventArgs : EventArgs {
		public iGCellMouseDownEventArgs(object rowIndex, object p1, System.Windows.Forms.MouseButtons buttons, object cellBounds, object mousePos, System.Windows.Forms.Keys modifierKeys, object elemControl) { }
		public bool DoDefault;
		public System.Windows.Forms.MouseButtons Button;
		public object RowIndex;
		public object ColIndex;
		public System.Drawing.Point MousePos;
	}
}
