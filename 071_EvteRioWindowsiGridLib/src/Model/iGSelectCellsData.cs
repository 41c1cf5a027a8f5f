/*
 * Holds the end cell and its bounds, the cells area bounds and the auto-scroll steps of a cell
 * selection, together with the scroll positions it started from. The constructor unboxes the two
 * old scroll values to int, so each must be a boxed int or the cast throws.
 */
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
		public iGSelectCellsData(int endRowIndex, int endColOrder, System.Drawing.Rectangle endBounds, System.Drawing.Rectangle cellsAreaBounds, int autoScrollDX, int autoScrollDY, object oldHScrollValue, object oldVScrollValue) { EndRowIndex = endRowIndex; EndColOrder = endColOrder; EndBounds = endBounds; CellsAreaBounds = cellsAreaBounds; AutoScrollDX = autoScrollDX; AutoScrollDY = autoScrollDY; OldHScrollValue = (int)oldHScrollValue; OldVScrollValue = (int)oldVScrollValue; }
		public System.Drawing.Rectangle CellsAreaBounds;
		public System.Drawing.Rectangle EndBounds;
	}
}
