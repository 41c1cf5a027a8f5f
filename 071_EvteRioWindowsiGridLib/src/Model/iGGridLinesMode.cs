using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGGridLinesMode {
		Both = 0x1,
		Vertical = 0x2,
		Horizontal = 0x4,
	}
}
