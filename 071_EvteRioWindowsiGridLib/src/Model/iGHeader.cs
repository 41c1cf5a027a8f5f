using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGHeader {
		internal static System.Drawing.Color cDefaultForeColor;
		internal static System.Drawing.Color cDefaultSortInfoColor;
		internal static System.Windows.Forms.ImageList cDefaultImageList;
		internal static System.Drawing.Color cDefaultHotTrackForeColor;
		internal static System.Drawing.Color cDefaultHotTrackBackColor;
		internal static System.Drawing.Color cDefaultPressedItemBackColor;
		internal static iGPenStyle cDefaultGridLinesStyle;
		internal static iGPenStyle cDefaultSeparatingLine;
		internal static System.Drawing.Font cDefaultFont;
		public iGHeader(iGrid p0) { }
	}
}
