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
		object ImageList { get; set; }
		void GetDropDownControl(iGrid p0, System.Drawing.Font ont, System.Type p2);
		object CommitOnHide { get; set; }
		object SelectedItem { get; set; }
		bool HideColHdrDropDown { get; set; }
	}
}
