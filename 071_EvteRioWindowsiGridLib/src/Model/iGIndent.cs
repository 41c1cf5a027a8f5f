/*
 * A value type for a four-sided indent. NotSet, with every side at -1, marks an indent that was
 * not given, and Zero has every side at 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGIndent {
		public int fLeft;
		public int fRight;
		public int fTop;
		public int fBottom;
		public static readonly iGIndent fNotSetIndent = new iGIndent(-1, -1, -1, -1);
		/// <summary>
		/// The same value as fNotSetIndent, under a public name.
		/// </summary>
		public static readonly iGIndent NotSet = fNotSetIndent;
		public static readonly iGIndent Zero = new iGIndent(0, 0, 0, 0);
		/// <summary>
		/// Arguments run left, top, right, bottom, unlike the field order, so new iGIndent(1, 2, 3,
		/// 4) sets Top to 2 and Right to 3.
		/// </summary>
		public iGIndent(int left, int top, int right, int bottom) { fLeft = left; fTop = top; fRight = right; fBottom = bottom; }
		public int Left { get { return fLeft; } set { fLeft = value; } }
		public int Right { get { return fRight; } set { fRight = value; } }
		public int Top { get { return fTop; } set { fTop = value; } }
		public int Bottom { get { return fBottom; } set { fBottom = value; } }
	}
}
