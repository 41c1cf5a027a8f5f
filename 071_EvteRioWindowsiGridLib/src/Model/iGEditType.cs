using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGEditType {
		DropDownEdit = 0x1,
		CheckEdit = 0x2,
		TextEdit = 0x4,
		TextBox = 0x8,
		Text = 0x10,
		Default = 0x20,
		Custom = 0x40,
	}
}
