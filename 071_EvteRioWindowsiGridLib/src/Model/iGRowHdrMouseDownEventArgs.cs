/*
 * Carries the row index, the MouseButtons value in ColIndex, the cell bounds, the mouse position
 * and the modifier keys; DoDefault keeps its initializer of true, since the constructor never
 * assigns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrMouseDownEventArgs : EventArgs {
		public iGRowHdrMouseDownEventArgs(int rowIndex, MouseButtons colIndex, Rectangle cellBounds, Point mousePos, Keys modifierKeys) { RowIndex = rowIndex; ColIndex = colIndex; CellBounds = cellBounds; MousePos = mousePos; ModifierKeys = modifierKeys; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public MouseButtons ColIndex { get; set; }
		public Rectangle CellBounds { get; set; }
		public Point MousePos { get; set; }
		public Keys ModifierKeys { get; set; }
	}
}
