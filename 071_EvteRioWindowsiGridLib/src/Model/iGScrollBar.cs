using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGScrollBar {
		public iGScrollBar(iGrid p0, bool p1) { }
		public object Visibility;
		public object Value;
	}
}
