using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>Lays out the module's small dialogs: a column of rows with a button row below.</summary>
    internal static class DialogLayout
    {
        public const int Margin = 10, RowHeight = 26, Width = 420;

        public static void Begin(Form form, string title)
        {
            form.Text = title ?? string.Empty;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>Adds a label across the dialog at y when text is given; returns the next y.</summary>
        public static int Text(Form form, string text, int y)
        {
            if (string.IsNullOrEmpty(text))
            {
                return y;
            }
            Label label = new Label { Text = text, Location = new Point(Margin, y), Size = new Size(Width - 2 * Margin, 2 * RowHeight - 6) };
            form.Controls.Add(label);
            return y + 2 * RowHeight;
        }

        /// <summary>Adds a left caption and a control beside it; returns the next y.</summary>
        public static int Row(Form form, string caption, Control control, int y)
        {
            Label label = new Label { Text = caption ?? string.Empty, Location = new Point(Margin, y + 3), Size = new Size(140, RowHeight - 6) };
            control.Location = new Point(Margin + 145, y);
            control.Width = Width - 2 * Margin - 145;
            form.Controls.Add(label);
            form.Controls.Add(control);
            return y + RowHeight;
        }

        /// <summary>
        /// Adds one button for each non-empty caption, right-aligned; a click calls onClick with the
        /// 1-based button number. Sizes the form to fit.
        /// </summary>
        public static void Buttons(Form form, string[] captions, int y, Action<int> onClick)
        {
            int x = Width - Margin;
            for (int i = captions.Length - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(captions[i]))
                {
                    continue;
                }
                int number = i + 1;
                Button button = new Button { Text = captions[i], Size = new Size(80, 24) };
                x -= 85;
                button.Location = new Point(x, y + 6);
                button.Click += (s, e) => onClick(number);
                form.Controls.Add(button);
                if (number == 1)
                {
                    form.AcceptButton = button;
                }
            }
            form.ClientSize = new Size(Width, y + 40);
        }
    }
}
