/*
 * Supplies a Graphics with a client rectangle and a clip rectangle for custom painting. The
 * constructor sets all three.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawControlEventArgs : EventArgs {
		public iGCustomDrawControlEventArgs(Graphics graphics, Rectangle clientRectangle, Rectangle clipRectangle) { Graphics = graphics; ClientRectangle = clientRectangle; ClipRectangle = clipRectangle; }
		public Graphics Graphics { get; set; }
		public Rectangle ClientRectangle { get; set; }
		public Rectangle ClipRectangle { get; set; }
	}
}
