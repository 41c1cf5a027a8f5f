/*
 * Carries the row and column of a cell together with an auto-complete control; every property has
 * a public setter, so a handler can read or replace the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestAutoCompleteControlEventArgs : EventArgs {
		public iGRequestAutoCompleteControlEventArgs(int rowIndex, int colIndex, IiGAutoCompleteControl control) { RowIndex = rowIndex; ColIndex = colIndex; Control = control; }
		public IiGAutoCompleteControl Control { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
