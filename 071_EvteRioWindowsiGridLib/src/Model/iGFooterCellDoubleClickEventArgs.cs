/*
 * Event arguments for a footer cell double click, holding the row and column indexes, the cell
 * kind and its bounds, each set by the constructor. Unlike the click arguments, they carry no
 * modifier keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDoubleClickEventArgs : EventArgs {
		public iGFooterCellDoubleClickEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, Rectangle cellBounds) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; CellBounds = cellBounds; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGFooterCellKind Kind { get; set; }
		public Rectangle CellBounds { get; set; }
	}
}
