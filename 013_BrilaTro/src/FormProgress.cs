/*
 * Simpler progress dialog with one progress bar, a status label, a Cancel button and a CPU/RAM
 * readout. Callers set Maximum and Value, and a 500 ms timer copies them into the bar, so updates
 * appear at most half a second late. The performance text is refreshed at most every 2 seconds,
 * once the counters created on a pool thread exist. Closing the form sets Cancelled, cancels the
 * shared token and clears the static Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BrilaTro
{
    public class FormProgress : Form, IProgress
    {
        public static FormProgress Instance;
        public CancellationTokenSource CancellationTokenSource { get; set; }
        public IEnumerable<Analyzer> Analyzers { get; }
        public bool Cancelled { get; set; }
        public int Value { get; set; }
        public bool IsDisposing { get; }
        private PerformanceCounter cpuCounter;
        private PerformanceCounter ramCounter;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first tick after the counters exist updates the text
        /// at once.
        /// </summary>
        private DateTime _lastPerformanceCounter;
        /// <summary>
        /// Read only by the timer tick, which copies it into the bar.
        /// </summary>
        public int Maximum = 0;

        private IContainer components;
        private Panel pnButtons;
        private Label labelInformation;
        private Label PerformanceText;
        private Button btCancel;
        private ProgressBar progressBar;
        private System.Windows.Forms.Timer timerPerformance;

        public void AddAnalyzer(Sample sample)
        {
        }

        /// <summary>
        /// Same thread marshalling as the grid progress form: worker threads go through a blocking
        /// Invoke.
        /// </summary>
        public string Description { set {
                if (InvokeRequired)
                    Invoke(new Action(() =>
                    {
                        labelInformation.Text = value;
                        labelInformation.Refresh();
                    }));
                else
                {
                    labelInformation.Text = value;
                    labelInformation.Refresh();
                }
            } }

        /// <summary>
        /// Instance points at this form until it closes.
        /// </summary>
        public FormProgress()
        {
            Instance = this;
            CancellationTokenSource = new CancellationTokenSource();
            InitializeComponent();
            Task.Run((Action)(() =>
            {
                cpuCounter = new PerformanceCounter("Processor information", "% Processor Utility", "_Total", true);
                ramCounter = new PerformanceCounter("Memory", "Available MBytes");
            }));
            labelInformation.Text = "Analyzing";
        }

        /// <summary>
        /// Centres over the owner, or over the working area under the cursor when there is none,
        /// using integer division; a disposed form is not shown.
        /// </summary>
        public void ShowDialog(Form owner)
        {
            if (IsDisposed)
                return;
            if (owner == null)
            {
                var workingArea = Screen.GetWorkingArea(Cursor.Position);
                Left = workingArea.Left + (workingArea.Width - Width) / 2;
                Top = workingArea.Top + (workingArea.Height - Height) / 2;
                ShowDialog();
            }
            else
            {
                Left = owner.Left + (owner.Width - Width) / 2;
                Top = owner.Top + (owner.Height - Height) / 2;
                base.ShowDialog((IWin32Window)owner);
            }
        }

        private void timerPerformance_Tick(object sender, EventArgs e)
        {
            // Maximum is assigned before Value so a larger Value fits the new range. ProgressBar
            // rejects a Value outside Minimum..Maximum.
            progressBar.Maximum = Maximum;
            progressBar.Value = Value;
            if (cpuCounter == null)
                return;
            // The timer fires every 500 ms, so this throttle lets roughly every fourth tick query
            // the counters.
            if ((DateTime.Now - _lastPerformanceCounter).TotalMilliseconds < 2000.0)
                return;

            _lastPerformanceCounter = DateTime.Now;
            PerformanceText.Text = string.Format("{0} CPUs {1:F0}% used, RAM {2:F1}GB free", Environment.ProcessorCount, cpuCounter.NextValue(), ramCounter.NextValue() / 1000f);
        }

        /// <summary>
        /// Workers watching Cancelled or the token see the cancellation once this runs.
        /// </summary>
        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cancelled = true;
            CancellationTokenSource.Cancel();
            Instance = null;
        }

        /// <summary>
        /// Forwards to Form.Close so that the FormClosing handler runs.
        /// </summary>
        void IProgress.Close()
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FormProgress));
            pnButtons = new Panel();
            labelInformation = new Label();
            PerformanceText = new Label();
            btCancel = new Button();
            progressBar = new ProgressBar();
            timerPerformance = new System.Windows.Forms.Timer(components);
            pnButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnButtons
            // 
            pnButtons.Controls.Add(labelInformation);
            pnButtons.Controls.Add(PerformanceText);
            pnButtons.Controls.Add(btCancel);
            pnButtons.Dock = DockStyle.Bottom;
            pnButtons.Location = new Point(0, 34);
            pnButtons.Name = "pnButtons";
            pnButtons.Size = new Size(473, 30);
            pnButtons.TabIndex = 1;
            // 
            // labelInformation
            // 
            labelInformation.Anchor = AnchorStyles.Top;
            labelInformation.AutoSize = true;
            labelInformation.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelInformation.Location = new Point(199, 8);
            labelInformation.Name = "labelInformation";
            labelInformation.Size = new Size(61, 13);
            labelInformation.TabIndex = 6;
            labelInformation.Text = "Analyzing";
            labelInformation.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PerformanceText
            // 
            PerformanceText.AutoSize = true;
            PerformanceText.Location = new Point(12, 8);
            PerformanceText.Name = "PerformanceText";
            PerformanceText.Size = new Size(67, 13);
            PerformanceText.TabIndex = 5;
            PerformanceText.Text = "Performance";
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(395, 3);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 0;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            // 
            // progressBar
            // 
            progressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            progressBar.Location = new Point(12, 11);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(449, 12);
            progressBar.Step = 1;
            progressBar.TabIndex = 2;
            // 
            // timerPerformance
            // 
            timerPerformance.Enabled = true;
            timerPerformance.Interval = 500;
            timerPerformance.Tick += timerPerformance_Tick;
            // 
            // FormProgress
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancel;
            ClientSize = new Size(473, 64);
            Controls.Add(progressBar);
            Controls.Add(pnButtons);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(489, 103);
            MinimizeBox = false;
            MinimumSize = new Size(489, 103);
            Name = "FormProgress";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Progress";
            FormClosing += FormProgress_FormClosing;
            pnButtons.ResumeLayout(false);
            pnButtons.PerformLayout();
            ResumeLayout(false);
        }
    }
}
