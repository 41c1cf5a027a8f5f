using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGSearchAsTypeMode {
		Filter = 0x1,
		None = 0,
	}
}
