using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGColResizeData {
		internal int DeltaScrollPos;
		internal int OldX;
		internal int[] OldWidths;
		internal int VisibleAllowedCount;
		internal int LastRight;
		public iGColResizeData(int[] oldWidths, int p1, object x, int lastRight, int visibleAllowedCount, int minDelta, int maxDelta, int colBoundsLeft, int colBoundsWidth) { }
		internal int ColsWidth;
		internal int MinWidth;
		internal int MaxWidth;
	}
}
