using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The settings shared by cell, header and footer styles. Every setting starts not set (NotSet, Empty,
	/// null), so the grid takes it from the next style (cell, row, column) or its own default.
	/// </summary>
	public class iGStyleBase {
		public bool fNotSetTextAlignment;
		public System.Drawing.StringAlignment fTextHAlign;
		public System.Drawing.StringAlignment fTextVAlign;
		public iGStringFormatFlags TextFormatFlags;
		public iGStringTrimming TextTrimming;
		public Color BackColor;
		public Color ForeColor;
		public System.Drawing.Font Font;
		public string FormatString;
		public System.IFormatProvider FormatProvider;
		public iGContentAlignment TextAlign;
		public iGIndent ContentIndent = iGIndent.NotSet;
		public static readonly iGIndent cSuperIndent = new iGIndent(2, 1, 2, 1);
		public iGTextPosToImage TextPosToImage;
		public iGContentAlignment ImageAlign;
		public iGCellDrawType DrawType;
		public iGCustomDrawFlags CustomDrawFlags;
		public iGCellDrawTypeFlags DrawTypeFlags;
		public iGCellDrawFlags DrawFlags;
		public IiGDropDownControl fDropDownControl;
		public System.Windows.Forms.ImageList ImageList { get { return fImageList; } set { fImageList = value; } }
		public System.Windows.Forms.ImageList fImageList;
	}
}
