/*
 * Data for painting a row header's foreground, with separate GlyphAreaBounds and CustomAreaBounds,
 * plus State, Selected and RowIndex. The Graphics sits in the property named ColIndex. DoDefault
 * starts true and is left to handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrForegroundEventArgs : EventArgs {
		public iGCustomDrawRowHdrForegroundEventArgs(int rowIndex, Graphics colIndex, Rectangle glyphAreaBounds, Rectangle customAreaBounds, iGControlState state, bool selected) { RowIndex = rowIndex; ColIndex = colIndex; GlyphAreaBounds = glyphAreaBounds; CustomAreaBounds = customAreaBounds; State = state; Selected = selected; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public Graphics ColIndex { get; set; }
		public Rectangle GlyphAreaBounds { get; set; }
		public Rectangle CustomAreaBounds { get; set; }
		public iGControlState State { get; set; }
		public bool Selected { get; set; }
	}
}
