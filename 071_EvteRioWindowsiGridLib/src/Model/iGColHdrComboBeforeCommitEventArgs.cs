/*
 * Event data before a header combo commit: the cell position and the proposed value, image index
 * and drop-down item. The constructor leaves Result at its enum default until a handler sets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrComboBeforeCommitEventArgs : EventArgs {
		public iGColHdrComboBeforeCommitEventArgs(int rowIndex, int colIndex, object newValue, int newImageIndex, object newDropDownControlItem) { RowIndex = rowIndex; ColIndex = colIndex; NewValue = newValue; NewImageIndex = newImageIndex; NewDropDownControlItem = newDropDownControlItem; }
		public iGEditResult Result { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public object NewValue { get; set; }
		public int NewImageIndex { get; set; }
		public object NewDropDownControlItem { get; set; }
	}
}
