using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHeader {
		public iGRowHeader(iGrid p0) { }
		public void Dispose() { throw new NotImplementedException(); }
		public int EffectiveWidth() { throw new NotImplementedException(); }
		public void DrawRowHdrWithoutGridLines(System.Drawing.Graphics g, int x, int y, int width, int height, int rowIndex, iGControlState normal, bool p7, bool drawBackground, bool drawSystemBackground, bool p10) { throw new NotImplementedException(); }
		public bool Visible;
		public bool HotTracking;
		public void DrawRowHdrWithGridLines(System.Drawing.Graphics g, int xRowHdr, int yScrollable, int height, int r, iGControlState rHState, bool selRow, bool p7, bool rightToLeft) { throw new NotImplementedException(); }
		public void DrawRowHdrGlyph(System.Drawing.Graphics g, iGRowHdrGlyph glyph, int glyphAreaX, int glyphAreaY, int glyphAreaWidth, int glyphAreaHeight, bool p6) { throw new NotImplementedException(); }
		public int GetPreferredHeight(System.Drawing.Graphics graphics, int rowIndex, bool p2) { throw new NotImplementedException(); }
	}
}
