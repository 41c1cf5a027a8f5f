/*
 * Lets a handler paint a cell's combo button inside ButtonBounds with the given Graphics, button
 * state and printer flag. DoDefault is not a constructor parameter; it starts true, and a handler
 * may change it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawComboButtonEventArgs : EventArgs {
		public iGCustomDrawComboButtonEventArgs(int rowIndex, int colIndex, Graphics g, Rectangle buttonBounds, iGControlState buttonState, bool adjustDrawingForPrinter) { RowIndex = rowIndex; ColIndex = colIndex; G = g; ButtonBounds = buttonBounds; ButtonState = buttonState; AdjustDrawingForPrinter = adjustDrawingForPrinter; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Graphics G { get; set; }
		public Rectangle ButtonBounds { get; set; }
		public iGControlState ButtonState { get; set; }
		public bool AdjustDrawingForPrinter { get; set; }
	}
}
