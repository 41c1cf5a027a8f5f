/*
 * Flags to show the text, the image, both (3), or NotSet (0).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGCellDrawFlags {
		NotSet = 0,
		DisplayText = 0x1,
		DisplayImage = 0x2,
	}
}
