using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGBeforeRowStateChangedEventArgs : EventArgs {
		public iGBeforeRowStateChangedEventArgs(int rowIndex, bool expanded) { }
		internal bool DoDefault;
	}
}
