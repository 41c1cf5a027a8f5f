/*
 * Single-bit flags for column, row, contents and theme changes; None, at zero, means that no flag
 * is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGAutoHeightEvents {
		OnAddCol = 0x1,
		OnContentsChange = 0x2,
		OnThemeChange = 0x4,
		OnRemoveRow = 0x8,
		OnResizeCol = 0x10,
		None = 0,
		OnShowCol = 0x20,
		OnHideCol = 0x40,
		OnRemoveCol = 0x80,
	}
}
