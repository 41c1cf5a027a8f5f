/*
 * Three-state boolean: True is 1, False is 2, and NotSet is 0, the default value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGBool {
		True = 0x1,
		False = 0x2,
		NotSet = 0,
	}
}
