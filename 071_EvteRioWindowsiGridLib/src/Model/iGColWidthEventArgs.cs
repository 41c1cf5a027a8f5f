using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColWidthEventArgs : EventArgs {
		public iGColWidthEventArgs(object rowIndex, object p1, int width) { }
	}
}
