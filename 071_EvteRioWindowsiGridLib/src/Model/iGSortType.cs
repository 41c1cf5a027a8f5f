using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGSortType {
		Custom = 0x1,
		CellFont = 0x2,
		CellBackColor = 0x4,
		CellForeColor = 0x8,
		CellImageIndex = 0x10,
		CellTextCaseSensitive = 0x20,
		CellText = 0x40,
		CellValue = 0x80,
		CellAuxValue = 0x100,
		None = 0,
		ByValue = 0x200,
		ByText = 0x400,
		ByAuxValue = 0x800,
		ByImageIndex = 0x1000,
		ByTextNoCase = 0x2000,
		ByForeColor = 0x4000,
		ByBackColor = 0x8000,
		ByFont = 0x10000,
		BySelected = 0x20000,
	}
}
