/*
 * Bit flags naming cell element controls. The values can be combined, and None means no bits are
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGElemControl {
		ComboButton = 0x1,
		None = 0,
		XButton = 0x2,
		EllipsisButton = 0x4,
		CheckBox = 0x8,
		TreeButton = 0x10,
	}
}
