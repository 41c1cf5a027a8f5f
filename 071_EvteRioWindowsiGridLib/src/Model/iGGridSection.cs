/*
 * Flag bits naming the grid sections, which can be combined, so Cells | Footer is 5.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGGridSection {
		Cells = 0x1,
		Header = 0x2,
		Footer = 0x4,
	}
}
