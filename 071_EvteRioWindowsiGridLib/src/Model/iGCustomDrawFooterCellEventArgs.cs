/*
 * Passes the Graphics, rectangle, control state and printer flag for painting one footer cell,
 * named by RowIndex and ColIndex. Every property comes from the constructor and stays writable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawFooterCellEventArgs : EventArgs {
		public iGCustomDrawFooterCellEventArgs(int rowIndex, int colIndex, Graphics g, Rectangle cellRect, iGControlState cellState, bool adjustDrawingForPrinter) { RowIndex = rowIndex; ColIndex = colIndex; G = g; CellRect = cellRect; CellState = cellState; AdjustDrawingForPrinter = adjustDrawingForPrinter; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Graphics G { get; set; }
		public Rectangle CellRect { get; set; }
		public iGControlState CellState { get; set; }
		public bool AdjustDrawingForPrinter { get; set; }
	}
}
