using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxMouseEventArgs : EventArgs {
		public iGTextBoxMouseEventArgs(object rowIndex, object p1, System.Windows.Forms.MouseEventArgs e) { }
	}
}
