using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxKeyDownEventArgs : EventArgs {
		internal bool SuppressKeyPress;
		internal bool DoDefault;
		public iGTextBoxKeyDownEventArgs(object rowIndex, object p1, System.Windows.Forms.Keys keyData) { }
	}
}
