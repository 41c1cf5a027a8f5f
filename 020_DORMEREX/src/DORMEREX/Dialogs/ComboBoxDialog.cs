using System.Collections.Generic;
using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>COMBOBOX: pick one of a list; Confirmed, SelectedIndex and SelectedString after closing.</summary>
    internal class ComboBoxDialog : Form
    {
        private readonly ComboBox m_combo;

        public ComboBoxDialog(List<string> items, string title, string prompt, bool bDropDownList, int defaultIndex)
        {
            DialogLayout.Begin(this, title);
            m_combo = new ComboBox { DropDownStyle = bDropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
            m_combo.Items.AddRange(items.ToArray());
            if (defaultIndex >= 0 && defaultIndex < items.Count)
            {
                m_combo.SelectedIndex = defaultIndex;
            }
            int y = DialogLayout.Row(this, prompt, m_combo, DialogLayout.Margin);
            DialogLayout.Buttons(this, new[] { "OK", "Cancel" }, y, button =>
            {
                Confirmed = button == 1;
                DialogResult = Confirmed ? DialogResult.OK : DialogResult.Cancel;
            });
        }

        public bool Confirmed { get; private set; }
        public int SelectedIndex { get { return m_combo.SelectedIndex; } }
        public string SelectedString { get { return m_combo.Text; } }
    }
}
