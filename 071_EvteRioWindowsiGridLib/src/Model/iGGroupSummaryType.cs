using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The group summary of a column; None is no summary.</summary>
	public static class iGGroupSummaryType {
		public const iGSummaryType None = iGSummaryType.None;
	}
}
