/*
 * Flag bits for the grid area under the mouse; None is 0, and each of the others is a single bit
 * that may be combined with the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGMouseArea {
		RowHdr = 0x1,
		Header = 0x2,
		Cells = 0x4,
		RowResize = 0x8,
		None = 0,
		Footer = 0x10,
		PressedSelection = 0x20,
	}
}
