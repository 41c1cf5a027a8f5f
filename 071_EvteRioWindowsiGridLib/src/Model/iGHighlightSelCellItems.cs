/*
 * Selected-cell items to highlight: None, Controls, Images, or both together as 3.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGHighlightSelCellItems {
		None = 0,
		Controls = 0x1,
		Images = 0x2,
	}
}
