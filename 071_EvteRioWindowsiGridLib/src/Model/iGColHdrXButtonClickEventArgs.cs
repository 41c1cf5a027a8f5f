using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrXButtonClickEventArgs : EventArgs {
		public iGColHdrXButtonClickEventArgs(object rowIndex, object p1) { }
		internal bool DoDefault;
	}
}
