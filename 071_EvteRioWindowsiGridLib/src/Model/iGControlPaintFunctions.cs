/*
 * Flags enum with one bit per kind of control a painter can draw; combine them with |.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGControlPaintFunctions {
		SizeBox = 0x1,
		TreeButton = 0x2,
		Header = 0x4,
		ComboButton = 0x8,
		GroupBoxBackground = 0x10,
		EllipsisButton = 0x20,
		CheckBox = 0x40,
	}
}
