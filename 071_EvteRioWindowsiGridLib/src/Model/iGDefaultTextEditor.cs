/*
 * Adapts a hidden, borderless WinForms TextBox to the iGCellEditorBase contract. Each overridden
 * property reads or writes the matching TextBox property, so edit state lives only in the box, and
 * EditControl hands out the box itself. SetBounds places the box within the text area it is given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The grid's own cell editor: a borderless text box over the cell.</summary>
	public class iGDefaultTextEditor : iGCellEditorBase {
		/// <summary>
		/// The box is created hidden, and none of this class's members make it visible.
		/// </summary>
		private readonly TextBox fTextBox = new TextBox { BorderStyle = BorderStyle.None, Visible = false };

		public override Control EditControl { get { return fTextBox; } }
		/// <summary>
		/// Null becomes an empty string and any other value is stored as its ToString text, so
		/// reading Value back yields a string rather than the original object.
		/// </summary>
		public override object Value { get { return fTextBox.Text; } set { fTextBox.Text = value == null ? "" : value.ToString(); } }
		public override HorizontalAlignment TextAlign { get { return fTextBox.TextAlign; } set { fTextBox.TextAlign = value; } }
		public override string SelectedText { get { return fTextBox.SelectedText; } set { fTextBox.SelectedText = value; } }
		public override int SelectionStart { get { return fTextBox.SelectionStart; } set { fTextBox.SelectionStart = value; } }
		public override int SelectionLength { get { return fTextBox.SelectionLength; } set { fTextBox.SelectionLength = value; } }
		public override bool Multiline { get { return fTextBox.Multiline; } set { fTextBox.Multiline = value; } }
		public override bool WordWrap { get { return fTextBox.WordWrap; } set { fTextBox.WordWrap = value; } }
		/// <summary>
		/// A limit of zero or below is replaced by 32767, so setting 0 leaves MaxLength at 32767.
		/// </summary>
		public override int MaxInputLength { get { return fTextBox.MaxLength; } set { fTextBox.MaxLength = value > 0 ? value : 32767; } }
		public override char PasswordChar { get { return fTextBox.PasswordChar; } set { fTextBox.PasswordChar = value; } }
		public override RightToLeft RightToLeft { get { return fTextBox.RightToLeft; } set { fTextBox.RightToLeft = value; } }

		/// <summary>The box takes the text area, vertically centred when it is single-line.</summary>
		public override void SetBounds(Rectangle textBounds, Rectangle suggestedBounds) {
			if (fTextBox.Multiline) { fTextBox.Bounds = textBounds; return; }
			int h = fTextBox.PreferredHeight;
			// For example, a text area at Y 10 with height 30 and a preferred height of 20 gives a
			// top of 10+(30-20)/2=15 and a height of 20. If the area is only 12 high, the offset
			// clamps to 0 and the height shrinks to 12.
			fTextBox.Bounds = new Rectangle(textBounds.X, textBounds.Y + Math.Max(0, (textBounds.Height - h) / 2), textBounds.Width, Math.Min(h, textBounds.Height));
		}
	}
}
