using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GCMSTranslator
{
    /////////////////////////////////////////////////////////////////////////////////////////////////
    //
    // FormExportParameters
    //
    // This form collects source and destination info from the user and initiates an export of MSD
    // chromatograms.
    //
    // This form has two operating modes:  a batch mode and an interactive mode.  In interactive
    // mode, the user is confronted with a dialog that includes boxes to enter the source and
    // destination folders for translation.
    //
    // The batch mode is entered when the strFolders parameter includes at least one string.  In
    // that case, the first string is used as the source folder for translation and the folder
    // inputs are disabled.  If no output directory is given, the translation is done "in place"--
    // the destination folder is the same as the source folder.
    //
    // The control flow proceeds like so.
    //
    // FormExportMSDChemDataParameters_Load()
    // Set up the dialog layout.  In batch mode, the given folders are shown and the translation is
    // initiated by invoking OneShotTranslation().  In interactive mode, the most recently used
    // source and destination folders are loaded from the user settings.  The "in place" checkbox
    // state of the last translation session is also restored from the user settings.
    //
    // buttonOK_Click()
    // If not in batch mode, we make sure that the source folder specification is a valid folder
    // that exists in the file system.  We disable the OK and Close buttons, gather the source and
    // destination folders from the dialog and kick off the translation process.
    //
    // OneShotTranslation()
    // The OK button is disabled and the translation is done in a separate thread.
    //
    // TranslateInSeparateThread()
    // This method passes various bits of info to the translation engine, sets up a worker thread
    // with a progress callback, and starts the thread.
    //
    // ProgressCallback()
    // This is the event handler for progress events sent back from the worker thread.  Several such
    // events are handled.
    //
    // ReportEndOfTranslationSession()
    //
    // Writes a completion message to the status strip, closes the form if requested, writes the
    // translation log and re-enables the buttons.
    //
    // GenerateTranslationLogFile()
    //
    // Open a writer to the source directory, make a nice header with the options that were set for
    // this translation session and insert it into the log, followed by the result of each file.
    //
    ////////////////////////////////////////////////////////////////////////////////////////////////


    partial class FormExportMSDChemDataParameters : Form
    {

        // Filename of the generated log
        const string LOGFILE_NAME = "GCMS Data File Translation Log.txt";

        // Delegate to establish callback context for translator thread.
        private delegate void FileTranslationProgressEventHandler(object sender, FileTranslationProgressEventArgs e);

        // Table details
        const int SUCCEEDED_CHECKBOX_CELL = 0;
        /// <summary>
        /// These cell indices must match the order in which ReportStartOfFileTranslation adds cells
        /// and the designer's column order: check box, file name, comment.
        /// </summary>
        const int FILENAME_CELL = 1;
        const int COMMENT_CELL = 2;

        private enum Mode { Batch, Interactive };

        string strOutputDir;
        List<string> strFolders;
        string strArcherDataSchema;
        bool bAutoCloseWhenDone;
        bool m_bParametersGivenOnCommandLine;
        /// <summary>
        /// Set once the first translation starts. After that, a Batch request closes the form
        /// instead of translating again.
        /// </summary>
        bool alreadyDone;
        /// <summary>
        /// Sum of the PrepareTranslateFolder events of a session, used as the denominator of the progress
        /// message.
        /// </summary>
        int m_numFilesToTranslate;
        /// <summary>
        /// The file most recently reported as started. The success message names this file, not the
        /// file in the row the token points to.
        /// </summary>
        string m_currentFilename = string.Empty;

        internal FormExportMSDChemDataParameters(string strOutputDir, List<string> strFolders,
                                                 string strArcherDataSchema, bool bAutoCloseWhenDone)
        {
            this.strOutputDir = strOutputDir;
            this.strFolders = strFolders;
            this.strArcherDataSchema = strArcherDataSchema;
            this.bAutoCloseWhenDone = bAutoCloseWhenDone; 
            this.InitializeComponent();
        }


        private void FormExportParameters_Load(object sender, EventArgs e)
        {
            // Check to see if we're in batch mode.  (In batch mode, some parameters are
            // given on the command line)
            if (0 < strFolders.Count)
            {
                // Once this is set, buttonOK_Click skips folder validation and reruns with the
                // command-line folders.
                m_bParametersGivenOnCommandLine = true;
                if (string.IsNullOrEmpty(strOutputDir))
                {
                    // Output folder must be the same as the single input folder.
                    // Select "in place" checkbox to achieve that.
                    textBoxOutputFolder.Text = strFolders[0];
                    checkBoxInPlaceTranslation.Checked = true;
                }
            }

            // An explicit output folder overrides the in-place default set above.
            if (!string.IsNullOrEmpty(strOutputDir))
            {
                // If an output folder was given, use it.
                textBoxOutputFolder.Text = strOutputDir;
            }


            if (0 < strFolders.Count)
            {
                // In batch mode, set input folder to the given input folder,
                // disable changing the input folder, disable setting output
                // folder, disable changing the "in place" checkbox, and then
                // initiate the batch translation.
                textBoxInputFolder.Text = strFolders[0];
                textBoxInputFolder.Enabled = false;
                buttonBrowseInputFolder.Enabled = false;

                textBoxOutputFolder.Enabled = false;
                buttonBrowseOutput.Enabled = false;
                checkBoxInPlaceTranslation.Enabled = false;
                // The translation starts from Load, so in batch mode it runs without waiting for
                // OK.
                this.OneShotTranslation(FormExportMSDChemDataParameters.Mode.Batch);
            }
            else
            {
                // In interactive mode. Load last translated input folder and
                // last translated output folder from the settings.
                textBoxInputFolder.Text = Properties.Settings.Default.MSDChemDataInputPath;
                textBoxOutputFolder.Text = Properties.Settings.Default.MSDChemDataOutputPath;

                // Check "in place" translation if last user checked that (a batch run keeps the
                // output its command line gave).
                checkBoxInPlaceTranslation.Checked = Properties.Settings.Default.MSDChemDataInPlaceTranslation;
            }

            // Version info
            this.toolStripStatusLabelExportMSDDataVersion.Text = Program.GetVersionInfo();
        }
        
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // In batch mode the command-line folders are reused as they stand, without checking
            // that the source exists.
            if (!m_bParametersGivenOnCommandLine)
            {
                // If we didn't provide a source folder ourselves, get it from the user.  In
                // that case, make sure the specified source folder exists.
                if (string.IsNullOrEmpty(textBoxInputFolder.Text))
                {
                    this.toolStripStatusLabelMessage.Text = Properties.Resources.IDS_SPECIFY_INPUT_FILE_FOLDER;
                    return;
                }
                if (!Directory.Exists(textBoxInputFolder.Text))
                {
                    this.toolStripStatusLabelMessage.Text = Properties.Resources.IDS_NONEXISTENT_INPUT_FOLDER;
                    return;
                }

                // Disable buttons.
                buttonOK.Enabled = false;
                buttonClose.Enabled = false;

                // Gather source and destination folders from the dialog.
                strOutputDir = textBoxOutputFolder.Text;
                // A new list replaces the previous one, so each run passes exactly one source
                // folder.
                strFolders = new List<string>();
                strFolders.Add(textBoxInputFolder.Text);
            }

            this.OneShotTranslation(FormExportMSDChemDataParameters.Mode.Interactive);
        }

        private void OneShotTranslation(FormExportMSDChemDataParameters.Mode mode)
        {
            // An Interactive request always starts a run. A Batch request starts one only if
            // nothing has run yet.
            if (!alreadyDone || Mode.Interactive == mode)
            {
                // File exporting is done in a separate thread.  We'll be informed
                // of dis/progress and completion via an event in the main thread.
                buttonOK.Enabled = false;
                TranslateInSeparateThread();
                // Set as soon as the worker starts, not when it finishes.
                alreadyDone = true;
            }
            else
            {
                // Remember settings for future sessions
                DialogResult = DialogResult.OK;
                Properties.Settings.Default.MSDChemDataOutputPath = textBoxOutputFolder.Text;
                Properties.Settings.Default.Save();

                Close();
            }
        }

        private void TranslateInSeparateThread()
        {
            // A new worker counts its tokens from 0, so its session starts on an empty table.
            dataGridViewStatusReport.Rows.Clear();
            m_numFilesToTranslate = 0;
            TranslateWorkerThread wt = new TranslateWorkerThread(strArcherDataSchema,
                                                                 strOutputDir, 
                                                                 strFolders);
            wt.SetCallback(ProgressCallback);
            wt.Start();
        }

        private void ProgressCallback(object sender, FileTranslationProgressEventArgs e)
        {
            // The worker raises events on its own thread. Invoke re-enters this method on the UI
            // thread and blocks the worker until the handler returns, so events are handled in the
            // order they were sent.
            if (IsDisposed || Disposing)
                return;

            if (InvokeRequired)
            {
                try
                {
                    Invoke(new FileTranslationProgressEventHandler(ProgressCallback), new object[] {sender, e});
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    if (!IsDisposed && !Disposing && IsHandleCreated)
                        throw;
                }
            }
            else
            {
                switch (e.eventType)
                {
                    case FileTranslationEventType.PrepareTranslateFolder:
                        ReportPrepareTranslateFolder(e.numFilesToTranslate);
                        break;

                    case FileTranslationEventType.OneFileStartTranslation:
                        this.ReportStartOfFileTranslation(e.filename);
                        break;

                    case FileTranslationEventType.OneFileTranslationFailed:
                        this.ReportProblemWithFileTranslation(e.token, e.message);
                        break;

                    case FileTranslationEventType.OneFileTranslationSucceeded:
                        this.ReportSuccessfulFileTranslation(e.token, e.message);
                        break;

                    case FileTranslationEventType.TranslationSessionCompleted:
                        ReportEndOfTranslationSession();
                        break;
                }
            }
        }

        private void ReportPrepareTranslateFolder(int numFilesToTranslate)
        {
            // Raised once per folder argument: the rows and the total of earlier folders stay.
            m_numFilesToTranslate += numFilesToTranslate;

            // Save current input folder name for starting point on next round of translation
            Properties.Settings.Default.MSDChemDataInputPath = textBoxInputFolder.Text;
            Properties.Settings.Default.Save();

        }

        private void ReportEndOfTranslationSession()
        {
            buttonClose.Enabled = true;

            toolStripStatusLabelMessage.Text = Properties.Resources.IDS_TRANSLATION_SESSION_COMPLETE;

            // Caption the button as Close for rest of session
            buttonClose.Text = Properties.Resources.IDS_CLOSE_BUTTON_CAPTION;

            // Create a log file to report success or failure of each file. It is written from the
            // dialog's controls, so before a requested close disposes them.
            GenerateTranslationLogFile();

            // Close the form if requested; posted, so a session that ends while Load still runs
            // closes the form once it is shown.
            if (bAutoCloseWhenDone)
            {
                this.BeginInvoke(new MethodInvoker(this.Close));
            }

            // Reset buttons so we can run another set of files
            buttonOK.Enabled = true;
            buttonClose.Enabled = true;
        }

        private void GenerateTranslationLogFile()
        {
            string logFilename;
            StreamWriter sw;
            int tally = 0;

            // Generate a log file in the source folder.
            try
            {
                // Path.Combine throws ArgumentException for illegal path characters, and the writer
                // IOException or UnauthorizedAccessException when the log can't be opened (a
                // read-only folder, denied access). In those cases no log is written.
                logFilename = Path.Combine(textBoxInputFolder.Text, LOGFILE_NAME);
                // Opened for append, so each session adds its block after the earlier ones. The
                // blank line written at the end separates sessions.
                sw = new StreamWriter(logFilename, true);
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (IOException)
            {
                return;
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }

            using (sw)
            {
                sw.WriteLine(Properties.Resources.IDS_GCMSD_DATA_FILE_TRANSLATION);

                // Log info about today's session
                string nowstr = DateTime.Now.ToString();
                string versionInfo = Program.GetVersionInfo();
                // Local time in the current culture's default format.
                sw.WriteLine(string.Format("{0}      {1}", nowstr, versionInfo));
                sw.WriteLine(Properties.Resources.IDS_SOURCE_FOLDER);
                sw.WriteLine(string.Format("     {0}", textBoxInputFolder.Text));
                bool bInPlaceTranslationChecked = this.checkBoxInPlaceTranslation.Checked;
                sw.WriteLine(string.Format(Properties.Resources.IDS_IN_PLACE_TRANSLATION_FORMAT, bInPlaceTranslationChecked.ToString()));
                if (!bInPlaceTranslationChecked)
                {
                    sw.WriteLine(Properties.Resources.IDS_DESTINATION_FOLDER);
                    sw.WriteLine(string.Format("     {0}", textBoxOutputFolder.Text));
                }
                sw.WriteLine(Properties.Resources.IDS_TRANSLATION_LOG);

                DataGridViewRowCollection rows = this.dataGridViewStatusReport.Rows;
                foreach (DataGridViewRow row in rows)
                {
                    DataGridViewCellCollection cells = row.Cells;
                    // Every row is created with its check box set to false, so this value is
                    // always a bool.
                    if ((bool)cells[SUCCEEDED_CHECKBOX_CELL].Value)
                    {
                        tally++;
                    }
                    string name = cells[FILENAME_CELL].Value.ToString();
                    string comment = cells[COMMENT_CELL].Value.ToString();
                    sw.WriteLine(string.Format("    {0}    {1}", name, comment));                   
                }

                // Writes the total and failed counts. For example, 10 rows with 7 checked writes
                // 10 and 3.
                sw.WriteLine(string.Format(Properties.Resources.IDS_TRANSLATION_SUMMARY_FORMAT, rows.Count, rows.Count-tally));
                sw.WriteLine();
            }
        }


        public int ReportStartOfFileTranslation(string filename)
        {
            // The row count before the add equals the new row's index. Success and failure events
            // must carry this index as their token.
            int returnVal = this.dataGridViewStatusReport.Rows.Count;

            DataGridViewRow row = new DataGridViewRow();
            row.Cells.Add(new DataGridViewCheckBoxCell(false));
            row.Cells.Add(new DataGridViewTextBoxCell());
            row.Cells.Add(new DataGridViewTextBoxCell());
            row.Cells[SUCCEEDED_CHECKBOX_CELL].Value = false;
            row.Cells[FILENAME_CELL].Value = filename;

            dataGridViewStatusReport.Rows.Add(row);

            // One-based position. The third file of 10 shows 3 and 10.
            toolStripStatusLabelMessage.Text = string.Format(Properties.Resources.IDS_EXPORTING_FORMAT, returnVal + 1, m_numFilesToTranslate, filename);

            m_currentFilename = filename;

            return returnVal;
        }

        public void ReportSuccessfulFileTranslation(int token, string comment)
        {
            dataGridViewStatusReport.Rows[token].Cells[SUCCEEDED_CHECKBOX_CELL].Value = true;

            // A success with a comment is highlighted yellow and keeps the comment. Without a
            // comment, the cell shows the OK text.
            if (!string.IsNullOrEmpty(comment))
            {
                dataGridViewStatusReport.Rows[token].DefaultCellStyle.BackColor = Color.Yellow;
                dataGridViewStatusReport.Rows[token].Cells[COMMENT_CELL].Value = comment;
            }
            else
            {
                dataGridViewStatusReport.Rows[token].Cells[COMMENT_CELL].Value = Properties.Resources.IDS_OK;
            }

            toolStripStatusLabelMessage.Text = string.Format(Properties.Resources.IDS_TRANSLATED_FILE, m_currentFilename);
        }

        public void ReportProblemWithFileTranslation(int token, string comment)
        {
            // The comment cell always gets a string, since the log calls ToString on it.
            dataGridViewStatusReport.Rows[token].Cells[COMMENT_CELL].Value = comment ?? string.Empty;
            toolStripStatusLabelMessage.Text = Properties.Resources.IDS_TRANSLATION_FAILED;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Present dialog to specify input folder
        /// </summary>
        private void buttonBrowseInputFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = textBoxInputFolder.Text;
            DialogResult result = dialog.ShowDialog();
            if (DialogResult.OK == result)
            {
                this.textBoxInputFolder.Text = dialog.SelectedPath;
                if (checkBoxInPlaceTranslation.Checked)
                {
                    textBoxOutputFolder.Text = textBoxInputFolder.Text;
                }
            }
        }


        private void buttonBrowseOutput_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = textBoxOutputFolder.Text;
            DialogResult result = dialog.ShowDialog();
            if (DialogResult.OK == result)
            {
                this.textBoxOutputFolder.Text = dialog.SelectedPath;
                // Not saved here. It is persisted at the next Settings Save call.
                Properties.Settings.Default.MSDChemDataOutputPath = textBoxOutputFolder.Text;
                // The comparison is case-insensitive, as Windows paths are. A different output
                // folder means the translation is no longer in place.
                if (String.Compare(textBoxInputFolder.Text, textBoxOutputFolder.Text, true) != 0)
                {
                    checkBoxInPlaceTranslation.Checked = false;
                }
            }

        }

        private void checkBoxInPlaceTranslation_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxInPlaceTranslation.Checked)
            {
                textBoxOutputFolder.Text = textBoxInputFolder.Text;
                textBoxOutputFolder.Enabled = false;
            }
            else
            {
                textBoxOutputFolder.Enabled = true;
            }

            // Also persisted only at the next Save.
            Properties.Settings.Default.MSDChemDataInPlaceTranslation = checkBoxInPlaceTranslation.Checked;
        }


        /// <summary>
        /// Keeps the output folder in step with a typed input folder while in-place is checked.
        /// </summary>
        private void textBoxInputFolder_Leave(object sender, EventArgs e)
        {
            if (checkBoxInPlaceTranslation.Checked)
            {
                textBoxOutputFolder.Text = textBoxInputFolder.Text;
            }
        }

        private void FormExportParameters_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Where's the file?
            string filename = Program.GetLocalizedFile(null, "GCMSTranslator.chm");

            // What section are we wanting?  "300" is the context # that addresses this whole form.
            string index = 300.ToString();

            Help.ShowHelp(this, filename, HelpNavigator.TopicId, index);
        }
    }
}
