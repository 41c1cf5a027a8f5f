/*
 * Flags choosing row header, cells, or both (RowHdrAndCells equals 3).
 */
using System;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGAutoHeightRowMode {
		RowHdr = 0x1,
		Cells = 0x2,
		RowHdrAndCells = RowHdr | Cells,
	}
}
