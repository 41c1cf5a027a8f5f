using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGResizeRowData {
		public iGResizeRowData(int p0, int p1, int p2, int minHeight, int maxHeight, bool isOverRowHdr) { }
		internal bool IsOverRowHdr;
		internal int BaseRowHeight;
		internal int NewRowHeight;
		internal int BaseVScrollBarValue;
		internal int MaxHeight;
		internal int MinHeight;
	}
}
