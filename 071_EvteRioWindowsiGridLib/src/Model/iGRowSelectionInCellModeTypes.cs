/*
 * Flag set with None as zero and two single-bit values, MultipleRows and SingleRow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGRowSelectionInCellModeTypes {
		None = 0,
		MultipleRows = 0x1,
		SingleRow = 0x2,
	}
}
