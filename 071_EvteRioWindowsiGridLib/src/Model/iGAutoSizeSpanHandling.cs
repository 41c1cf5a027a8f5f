/*
 * Three single-bit options for span handling; no member has the value zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGAutoSizeSpanHandling {
		Ignore = 0x1,
		IgnoreSpan = 0x2,
		SizeRootUsingSpan = 0x4,
	}
}
