/*
 * A dialog for choosing sample files in some other data folder. The folder can be set from the
 * text box (with Enter), through Browse, or by code, and its data files are listed for selection.
 * DataPath keeps the text box and the file list in step: setting it writes to both, but reading it
 * asks the list. Double-clicking a file presses OK, and the choice is read from SelectedDataFiles.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BrilaTro
{
    /// <summary>
    /// Picks samples in another data folder (the add-samples dialog copies them into its own
    /// folder): a folder box with Browse, the data-file list of that folder, OK and Cancel.
    /// </summary>
    public class SelectSamplesDialog : DialogWithSettings
    {
        private readonly TextBox tbDataPath = new TextBox();
        private readonly Button btBrowse = new Button();
        private readonly DatafileControl dataFileControl = new DatafileControl();
        private readonly Button btOK = new Button();
        private readonly Button btCancel = new Button();

        public SelectSamplesDialog(string dataPath, string[] batchFiles = null)
        {
            InitializeComponent();
            // BatchFiles is set before DataPath, so the list already has it when the folder is
            // assigned.
            dataFileControl.BatchFiles = batchFiles;
            DataPath = dataPath;
        }

        public DataFileInfo[] SelectedDataFiles => dataFileControl.SelectedDataFiles;

        public string DataPath
        {
            // This reads the list's folder, not the text box, so typed text that was never
            // confirmed with Enter is not returned.
            get => dataFileControl.DataPath;
            set
            {
                tbDataPath.Text = value;
                dataFileControl.DataPath = value;
            }
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = DataPath })
            {
                // If the folder browser is cancelled, DataPath stays as it was.
                if (dialog.ShowDialog(this) == DialogResult.OK) DataPath = dialog.SelectedPath;
            }
        }

        private void tbDataPath_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter on an existing folder applies the typed path; for an unknown folder the
            // list keeps its old one.
            if (e.KeyCode != Keys.Return || !Directory.Exists(tbDataPath.Text)) return;
            e.Handled = true;
            DataPath = tbDataPath.Text;
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(700, 420);
            var top = new Panel { Dock = DockStyle.Top, Size = new Size(700, 32) };
            var bottom = new Panel { Dock = DockStyle.Bottom, Size = new Size(700, 40) };
            tbDataPath.Location = new Point(8, 6);
            tbDataPath.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            tbDataPath.Width = 600;
            tbDataPath.KeyDown += tbDataPath_KeyDown;
            btBrowse.Text = "Browse...";
            btBrowse.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            btBrowse.Location = new Point(616, 4);
            btBrowse.Click += btBrowse_Click;
            top.Controls.Add(tbDataPath);
            top.Controls.Add(btBrowse);
            btOK.Text = "OK";
            btOK.DialogResult = DialogResult.OK;
            btOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btOK.Location = new Point(536, 8);
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btCancel.Location = new Point(616, 8);
            bottom.Controls.Add(btOK);
            bottom.Controls.Add(btCancel);
            dataFileControl.Dock = DockStyle.Fill;
            dataFileControl.FileDoubleClick += (s, e) => btOK.PerformClick();
            Controls.Add(dataFileControl);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = btOK;
            CancelButton = btCancel;
            Name = "SelectSamplesDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select samples to copy";
        }
    }
}
