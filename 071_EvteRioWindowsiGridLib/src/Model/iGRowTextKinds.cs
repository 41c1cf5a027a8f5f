/*
 * Flag set of two single-bit values; All is their OR, 0x3.
 */
using System;

namespace EvteRio.Windows.iGridLib {
	[Flags]
	public enum iGRowTextKinds {
		GroupRow = 0x1,
		RowTextCell = 0x2,
		All = GroupRow | RowTextCell,
	}
}
