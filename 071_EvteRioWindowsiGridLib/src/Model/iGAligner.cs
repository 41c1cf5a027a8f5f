using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAligner {
		internal static iGIndent RtlTranslateIndent(iGIndent contentIndent) { throw new NotImplementedException(); }
		internal static void AdjustImageLocation(ref int imageX, ref int imageY, int width, int height, int width4, int height5, System.Drawing.ContentAlignment align, object zero, bool rightToLeft) { throw new NotImplementedException(); }
		internal static void AdjustImageLocation(ref int imageX, ref int imageY, int width, int height, int imageWidth, int imageHeight, System.Drawing.ContentAlignment imageAlign, iGIndent p7, bool rightToLeftLayout) { throw new NotImplementedException(); }
		internal static System.Drawing.ContentAlignment RtlTranslateContentAlignment(System.Drawing.ContentAlignment imageAlign) { throw new NotImplementedException(); }
	}
}
