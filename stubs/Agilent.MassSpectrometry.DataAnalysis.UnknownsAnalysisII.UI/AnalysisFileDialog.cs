// Stands in for the Unknowns Analysis UI's analysis-file dialog: an analysis file (*.uaf) lives in the UnknownsResults
// folder of its batch folder; the dialog returns the batch folder and the file name, with the read-only and audit-trail
// choices. It is shown through the Quant custom batch dialog stand-in, which handles the same folder layout.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CustomDialogs;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UI
{
    public enum AnalysisFileDialogMode
    {
        OpenAnalysis,
        SaveAnalysis,
        SaveBatch
    }

    public class AnalysisFileDialog : IDisposable
    {
        private readonly AnalysisFileDialogMode m_mode;

        public AnalysisFileDialog(AnalysisFileDialogMode mode)
        {
            m_mode = mode;
            AuditTrailCheckboxEnabled = true;
        }

        public string InitialDir { get; set; }

        public string BatchFolder { get; private set; }

        public string AnalysisFile { get; private set; }

        public bool AllowReadOnly { get; set; }

        public bool ReadOnly { get; set; }

        public bool AllowAuditTrail { get; set; }

        public bool AuditTrail { get; set; }

        public bool AuditTrailCheckboxEnabled { get; set; }

        public bool ShowDialog(IWin32Window parent)
        {
            bool open = m_mode == AnalysisFileDialogMode.OpenAnalysis;
            var dlg = new OPENBATCHDIALOG
            {
                lStructSize = Marshal.SizeOf(typeof(OPENBATCHDIALOG)),
                hwndOwner = parent == null ? IntPtr.Zero : parent.Handle,
                lpstrTitle = open ? "Open Analysis" : "Save Analysis As",
                lpstrInitialDir = InitialDir,
                lpstrFilter = "Analysis files (*.uaf)|*.uaf|",
                lpstrBatchFileExtensions = "uaf",
                lpstrResultsFolder = "UnknownsResults",
                Flags = open ? 4u : 3u,
            };
            if (open && AllowReadOnly)
            {
                dlg.Flags |= 8u | (ReadOnly ? 16u : 0u);
            }
            if (!open && AllowAuditTrail)
            {
                dlg.Flags |= 32u | (AuditTrail ? 64u : 0u) | (AuditTrailCheckboxEnabled ? 0u : 128u);
            }
            if (!NativeMethods.ShowOpenBatchDialog(ref dlg))
            {
                return false;
            }
            BatchFolder = Path.GetDirectoryName(dlg.lpstrFile);
            AnalysisFile = Path.GetFileName(dlg.lpstrFile);
            ReadOnly = (dlg.Flags & 16u) != 0;
            AuditTrail = (dlg.Flags & 64u) != 0;
            return true;
        }

        public void Dispose()
        {
        }
    }
}
