using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public interface IiGDropDownControl {
		bool AutoSubstitution { get; set; }
		object GetItemByText(string newText);
		object GetItemByValue(object newCtrlItem, bool p1);
		int GetItemImageIndex(object item);
		object GetItemValue(object item);
		ImageList ImageList { get; }
		Control GetDropDownControl(iGrid grid, System.Drawing.Font font, System.Type interfaceType);
		object CommitOnHide { get; set; }
		object SelectedItem { get; set; }
		bool HideColHdrDropDown { get; set; }
	}
}
