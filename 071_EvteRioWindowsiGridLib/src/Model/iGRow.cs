using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRow {
		public iGRow(iGrid p0, object rowIndex) { }
		internal string Index;
		public iGRow(iGrid p0, int i) { }
	}
}
