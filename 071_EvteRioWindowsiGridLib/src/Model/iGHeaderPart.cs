/*
 * Flag bits naming the parts of a header item: the X button, the two sort marks, the item's right
 * part and the item itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGHeaderPart {
		XButton = 0x1,
		SortAsc = 0x2,
		SortDesc = 0x4,
		ItemRight = 0x8,
		Item = 0x10,
	}
}
