using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxKeyUpEventArgs : EventArgs {
		public iGTextBoxKeyUpEventArgs(object rowIndex, object p1, System.Windows.Forms.Keys keyData) { }
	}
}
