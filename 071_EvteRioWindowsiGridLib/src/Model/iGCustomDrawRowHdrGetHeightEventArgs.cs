using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrGetHeightEventArgs : EventArgs {
		public iGCustomDrawRowHdrGetHeightEventArgs(int rowIndex, System.Drawing.Graphics g, int glyphAreaHeight) { }
		internal int GlyphAreaHeight;
		internal int CustomAreaHeight;
		internal bool IncludeIndents;
	}
}
