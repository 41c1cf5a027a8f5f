using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxKeyDownEventArgs : EventArgs {
		public bool SuppressKeyPress;
		public bool DoDefault;
		public iGTextBoxKeyDownEventArgs(object rowIndex, object p1, System.Windows.Forms.Keys keyData) { }
		public System.Windows.Forms.Keys KeyValue;
		public bool Shift;
	}
}
