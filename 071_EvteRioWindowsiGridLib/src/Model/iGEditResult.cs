using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGEditResult {
		Commit = 0x1,
		Proceed = 0x2,
		Cancel = 0x4,
	}
}
