using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGDropDownManager {
		public iGDropDownManager(iGrid p0) { }
		internal void Dispose() { throw new NotImplementedException(); }
		internal void AdjustSizeAndLocation(iGrid p0, System.Drawing.Rectangle p1) { throw new NotImplementedException(); }
		internal event EventHandler<AfterDropDownHideEventArgs> AfterDropDownHide;
		internal event EventHandler BeforeDropDownShow;
		internal void ShowDropDown(System.Drawing.Rectangle p0, IiGDropDownControl dropDownControl, object dropDownControl2, bool p3, object commitOnHide, System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
		internal bool HideOnDeactivate;
		internal void HideDropDown(bool p0) { throw new NotImplementedException(); }
		internal void ActivateDropDownWindow() { throw new NotImplementedException(); }
		internal bool IsDropDownFormVisible;
		internal void ShowDropDown(System.Drawing.Rectangle p0, IiGAutoCompleteControl autoCompleteControl, object autoCompleteControlControl, bool p3, bool p4, System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
		internal void ShowDropDown(System.Drawing.Rectangle bounds, IiGDropDownControl dropDownControl, System.Windows.Forms.Control dropDownControl2, bool p3, bool p4, System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
	}
}
