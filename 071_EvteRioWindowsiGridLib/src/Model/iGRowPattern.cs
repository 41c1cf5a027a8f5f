using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowPattern {
		public iGRowPattern() { }
		public iGRowPattern(iGrid grid) { }
		internal int Height;
		internal int NormalCellHeight;
		internal iGRowData fRowData;
		internal iGCellStyle CellStyle;
	}
}
