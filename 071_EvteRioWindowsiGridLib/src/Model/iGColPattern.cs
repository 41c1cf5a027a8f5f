using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColPattern {
		public iGColPattern() { }
		public iGColPattern(iGrid grid) { }
		internal string Key;
		internal iGColData fColData;
		internal int Width;
		internal iGColData ColData;
		internal iGCellData DefaultCell;
		internal iGColHdrStyle ColHdrStyle;
		internal iGColHdrData ColHdr;
		internal iGCellStyle CellStyle;
	}
}
