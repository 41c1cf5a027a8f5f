using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSelectCellsData {
		internal int EndRowIndex;
		internal int EndColOrder;
		internal int AutoScrollDX;
		internal int AutoScrollDY;
		internal int OldHScrollValue;
		internal int OldVScrollValue;
		public iGSelectCellsData(int endRowIndex, int endColOrder, System.Drawing.Rectangle p2, System.Drawing.Rectangle p3, int p4, int p5, object value, object value7) { }
		internal System.Drawing.Rectangle CellsAreaBounds;
		internal System.Drawing.Rectangle EndBounds;
	}
}
