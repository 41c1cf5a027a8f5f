using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGRowType {
		AutoGroupRow = 0x1,
		ManualGroupRow = 0x2,
		Normal = 0x4,
		Data = 0x8,
	}
}
