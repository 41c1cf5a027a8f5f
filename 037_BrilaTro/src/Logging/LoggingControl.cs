/*
 * User control that lists the circular log buffer held by Logging in an iGrid, newest slot first.
 * A one-second timer reads Logging.Items and Logging.Index, sizes the grid to Logging.Length rows
 * and stores each log entry in a row's Tag. The cell formatting handler reads that entry back to
 * tint the Severity column by level. The constructor publishes the control through the static
 * Instance field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using BrilaTro.Extensions;
using BrilaTro.Grid;

namespace BrilaTro.Logging {
    public class LoggingControl : UserControl {
        //***************************************************************************
        // Constructor
        //***************************************************************************

        public LoggingControl() {
            InitializeComponent();

            // Each construction overwrites Instance, so it refers to the most recently created
            // control.
            Instance = this;

            // Sizes the grid before the first timer tick.
            grid.Rows.Count = Logging.Length;
        }

        public static LoggingControl Instance;

        public iGrid Grid => grid;

        public iGLayout GridLayoutObject => grid.LayoutObject;

        //***************************************************************************
        // Internal Methods
        //***************************************************************************

        private void timerRefresh_Tick(object sender, EventArgs e) {
            var items = Logging.Items;
            // Until Logging.Items exists, the grid keeps whatever rows it already has.
            if (items == null) {
                return;
            }

            var index = Logging.Index;
            if (_lastIndex == index) {
                return;
            }

            grid.Rows.Count = Logging.Length;

            for (var i = 0; i < Logging.Length; i++) {
                // Walks backwards from the slot before Index and wraps past zero. With Length 100
                // and Index 3, rows 0, 1 and 2 get slots 2, 1 and 0, and row 3 gets slot 99.
                var idx = index - i - 1;
                if (idx < 0) {
                    idx += Logging.Length;
                }

                var item = items[idx];
                grid.Rows[i].Tag = item;
            }
        }

        private void grid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e) {
            var col = grid.Cols[e.ColIndex];
            var item = grid.GetItem<Log>(e.RowIndex);
            // Rows without a Log entry keep the grid's default colors.
            if (item == null) {
                return;
            }

            var bgColor = e.BackColor;

            // Only Severity cells are tinted. Other columns keep e.BackColor but still get a
            // foreground computed below.
            if (col.Key == "Severity") {
                switch (item.Severity) {
                    case Severity.Debug: {
                            bgColor = bgColor.Blend(Color.Silver, 0.5);
                        }
                        break;

                    case Severity.Info: {
                            bgColor = bgColor.Blend(Color.White, 0.5);
                        }
                        break;

                    case Severity.Warning: {
                            bgColor = bgColor.Blend(Color.Yellow, 0.5);
                        }
                        break;

                    case Severity.Error: {
                            bgColor = bgColor.Blend(Color.Red, 0.5);
                        }
                        break;

                    case Severity.Critical: {
                            // Critical passes 1 to Blend, where every other level passes 0.5.
                            bgColor = bgColor.Blend(Color.Red, 1);
                        }
                        break;
                }
            }

            e.BackColor = bgColor;
            // The foreground is derived from the final background, so it must come after the
            // severity blend.
            e.ForeColor = e.BackColor.ContrastColor();
        }

        //***************************************************************************
        // Public Methods
        //***************************************************************************

        public void CopyToClipboard() {
            // The selection must exist before the copy. Cleanup afterwards removes this temporary
            // selection.
            grid.PerformAction(iGActions.SelectColAll);
            grid.CopyToClipboard(true);
            grid.PerformAction(iGActions.CleanupSelections);
        }

        protected override void Dispose(bool disposing) {
            // components owns timerRefresh, so disposing it also disposes the timer.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        //***************************************************************************
        // Private Methods
        //***************************************************************************

        private EvteRio.Windows.iGridLib.iGCellStyle iGrid1DefaultCellStyle;
        private EvteRio.Windows.iGridLib.iGColHdrStyle iGrid1DefaultColHdrStyle;
        private System.ComponentModel.IContainer components = null;
        private EvteRio.Windows.iGridLib.iGCellStyleDesign styleRoInt;
        private EvteRio.Windows.iGridLib.iGColHdrStyleDesign styleHeader;
        private EvteRio.Windows.iGridLib.iGCellStyleDesign styleRoTime;
        private EvteRio.Windows.iGridLib.iGCellStyleDesign styleRoText;

        private Grid.Grid grid;
        private readonly int _lastIndex = -1;
        private System.Windows.Forms.Timer timerRefresh;

        /// <summary>
        /// Builds the RowNumber, Time, Severity, Method and Message columns. Time is shown as
        /// HH:mm:ss.fff, and the grid stays sorted ascending by Time. The refresh timer starts
        /// enabled with a 1000 ms interval.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            EvteRio.Windows.iGridLib.iGColPattern iGridCol1 = new EvteRio.Windows.iGridLib.iGColPattern();
            EvteRio.Windows.iGridLib.iGColPattern iGridCol2 = new EvteRio.Windows.iGridLib.iGColPattern();
            EvteRio.Windows.iGridLib.iGColPattern iGridCol3 = new EvteRio.Windows.iGridLib.iGColPattern();
            EvteRio.Windows.iGridLib.iGColPattern iGridCol4 = new EvteRio.Windows.iGridLib.iGColPattern();
            EvteRio.Windows.iGridLib.iGColPattern iGridCol5 = new EvteRio.Windows.iGridLib.iGColPattern();
            this.styleRoInt = new EvteRio.Windows.iGridLib.iGCellStyleDesign();
            this.styleHeader = new EvteRio.Windows.iGridLib.iGColHdrStyleDesign();
            this.styleRoTime = new EvteRio.Windows.iGridLib.iGCellStyleDesign();
            this.styleRoText = new EvteRio.Windows.iGridLib.iGCellStyleDesign();
            this.iGrid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle(true);
            this.iGrid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle(true);
            this.grid = new BrilaTro.Grid.Grid();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // styleRoInt
            // 
            this.styleRoInt.ReadOnly = EvteRio.Windows.iGridLib.iGBool.True;
            this.styleRoInt.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;
            this.styleRoInt.ValueType = typeof(int);
            // 
            // styleHeader
            // 
            this.styleHeader.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            // 
            // styleRoTime
            // 
            this.styleRoTime.FormatString = "HH:mm:ss.fff";
            this.styleRoTime.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.styleRoTime.ValueType = typeof(System.DateTime);
            // 
            // styleRoText
            // 
            this.styleRoText.ReadOnly = EvteRio.Windows.iGridLib.iGBool.True;
            this.styleRoText.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.styleRoText.ValueType = typeof(string);
            // 
            // grid
            // 
            this.grid.Appearance = EvteRio.Windows.iGridLib.iGControlPaintAppearance.Office2K3;
            this.grid.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Etched;
            iGridCol1.CellStyle = this.styleRoInt;
            iGridCol1.ColHdrStyle = this.styleHeader;
            iGridCol1.Key = "RowNumber";
            iGridCol1.SortOrder = EvteRio.Windows.iGridLib.iGSortOrder.None;
            iGridCol1.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
            iGridCol1.Text = "#";
            iGridCol1.Width = 32;
            iGridCol2.CellStyle = this.styleRoTime;
            iGridCol2.ColHdrStyle = this.styleHeader;
            iGridCol2.Key = "Time";
            iGridCol2.MinWidth = 100;
            iGridCol2.SortOrder = EvteRio.Windows.iGridLib.iGSortOrder.Ascending;
            iGridCol2.SortType = EvteRio.Windows.iGridLib.iGSortType.DateTime;
            iGridCol2.Text = "Time";
            iGridCol2.Width = 100;
            iGridCol3.CellStyle = this.styleRoText;
            iGridCol3.ColHdrStyle = this.styleHeader;
            iGridCol3.Key = "Severity";
            iGridCol3.MinWidth = 100;
            iGridCol3.SortType = EvteRio.Windows.iGridLib.iGSortType.DateTime;
            iGridCol3.Text = "Severity";
            iGridCol3.Width = 100;
            iGridCol4.CellStyle = this.styleRoText;
            iGridCol4.ColHdrStyle = this.styleHeader;
            iGridCol4.Key = "Method";
            iGridCol4.MinWidth = 200;
            iGridCol4.SortType = EvteRio.Windows.iGridLib.iGSortType.DateTime;
            iGridCol4.Text = "Method";
            iGridCol4.Width = 200;
            iGridCol5.CellStyle = this.styleRoText;
            iGridCol5.ColHdrStyle = this.styleHeader;
            iGridCol5.Key = "Message";
            iGridCol5.SortType = EvteRio.Windows.iGridLib.iGSortType.DateTime;
            iGridCol5.Text = "Message";
            iGridCol5.Width = 400;
            this.grid.Cols.AddRange(new EvteRio.Windows.iGridLib.iGColPattern[] {
            iGridCol1,
            iGridCol2,
            iGridCol3,
            iGridCol4,
            iGridCol5});
            this.grid.DefaultCol.CellStyle = this.iGrid1DefaultCellStyle;
            this.grid.DefaultCol.ColHdrStyle = this.iGrid1DefaultColHdrStyle;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Header.Height = 20;
            this.grid.HighlightSelCells = false;
            this.grid.ImmediateRowResizing = false;
            this.grid.IsSingleRowHeader = false;
            this.grid.LayoutObject.Flags = ((EvteRio.Windows.iGridLib.iGLayoutFlags)(((((EvteRio.Windows.iGridLib.iGLayoutFlags.NoBoldForGroups | EvteRio.Windows.iGridLib.iGLayoutFlags.UseColPositions) 
            | EvteRio.Windows.iGridLib.iGLayoutFlags.UseColVisibility) 
            | EvteRio.Windows.iGridLib.iGLayoutFlags.UseRowHeights) 
            | EvteRio.Windows.iGridLib.iGLayoutFlags.UseRowVisibility)));
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.SelCellsBackColor = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsBackColorNoFocus = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsForeColor = System.Drawing.Color.Black;
            this.grid.SelCellsForeColorNoFocus = System.Drawing.Color.Black;
            this.grid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.grid.Size = new System.Drawing.Size(832, 448);
            this.grid.StaySorted = true;
            this.grid.TabIndex = 0;
            this.grid.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.grid_CellDynamicFormatting);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 1000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // LoggingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Name = "LoggingControl";
            this.Size = new System.Drawing.Size(832, 448);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
