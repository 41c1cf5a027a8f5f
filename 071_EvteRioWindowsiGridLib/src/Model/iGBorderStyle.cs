/*
 * Border styles; Etched has no explicit value, so it becomes 5, one past Flat.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGBorderStyle {
		System = 0x1,
		Standard = 0x2,
		Flat = 0x4,
		Etched,
	}
}
