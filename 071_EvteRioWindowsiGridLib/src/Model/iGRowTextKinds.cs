using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGRowTextKinds {
		All = 0x1,
		GroupRow = 0x2,
		RowTextCell = 0x4,
	}
}
