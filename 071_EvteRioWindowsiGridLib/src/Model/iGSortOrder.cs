/*
 * Flag values for a column's sort direction: None, Ascending or Descending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGSortOrder {
		None = 0,
		Ascending = 0x1,
		Descending = 0x2,
	}
}
