/*
 * Flag set naming three row visibility properties as single bits 1, 2 and 4.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGRowVisibilityProperties {
		Visible = 0x1,
		VisibleFiltered = 0x2,
		VisibleParentExpanded = 0x4,
	}
}
