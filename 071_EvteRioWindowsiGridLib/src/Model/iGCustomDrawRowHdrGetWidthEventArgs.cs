using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrGetWidthEventArgs : EventArgs {
		public iGCustomDrawRowHdrGetWidthEventArgs(int rowIndex, System.Drawing.Graphics g, int glyphAreaWidth) { }
		internal int GlyphAreaWidth;
		internal int CustomAreaWidth;
		internal bool IncludeIndents;
	}
}
