using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGDropDownManager {
		public iGDropDownManager(iGrid p0) { }
		public void Dispose() { throw new NotImplementedException(); }
		public void AdjustSizeAndLocation(iGrid p0, System.Drawing.Rectangle p1) { throw new NotImplementedException(); }
		public event EventHandler<AfterDropDownHideEventArgs> AfterDropDownHide;
		public event EventHandler BeforeDropDownShow;
		public void ShowDropDown(System.Drawing.Rectangle p0, IiGDropDownControl dropDownControl, object dropDownControl2, bool p3, object commitOnHide, System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
		public bool HideOnDeactivate;
		public void HideDropDown(bool p0) { throw new NotImplementedException(); }
		public void ActivateDropDownWindow() { throw new NotImplementedException(); }
		public bool IsDropDownFormVisible;
		public void ShowDropDown(System.Drawing.Rectangle p0, IiGAutoCompleteControl autoCompleteControl, object autoCompleteControlControl, bool p3, bool p4, System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
		public void ShowDropDown(System.Drawing.Rectangle bounds, IiGDropDownControl dropDownControl, System.Windows.Forms.Control dropDownControl2, bool p3, bool p4, System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
	}
}
