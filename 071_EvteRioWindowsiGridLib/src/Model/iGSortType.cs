using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public enum iGSortType {
		Custom,
		CellFont,
		CellBackColor,
		CellForeColor,
		CellImageIndex,
		CellTextCaseSensitive,
		CellText,
		CellValue,
		CellAuxValue,
		None,
		ByValue,
		ByText,
		ByAuxValue,
		ByImageIndex,
		ByTextNoCase,
		ByForeColor,
		ByBackColor,
		ByFont,
		BySelected,
	}
}
