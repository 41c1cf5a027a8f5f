using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellEditorBase {
		public System.Windows.Forms.Control EditControl;
		public bool PassValueAsText;
		public int MaxInputLength;
		public System.Windows.Forms.HorizontalAlignment TextAlign;
		public System.Drawing.StringAlignment LineAlign;
		public bool WordWrap;
		public bool Multiline;
		public char PasswordChar;
		public System.Windows.Forms.RightToLeft RightToLeft;
		public void SetTextRenderingHint(System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
		public void SetBounds(System.Drawing.Rectangle editBounds, System.Drawing.Rectangle r) { throw new NotImplementedException(); }
		public object Value;
		public int SelectionStart;
		public int SelectionLength;
		public string SelectedText;
	}
}
