/*
 * Carries a column order change to its handlers. The constructor fills SrcOrder, DstOrder and
 * Count, and every property stays writable afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColOrderChangedEventArgs : EventArgs {
		public iGColOrderChangedEventArgs(int srcOrder, int dstOrder, int count) { SrcOrder = srcOrder; DstOrder = dstOrder; Count = count; }
		public int SrcOrder { get; set; }
		public int DstOrder { get; set; }
		public int Count { get; set; }
	}
}
