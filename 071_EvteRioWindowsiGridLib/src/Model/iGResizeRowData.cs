/*
 * Holds the height limits and the row-header flag given at construction; BaseRowHeight,
 * NewRowHeight and BaseVScrollBarValue start at 0 until they are written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGResizeRowData {
		public iGResizeRowData(int p0, int p1, int p2, int minHeight, int maxHeight, bool isOverRowHdr) { MinHeight = minHeight; MaxHeight = maxHeight; IsOverRowHdr = isOverRowHdr; }
		public bool IsOverRowHdr;
		public int BaseRowHeight;
		public int NewRowHeight;
		public int BaseVScrollBarValue;
		public int MaxHeight;
		public int MinHeight;
	}
}
