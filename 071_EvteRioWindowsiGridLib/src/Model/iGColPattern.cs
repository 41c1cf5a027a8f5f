using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColPattern {
		public iGColPattern() { }
		public iGColPattern(iGrid grid) { }
		public string Key;
		public iGColData fColData;
		public int Width;
		public iGColData ColData;
		public iGCellData DefaultCell;
		public iGColHdrStyle ColHdrStyle;
		public iGColHdrData ColHdr;
		public iGCellStyle CellStyle;
		public iGSortOrder SortOrder;
		public iGSortType SortType;
		public string Text;
		public int MinWidth;
	}
}
