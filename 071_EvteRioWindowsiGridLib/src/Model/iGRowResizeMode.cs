/*
 * Flag set with None as zero and three single-bit values (1, 2, 4) that combine by OR.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGRowResizeMode {
		RowHdr = 0x1,
		None = 0,
		RowHdrAndFrozenCols = 0x2,
		RowHdrAndAllCols = 0x4,
	}
}
