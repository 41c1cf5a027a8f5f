/*
 * Height and visibility of one header row; the constructor takes the height before the visibility
 * flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGHdrRowData {
		public bool Visible;
		public int Height;
		public iGHdrRowData(int height, bool visible) { Height = height; Visible = visible; }
	}
}
