using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowPattern {
		public iGRowPattern() { }
		public iGRowPattern(iGrid grid) { }
		public int Height;
		public int NormalCellHeight;
		public iGRowData fRowData;
		public iGCellStyle CellStyle;
	}
}
