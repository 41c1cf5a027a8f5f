/*
 * Carries a cell position and the iGElemControl involved, with tooltip text and an auto-pop delay
 * that start at the constructor's values and that a handler can replace through their setters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestElemControlToolTipTextEventArgs : EventArgs {
		public iGRequestElemControlToolTipTextEventArgs(int rowIndex, int colIndex, iGElemControl elemControl, string text, int autoPopDelay) { RowIndex = rowIndex; ColIndex = colIndex; ElemControl = elemControl; Text = text; AutoPopDelay = autoPopDelay; }
		public string Text { get; set; }
		public int AutoPopDelay { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
