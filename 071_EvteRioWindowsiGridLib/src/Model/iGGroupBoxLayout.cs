/*
 * Flag bits for the group box layout; Steps and Columns may be combined into 3.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGGroupBoxLayout {
		Steps = 0x1,
		Columns = 0x2,
	}
}
