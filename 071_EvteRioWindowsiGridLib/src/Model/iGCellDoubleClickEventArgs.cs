/*
 * Double-click event data: the cell's row, column and bounds, an element control, and DoDefault,
 * which starts true and is not set by the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDoubleClickEventArgs : EventArgs {
		public iGCellDoubleClickEventArgs(int rowIndex, int colIndex, Rectangle cellBounds, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; CellBounds = cellBounds; ElemControl = elemControl; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Rectangle CellBounds { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
