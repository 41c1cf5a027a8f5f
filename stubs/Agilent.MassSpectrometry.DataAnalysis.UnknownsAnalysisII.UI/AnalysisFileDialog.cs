// Stands in for the Unknowns analysis UI's analysis-file dialog: the analysis files (*.uaf) live in the UnknownsResults
// folder of a batch folder. Shown here with the common WinForms file and folder dialogs.
using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UI
{
    public class AnalysisFileDialog : IDisposable
    {
        private const string ResultsFolder = "UnknownsResults";
        private readonly AnalysisFileDialogMode m_mode;

        public AnalysisFileDialog(AnalysisFileDialogMode mode)
        {
            m_mode = mode;
            AuditTrailCheckboxEnabled = true;
        }

        public bool AllowAuditTrail { get; set; }
        public bool AuditTrail { get; set; }
        public bool AuditTrailCheckboxEnabled { get; set; }
        public bool AllowReadOnly { get; set; }
        public bool ReadOnly { get; private set; }
        public string InitialDir { get; set; }

        /// <summary>The analysis file name (in the batch folder's UnknownsResults folder).</summary>
        public string AnalysisFile { get; private set; }

        public string BatchFolder { get; private set; }

        public bool? ShowDialog(IWin32Window parent)
        {
            if (m_mode == AnalysisFileDialogMode.SaveBatch)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.SelectedPath = InitialDir;
                    if (dialog.ShowDialog(parent) != DialogResult.OK)
                        return false;
                    BatchFolder = dialog.SelectedPath;
                    AnalysisFile = null;
                    return true;
                }
            }

            FileDialog fileDialog;
            if (m_mode == AnalysisFileDialogMode.OpenAnalysis)
                fileDialog = new OpenFileDialog { ShowReadOnly = AllowReadOnly, CheckFileExists = true };
            else
                fileDialog = new SaveFileDialog { OverwritePrompt = true };
            using (fileDialog)
            {
                fileDialog.Filter = "Analysis files (*.uaf)|*.uaf";
                fileDialog.DefaultExt = "uaf";
                fileDialog.InitialDirectory = InitialDir;
                if (fileDialog.ShowDialog(parent) != DialogResult.OK)
                    return false;
                string folder = Path.GetDirectoryName(fileDialog.FileName);
                if (string.Equals(Path.GetFileName(folder), ResultsFolder, StringComparison.OrdinalIgnoreCase))
                    folder = Path.GetDirectoryName(folder);
                BatchFolder = folder;
                AnalysisFile = Path.GetFileName(fileDialog.FileName);
                OpenFileDialog open = fileDialog as OpenFileDialog;
                ReadOnly = open != null && open.ReadOnlyChecked;
                return true;
            }
        }

        public void Dispose()
        {
        }
    }
}
