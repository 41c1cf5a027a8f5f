/*
 * Holds the default pen styles for grid lines and keeps a reference to its owning grid. Both
 * defaults are one pixel wide and solid; only their system colors differ.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The grid line settings of an iGrid (GridLines).</summary>
	public class iGGridLines {
		public static readonly iGPenStyle cDefaultGridLineStyle = new iGPenStyle(SystemColors.Control, 1, DashStyle.Solid);
		public static readonly iGPenStyle cDefaultFrozenAreaGridLineStyle = new iGPenStyle(SystemColors.ControlDark, 1, DashStyle.Solid);
		private readonly iGrid fGrid;
		public iGGridLines(iGrid grid) { fGrid = grid; }
	}
}
