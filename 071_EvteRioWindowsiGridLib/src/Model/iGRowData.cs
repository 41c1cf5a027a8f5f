/*
 * Value type holding every per-row setting; assignment copies it, so a changed copy must be
 * written back to its storage slot to take effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGRowData {
		public iGCellStyle CellStyle;
		public iGRowType Type;
		public int Level;
		public bool Visible;
		public bool VisibleParentExpanded;
		public bool VisibleFiltered;
		public iGTreeButtonState TreeButton;
		public bool Expanded;
		public int Height;
		public int NormalCellHeight;
		public bool Selectable;
		public string Key;
		public bool Sortable;
		public iGGroupInfo GroupInfo;
		public object Tag;
	}
}
