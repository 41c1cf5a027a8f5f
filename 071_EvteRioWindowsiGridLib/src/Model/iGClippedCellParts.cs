/*
 * Bit flags for a cell's image and text parts; values combine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGClippedCellParts {
		Image = 0x1,
		Text = 0x2,
	}
}
