/*
 * Flags choosing header, cells, or both (HeaderAndCells equals 3).
 */
using System;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGAutoWidthColMode {
		Header = 0x1,
		Cells = 0x2,
		HeaderAndCells = Header | Cells,
	}
}
