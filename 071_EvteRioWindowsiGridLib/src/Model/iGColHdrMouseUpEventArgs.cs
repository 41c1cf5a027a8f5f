/*
 * Event data for a mouse release on a header: the same fields as mouse move (row, column, kind,
 * button, bounds, position, modifiers, element control) and no DoDefault flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrMouseUpEventArgs : EventArgs {
		public iGColHdrMouseUpEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, MouseButtons button, Rectangle cellBounds, Point mousePos, Keys modifierKeys, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; Button = button; CellBounds = cellBounds; MousePos = mousePos; ModifierKeys = modifierKeys; ElemControl = elemControl; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGColHdrKind Kind { get; set; }
		public MouseButtons Button { get; set; }
		public Rectangle CellBounds { get; set; }
		public Point MousePos { get; set; }
		public Keys ModifierKeys { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
