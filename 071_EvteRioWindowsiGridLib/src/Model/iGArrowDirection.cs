/*
 * Arrow directions as single-bit flags, so several can combine in one value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGArrowDirection {
		Right = 0x1,
		Left = 0x2,
		Up = 0x4,
		Down = 0x8,
	}
}
