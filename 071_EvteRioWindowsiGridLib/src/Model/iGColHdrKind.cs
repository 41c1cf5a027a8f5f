/*
 * Bit flags for header kinds: extra, row header, row text, normal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGColHdrKind {
		Extra = 0x1,
		RowHdr = 0x2,
		RowText = 0x4,
		Normal = 0x8,
	}
}
