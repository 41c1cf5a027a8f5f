/*
 * Event arguments for a footer cell click, holding the row and column indexes, the cell kind, the
 * cell's bounds and the modifier keys. All of them are set by the constructor and remain settable
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellClickEventArgs : EventArgs {
		public iGFooterCellClickEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, Rectangle cellBounds, Keys modifierKeys) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; CellBounds = cellBounds; ModifierKeys = modifierKeys; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGFooterCellKind Kind { get; set; }
		public Rectangle CellBounds { get; set; }
		public Keys ModifierKeys { get; set; }
	}
}
