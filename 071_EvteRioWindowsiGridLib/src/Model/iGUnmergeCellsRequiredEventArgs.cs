/*
 * Event data for a required unmerge of cells: whether the cells were unmerged, the reason and the
 * column index. The constructor sets all three, and each stays settable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGUnmergeCellsRequiredEventArgs : EventArgs {
		public iGUnmergeCellsRequiredEventArgs(bool cellsUnmerged, iGUnmergeCellsRequiredReason reason, int colIndex) { CellsUnmerged = cellsUnmerged; Reason = reason; ColIndex = colIndex; }
		public bool CellsUnmerged { get; set; }
		public iGUnmergeCellsRequiredReason Reason { get; set; }
		public int ColIndex { get; set; }
	}
}
