/*
 * Single-bit flags for left, up, down and right, which combine; None is zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGAutoScrollMoveDirection {
		None = 0,
		Left = 0x1,
		Up = 0x2,
		Down = 0x4,
		Right = 0x8,
	}
}
