/*
 * Gives the translation forms one shared window. Subclasses call Build from their constructor,
 * fill the two path boxes and override Translate. The Translate button, Enter, or Load (when
 * autoTranslate is set) calls RunTranslate, which passes the trimmed paths to Translate and logs
 * any exception. A Translate that starts a worker sets workerStarted and routes the worker's
 * events through ProgressCallback into Log, which moves itself onto the form's thread. With
 * autoClose, the form closes after a synchronous run at Load, or when the worker reports its
 * session complete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GCMSTranslator
{
    /// <summary>
    /// The layout the translation forms share: an input and an output path, a Translate button and
    /// a log of what each translation did. Batch mode (paths given on the command line) translates
    /// at Load and closes when asked to.
    /// </summary>
    internal class FormTranslationParameters : Form
    {
        protected TextBox textBoxInput = new TextBox();
        protected TextBox textBoxOutput = new TextBox();
        protected Button buttonTranslate = new Button();
        protected ListBox listBoxLog = new ListBox();
        protected Label labelInput = new Label();
        protected Label labelOutput = new Label();
        /// <summary>
        /// A subclass constructor sets these before Load: autoTranslate runs the translation at
        /// Load, and autoClose closes the form afterwards and suppresses the error dialog.
        /// </summary>
        protected bool autoTranslate;
        protected bool autoClose;
        /// <summary>Set by a Translate that hands the work to a worker thread: the form then closes when its session ends.</summary>
        protected bool workerStarted;

        internal FormTranslationParameters()
        {
        }

        protected void Build(string title, string inputLabel, string outputLabel)
        {
            Text = title;
            ClientSize = new Size(560, 300);
            labelInput.Text = inputLabel;
            labelInput.SetBounds(8, 10, 540, 16);
            textBoxInput.SetBounds(8, 28, 540, 20);
            labelOutput.Text = outputLabel;
            labelOutput.SetBounds(8, 56, 540, 16);
            textBoxOutput.SetBounds(8, 74, 540, 20);
            buttonTranslate.Text = "Translate";
            buttonTranslate.SetBounds(8, 102, 100, 26);
            buttonTranslate.Click += delegate { RunTranslate(); };
            listBoxLog.SetBounds(8, 136, 540, 156);
            listBoxLog.HorizontalScrollbar = true;
            Controls.AddRange(new Control[] { labelInput, textBoxInput, labelOutput, textBoxOutput, buttonTranslate, listBoxLog });
            AcceptButton = buttonTranslate;
            Load += delegate
            {
                if (!autoTranslate)
                    return;
                RunTranslate();
                // When a worker has started, ProgressCallback closes the form instead. BeginInvoke
                // queues the close so it runs after this Load handler has returned.
                if (autoClose && !workerStarted)
                    BeginInvoke(new MethodInvoker(Close));
            };
        }

        protected void Log(string message)
        {
            // Calls from other threads are marshalled onto the form's thread; Invoke waits until
            // the line has been added.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(Log), message);
                return;
            }
            listBoxLog.Items.Add(message);
            // Scrolls so the newest line stays in view.
            listBoxLog.TopIndex = listBoxLog.Items.Count - 1;
        }

        private void RunTranslate()
        {
            try
            {
                Translate(textBoxInput.Text.Trim(), textBoxOutput.Text.Trim());
            }
            catch (Exception e)
            {
                Log(Properties.Resources.IDS_TRANSLATION_FAILED + " " + e.Message);
                // Batch runs report only in the log, so no modal dialog stops them.
                if (!autoClose)
                    MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Translates the input into the output; throws with the reason when it cannot.</summary>
        protected virtual void Translate(string input, string output)
        {
        }

        protected static string JoinFolders(List<string> folders)
        {
            // A null list gives an empty input box.
            return folders == null ? string.Empty : string.Join(";", folders.ToArray());
        }

        protected static string[] SplitFolders(string text)
        {
            // Empty pieces are dropped, so "a;;b;" yields two folders.
            return text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Pipes a worker thread's progress events into the log.</summary>
        protected void ProgressCallback(object sender, FileTranslationProgressEventArgs e)
        {
            switch (e.eventType)
            {
                case FileTranslationEventType.OneFileStartTranslation:
                    Log(e.filename);
                    break;
                case FileTranslationEventType.OneFileTranslationFailed:
                    Log(Properties.Resources.IDS_TRANSLATION_FAILED + " " + e.message);
                    break;
                case FileTranslationEventType.OneFileTranslationSucceeded:
                    Log(e.message);
                    break;
                case FileTranslationEventType.TranslationSessionCompleted:
                    Log(Properties.Resources.IDS_TRANSLATION_SESSION_COMPLETE);
                    // BeginInvoke can queue the close from whatever thread raises this event.
                    if (autoClose)
                        BeginInvoke(new MethodInvoker(Close));
                    break;
            }
        }
    }
}
