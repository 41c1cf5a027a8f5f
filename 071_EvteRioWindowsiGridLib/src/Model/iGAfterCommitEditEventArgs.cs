/*
 * Event data for a committed cell edit: the row and column index plus the cell's text, value,
 * image index and drop-down item, both before and after the edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAfterCommitEditEventArgs : EventArgs {
		/// <summary>
		/// Arguments come in two groups of four in the same order, old then new; swapping the
		/// groups when raising the event would report the edit backwards.
		/// </summary>
		public iGAfterCommitEditEventArgs(int rowIndex, int colIndex, string oldText, object oldValue, int oldImageIndex, object oldDropDownControlItem, string newText, object newValue, int newImageIndex, object newDropDownControlItem) { RowIndex = rowIndex; ColIndex = colIndex; OldText = oldText; OldValue = oldValue; OldImageIndex = oldImageIndex; OldDropDownControlItem = oldDropDownControlItem; NewText = newText; NewValue = newValue; NewImageIndex = newImageIndex; NewDropDownControlItem = newDropDownControlItem; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public string OldText { get; set; }
		public object OldValue { get; set; }
		public int OldImageIndex { get; set; }
		public object OldDropDownControlItem { get; set; }
		public string NewText { get; set; }
		public object NewValue { get; set; }
		public int NewImageIndex { get; set; }
		public object NewDropDownControlItem { get; set; }
	}
}
