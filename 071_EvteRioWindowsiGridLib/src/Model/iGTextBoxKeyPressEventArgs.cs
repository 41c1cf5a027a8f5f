using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxKeyPressEventArgs : EventArgs {
		public iGTextBoxKeyPressEventArgs(object rowIndex, object p1, char keyChar) { }
		internal bool DoDefault;
	}
}
