using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxTextChangedEventArgs : EventArgs {
		public iGTextBoxTextChangedEventArgs(object rowIndex, object p1, string text) { }
	}
}
