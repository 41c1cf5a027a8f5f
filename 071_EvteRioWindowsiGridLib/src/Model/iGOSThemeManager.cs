/*
 * Holds two static pens, in the ControlDark and Window system colors, created once when the class
 * initializes and shared by every user of the class.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The pens of the themed border.</summary>
	public static class iGOSThemeManager {
		public static readonly Pen BorderPenOuter = new Pen(SystemColors.ControlDark);
		public static readonly Pen BorderPenInner = new Pen(SystemColors.Window);
	}
}
