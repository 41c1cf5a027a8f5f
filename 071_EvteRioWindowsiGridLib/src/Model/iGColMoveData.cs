using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColMoveData {
		internal Bitmap ColHdrBitmap;
		internal int AutoScrollDX;
		internal System.Drawing.Bitmap HeaderBitmap;
		internal int ColHdrBitmapYDelta;
		internal bool CanBeGrouped;
		internal bool MoveToGroupBox;
		internal int MoveToOrderOrGroupIndex;
		internal bool CanPlaceTo;
		internal int RealColOrder;
		internal int RealColCount;
		internal bool[] Rows;
		internal int StartOrder;
		internal int EndOrder;
		public iGColMoveData(System.Drawing.Bitmap headerBitmap, System.Drawing.Bitmap colHdrBitmap, int colHdrBitmapYDelta, int startIndex, int endIndex, bool[] rows, bool canBeGrouped, int realColOrder, int realColCount, int p9) { }
	}
}
