using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>What iGLayout.Text saves and restores besides column widths and the sort, and layout options.</summary>
	[Flags]
	public enum iGLayoutFlags {
		None = 0,
		NoBoldForGroups = 0x2,
		UseColPositions = 0x4,
		UseColVisibility = 0x10,
		UseRowHeights = 0x20,
		UseRowVisibility = 0x40,
		AllowRowSizing = 0x100,
		AllowRowCellBorders = 0x200,
		ShadowTopLeft = 0x400,
		ShadowRightBottom = 0x800,
		ShowRowHdrToolTips = 0x1000,
		ShowColRowCorner = 0x2000,
	}
}
