using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Cell options of a style (TypeFlags); the drawing code reads them as iGCellDrawTypeFlags, which have the same values.</summary>
	[Flags]
	public enum iGCellTypeFlags {
		NotSet = 0,
		DropDownControlEditOnly = iGCellDrawTypeFlags.NoTextEdit,
		ShowEllipsis = iGCellDrawTypeFlags.HasEllipsisButton,
		FitStyle = 0x100,
	}
}
