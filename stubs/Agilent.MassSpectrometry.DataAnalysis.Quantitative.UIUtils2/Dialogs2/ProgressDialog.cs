// Stands in for the Quant UI helper assembly's progress dialog: runs DoWork on a background worker while it is
// shown, shows the reported progress and a message, lets the user cancel, and closes when the work ends.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2
{
    public class ProgressDialog : Form
    {
        private readonly BackgroundWorker m_worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        private readonly Label m_label = new Label { Location = new Point(12, 12), Size = new Size(360, 20) };
        private readonly ProgressBar m_progress = new ProgressBar { Location = new Point(12, 38), Size = new Size(360, 20) };
        private readonly Button m_buttonCancel = new Button { Text = "Cancel", Location = new Point(297, 68), Size = new Size(75, 23) };

        public ProgressDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(384, 100);
            Controls.AddRange(new Control[] { m_label, m_progress, m_buttonCancel });
            m_buttonCancel.Click += (s, e) => { m_buttonCancel.Enabled = false; m_worker.CancelAsync(); };
            m_worker.RunWorkerCompleted += (s, e) =>
            {
                Exception = e.Error;
                DialogResult = e.Cancelled || m_worker.CancellationPending ? DialogResult.Cancel : DialogResult.OK;
                Close();
            };
        }

        public event DoWorkEventHandler DoWork { add { m_worker.DoWork += value; } remove { m_worker.DoWork -= value; } }
        public event ProgressChangedEventHandler ProgressChanged { add { m_worker.ProgressChanged += value; } remove { m_worker.ProgressChanged -= value; } }

        public string Message { get { return m_label.Text; } set { m_label.Text = value; } }
        public int ProgressMaximum { get { return m_progress.Maximum; } set { m_progress.Maximum = value; } }
        public int ProgressMinimum { get { return m_progress.Minimum; } set { m_progress.Minimum = value; } }
        public int ProgressStep { get { return m_progress.Step; } set { m_progress.Step = value; } }
        public int ProgressValue { get { return m_progress.Value; } set { m_progress.Value = Math.Max(m_progress.Minimum, Math.Min(m_progress.Maximum, value)); } }
        public bool Marquee
        {
            get { return m_progress.Style == ProgressBarStyle.Marquee; }
            set { m_progress.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }
        public bool CancelButtonVisible { get { return m_buttonCancel.Visible; } set { m_buttonCancel.Visible = value; } }
        /// <summary>The exception the work ended with, else null.</summary>
        public Exception Exception { get; private set; }
        public bool CancellationPending { get { return m_worker.CancellationPending; } }

        public void ReportProgress(int percentProgress, object userState)
        {
            m_worker.ReportProgress(percentProgress, userState);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_worker.RunWorkerAsync();
        }
    }
}
