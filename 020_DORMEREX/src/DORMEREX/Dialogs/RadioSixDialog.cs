using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>Up to six radio buttons (INPUT6 type 3); Result is the 1-based choice.</summary>
    internal class RadioSixDialog : Form
    {
        private readonly RadioButton[] m_buttons;
        private readonly INPUTSIXDATA m_data;

        public RadioSixDialog(INPUTSIXDATA data, int initialChoice, string title, string instruction)
        {
            m_data = data;
            m_data.Button = 0;
            DialogLayout.Begin(this, title);
            int y = DialogLayout.Text(this, instruction, DialogLayout.Margin);
            m_buttons = new RadioButton[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                m_buttons[i] = new RadioButton { Checked = i + 1 == initialChoice };
                y = DialogLayout.Row(this, i < data.Labels.Length ? data.Labels[i] : string.Empty, m_buttons[i], y);
            }
            DialogLayout.Buttons(this, data.Buttons, y, button => { m_data.Button = button; DialogResult = DialogResult.OK; });
        }

        public int Result
        {
            get
            {
                for (int i = 0; i < m_buttons.Length; i++)
                {
                    if (m_buttons[i].Checked)
                    {
                        return i + 1;
                    }
                }
                return 0;
            }
        }
    }
}
