/*
 * Flags enum for custom drawing. NotSet is 0, while None is its own bit, 4, so the two differ.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGCustomDrawFlags {
		Background = 0x1,
		Foreground = 0x2,
		NotSet = 0,
		None = 0x4,
	}
}
