using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public enum iGLayoutFlags {
		AllowRowSizing,
		AllowRowCellBorders,
		ShadowTopLeft,
		ShadowRightBottom,
		ShowRowHdrToolTips,
		ShowColRowCorner,
		NoBoldForGroups,
		UseColPositions,
		UseColVisibility,
		UseRowHeights,
		UseRowVisibility,
	}
}
