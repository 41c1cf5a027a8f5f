/*
 * Flags for the kind of column summary; the footer update computes all but Custom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGSummaryType {
		None = 0,
		Sum = 0x1,
		Average = 0x2,
		Min = 0x4,
		Max = 0x8,
		Count = 0x10,
		Custom = 0x20,
	}
}
