/*
 * Event data for the mouse entering or leaving a cell: its row, column and bounds, each settable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseEnterLeaveEventArgs : EventArgs {
		public iGCellMouseEnterLeaveEventArgs(int rowIndex, int colIndex, Rectangle cellBounds) { RowIndex = rowIndex; ColIndex = colIndex; CellBounds = cellBounds; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Rectangle CellBounds { get; set; }
	}
}
