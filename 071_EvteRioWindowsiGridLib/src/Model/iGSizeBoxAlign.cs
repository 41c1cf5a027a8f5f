/*
 * Flag set of two single-bit alignments, TopLeft and TopRight, with no zero member.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGSizeBoxAlign {
		TopLeft = 0x1,
		TopRight = 0x2,
	}
}
