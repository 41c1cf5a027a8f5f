using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGColHdrData {
		internal object AuxValue;
		internal object Value;
		internal iGColHdrStyle Style;
		internal int ImageIndex;
		public iGColHdrData(object p0, int p1) { }
		internal int SpanCols;
		internal int SpanRows;
	}
}
