/*
 * Runs a background translation of Peltetec data files and reports each file's result in a grid.
 * Input folders come either from the constructor, in which case Load locks the path controls and
 * starts at once, or from the text boxes when OK is clicked. TranslateWorkerThread reports
 * progress through ProgressCallback, which moves onto the UI thread and dispatches by event type.
 * Three counters turn the worker's per-session file tokens into grid row indices across repeated
 * runs. The in-place checkbox keeps the output box equal to the input path's directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GCMSTranslator
{
    internal partial class FormExportPeltetecData : Form
    {
        /// <summary>
        /// Paths handed to the worker; when no paths came from the constructor, OK replaces this
        /// with a one-item list built from the input text box.
        /// </summary>
        List<string> mFolders;
        string mOutputDir = String.Empty;
        string mArcherDataSchema;
        string mCurrentFilename = String.Empty;
        bool m_bParametersGivenOnCommandLine;
        bool mAutoCloseWhenDone;
        /// <summary>
        /// Number of files announced by the latest PrepareTranslateFolder event, added to
        /// mFilesTranslated when the session completes.
        /// </summary>
        int mFilesToTranslate;
        /// <summary>
        /// Running sum over every PrepareTranslateFolder event, used as the "of N" total in the
        /// status text.
        /// </summary>
        int mTotalFilesToTranslate;
        /// <summary>
        /// Rows filled by completed sessions; it offsets the worker's token, so after a 3-file
        /// session the next session's token 0 lands on row 3.
        /// </summary>
        int mFilesTranslated;

        /// <summary>
        /// These indices must match the order in which ReportStartOfFileTranslation adds cells:
        /// checkbox, file name, comment.
        /// </summary>
        const int SUCCEEDED_CHECKBOX_CELL = 0;
        const int FILENAME_CELL = 1;
        const int COMMENT_CELL = 2;

        internal FormExportPeltetecData(string strOutputDir, 
            List<string> strFolders, 
            string strArcherDataSchema,
            bool aAutoCloseWhenDone)
        {
            // With no output folder given, it falls back to the directory of the first input path,
            // or an empty string if that path does not exist.
            if (string.IsNullOrEmpty(strOutputDir) && strFolders.Count > 0)
                mOutputDir = FormExportPeltetecData.GetDirectory(strFolders[0]);
            else
                mOutputDir = strOutputDir;

            mFolders = strFolders;
            mArcherDataSchema = strArcherDataSchema;
            mAutoCloseWhenDone = aAutoCloseWhenDone;

            InitializeComponent();
        }

        /// <summary>
        /// An existing directory is returned unchanged, an existing file yields its containing
        /// folder, and anything else yields an empty string.
        /// </summary>
        private static string GetDirectory(string path) {
            if (System.IO.Directory.Exists(path))
                return path;

            if (System.IO.File.Exists(path))
                return System.IO.Path.GetDirectoryName(path);

            return "";
        }

        private void FormExportPeltetec_Load(object sender, EventArgs e)
        {
            // A non-empty folder list means the caller supplied the parameters, so the path
            // controls are locked and translation starts without waiting for OK.
            if (0 < mFolders.Count)
            {
                m_bParametersGivenOnCommandLine = true;
                textBoxInputFolder.Enabled = false;
                buttonBrowseInputFolder.Enabled = false;
                textBoxOutputFolder.Enabled = false;
                buttonBrowseOutput.Enabled = false;
                checkBoxInPlaceTranslation.Enabled = false;
                OneShotTranslation();
            }

            // Checking the box fires CheckedChanged, which copies the input's directory into the
            // output box and disables it; a translation started above has already received
            // mOutputDir.
            checkBoxInPlaceTranslation.Checked = true;
            toolStripStatusVersionInfo.Text = Program.GetVersionInfo();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Command-line parameters are kept as given; otherwise the text boxes supply one input
            // folder and the output folder.
            if (!m_bParametersGivenOnCommandLine)
            {
                mOutputDir = textBoxOutputFolder.Text;
                mFolders = new List<string>();
                mFolders.Add(textBoxInputFolder.Text);
            }

            OneShotTranslation();
        }

        private void OneShotTranslation()
        {
            // OK stays disabled until ReportEndOfTranslationSession re-enables it, so a second
            // worker cannot be started during a run.
            buttonOK.Enabled = false;
            TranslateInSeparateThread();
        }

        void TranslateInSeparateThread()
        {
            TranslateWorkerThread translateObject = new TranslateWorkerThread(mArcherDataSchema, 
                mOutputDir, mFolders);
            translateObject.IsPeltetecDataFile = true;
            // The worker calls back from its own thread, which is why ProgressCallback checks
            // InvokeRequired.
            translateObject.SetCallback(new GCMSTranslator.FileTranslationProgressEventHandler(
                this.ProgressCallback));

            translateObject.Start();
        }

        /// <summary>
        /// Delegate used only to re-enter ProgressCallback on the UI thread through Invoke.
        /// </summary>
        delegate void FileTranslationProgressEventHandler(object sender, FileTranslationProgressEventArgs e);

        void ProgressCallback(object sender, FileTranslationProgressEventArgs e)
        {
            // Progress that arrives after the form is closed is dropped.
            if (IsDisposed || Disposing)
                return;

            if (InvokeRequired)
            {
                try
                {
                    // Invoke is synchronous, so the worker waits until the UI thread has handled
                    // each event and the counters update in event order.
                    this.Invoke(new FileTranslationProgressEventHandler(this.ProgressCallback),
                        new object[] { sender, e });
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    // Exceptions raised while the form is shutting down are ignored; one is
                    // rethrown only if the form is still alive with a window handle.
                    if (!IsDisposed && !Disposing && IsHandleCreated)
                        throw;
                }
                return;
            }

            switch (e.eventType)
            {
                case FileTranslationEventType.PrepareTranslateFolder:
                    ReportPrepareTranslateFolder(e.numFilesToTranslate);
                    break;

                case FileTranslationEventType.OneFileStartTranslation:
                    ReportStartOfFileTranslation(e.filename);
                    break;

                case FileTranslationEventType.OneFileTranslationFailed:
                    // e.token counts from zero within a session, so mFilesTranslated shifts it to
                    // the absolute grid row.
                    ReportProblemWithFileTranslation(
                        mFilesTranslated + e.token,
                        e.message);
                    break;

                case FileTranslationEventType.OneFileTranslationSucceeded:
                    ReportSuccessfulFileTranslation(
                        mFilesTranslated + e.token,
                        e.message);
                    break;

                case FileTranslationEventType.TranslationSessionCompleted:
                    ReportEndOfTranslationSession();
                    break;
            }
        }

        private void ReportPrepareTranslateFolder(int numFilesToTranslate)
        {
            mFilesToTranslate = numFilesToTranslate;
            mTotalFilesToTranslate += numFilesToTranslate;
        }

        private void ReportEndOfTranslationSession()
        {
            // Folding this session's count into mFilesTranslated makes the next session's tokens
            // start after the existing rows.
            mFilesTranslated += mFilesToTranslate;
            buttonOK.Enabled = true;
            toolStripStatusLabelMessage.Text = Properties.Resources.IDS_TRANSLATION_SESSION_COMPLETE;

            // Posted, so a session that ends while Load still runs closes the form once it is shown.
            if (mAutoCloseWhenDone)
            {
                this.BeginInvoke(new MethodInvoker(this.Close));
            }
        }

        #region Update Dialog Information + public ------------------------

        public int ReportStartOfFileTranslation(string filename)
        {
            // The row count before the add is the new row's index; for the third file the status
            // reads 3 of the total.
            int token = dataGridViewStatusReport.Rows.Count;

            var newReportRow = new DataGridViewRow();
            newReportRow.Cells.Add(new DataGridViewCheckBoxCell(false));
            newReportRow.Cells.Add(new DataGridViewTextBoxCell());
            newReportRow.Cells.Add(new DataGridViewTextBoxCell());
            newReportRow.Cells[FILENAME_CELL].Value = filename;

            dataGridViewStatusReport.Rows.Add(newReportRow);
            // Keeps the newest row in view.
            dataGridViewStatusReport.FirstDisplayedScrollingRowIndex =
                dataGridViewStatusReport.RowCount - 1;

            toolStripStatusLabelMessage.Text = String.Format(
                Properties.Resources.IDS_EXPORTING_FORMAT,
                token + 1,
                mTotalFilesToTranslate,
                filename);

            // Remembered for the success message, which receives no file name.
            mCurrentFilename = filename;

            return token;
        }

        public void ReportSuccessfulFileTranslation(int token, string comment)
        {
            // Token must be a row index already created by ReportStartOfFileTranslation.
            dataGridViewStatusReport.Rows[token].Cells[SUCCEEDED_CHECKBOX_CELL].Value = true;
            dataGridViewStatusReport.Rows[token].Cells[COMMENT_CELL].Value = comment;
            toolStripStatusLabelMessage.Text = String.Format(
                Properties.Resources.IDS_TRANSLATED_FILE,
                mCurrentFilename);
        }

        public void ReportProblemWithFileTranslation(int token, string comment)
        {
            // A failure leaves the success checkbox unchecked and stores only the message.
            dataGridViewStatusReport.Rows[token].Cells[COMMENT_CELL].Value = comment;
            toolStripStatusLabelMessage.Text = Properties.Resources.IDS_TRANSLATION_FAILED;
        }
        #endregion Update Dialog Information

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonBrowseInputFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fb = new FolderBrowserDialog()) {
                fb.ShowNewFolderButton = false;

                if (System.IO.Directory.Exists(textBoxInputFolder.Text))
                    fb.SelectedPath = textBoxInputFolder.Text;
                else if(System.IO.Directory.Exists(@"C:\PeltetecWS\data"))
                    fb.SelectedPath = @"C:\PeltetecWS\data";
                else
                    fb.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                

                DialogResult dlgRes = fb.ShowDialog();
                if (dlgRes == DialogResult.OK)
                    textBoxInputFolder.Text = fb.SelectedPath;
            }
        }

        private void buttonBrowseOutput_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fb = new FolderBrowserDialog()) {
                DialogResult dlgRes = fb.ShowDialog();
                if (dlgRes == DialogResult.OK) {
                    textBoxOutputFolder.Text = fb.SelectedPath;
                    // The checkbox is checked only when the chosen folder equals the input path's
                    // directory; the explicit update also runs when Checked did not change.
                    checkBoxInPlaceTranslation.Checked = FormExportPeltetecData.GetDirectory(textBoxInputFolder.Text) == textBoxOutputFolder.Text;
                    UpdateInPlaceTranslation();
                }
            }
        }

        private void checkBoxInPlaceTranslation_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInPlaceTranslation();
        }

        private void UpdateInPlaceTranslation()
        {

            // While checked, the output folder follows the input and cannot be edited; unchecking
            // keeps the last text and only re-enables the box.
            if (checkBoxInPlaceTranslation.Checked) {
                textBoxOutputFolder.Text = FormExportPeltetecData.GetDirectory(textBoxInputFolder.Text);
                textBoxOutputFolder.Enabled = false;
            }
            else {
                textBoxOutputFolder.Enabled = true;
            }
        }

        private void FormExportPeltetec_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Opens the localized compiled help file at topic id 500.
            Help.ShowHelp(this, Program.GetLocalizedFile(null, "GCMSTranslator.chm"), HelpNavigator.TopicId,
                500.ToString());
        }

        private void FormExportPeltetec_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window and shows a tray icon with a balloon; returning to the
            // normal state hides the icon again.
            if (FormWindowState.Minimized == WindowState)
            {
                mNotifyIcon.Visible = true;
                mNotifyIcon.BalloonTipText = @"Translating data file to MassHunter format...";

                if (mNotifyIcon.BalloonTipText.Length > 0)
                    mNotifyIcon.ShowBalloonTip(500);
                this.Hide();
            }
            else if (FormWindowState.Normal == WindowState)
                mNotifyIcon.Visible = false;
        }

        private void textBoxInputFolder_TextChanged(object sender, EventArgs e) {
            // Keeps the output folder tracking the input while in-place mode is on.
            if (checkBoxInPlaceTranslation.Checked) {
                textBoxOutputFolder.Text = FormExportPeltetecData.GetDirectory(textBoxInputFolder.Text);
            }
        }
    }
}
