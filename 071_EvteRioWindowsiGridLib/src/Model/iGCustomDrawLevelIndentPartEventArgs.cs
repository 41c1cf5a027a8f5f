/*
 * Gives a handler the Graphics and Bounds of one level indent part of the cell at RowIndex and
 * ColIndex. DoDefault starts true and is not a constructor argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawLevelIndentPartEventArgs : EventArgs {
		public iGCustomDrawLevelIndentPartEventArgs(int rowIndex, int colIndex, Graphics graphics, Rectangle bounds) { RowIndex = rowIndex; ColIndex = colIndex; Graphics = graphics; Bounds = bounds; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Graphics Graphics { get; set; }
		public Rectangle Bounds { get; set; }
	}
}
