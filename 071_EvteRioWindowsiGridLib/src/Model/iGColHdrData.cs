/*
 * Stored contents of one header cell. The constructor spans one column and one row, whereas
 * default(iGColHdrData) has spans of 0.
 */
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
		public iGColHdrData(object value, int imageIndex) { Value = value; AuxValue = null; Style = null; ImageIndex = imageIndex; SpanCols = 1; SpanRows = 1; }
		public int SpanCols;
		public int SpanRows;
	}
}
