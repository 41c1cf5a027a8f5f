/*
 * Holds the state of a column resize in progress: the widths before it began, the start X, the
 * scroll change and the width limits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGColResizeData {
		public int DeltaScrollPos;
		public int OldX;
		public int[] OldWidths;
		public int VisibleAllowedCount;
		public int LastRight;
		/// <summary>
		/// Starting from default assigns every field. x must be a boxed int or the cast throws, and
		/// minDelta and maxDelta land in MinWidth and MaxWidth.
		/// </summary>
		public iGColResizeData(int[] oldWidths, int deltaScrollPos, object x, int lastRight, int visibleAllowedCount, int minDelta, int maxDelta, int colBoundsLeft, int colBoundsWidth) { this = default; OldWidths = oldWidths; DeltaScrollPos = deltaScrollPos; OldX = (int)x; LastRight = lastRight; VisibleAllowedCount = visibleAllowedCount; MinWidth = minDelta; MaxWidth = maxDelta; ColsWidth = colBoundsWidth; }
		public int ColsWidth;
		public int MinWidth;
		public int MaxWidth;
	}
}
