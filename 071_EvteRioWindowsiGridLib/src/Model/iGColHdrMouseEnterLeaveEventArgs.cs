/*
 * Event data when the mouse enters or leaves a header: header row, column, kind and cell bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrMouseEnterLeaveEventArgs : EventArgs {
		public iGColHdrMouseEnterLeaveEventArgs(int rowIndex, int colIndex, iGColHdrKind kind, Rectangle cellBounds) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; CellBounds = cellBounds; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGColHdrKind Kind { get; set; }
		public Rectangle CellBounds { get; set; }
	}
}
