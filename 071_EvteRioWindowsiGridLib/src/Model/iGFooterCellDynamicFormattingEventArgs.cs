/*
 * Event arguments for adjusting a footer cell's look. The constructor supplies the row, column,
 * total, a printer flag and the starting back color, fore color and font, and each is settable so
 * a handler can replace it. This class only carries AdjustDrawingForPrinter and does nothing with
 * it itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDynamicFormattingEventArgs : EventArgs {
		public iGFooterCellDynamicFormattingEventArgs(int rowIndex, int colIndex, object total, bool adjustDrawingForPrinter, System.Drawing.Color backColor, System.Drawing.Color foreColor, System.Drawing.Font font) { RowIndex = rowIndex; ColIndex = colIndex; Total = total; AdjustDrawingForPrinter = adjustDrawingForPrinter; BackColor = backColor; ForeColor = foreColor; Font = font; }
		public System.Drawing.Color BackColor { get; set; }
		public System.Drawing.Color ForeColor { get; set; }
		public System.Drawing.Font Font { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public object Total { get; set; }
		public bool AdjustDrawingForPrinter { get; set; }
	}
}
