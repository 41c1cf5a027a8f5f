/*
 * Event data for a header click: header row, column, header kind, cell bounds, modifier keys and
 * element control. DoDefault starts true, and a handler may set it or any other property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrClickEventArgs : EventArgs {
		public iGColHdrClickEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, Rectangle cellBounds, Keys modifierKeys, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; CellBounds = cellBounds; ModifierKeys = modifierKeys; ElemControl = elemControl; }
		public bool DoDefault { get; set; } = true;
		public int ColIndex { get; set; }
		public int RowIndex { get; set; }
		public iGColHdrKind Kind { get; set; }
		public Rectangle CellBounds { get; set; }
		public Keys ModifierKeys { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
