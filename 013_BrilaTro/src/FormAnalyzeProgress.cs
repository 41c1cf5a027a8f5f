/*
 * Modal progress window for a batch of analyses. It shows one grid row per Analyzer with three
 * progress-bar columns, plus a status label and a CPU/RAM readout. AddAnalyzer creates an Analyzer
 * that reports to this form and restarts a 1 ms timer, whose tick stops the timer and reloads the
 * whole list into the grid. Every 2 seconds the performance timer refreshes the readout and reads
 * each running deconvolution process's file to update its peak count. Closing the form marks it
 * cancelled, cancels the shared token, kills deconvolution processes still running and clears the
 * static Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq.Extensions;
using EvteRio.Windows.iGridLib;
using BrilaTro.Base;
using BrilaTro.Grid;

namespace BrilaTro
{
    public class FormAnalyzeProgress : FormWithSettings, IProgress
    {
        /// <summary>
        /// Set in the constructor and cleared in FormClosing, so it refers to the most recently
        /// created form that has not yet closed.
        /// </summary>
        public static FormAnalyzeProgress Instance;
        public CancellationTokenSource CancellationTokenSource { get; set; }
        public IEnumerable<Analyzer> Analyzers => _analyzers;
        public bool Cancelled { get; set; }
        public int Value { get; set; }
        public bool IsDisposing => Disposing;
        private PerformanceCounter cpuCounter;
        private PerformanceCounter ramCounter;
        private readonly List<Analyzer> _analyzers;

        private IContainer components;
        private Panel pnButtons;
        private Button btCancel;
        private BrilaTro.Grid.Grid grid;
        private iGCellStyleDesign styleRoInt;
        private iGColHdrStyleDesign hdrStyle;
        private iGCellStyleDesign styleRoText;
        private iGCellStyleDesign styleBar;
        private Label PerformanceText;
        private System.Windows.Forms.Timer timerPerformance;
        private System.Windows.Forms.Timer timerLoadSampleSet;
        private Label labelInformation;

        /// <summary>
        /// Routing the interface call through Form.Close means closing via IProgress also runs the
        /// FormClosing cancellation path.
        /// </summary>
        void IProgress.Close()
        {
            Close();
        }

        public string Description
        {
            set
            {
                // Callers may set this from worker threads; Invoke runs the update on the UI
                // thread and waits for it, and Refresh repaints the label at once.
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
            }
        }

        public FormAnalyzeProgress()
        {
            Instance = this;
            CancellationTokenSource = new CancellationTokenSource();
            _analyzers = new List<Analyzer>();
            InitializeComponent();
            // The counters are created on a pool thread and the constructor does not wait for
            // them; until they exist, cpuCounter is null and the performance tick returns early.
            Task.Run((Action)(() =>
            {
                cpuCounter = new PerformanceCounter("Processor information", "% Processor Utility", "_Total", true);
                ramCounter = new PerformanceCounter("Memory", "Available MBytes");
            }));
            // The three column names must match columns that SetupColumns produces from Analyzer,
            // or the lookups fail.
            grid.SetupColumns<Analyzer>(true);
            grid.ProgressBarCellManager.Attach(grid, grid.Cols["PeakPercent"]);
            grid.ProgressBarCellManager.Attach(grid, grid.Cols["SignalPercent"]);
            grid.ProgressBarCellManager.Attach(grid, grid.Cols["SearchPercent"]);
            labelInformation.Text = "Analyzing";
        }

        /// <summary>
        /// The form is centred by hand. Without an owner it uses the working area of the screen
        /// under the cursor; for example, a width of 673 on a 1920-wide area gives Left = (1920 -
        /// 673) / 2 = 623 with integer division. A disposed form is not shown.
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

        /// <summary>
        /// Restarting the timer lets several calls made in a row reach the grid in one reload, once
        /// the UI message loop runs the tick.
        /// </summary>
        public void AddAnalyzer(Sample sample)
        {
            _analyzers.Add(new Analyzer(sample, this));
            timerLoadSampleSet.Start();
        }

        private void timerPerformance_Tick(object sender, EventArgs e)
        {
            if (cpuCounter == null)
                return;

            // Available MBytes is divided by 1000 to give GB; for example, 8192 shows as 8.2.
            PerformanceText.Text = string.Format("{0} CPUs {1:F0}% used, RAM {2:F1}GB free", Environment.ProcessorCount, cpuCounter.NextValue(), ramCounter.NextValue() / 1000f);
            foreach (iGRow row in grid.Rows)
            {
                var analyze = grid.GetItem<Analyzer>(row.Index);
                if (analyze?.DeconvolutionProcess != null && !analyze.DeconvolutionProcess.HasExited)
                {
                    var fileInfo = new FileInfo(analyze.DeconvolutionFile);
                    // Only files of 2 to 9 bytes are read, which is enough for a short integer.
                    // Read or parse failures are swallowed and leave PeakDone unchanged.
                    if (fileInfo.Exists && fileInfo.Length > 1L && fileInfo.Length < 10L)
                    {
                        try
                        {
                            if (int.TryParse(File.ReadAllText(fileInfo.FullName), out int result))
                                analyze.PeakDone = result;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            grid.Invalidate();
        }

        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cancelled = true;
            CancellationTokenSource.Cancel();
            // Only processes that have not yet exited are killed.
            Analyzers.Where(a => a.DeconvolutionProcess != null && !a.DeconvolutionProcess.HasExited).ForEach(a => a.DeconvolutionProcess.Kill());
            Instance = null;
        }

        private void timerLoadSampleSet_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes each Start produce exactly one reload.
            timerLoadSampleSet.Stop();
            grid.SetItems(_analyzers);
            grid.Cols.AutoWidth();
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
            var resources = new ComponentResourceManager(typeof(FormAnalyzeProgress));
            styleRoInt = new iGCellStyleDesign();
            hdrStyle = new iGColHdrStyleDesign();
            styleRoText = new iGCellStyleDesign();
            styleBar = new iGCellStyleDesign();
            pnButtons = new Panel();
            labelInformation = new Label();
            PerformanceText = new Label();
            btCancel = new Button();
            grid = new BrilaTro.Grid.Grid();
            timerPerformance = new System.Windows.Forms.Timer(components);
            timerLoadSampleSet = new System.Windows.Forms.Timer(components);
            pnButtons.SuspendLayout();
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // styleRoInt
            // 
            styleRoInt.ReadOnly = iGBool.True;
            styleRoInt.TextAlign = iGContentAlignment.MiddleRight;
            styleRoInt.ValueType = typeof(int);
            // 
            // hdrStyle
            // 
            hdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            // 
            // styleBar
            // 
            styleBar.ImageAlign = iGContentAlignment.MiddleCenter;
            styleBar.ReadOnly = iGBool.True;
            styleBar.ValueType = typeof(int);
            // 
            // pnButtons
            // 
            pnButtons.Controls.Add(labelInformation);
            pnButtons.Controls.Add(PerformanceText);
            pnButtons.Controls.Add(btCancel);
            pnButtons.Dock = DockStyle.Bottom;
            pnButtons.Location = new Point(0, 278);
            pnButtons.Name = "pnButtons";
            pnButtons.Size = new Size(657, 30);
            pnButtons.TabIndex = 0;
            // 
            // labelInformation
            // 
            labelInformation.Anchor = AnchorStyles.Top;
            labelInformation.AutoSize = true;
            labelInformation.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelInformation.Location = new Point(291, 8);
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
            btCancel.Location = new Point(579, 3);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 0;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            // 
            // grid
            // 
            grid.BorderStyle = iGBorderStyle.System;
            grid.Dock = DockStyle.Fill;
            grid.HighlightSelCells = false;
            grid.ImmediateRowResizing = false;
            grid.IsSingleRowHeader = false;
            grid.LayoutObject.Flags = (iGLayoutFlags)118;
            grid.Location = new Point(0, 0);
            grid.Name = "grid";
            grid.SelCellsBackColor = Color.DodgerBlue;
            grid.SelCellsBackColorNoFocus = Color.DodgerBlue;
            grid.SelCellsForeColor = Color.Black;
            grid.SelCellsForeColorNoFocus = Color.Black;
            grid.SelectionMode = iGSelectionMode.MultiExtended;
            grid.Size = new Size(657, 278);
            grid.TabIndex = 1;
            // 
            // timerPerformance
            // 
            timerPerformance.Enabled = true;
            timerPerformance.Interval = 2000;
            timerPerformance.Tick += timerPerformance_Tick;
            // 
            // timerLoadSampleSet
            // 
            timerLoadSampleSet.Interval = 1;
            timerLoadSampleSet.Tick += timerLoadSampleSet_Tick;
            // 
            // FormAnalyzeProgress
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(657, 308);
            Controls.Add(grid);
            Controls.Add(pnButtons);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAnalyzeProgress";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Progress";
            FormClosing += FormProgress_FormClosing;
            pnButtons.ResumeLayout(false);
            pnButtons.PerformLayout();
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }
    }
}
