/*
 * Event arguments for mouse movement over a footer cell, holding the indexes, cell kind, bounds,
 * mouse position and modifier keys. Unlike the press and release arguments, the button state is
 * held in Button rather than MouseButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellMouseMoveEventArgs : EventArgs {
		public iGFooterCellMouseMoveEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, MouseButtons button, Rectangle cellBounds, Point mousePos, Keys modifierKeys) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; Button = button; CellBounds = cellBounds; MousePos = mousePos; ModifierKeys = modifierKeys; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGFooterCellKind Kind { get; set; }
		public MouseButtons Button { get; set; }
		public Rectangle CellBounds { get; set; }
		public Point MousePos { get; set; }
		public Keys ModifierKeys { get; set; }
	}
}
