/*
 * Flags enum of edit commit conditions; each member is its own bit, so values can be combined with
 * |.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGCommitEditCondition {
		Always = 0x1,
		TextEdited = 0x2,
		TextChanged = 0x4,
		ValueChanged = 0x8,
		Never = 0x10,
	}
}
