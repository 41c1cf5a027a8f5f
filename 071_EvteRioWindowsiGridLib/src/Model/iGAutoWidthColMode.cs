using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGAutoWidthColMode {
		HeaderAndCells = 0x1,
		Cells = 0x2,
		Header = 0x4,
	}
}
