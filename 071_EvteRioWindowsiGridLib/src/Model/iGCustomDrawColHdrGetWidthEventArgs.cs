using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawColHdrGetWidthEventArgs : EventArgs {
		public iGCustomDrawColHdrGetWidthEventArgs(int rowIndex, int jColIndex, int availHeight) { }
		internal int Width;
	}
}
