/*
 * Data for painting a row header background: RowIndex, Bounds, State and Selected, with the
 * Graphics held in the property named ColIndex. DoDefault starts true, and the constructor does
 * not set it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrBackgroundEventArgs : EventArgs {
		public iGCustomDrawRowHdrBackgroundEventArgs(int rowIndex, Graphics colIndex, Rectangle bounds, iGControlState state, bool selected) { RowIndex = rowIndex; ColIndex = colIndex; Bounds = bounds; State = state; Selected = selected; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public Graphics ColIndex { get; set; }
		public Rectangle Bounds { get; set; }
		public iGControlState State { get; set; }
		public bool Selected { get; set; }
	}
}
