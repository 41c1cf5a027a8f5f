/*
 * Declares a cell drop-down list: the grid obtains its control, maps items to and from text and
 * values, reads item images from ImageList, and gets or sets the selected item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public interface IiGDropDownControl {
		bool AutoSubstitution { get; }
		object GetItemByText(string newText);
		object GetItemByValue(object value, bool firstByText);
		int GetItemImageIndex(object item);
		object GetItemValue(object item);
		ImageList ImageList { get; }
		Control GetDropDownControl(iGrid grid, System.Drawing.Font font, System.Type interfaceType);
		bool CommitOnHide { get; }
		object SelectedItem { get; set; }
		bool HideColHdrDropDown { get; }
	}
}
