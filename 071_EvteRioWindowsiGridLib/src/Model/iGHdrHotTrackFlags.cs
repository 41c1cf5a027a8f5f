/*
 * Flag bits naming the header item parts used in hot tracking, combinable, so Text | Icon is 9.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGHdrHotTrackFlags {
		Text = 0x1,
		Background = 0x2,
		SortInfo = 0x4,
		Icon = 0x8,
	}
}
