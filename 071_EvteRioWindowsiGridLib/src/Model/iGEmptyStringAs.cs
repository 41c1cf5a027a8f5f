/*
 * Bit flags where NotSet is the zero value and the other members can be combined.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGEmptyStringAs {
		DBNull = 0x1,
		Null = 0x2,
		Zero = 0x4,
		NotSet = 0,
	}
}
