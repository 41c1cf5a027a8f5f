using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGCellData {
		internal iGCellStyle Style;
		internal object Value;
		internal object AuxValue;
		internal int ImageIndex;
		internal int SpanCols;
		internal int SpanRows;
	}
}
