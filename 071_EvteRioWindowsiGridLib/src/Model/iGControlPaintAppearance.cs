/*
 * Flags enum of painter appearances; Style3D is 1, and the next two members take 2 and 3
 * implicitly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGControlPaintAppearance {
		Style3D = 0x1,
		Office2010,
		Office2K3,
	}
}
