using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGColHdrData {
		public object AuxValue;
		public object Value;
		public iGColHdrStyle Style;
		public int ImageIndex;
		public iGColHdrData(object p0, int p1) { }
		public int SpanCols;
		public int SpanRows;
	}
}
