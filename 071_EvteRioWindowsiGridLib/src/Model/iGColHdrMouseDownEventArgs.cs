/*
 * Event data for a mouse press on a header: header row, column, header kind, button, cell bounds,
 * mouse position, modifier keys and element control. DoDefault starts true and can be cleared by a
 * handler, and every other field is settable too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrMouseDownEventArgs : EventArgs {
		public iGColHdrMouseDownEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, System.Windows.Forms.MouseButtons button, Rectangle cellBounds, System.Drawing.Point mousePos, Keys modifierKeys, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; Button = button; CellBounds = cellBounds; MousePos = mousePos; ModifierKeys = modifierKeys; ElemControl = elemControl; }
		public bool DoDefault { get; set; } = true;
		public System.Windows.Forms.MouseButtons Button { get; set; }
		public int ColIndex { get; set; }
		public System.Drawing.Point MousePos { get; set; }
		public int RowIndex { get; set; }
		public iGColHdrKind Kind { get; set; }
		public Rectangle CellBounds { get; set; }
		public Keys ModifierKeys { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
