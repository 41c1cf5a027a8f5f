/*
 * Carries a footer cell's row, column and iGFooterCellKind, plus tooltip text and an auto-pop
 * delay; every property has a public setter, so a handler can change the text or delay in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestFooterCellToolTipTextEventArgs : EventArgs {
		public iGRequestFooterCellToolTipTextEventArgs(int rowIndex, int colIndex, iGFooterCellKind kind, string text, int autoPopDelay) { RowIndex = rowIndex; ColIndex = colIndex; Kind = kind; Text = text; AutoPopDelay = autoPopDelay; }
		public string Text { get; set; }
		public int AutoPopDelay { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGFooterCellKind Kind { get; set; }
	}
}
