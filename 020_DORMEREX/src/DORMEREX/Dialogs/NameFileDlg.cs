using System.Windows.Forms;
using Agilent.MassSpectrometry;

namespace DORMEREX
{
    /// <summary>SELECTFILE without a file list: the user types a file name (m_strFileName).</summary>
    internal class NameFileDlg : Form
    {
        public string m_strFileName = string.Empty;
        public string m_strFolderName = string.Empty;
        public string m_strTitle = string.Empty;
        public string HelpPathName { get; set; }
        private readonly TextBox m_name = new TextBox();

        public NameFileDlg(CommandProcessor cp, string strHelpPathName)
        {
            HelpPathName = strHelpPathName;
            DialogLayout.Begin(this, string.Empty);
            Label folder = new Label();
            int y = DialogLayout.Row(this, "Folder:", folder, DialogLayout.Margin);
            y = DialogLayout.Row(this, "File name:", m_name, y);
            DialogLayout.Buttons(this, new[] { "OK", "Cancel" }, y, button =>
            {
                m_strFileName = m_name.Text;
                DialogResult = button == 1 ? DialogResult.OK : DialogResult.Cancel;
            });
            Load += (s, e) => { Text = m_strTitle; folder.Text = m_strFolderName; m_name.Text = m_strFileName; };
        }
    }
}
