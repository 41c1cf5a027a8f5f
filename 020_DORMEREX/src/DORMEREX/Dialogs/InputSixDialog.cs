using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>Up to six labelled text boxes (INPUT, INPUT6 type 1); m_Text holds their text.</summary>
    internal class InputSixDialog : Form
    {
        public string[] m_Text = new string[6];
        private readonly TextBox[] m_boxes;
        private readonly INPUTSIXDATA m_data;

        public InputSixDialog(INPUTSIXDATA data, string title, string instruction)
        {
            m_data = data;
            m_data.Button = 0;
            DialogLayout.Begin(this, title);
            int y = DialogLayout.Text(this, instruction, DialogLayout.Margin);
            m_boxes = new TextBox[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                m_boxes[i] = new TextBox();
                y = DialogLayout.Row(this, i < data.Labels.Length ? data.Labels[i] : string.Empty, m_boxes[i], y);
            }
            DialogLayout.Buttons(this, data.Buttons, y, Pushed);
            Load += (s, e) => { for (int i = 0; i < m_boxes.Length; i++) m_boxes[i].Text = m_Text[i] ?? string.Empty; };
        }

        private void Pushed(int button)
        {
            for (int i = 0; i < m_boxes.Length; i++)
            {
                m_Text[i] = m_boxes[i].Text;
            }
            m_data.Button = button;
            DialogResult = DialogResult.OK;
        }
    }
}
