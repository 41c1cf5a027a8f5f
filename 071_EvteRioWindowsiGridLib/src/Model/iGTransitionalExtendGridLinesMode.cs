/*
 * Combinable flags naming where grid lines are extended: None, ColSection, RowSection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGTransitionalExtendGridLinesMode {
		None = 0,
		ColSection = 0x1,
		RowSection = 0x2,
	}
}
