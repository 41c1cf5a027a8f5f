using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestAutoCompleteControlEventArgs : EventArgs {
		public iGRequestAutoCompleteControlEventArgs(int rowIndex, int p1, IiGAutoCompleteControl control) { }
		internal IiGAutoCompleteControl Control;
	}
}
