/*
 * Flag bits that choose which grid lines are drawn; Both combines the two bits, giving 3.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGGridLinesMode {
		None = 0,
		Vertical = 0x1,
		Horizontal = 0x2,
		Both = Vertical | Horizontal,
	}
}
