/*
 * Carries the row index, the modifier keys and a Rectangle held in ColIndex, all set from the
 * constructor and publicly settable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrClickEventArgs : EventArgs {
		public iGRowHdrClickEventArgs(int rowIndex, Rectangle colIndex, Keys modifierKeys) { RowIndex = rowIndex; ColIndex = colIndex; ModifierKeys = modifierKeys; }
		public int RowIndex { get; set; }
		public Rectangle ColIndex { get; set; }
		public Keys ModifierKeys { get; set; }
	}
}
