/*
 * Carries the data of a drag started from a grid cell: its row and column index, the mouse button,
 * the mouse position and the modifier keys. The constructor copies each argument into a settable
 * property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGStartDragCellEventArgs : EventArgs {
		public iGStartDragCellEventArgs(int rowIndex, int colIndex, MouseButtons mouseButton, Point mousePos, Keys modifierKeys) { RowIndex = rowIndex; ColIndex = colIndex; MouseButton = mouseButton; MousePos = mousePos; ModifierKeys = modifierKeys; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public MouseButtons MouseButton { get; set; }
		public Point MousePos { get; set; }
		public Keys ModifierKeys { get; set; }
	}
}
