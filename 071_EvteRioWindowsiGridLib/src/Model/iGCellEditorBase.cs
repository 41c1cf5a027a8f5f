using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// A cell text editor: the control the grid shows over the cell being edited, with its value, text
	/// alignment and selection. The grid sets the remaining settings (multiline, word wrap, password
	/// char ...) from the cell's style; an editor uses those it can.
	/// </summary>
	public abstract class iGCellEditorBase {
		public abstract Control EditControl { get; }
		public abstract object Value { get; set; }
		public abstract HorizontalAlignment TextAlign { get; set; }
		public abstract string SelectedText { get; set; }
		public abstract int SelectionStart { get; set; }
		public abstract int SelectionLength { get; set; }
		/// <summary>Places the editor: textBounds is the cell's text area, suggestedBounds the whole cell.</summary>
		public abstract void SetBounds(Rectangle textBounds, Rectangle suggestedBounds);

		public virtual bool PassValueAsText { get; set; } = true;
		public virtual int MaxInputLength { get; set; }
		public virtual StringAlignment LineAlign { get; set; }
		public virtual bool WordWrap { get; set; }
		public virtual bool Multiline { get; set; }
		public virtual char PasswordChar { get; set; }
		public virtual RightToLeft RightToLeft { get; set; }
		public virtual void SetTextRenderingHint(TextRenderingHint textRenderingHint) { }
	}
}
