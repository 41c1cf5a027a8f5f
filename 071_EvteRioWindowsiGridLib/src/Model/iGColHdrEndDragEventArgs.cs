using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrEndDragEventArgs : EventArgs {
		public iGColHdrEndDragEventArgs(object rowIndex, object p1, int p2, bool toGroupBox) { }
		internal bool DoDefault;
	}
}
