/*
 * Carries the top and height of a tree button and of the area it sits in; every property has a
 * setter, so a handler can change them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAdjustTreeButtonLocationEventArgs : EventArgs {
		public iGAdjustTreeButtonLocationEventArgs(int buttonY, int buttonHeight, int placeY, int placeHeight) { ButtonY = buttonY; ButtonHeight = buttonHeight; PlaceY = placeY; PlaceHeight = placeHeight; }
		public int ButtonY { get; set; }
		public int ButtonHeight { get; set; }
		public int PlaceY { get; set; }
		public int PlaceHeight { get; set; }
	}
}
