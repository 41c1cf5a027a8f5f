/*
 * Flags for the row-header mark; None is 0, with no bit set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGRowHdrGlyph {
		Editing = 0x1,
		CurRow = 0x2,
		None = 0,
	}
}
