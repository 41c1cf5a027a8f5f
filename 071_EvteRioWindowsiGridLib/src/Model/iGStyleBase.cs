using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGStyleBase {
		internal bool fNotSetTextAlignment;
		internal System.Drawing.StringAlignment fTextHAlign;
		internal System.Drawing.StringAlignment fTextVAlign;
		internal iGStringFormatFlags TextFormatFlags;
		internal iGStringTrimming TextTrimming;
		internal Color BackColor;
		internal Color ForeColor;
		internal System.Drawing.Font Font;
		internal string FormatString;
		internal System.IFormatProvider FormatProvider;
		internal iGContentAlignment TextAlign;
		internal iGIndent ContentIndent;
		internal static iGIndent cSuperIndent;
		internal iGTextPosToImage TextPosToImage;
		internal iGContentAlignment ImageAlign;
		internal iGCellDrawType DrawType;
		internal iGCustomDrawFlags CustomDrawFlags;
		internal iGCellDrawTypeFlags DrawTypeFlags;
		internal iGCellDrawFlags DrawFlags;
		internal IiGDropDownControl fDropDownControl;
		internal System.Windows.Forms.ImageList ImageList;
		internal System.Windows.Forms.ImageList fImageList;
	}
}
