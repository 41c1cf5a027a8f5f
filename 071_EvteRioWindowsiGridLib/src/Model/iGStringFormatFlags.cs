/*
 * Text direction flags for a style; NotSet and None share the value 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGStringFormatFlags {
		DirectionLeftToRight = 0x1,
		DirectionRightToLeft = 0x2,
		NotSet = 0,
		None = 0,
	}
}
