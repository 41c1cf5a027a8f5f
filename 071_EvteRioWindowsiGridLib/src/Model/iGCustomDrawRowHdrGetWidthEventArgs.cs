/*
 * Event arguments whose constructor sets a row index, a Graphics held in ColIndex and a glyph-area
 * width. CustomAreaWidth and IncludeIndents start at 0 and false, and every property stays
 * settable so a handler can fill them in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrGetWidthEventArgs : EventArgs {
		public iGCustomDrawRowHdrGetWidthEventArgs(int rowIndex, Graphics colIndex, int glyphAreaWidth) { RowIndex = rowIndex; ColIndex = colIndex; GlyphAreaWidth = glyphAreaWidth; }
		public int GlyphAreaWidth { get; set; }
		public int CustomAreaWidth { get; set; }
		public bool IncludeIndents { get; set; }
		public int RowIndex { get; set; }
		public Graphics ColIndex { get; set; }
	}
}
