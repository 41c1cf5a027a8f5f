/*
 * Bit flags for column kinds: row text, auxiliary, above row text, normal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGColDisposition {
		RowText = 0x1,
		Auxiliary = 0x2,
		AboveRowText = 0x4,
		Normal = 0x8,
	}
}
