using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSelectCellsData {
		public int EndRowIndex;
		public int EndColOrder;
		public int AutoScrollDX;
		public int AutoScrollDY;
		public int OldHScrollValue;
		public int OldVScrollValue;
		public iGSelectCellsData(int endRowIndex, int endColOrder, System.Drawing.Rectangle p2, System.Drawing.Rectangle p3, int p4, int p5, object value, object value7) { EndRowIndex = endRowIndex; EndColOrder = endColOrder; EndBounds = p2; CellsAreaBounds = p3; AutoScrollDX = p4; AutoScrollDY = p5; OldHScrollValue = (int)value; OldVScrollValue = (int)value7; }
		public System.Drawing.Rectangle CellsAreaBounds;
		public System.Drawing.Rectangle EndBounds;
	}
}
