/*
 * Mutable state for moving a header: its bitmaps and vertical offset, the start and end orders,
 * the involved rows flags, grouping ability and the drop target.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColMoveData {
		public Bitmap ColHdrBitmap;
		public int AutoScrollDX;
		public System.Drawing.Bitmap HeaderBitmap;
		public int ColHdrBitmapYDelta;
		public bool CanBeGrouped;
		public bool MoveToGroupBox;
		public int MoveToOrderOrGroupIndex;
		public bool CanPlaceTo;
		public int RealColOrder;
		public int RealColCount;
		public bool[] Rows;
		public int StartOrder;
		public int EndOrder;
		/// <summary>
		/// startIndex and endIndex are stored as StartOrder and EndOrder. AutoScrollDX,
		/// MoveToGroupBox, MoveToOrderOrGroupIndex and CanPlaceTo keep their defaults of 0 and
		/// false.
		/// </summary>
		public iGColMoveData(System.Drawing.Bitmap headerBitmap, System.Drawing.Bitmap colHdrBitmap, int colHdrBitmapYDelta, int startIndex, int endIndex, bool[] rows, bool canBeGrouped, int realColOrder, int realColCount, int p9) { HeaderBitmap = headerBitmap; ColHdrBitmap = colHdrBitmap; ColHdrBitmapYDelta = colHdrBitmapYDelta; StartOrder = startIndex; EndOrder = endIndex; Rows = rows; CanBeGrouped = canBeGrouped; RealColOrder = realColOrder; RealColCount = realColCount; }
	}
}
