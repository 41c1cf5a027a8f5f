using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellEditorBase {
		internal System.Windows.Forms.Control EditControl;
		internal bool PassValueAsText;
		internal int MaxInputLength;
		internal System.Windows.Forms.HorizontalAlignment TextAlign;
		internal System.Drawing.StringAlignment LineAlign;
		internal bool WordWrap;
		internal bool Multiline;
		internal char PasswordChar;
		internal System.Windows.Forms.RightToLeft RightToLeft;
		internal void SetTextRenderingHint(System.Drawing.Text.TextRenderingHint textRenderingHint) { throw new NotImplementedException(); }
		internal void SetBounds(System.Drawing.Rectangle editBounds, System.Drawing.Rectangle r) { throw new NotImplementedException(); }
		internal object Value;
		internal int SelectionStart;
		internal int SelectionLength;
		internal string SelectedText;
	}
}
