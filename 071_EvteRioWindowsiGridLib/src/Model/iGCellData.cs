/*
 * Plain value type with a cell's style, value, aux value, image index and span counts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGCellData {
		public iGCellStyle Style;
		public object Value;
		public object AuxValue;
		public int ImageIndex;
		public int SpanCols;
		public int SpanRows;
	}
}
