/*
 * Carries the row index, an iGControlState in ColIndex, the selected flag and a Color that a
 * handler can replace through its setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrDynamicColorEventArgs : EventArgs {
		public iGRowHdrDynamicColorEventArgs(int rowIndex, iGControlState colIndex, bool selected, Color color) { RowIndex = rowIndex; ColIndex = colIndex; Selected = selected; Color = color; }
		public Color Color { get; set; }
		public int RowIndex { get; set; }
		public iGControlState ColIndex { get; set; }
		public bool Selected { get; set; }
	}
}
