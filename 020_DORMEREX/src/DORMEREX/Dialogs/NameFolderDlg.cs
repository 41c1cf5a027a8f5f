using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>SELECTFILE of a folder that need not exist: the user types the folder (strNamedFile).</summary>
    internal class NameFolderDlg : Form
    {
        public NameFolderDlg(CORECP_SELECTFILE_PARAMS selectFileParams)
        {
            DialogLayout.Begin(this, selectFileParams.strTitle);
            TextBox name = new TextBox { Text = System.IO.Path.Combine(selectFileParams.strInitPathVarValue ?? string.Empty, selectFileParams.strInitFileVarValue ?? string.Empty) };
            int y = DialogLayout.Row(this, "Folder:", name, DialogLayout.Margin);
            DialogLayout.Buttons(this, new[] { "OK", "Cancel" }, y, button =>
            {
                selectFileParams.strNamedFile = name.Text;
                DialogResult = button == 1 ? DialogResult.OK : DialogResult.Cancel;
            });
        }
    }
}
