/*
 * Flags enum of control states, one bit each; Hot and HotPressed are separate bits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGControlState {
		Normal = 0x1,
		Disabled = 0x2,
		Pressed = 0x4,
		Hot = 0x8,
		HotPressed = 0x10,
	}
}
