/*
 * Event data for formatting one cell: its row and column, whether the cell and its row are
 * selected, a printer flag, and a back color, fore color and font that a handler may replace.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicFormattingEventArgs : EventArgs {
		public iGCellDynamicFormattingEventArgs(int rowIndex, int colIndex, bool cellSelected, bool rowSelected, bool adjustDrawingForPrinter, System.Drawing.Color backColor, System.Drawing.Color foreColor, System.Drawing.Font font) { RowIndex = rowIndex; ColIndex = colIndex; CellSelected = cellSelected; RowSelected = rowSelected; AdjustDrawingForPrinter = adjustDrawingForPrinter; BackColor = backColor; ForeColor = foreColor; Font = font; }
		public System.Drawing.Color BackColor { get; set; }
		public System.Drawing.Color ForeColor { get; set; }
		/// <summary>
		/// Assigning another Font only replaces the reference; the previous font object is not
		/// disposed by this setter.
		/// </summary>
		public System.Drawing.Font Font { get; set; }
		public int ColIndex { get; set; }
		public int RowIndex { get; set; }
		public bool CellSelected { get; set; }
		public bool RowSelected { get; set; }
		public bool AdjustDrawingForPrinter { get; set; }
	}
}
