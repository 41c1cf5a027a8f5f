/*
 * Exposes default footer colors and a separating-line pen style as static values, and forwards
 * Visible to a field on the owning grid.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The footer settings of an iGrid (Footer).</summary>
	public class iGFooter {
		public static readonly Color cDefaultBackColor = SystemColors.Control;
		public static readonly Color cDefaultForeColor = SystemColors.ControlText;
		public static readonly iGPenStyle cDefaultSeparatingLine = new iGPenStyle(SystemColors.ControlDark, 1, DashStyle.Solid);
		private readonly iGrid fGrid;
		public iGFooter(iGrid grid) { fGrid = grid; }
		/// <summary>
		/// Setting Visible invalidates the whole grid so that it repaints, even when the value has
		/// not changed.
		/// </summary>
		public bool Visible { get { return fGrid.fFooterVisible; } set { fGrid.fFooterVisible = value; fGrid.Invalidate(); } }
	}
}
