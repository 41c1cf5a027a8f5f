/*
 * Cell editor for the iGrid library that wraps one borderless WinForms TextBox. The grid gets that
 * box through EditControl, and the value, alignment, selection and bounds overrides all read or
 * write it directly.
 */
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;

namespace BrilaTro.Grid {
    internal class MyCellTextEditor : iGCellEditorBase {
        public override Control EditControl { get { return _textBox; } }

        public override object Value {
            get { return TextBox.Text; }
            // string.Format turns a null value into an empty string and other objects into their
            // ToString text. The getter always hands back the box's string, not the value's
            // original type.
            set { TextBox.Text = string.Format("{0}", value); }
        }

        public override HorizontalAlignment TextAlign {
            get { return _textBox.TextAlign; }
            set { _textBox.TextAlign = value; }
        }

        /// <summary>
        /// Only suggestedBounds is applied; textBounds is ignored.
        /// </summary>
        public override void SetBounds(Rectangle textBounds, Rectangle suggestedBounds) {
            _textBox.Bounds = suggestedBounds;
        }

        public override string SelectedText {
            get { return _textBox.SelectedText; }
            set { _textBox.SelectedText = value; }
        }

        public override int SelectionStart {
            get { return _textBox.SelectionStart; }
            set { _textBox.SelectionStart = value; }
        }

        public override int SelectionLength {
            get { return _textBox.SelectionLength; }
            set { _textBox.SelectionLength = value; }
        }

        public TextBox TextBox => _textBox;

        private readonly TextBox _textBox = new TextBox() { BorderStyle = BorderStyle.None };
    }
}
