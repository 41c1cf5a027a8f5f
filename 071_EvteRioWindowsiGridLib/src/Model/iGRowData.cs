using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGRowData {
		internal iGCellStyle CellStyle;
		internal iGRowType Type;
		internal int Level;
		internal bool Visible;
		internal bool VisibleParentExpanded;
		internal bool VisibleFiltered;
		internal iGTreeButtonState TreeButton;
		internal bool Expanded;
		internal int Height;
		internal int NormalCellHeight;
		internal bool Selectable;
		internal string Key;
		internal bool Sortable;
		internal iGGroupInfo GroupInfo;
	}
}
