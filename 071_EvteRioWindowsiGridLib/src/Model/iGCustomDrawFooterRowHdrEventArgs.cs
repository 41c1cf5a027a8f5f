/*
 * Carries the Graphics, Bounds and printer flag for painting the footer row header; no row or
 * column index is passed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawFooterRowHdrEventArgs : EventArgs {
		public iGCustomDrawFooterRowHdrEventArgs(Graphics g, Rectangle bounds, bool adjustForPrinter) { G = g; Bounds = bounds; AdjustForPrinter = adjustForPrinter; }
		public Graphics G { get; set; }
		public Rectangle Bounds { get; set; }
		public bool AdjustForPrinter { get; set; }
	}
}
