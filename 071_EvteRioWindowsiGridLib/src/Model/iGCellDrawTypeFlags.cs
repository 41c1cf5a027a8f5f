/*
 * Single-bit draw type options that combine freely; NotSet is 0, while None is a separate high
 * bit, 0x8000.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGCellDrawTypeFlags {
		ThreeState = 0x1,
		MultilineEdit = 0x2,
		Password = 0x4,
		ComboPreferValue = 0x8,
		None = 0x8000,
		NoTextEdit = 0x10,
		NotSet = 0,
		HasEllipsisButton = 0x20,
		HideComboButton = 0x40,
		CheckThreeState = 0x80,
	}
}
