/*
 * Mouse-move event data for a cell: the row and column, the mouse buttons, cell bounds, mouse
 * position and an element control; unlike the down and up events it has no DoDefault or modifier
 * keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseMoveEventArgs : EventArgs {
		public iGCellMouseMoveEventArgs(int rowIndex, int colIndex, MouseButtons button, Rectangle cellBounds, Point mousePos, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; Button = button; CellBounds = cellBounds; MousePos = mousePos; ElemControl = elemControl; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public MouseButtons Button { get; set; }
		public Rectangle CellBounds { get; set; }
		public Point MousePos { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
