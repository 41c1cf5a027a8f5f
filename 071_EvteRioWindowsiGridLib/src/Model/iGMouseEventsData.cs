using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGMouseEventsData {
		internal static iGMouseEventsData Empty;
		internal int ColOrder;
		internal int RowIndex;
		internal iGElemControl ElemControl;
		internal bool MouseDownOnTheCurCell;
		internal iGMouseArea Area;
		internal Rectangle CellBounds;
		internal bool IsHeaderExtraCell;
		internal bool IsHeaderRowHdr;
		internal object Tag;
		internal bool IsEmpty;
		internal iGControlState State;
		internal System.Windows.Forms.MouseButtons MouseButton;
		public iGMouseEventsData(int x, int y, System.Windows.Forms.MouseButtons button, object none, int p4, int p5, int p6, int p7, object pressed, System.Drawing.Rectangle empty, bool p10, int p11, object none12, System.Drawing.Rectangle empty13, iGAutoScrollData p14) { }
		internal Point MousePos;
		public iGMouseEventsData(int x, int y, System.Windows.Forms.MouseButtons button, object rowHdr, int rowIndex, int p5, int p6, int p7, iGControlState rhState, System.Drawing.Rectangle p9, bool p10, int p11, object none, System.Drawing.Rectangle empty, object p14) { }
		internal Point MouseDownMousePos;
		public iGMouseEventsData(int x, int y, System.Windows.Forms.MouseButtons button, object rowResize, int index, int p5, int p6, int p7, iGControlState rsState, System.Drawing.Rectangle p9, bool p10, int p11, object none, System.Drawing.Rectangle empty, iGResizeRowData p14) { }
		internal Rectangle ElemControlBounds;
		public iGMouseEventsData(int x, int y, System.Windows.Forms.MouseButtons button, object footer, int cellRowIdx, int cellRowSpan, int cellColOrder, int cellColCount, object normal, System.Drawing.Rectangle cellBounds, bool p10, int p11, object none, System.Drawing.Rectangle empty, object p14) { }
		internal bool IsFooterRowHdr;
		internal static iGMouseEventsData CreateFooterRowHdrData(int footerRowCount, System.Drawing.Rectangle ooterRowHeaderBounds, System.Drawing.Point p2) { throw new NotImplementedException(); }
		internal bool IsFooterExtraCell;
		internal static iGMouseEventsData CreateFooterExtraCellData(int footerRowCount, void p1, System.Drawing.Point p2) { throw new NotImplementedException(); }
		public iGMouseEventsData(int x, int y, System.Windows.Forms.MouseButtons button, object header, int cellRowIdx, int rowSpan, int cellColOrder, int colSpan, object hot, System.Drawing.Rectangle cellBounds, bool groupBoxCell, int draggedColHdrOrd, iGElemControl elemControlUnderMouse, System.Drawing.Rectangle elemControlBounds, object p14) { }
		internal bool HeaderGroupBox;
		internal static iGMouseEventsData CreateHeaderExtraCellData(int headerRowCount, object hot, System.Drawing.Rectangle headerExtraCellBounds, System.Drawing.Point p3) { throw new NotImplementedException(); }
		internal static iGMouseEventsData CreateHeaderRowHdrData(int headerRowCount, object p1, System.Drawing.Rectangle rowHdrBounds, System.Drawing.Point p3) { throw new NotImplementedException(); }
		internal bool MouseDownOnAColHdr;
		internal int ColCount;
		public iGMouseEventsData(int x, int y, System.Windows.Forms.MouseButtons button, object pressedSelection, int startRowIndex, int p5, int startColOrder, int p7, object pressed, System.Drawing.Rectangle p9, bool p10, int p11, object none, System.Drawing.Rectangle empty, iGSelectCellsData tag) { }
		public iGMouseEventsData(int x, int y, System.Windows.Forms.MouseButtons button, object cells, int newRowIndex, int p5, int newColOrder, int p7, object p8, System.Drawing.Rectangle newCellBounds, bool p10, int p11, iGElemControl newElemControl, System.Drawing.Rectangle newElemControlBounds) { }
	}
}
