using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxFilterCharEventArgs : EventArgs {
		public iGTextBoxFilterCharEventArgs(int rowIndex, int p1, char p2) { }
		internal char Char;
	}
}
