using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry;

namespace DORMEREX
{
    /// <summary>SAVEMETHPANEL: asks for the folder and name to save the method under.</summary>
    internal class SaveMethDlg : Form
    {
        private readonly TextBox m_path = new TextBox();
        private readonly TextBox m_file = new TextBox();

        public SaveMethDlg(CommandProcessor cp, string strPath, string strFileName, string strHelpURL)
        {
            DialogLayout.Begin(this, "Save Method As");
            m_path.Text = strPath ?? string.Empty;
            m_file.Text = strFileName ?? string.Empty;
            int y = DialogLayout.Row(this, "Method folder:", m_path, DialogLayout.Margin);
            y = DialogLayout.Row(this, "Method name:", m_file, y);
            DialogLayout.Buttons(this, new[] { "OK", "Cancel" }, y, button => DialogResult = button == 1 ? DialogResult.OK : DialogResult.Cancel);
        }

        public string MethPath { get { return m_path.Text; } }
        public string MethFile { get { return m_file.Text; } }
    }
}
