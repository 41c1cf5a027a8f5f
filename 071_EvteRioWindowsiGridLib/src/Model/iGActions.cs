/*
 * Navigation, selection and expand or collapse actions as a Flags enum; GoNextRow through
 * CollapseAll each use a distinct single bit, so those members combine with bitwise OR.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGActions {
		GoNextRow = 0x1,
		GoNextCol = 0x2,
		GoNextPage = 0x4,
		GoPrevRow = 0x8,
		GoPrevCol = 0x10,
		GoPrevPage = 0x20,
		GoFirstRow = 0x40,
		GoFirstCol = 0x80,
		GoLastRow = 0x100,
		GoLastCol = 0x200,
		GoFirstCell = 0x400,
		GoLastCell = 0x800,
		SelectAllCells = 0x1000,
		DeselectAllCells = 0x2000,
		SelectAllRows = 0x4000,
		DeselectAllRows = 0x8000,
		ExpandAll = 0x10000,
		CollapseAll = 0x20000,
		SelectColAll,
		CleanupSelections,
	}
}
