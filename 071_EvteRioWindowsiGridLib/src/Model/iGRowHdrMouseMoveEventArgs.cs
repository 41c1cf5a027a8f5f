/*
 * Carries the row index, the MouseButtons value in ColIndex, the cell bounds and the mouse
 * position; unlike the down and up variants, it has no DoDefault flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrMouseMoveEventArgs : EventArgs {
		public iGRowHdrMouseMoveEventArgs(int rowIndex, MouseButtons colIndex, Rectangle cellBounds, Point mousePos) { RowIndex = rowIndex; ColIndex = colIndex; CellBounds = cellBounds; MousePos = mousePos; }
		public int RowIndex { get; set; }
		public MouseButtons ColIndex { get; set; }
		public Rectangle CellBounds { get; set; }
		public Point MousePos { get; set; }
	}
}
