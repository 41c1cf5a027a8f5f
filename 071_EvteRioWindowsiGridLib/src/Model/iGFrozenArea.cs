using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFrozenArea {
		public iGFrozenArea(iGrid p0) { }
		public int ColCount;
		public object RowCount;
	}
}
