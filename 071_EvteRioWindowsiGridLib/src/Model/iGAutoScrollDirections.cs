/*
 * Flags for vertical and horizontal scrolling; both together give 3, and None is 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGAutoScrollDirections {
		None = 0,
		Vertical = 0x1,
		Horizontal = 0x2,
	}
}
