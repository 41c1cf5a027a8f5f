using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowNavigator {
		internal int PageIndex;
		internal int RowIndex;
		public iGRowNavigator(int i2, int p1) { }
	}
}
