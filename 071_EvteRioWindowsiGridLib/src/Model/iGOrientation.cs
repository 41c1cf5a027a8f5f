/*
 * Flag values for vertical, horizontal, or both combined with bitwise or.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGOrientation {
		Vertical = 0x1,
		Horizontal = 0x2,
	}
}
