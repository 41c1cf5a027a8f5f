/*
 * Runs one batch translation of data folders on a background thread and relays the progress of the
 * export processor as events. The caller constructs it, may set IsPeltetecDataFile, attaches a
 * handler with SetCallback and then calls Start. On the thread, DoTranslate picks the Peltetec or
 * the general export processor and passes this object to it as its IReportTranslationProgress.
 * Each report method the processor calls raises TranslationProgress with an event type, a token
 * and a comment.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace GCMSTranslator
{
    class TranslateWorkerThread : IReportTranslationProgress
    {
        private Thread innerThread;

        private string strArcherDataSchema;
        private string strOutputDir;
        private List <string> strFolders;

        /// <summary>
        /// Read by DoTranslate on the worker thread, so it must be set before Start to take effect.
        /// </summary>
        private bool mIsPeltetecDataFile = false;

        public bool IsPeltetecDataFile
        {
            get { return mIsPeltetecDataFile; }
            set { mIsPeltetecDataFile = value; }
        }

        /// <summary>
        /// Keeps references to the arguments; the folder list is not copied, so changing it after
        /// Start changes what gets translated.
        /// </summary>
        internal TranslateWorkerThread(string strArcherDataSchema, string strOutputDir, List <string> strFolders)
        {
            innerThread = new Thread(this.DoTranslate);
            innerThread.Name = "Data File Translation Worker Thread";
            this.strArcherDataSchema = strArcherDataSchema;
            this.strOutputDir = strOutputDir; 
            this.strFolders = strFolders;
        }

        /// <summary>
        /// Exceptions from either processor end the batch and are shown in a message box. This
        /// method itself raises no progress event, so any session-completed event comes only from
        /// the processor.
        /// </summary>
        private void DoTranslate()
        {
            try
            {
                if (IsPeltetecDataFile)
                {
                    PeltetecDataFileExportProcessor dfep = new PeltetecDataFileExportProcessor(this.strArcherDataSchema, this.strFolders, this.strOutputDir, this);
                    dfep.ProcessListOfDataMSFiles();
                }
                else
                {
                    DataFileExportProcessor dfep = new DataFileExportProcessor(string.Empty, this.strArcherDataSchema, this.strOutputDir, false, false, this.strFolders, this);
                    dfep.ProcessListOfDataMSFiles();
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Keeps at most one handler attached: a new call detaches the previous one before adding
        /// the new one, and passing null just detaches.
        /// </summary>
        internal void SetCallback(FileTranslationProgressEventHandler progressCallback)
        {
            if (null != prevCallback) { TranslationProgress -= prevCallback; }
            if (null != progressCallback) { TranslationProgress += progressCallback; }
            prevCallback = progressCallback;
        }
        private FileTranslationProgressEventHandler prevCallback = null;

        /// <summary>
        /// Any exception from Thread.Start is swallowed, so a second call on the same object does
        /// nothing visible.
        /// </summary>
        internal void Start()
        {
            try
            {
                innerThread.Start();
            }
            catch (Exception )
            {
            }
        }
        internal event FileTranslationProgressEventHandler TranslationProgress;
        private int m_counter = 0;

        #region IReportTranslationProgress Members

        /// <summary>
        /// Returns 0, 1, 2, ... in call order, a token the processor passes back to
        /// TranslationSucceeded or TranslationFailed for the same file.
        /// </summary>
        public int TranslationStarted(string fileName)
        {
            if (null != TranslationProgress)
            {
                TranslationProgress(this, new FileTranslationProgressEventArgs(fileName, FileTranslationEventType.OneFileStartTranslation,string.Empty));
            }
            return m_counter++;
        }

        public void TranslationSucceeded(int token, string comment)
        {
            if (null != this.TranslationProgress)
            {
                this.TranslationProgress(this, new FileTranslationProgressEventArgs(
                    token, FileTranslationEventType.OneFileTranslationSucceeded, comment));
            }
        }

        public void TranslationFailed(int token, string comment)
        {
            if (null != TranslationProgress)
            {
                TranslationProgress(this, 
                    new FileTranslationProgressEventArgs(token, FileTranslationEventType.OneFileTranslationFailed, comment));
            }
        }

        public void TranslationSessionDone()
        {
            if (null != TranslationProgress)
            {
                // Always sends 0 as the token, whatever number of files was processed.
                TranslationProgress(this, new FileTranslationProgressEventArgs(0, FileTranslationEventType.TranslationSessionCompleted,string.Empty));
            }
        }

        public void TranslationSessionBegin(int numFiles)
        {
            if (null != TranslationProgress)
            {
                TranslationProgress(this,
                                    new FileTranslationProgressEventArgs(numFiles));
            }
        }
        #endregion
    }
}
