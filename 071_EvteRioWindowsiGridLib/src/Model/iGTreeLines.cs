using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The tree line settings of an iGrid (TreeLines).</summary>
	public class iGTreeLines {
		public static readonly Color cDefaultColor = SystemColors.ControlDark;
		private readonly iGrid fGrid;
		public iGTreeLines(iGrid grid) { fGrid = grid; }
	}
}
