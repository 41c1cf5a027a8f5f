using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGContentAlignment {
		MiddleLeft = 0x1,
		MiddleCenter = 0x2,
		MiddleRight = 0x4,
		NotSet = 0,
	}
}
