using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public enum iGCellDrawTypeFlags {
		ThreeState,
		MultilineEdit,
		Password,
		ComboPreferValue,
		None,
		NoTextEdit,
		NotSet,
		HasEllipsisButton,
		HideComboButton,
		CheckThreeState,
	}
}
