using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrDynamicColorEventArgs : EventArgs {
		public iGRowHdrDynamicColorEventArgs(int rowIndex, iGControlState state, bool selected, System.Drawing.Color color) { }
		internal Color Color;
	}
}
