/*
 * Shows a dialog for an exception and appends a text record of it to a dump file. The constructor
 * fills the caption and message labels, falling back to resource strings when the given text is
 * null or empty, and keeps the exception and paths. Once the form is shown, the Shown handler
 * appends the exception type and stack trace to the file; the dialog shows the stack trace only
 * when the user asks.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class FormUnhandledExceptionHandler : Form
    {
        /// <summary>
        /// Read for the dump file and the on-demand stack trace; the constructor dereferences it,
        /// so it must not be null.
        /// </summary>
        private Exception exception;
        private IContainer components;
        private Label labelSorrySystemError;
        private Button buttonOK;
        private TextBox textBoxStackTrace;
        private Button buttonShowStackTrace;
        private Label labelExceptionType;
        private Label labelExceptionMessage;

        internal string InstrumentPath { get; private set; }
        internal string DumpFileBaseName { get; private set; }

        /// <summary>
        /// Creates an instance of a form used to indicate that an unexpected but recoverable exception ocurred.
        /// </summary>
        public FormUnhandledExceptionHandler(string strDumpFileName, string strInstrumentPath, string strCaption, string strSorrySystemError, Exception exception)
        {
            InitializeComponent();
            // The default name is used when none is given and is later combined with
            // InstrumentPath in AppendDumpFile.
            DumpFileBaseName = String.IsNullOrEmpty(strDumpFileName) ? "msinsctl-exe-unhandled-exception-stack-trace.txt" : strDumpFileName;
            if (!string.IsNullOrEmpty(strCaption))
            {
                this.Text = strCaption;
            }
            else
            {
                this.Text = Properties.Resources.IDS_UNEXPECTED_TERMINATION;
            }
            if (!string.IsNullOrEmpty(strSorrySystemError))
            {
                this.labelSorrySystemError.Text = strSorrySystemError;
            }
            else
            {
                this.labelSorrySystemError.Text = Properties.Resources.IDS_SYSTEM_ERROR;
            }
            this.labelExceptionType.Text = exception.GetType().ToString();
            this.labelExceptionMessage.Text = exception.Message;
            this.exception = exception;
            InstrumentPath = strInstrumentPath;
        }

        /// <summary>
        /// Handler for the OK button click
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Appends a dump file with exception information.
        /// This dump file is used by the instrument controller to provide limited crash info for troubleshooting
        /// in the field due to a limited ability to capture and retrieve a real crash dump file.
        /// </summary>
        private void AppendDumpFile()
        {
            string filepath;
            // With no instrument path, the bare file name resolves against the process's current
            // directory.
            if (!String.IsNullOrEmpty(InstrumentPath))
            {
                filepath = Path.Combine(InstrumentPath, DumpFileBaseName);
            }
            else
            {
                filepath = DumpFileBaseName;
            }
            // OpenOrCreate keeps existing content, and the seek to the end makes each crash add a
            // record instead of overwriting earlier ones from the start.
            using (FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                StreamWriter sw = new StreamWriter(fs);
                sw.BaseStream.Seek(0, SeekOrigin.End);
                sw.WriteLine(String.Format("Crash Dump: unhandled exception at {0}", DateTime.Now));
                sw.WriteLine(exception.GetType());
                sw.WriteLine();
                sw.WriteLine(exception.StackTrace);
                // The dashed line separates records when several crashes accumulate in one file.
                sw.WriteLine("-----");
                // Close flushes the writer's buffer to the file before the stream is disposed.
                sw.Close();
            }
        }

        /// <summary>
        /// Event handler for the "Show Stack Trace" button click event. This diaplays the exception's
        /// stack trace in the text box located just below the button and sets the button to disabled.
        /// </summary>
        private void buttonShowStackTrace_Click(object sender, EventArgs e)
        {
            // Disabling the button means the trace is loaded only once.
            this.buttonShowStackTrace.Enabled = false;
            this.textBoxStackTrace.Text = exception.StackTrace;
        }

        /// <summary>
        /// When this form has been shown, write the dump file, so the user sees the form
        /// while the file is being written.
        /// </summary>
        private void FormUnhandledExceptionHandler_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than in the constructor so the dialog is already visible; an
            // error opening or writing the file propagates out of this handler.
            AppendDumpFile();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies layout and text from the form's resources, makes OK the accept button so Enter
        /// closes the dialog, and wires the Shown event that writes the dump file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUnhandledExceptionHandler));
            this.labelSorrySystemError = new Label();
            this.buttonOK = new Button();
            this.textBoxStackTrace = new TextBox();
            this.buttonShowStackTrace = new Button();
            this.labelExceptionType = new Label();
            this.labelExceptionMessage = new Label();
            this.SuspendLayout();
            // 
            // labelSorrySystemError
            // 
            resources.ApplyResources(this.labelSorrySystemError, "labelSorrySystemError");
            this.labelSorrySystemError.Name = "labelSorrySystemError";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // textBoxStackTrace
            // 
            resources.ApplyResources(this.textBoxStackTrace, "textBoxStackTrace");
            this.textBoxStackTrace.Name = "textBoxStackTrace";
            this.textBoxStackTrace.ReadOnly = true;
            // 
            // buttonShowStackTrace
            // 
            resources.ApplyResources(this.buttonShowStackTrace, "buttonShowStackTrace");
            this.buttonShowStackTrace.Name = "buttonShowStackTrace";
            this.buttonShowStackTrace.UseVisualStyleBackColor = true;
            this.buttonShowStackTrace.Click += new EventHandler(this.buttonShowStackTrace_Click);
            // 
            // labelExceptionType
            // 
            resources.ApplyResources(this.labelExceptionType, "labelExceptionType");
            this.labelExceptionType.Name = "labelExceptionType";
            // 
            // labelExceptionMessage
            // 
            resources.ApplyResources(this.labelExceptionMessage, "labelExceptionMessage");
            this.labelExceptionMessage.Name = "labelExceptionMessage";
            // 
            // FormUnhandledExceptionHandler
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelExceptionMessage);
            this.Controls.Add(this.labelExceptionType);
            this.Controls.Add(this.buttonShowStackTrace);
            this.Controls.Add(this.textBoxStackTrace);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelSorrySystemError);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnhandledExceptionHandler";
            this.Shown += new EventHandler(this.FormUnhandledExceptionHandler_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
