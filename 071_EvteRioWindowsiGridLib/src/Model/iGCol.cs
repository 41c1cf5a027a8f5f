using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCol {
		public iGCol(iGrid p0, int p1) { }
		public iGCol(iGrid p0, object colIndex) { }
		internal string Index;
		internal string Text;
		internal string Key;
		internal iGCellStyle CellStyle;
		internal object DefaultCellValue;
		internal int fIndex;
		internal iGColPattern Pattern;
	}
}
