/*
 * Flag set with None as zero and One, MultiSimple and MultiExtended as single bits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGSelectionMode {
		One = 0x1,
		MultiSimple = 0x2,
		MultiExtended = 0x4,
		None = 0,
	}
}
