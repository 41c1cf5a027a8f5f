using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The mouse-button state of the grid's mouse data.</summary>
	public static class iGMouseState {
		public const iGControlState MouseDown = iGControlState.Pressed;
	}
}
