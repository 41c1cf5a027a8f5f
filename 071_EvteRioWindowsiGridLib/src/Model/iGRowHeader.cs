using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHeader {
		public iGRowHeader(iGrid p0) { }
		internal void Dispose() { throw new NotImplementedException(); }
		internal int EffectiveWidth() { throw new NotImplementedException(); }
		internal void DrawRowHdrWithoutGridLines(System.Drawing.Graphics g, int x, int y, int width, int height, int rowIndex, iGControlState normal, bool p7, bool drawBackground, bool drawSystemBackground, bool p10) { throw new NotImplementedException(); }
		internal bool Visible;
		internal bool HotTracking;
		internal void DrawRowHdrWithGridLines(System.Drawing.Graphics g, int xRowHdr, int yScrollable, int height, int r, iGControlState rHState, bool selRow, bool p7, bool rightToLeft) { throw new NotImplementedException(); }
		internal void DrawRowHdrGlyph(System.Drawing.Graphics g, iGRowHdrGlyph glyph, int glyphAreaX, int glyphAreaY, int glyphAreaWidth, int glyphAreaHeight, bool p6) { throw new NotImplementedException(); }
		internal int GetPreferredHeight(System.Drawing.Graphics graphics, int rowIndex, bool p2) { throw new NotImplementedException(); }
	}
}
