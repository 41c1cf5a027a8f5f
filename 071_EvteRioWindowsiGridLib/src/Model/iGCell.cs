using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCell {
		public iGCell(iGrid p0, object rowIndex, object colIndex) { }
		internal int RowIndex;
		internal int ColIndex;
		public iGCell(iGrid p0, int startRow, int p2) { }
	}
}
