using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public enum iGActions {
		GoNextRow,
		GoNextCol,
		GoNextPage,
		GoPrevRow,
		GoPrevCol,
		GoPrevPage,
		GoFirstRow,
		GoFirstCol,
		GoLastRow,
		GoLastCol,
		GoFirstCell,
		GoLastCell,
		SelectAllCells,
		DeselectAllCells,
		SelectAllRows,
		DeselectAllRows,
		ExpandAll,
		CollapseAll,
	}
}
