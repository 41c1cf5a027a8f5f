/*
 * Text trimming setting of a style, with only NotSet (0) defined.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGStringTrimming {
		NotSet = 0,
	}
}
