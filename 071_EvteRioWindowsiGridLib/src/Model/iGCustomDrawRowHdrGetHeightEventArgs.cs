/*
 * Asks a handler for row header heights. GlyphAreaHeight arrives from the constructor, while
 * CustomAreaHeight and IncludeIndents start at 0 and false for the handler to set. ColIndex holds
 * a Graphics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrGetHeightEventArgs : EventArgs {
		public iGCustomDrawRowHdrGetHeightEventArgs(int rowIndex, Graphics colIndex, int glyphAreaHeight) { RowIndex = rowIndex; ColIndex = colIndex; GlyphAreaHeight = glyphAreaHeight; }
		public int GlyphAreaHeight { get; set; }
		public int CustomAreaHeight { get; set; }
		public bool IncludeIndents { get; set; }
		public int RowIndex { get; set; }
		public Graphics ColIndex { get; set; }
	}
}
