using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>Up to six check boxes (INPUT6 type 2); GetResult gives each box's state.</summary>
    internal class CheckSixDialog : Form
    {
        private readonly CheckBox[] m_boxes;
        private readonly INPUTSIXDATA m_data;

        public CheckSixDialog(INPUTSIXDATA data, bool[] initialChecks, string title, string instruction)
        {
            m_data = data;
            m_data.Button = 0;
            DialogLayout.Begin(this, title);
            int y = DialogLayout.Text(this, instruction, DialogLayout.Margin);
            m_boxes = new CheckBox[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                m_boxes[i] = new CheckBox { Checked = i < initialChecks.Length && initialChecks[i] };
                y = DialogLayout.Row(this, i < data.Labels.Length ? data.Labels[i] : string.Empty, m_boxes[i], y);
            }
            DialogLayout.Buttons(this, data.Buttons, y, button => { m_data.Button = button; DialogResult = DialogResult.OK; });
        }

        public bool GetResult(int index)
        {
            return m_boxes[index].Checked;
        }
    }
}
