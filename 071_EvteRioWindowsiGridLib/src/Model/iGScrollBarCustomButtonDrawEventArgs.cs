/*
 * Carries a custom button's index, the graphics to draw on, its bounds and its state, plus a
 * writable Handled flag that starts false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGScrollBarCustomButtonDrawEventArgs : EventArgs {
		public bool Handled { get; set; }
		public int Index { get; set; }
		public System.Drawing.Graphics Graphics { get; set; }
		public System.Drawing.Rectangle Bounds { get; set; }
		public iGControlState State { get; set; }
	}
}
