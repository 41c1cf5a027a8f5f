using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BrilaTro
{
    /// <summary>
    /// Copies the given sample data files (.D folders or single files) from SourcePath into
    /// DestinationPath while it shows their progress; it closes itself when done. A sample that
    /// is already in the destination is left as it is.
    /// </summary>
    public class CopyProgressDialog : Form
    {
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Label labelFile = new Label();

        public CopyProgressDialog()
        {
            progressBar.Dock = DockStyle.Bottom;
            labelFile.Dock = DockStyle.Fill;
            labelFile.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(labelFile);
            Controls.Add(progressBar);
            ClientSize = new Size(420, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Copying samples";
        }

        public DataFileInfo[] SampleFiles { get; set; } = new DataFileInfo[0];
        public string SourcePath { get; set; }
        public string DestinationPath { get; set; }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            progressBar.Maximum = Math.Max(1, SampleFiles.Length);
            foreach (var sample in SampleFiles)
            {
                labelFile.Text = Path.GetFileName(sample.FileName);
                await Task.Run(() => Copy(sample.FileName, DestinationPath));
                progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + 1);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>Copies one sample (a folder with all it holds, or a file) into the destination folder.</summary>
        public static void Copy(string source, string destinationFolder)
        {
            var target = Path.Combine(destinationFolder, Path.GetFileName(source.TrimEnd(Path.DirectorySeparatorChar)));
            if (File.Exists(source))
            {
                if (!File.Exists(target)) File.Copy(source, target);
                return;
            }
            if (!Directory.Exists(source) || Directory.Exists(target)) return;
            foreach (var dir in Directory.GetDirectories(source, "*", SearchOption.AllDirectories).Prepend(source))
                Directory.CreateDirectory(Path.Combine(target, dir.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar)));
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                File.Copy(file, Path.Combine(target, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar)));
        }
    }
}
