/*
 * Gives a handler what it needs to paint one cell: the Graphics to draw on, the cell rectangle,
 * its control state, whether to draw it as selected or row-selected, and whether drawing targets a
 * printer. The constructor fills every property, and each stays writable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawCellEventArgs : EventArgs {
		public iGCustomDrawCellEventArgs(int rowIndex, int colIndex, Graphics g, Rectangle cellRect, iGControlState cellState, bool drawCellAsSelected, bool drawCellAsRowSelected, bool adjustDrawingForPrinter) { RowIndex = rowIndex; ColIndex = colIndex; G = g; CellRect = cellRect; CellState = cellState; DrawCellAsSelected = drawCellAsSelected; DrawCellAsRowSelected = drawCellAsRowSelected; AdjustDrawingForPrinter = adjustDrawingForPrinter; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Graphics G { get; set; }
		public Rectangle CellRect { get; set; }
		public iGControlState CellState { get; set; }
		public bool DrawCellAsSelected { get; set; }
		public bool DrawCellAsRowSelected { get; set; }
		public bool AdjustDrawingForPrinter { get; set; }
	}
}
