// Stands in for the shell common file dialog's custom controls (check box, radio button list, group box, label),
// shown in the stand-in dialog's control strip as WinForms controls.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
    public abstract class CommonFileDialogControl
    {
        protected CommonFileDialogControl(string text)
        {
            Text = text;
            Enabled = true;
            Visible = true;
        }

        public string Text { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        internal abstract Control CreateControl();

        internal virtual void ReadBack()
        {
        }
    }

    public class CommonFileDialogControlCollection<T> : Collection<T> where T : class
    {
    }

    public class CommonFileDialogCheckBox : CommonFileDialogControl
    {
        private CheckBox m_box;

        public CommonFileDialogCheckBox(string text) : base(text)
        {
        }

        public CommonFileDialogCheckBox(string text, bool isChecked) : base(text)
        {
            IsChecked = isChecked;
        }

        public bool IsChecked { get; set; }

        internal override Control CreateControl()
        {
            m_box = new CheckBox { Text = Text, Checked = IsChecked, Enabled = Enabled, AutoSize = true, Name = "checkBox" + Text };
            return m_box;
        }

        internal override void ReadBack()
        {
            IsChecked = m_box.Checked;
        }
    }

    public class CommonFileDialogLabel : CommonFileDialogControl
    {
        private Label m_label;

        public CommonFileDialogLabel(string text) : base(text)
        {
        }

        public new string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (m_label != null)
                {
                    m_label.Text = value;
                }
            }
        }

        internal override Control CreateControl()
        {
            m_label = new Label { Text = Text, AutoSize = true };
            return m_label;
        }
    }

    public class CommonFileDialogRadioButtonListItem
    {
        public CommonFileDialogRadioButtonListItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public class CommonFileDialogRadioButtonList : CommonFileDialogControl
    {
        private readonly Collection<CommonFileDialogRadioButtonListItem> m_items = new Collection<CommonFileDialogRadioButtonListItem>();
        private RadioButton[] m_buttons;

        public CommonFileDialogRadioButtonList() : base(null)
        {
            SelectedIndex = -1;
        }

        public Collection<CommonFileDialogRadioButtonListItem> Items
        {
            get { return m_items; }
        }

        public int SelectedIndex { get; set; }

        internal override Control CreateControl()
        {
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Enabled = Enabled };
            m_buttons = new RadioButton[m_items.Count];
            for (int i = 0; i < m_items.Count; i++)
            {
                m_buttons[i] = new RadioButton { Text = m_items[i].Text, Checked = i == SelectedIndex, AutoSize = true };
                panel.Controls.Add(m_buttons[i]);
            }
            return panel;
        }

        internal override void ReadBack()
        {
            for (int i = 0; i < m_buttons.Length; i++)
            {
                if (m_buttons[i].Checked)
                {
                    SelectedIndex = i;
                }
            }
        }
    }

    public class CommonFileDialogGroupBox : CommonFileDialogControl
    {
        private readonly Collection<CommonFileDialogControl> m_items = new Collection<CommonFileDialogControl>();

        public CommonFileDialogGroupBox(string text) : base(text)
        {
        }

        public Collection<CommonFileDialogControl> Items
        {
            get { return m_items; }
        }

        internal override Control CreateControl()
        {
            var box = new GroupBox { Text = Text, AutoSize = true, Enabled = Enabled };
            // placed, not docked: a docked panel makes an auto-sized group box grow under Mono
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Location = new System.Drawing.Point(3, 16) };
            foreach (CommonFileDialogControl item in m_items)
            {
                panel.Controls.Add(item.CreateControl());
            }
            box.Controls.Add(panel);
            return box;
        }

        internal override void ReadBack()
        {
            foreach (CommonFileDialogControl item in m_items)
            {
                item.ReadBack();
            }
        }
    }
}
