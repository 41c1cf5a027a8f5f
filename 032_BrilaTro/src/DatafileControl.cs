/*
 * Lists the sample entries in DataPath in a grid with acquisition details: files ending ".dx" and
 * folders ending ".d" or ".sirslt". It keeps the user's selection across refreshes and imports
 * each entry's sample information in the background. timerRefresh starts enabled with a 1 ms
 * interval and is restarted whenever DataPath is set. Its tick waits for the form handle and then
 * calls RefreshFiles. RefreshFiles rebuilds the rows, sorts them by acquisition time, restores the
 * selection and starts RefreshTask. The task never touches the grid; it only sets _doSort, which
 * timerDoSort checks every 500 ms to re-sort on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq.Extensions;
using EvteRio.Windows.iGridLib;
using BrilaTro.Extensions;
using BrilaTro.Grid;

namespace BrilaTro
{
    public class DatafileControl : UserControl
    {
        private string _dataPath;
        private readonly List<DataFileInfo> _dataFileInfoList;
        /// <summary>
        /// File names already in a batch; they set InBatch and are left out when the selection is
        /// restored.
        /// </summary>
        public string[] BatchFiles;
        /// <summary>
        /// Set by the background task and by RefreshFiles, cleared by timerDoSort_Tick, so many
        /// sort requests become at most one sort per tick.
        /// </summary>
        private bool _doSort;
        public Task RefreshTask;
        private bool _refreshTaskAbort;

        private IContainer components;
        private Label labelFiles;
        private Label labelFolder;
        private TextBox tbFolder;
        private Grid.Grid grid;
        private Timer timerRefresh;
        private Timer timerDoSort;

        public DatafileControl()
        {
            InitializeComponent();

            _dataFileInfoList = new List<DataFileInfo>();
            grid.SetupColumns<DataFileInfo>(includeRowNumberColumn: true);
        }

        /// <summary>
        /// A running import is stopped and waited for on load and when focus leaves the control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            AbortRefreshWait();
            base.OnLoad(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            AbortRefreshWait();
            base.OnLeave(e);
        }

        public string DataPath
        {
            get => _dataPath;
            set
            {
                _dataPath = value;
                tbFolder.Text = _dataPath;
                timerRefresh.Start();
            }
        }

        /// <summary>
        /// Selects the first cell of each row whose FileNameWithoutExtension exactly equals a given
        /// name. With ["A","C"] and rows A, B, C, rows A and C are selected, while an empty array
        /// selects every row. Any() throws on a null array. The current cell then moves to the
        /// first selected valid data row.
        /// </summary>
        public void SelectFiles(string[] bareFileNames)
        {
            if (bareFileNames.Any())
                grid.Rows.Cast<iGRow>()
                    .Join(bareFileNames, row => ((DataFileInfo) row.Tag).FileNameWithoutExtension,
                        file => file, (row, file) => new {row, file })
                    .ToList().ForEach(r => r.row.Cells[0].Selected = true);
            else
                grid.Rows.Cast<iGRow>().ForEach(r => r.Cells[0].Selected = true);

            var r2 = grid.SelectedCellsRows().Where(r => grid.IsDataRowValid(r)).ToArray();
            if (r2.Length > 0)
                grid.CurCell = grid.Rows[r2[0]].Cells[0];
        }

        public DataFileInfo[] SelectedDataFiles
        {
            get { return grid.SelectedCellsRows().Select(r => (DataFileInfo) grid.Rows[r].Tag).ToArray(); }
        }

        public DataFileInfo[] AllDataFiles
        {
            // Rows without a tag are skipped, unlike SelectedDataFiles.
            get { return grid.Rows.Cast<iGRow>().Where(r => r.Tag != null).Select(r => (DataFileInfo) r.Tag).ToArray(); }
        }

        public void RefreshFiles()
        {
            AbortRefreshWait();

            // The selection is captured before the grid is cleared so it can be restored
            // afterwards.
            var currentFileNames = SelectedDataFiles.Select(d => d.FileNameWithoutExtension).ToArray();
            _dataFileInfoList.Clear();
            grid.Clear();

            if (!Directory.Exists(DataPath))
                return;

            var dFiles = Directory.GetDirectories(DataPath).Where(d => d.EndsWith(".d", StringComparison.OrdinalIgnoreCase)).ToList(); // by name, not "*.d": Linux globs are case-sensitive and data folders are named X.D
            var dxFiles = Directory.GetFiles(DataPath).Where(d => d.EndsWith(".dx", StringComparison.OrdinalIgnoreCase)).ToList();
            // A ".d" folder is dropped when a ".dx" file has the same base name, so "S1.dx" and
            // "S1.d" leave only "S1.dx".
            dFiles.RemoveAll(d => dxFiles.Any(dx => string.Equals(Path.GetFileNameWithoutExtension(dx), Path.GetFileNameWithoutExtension(d), StringComparison.OrdinalIgnoreCase)));
            var sirsltFile = Directory.GetDirectories(DataPath).Where(d => d.EndsWith(".sirslt", StringComparison.OrdinalIgnoreCase)).ToList();
            // In the same way, a ".d" folder is dropped when a ".sirslt" folder has its base name.
            dFiles.RemoveAll(d => sirsltFile.Any(rs => string.Equals(Path.GetFileNameWithoutExtension(rs), Path.GetFileNameWithoutExtension(d), StringComparison.OrdinalIgnoreCase)));
            var allFiles = dxFiles.Union(dFiles).Union(sirsltFile).ToList();

            foreach (var file in allFiles)
            {
                var dataFileInfo = new DataFileInfo(file);
                // The FID and TIC flags, InBatch and the acquisition time are filled in only when
                // the entry has an AcqData folder.
                var acqDataFolder = Path.Combine(dataFileInfo.DataFile.FullDotDFileName, "AcqData");
                if (Directory.Exists(acqDataFolder))
                {
                    dataFileInfo.ContainsFid = Directory.GetFiles(acqDataFolder, "FID*.cg").Any();
                    dataFileInfo.ContainsTic = Directory.GetFiles(Path.Combine(dataFileInfo.DataFile.FullDotDFileName, "AcqData"), "MSScan.bin").Any();
                    // Matched case-insensitively on FileName; false when BatchFiles is null.
                    dataFileInfo.InBatch = BatchFiles?.Contains(dataFileInfo.FileName, StringComparer.OrdinalIgnoreCase) ?? false;

                    // Devices.xml is tried before runstart.txt; the first one found sets
                    // AcqDateTime to its last write time.
                    var subAcqFiles = new[] {Path.Combine("AcqData", "Devices.xml"), "runstart.txt"};
                    foreach (var f in subAcqFiles)
                    {
                        var df = new FileInfo(Path.Combine(dataFileInfo.DataFile.FullDotDFileName, f));
                        if (df.Exists)
                        {
                            dataFileInfo.AcqDateTime = df.LastWriteTime;
                            break;
                        }
                    }
                }

                _dataFileInfoList.Add(dataFileInfo);
                grid.Rows.Add().Tag = dataFileInfo;
                grid.Update();
            }
            
            grid.SortObject.Clear();
            grid.SortObject.Add("AcqDateTime", iGSortOrder.Ascending);
            grid.Sort();

            // If every earlier selection is in a batch, the array becomes empty, and SelectFiles
            // then selects all rows.
            if (currentFileNames.Length > 0 && BatchFiles != null)
                currentFileNames = currentFileNames.Except(BatchFiles, StringComparer.OrdinalIgnoreCase).ToArray();

            SelectFiles(currentFileNames);

            var rowInfos = grid.Rows.Cast<iGRow>().Select(r => r.Tag as DataFileInfo).ToList();
            // ImportSampleInfo runs off the UI thread from a snapshot of the row tags. An error on
            // one file is ignored so the others still load, and each file only flags a later sort.
            RefreshTask = Task.Run(() =>
                {
                    rowInfos.
                        ForEach(d =>
                    {
                        if (_refreshTaskAbort)
                            return;

                        if (d == null)
                            return;

                        try
                        {
                            d.ImportSampleInfo();
                        }catch
                        {
                        }
                        _doSort = true;
                    });
                });

            // Asks for one more sort on the next timerDoSort tick, even if the task updates
            // nothing.
            _doSort = true;
        }

        /// <summary>
        /// The flag is cleared only after the wait, so the next task starts with it false; the
        /// caller blocks until the current file's import ends.
        /// </summary>
        private void AbortRefreshWait()
        {
            _refreshTaskAbort = true;
            RefreshTask?.Wait();
            _refreshTaskAbort = false;
        }

        public event EventHandler FileDoubleClick;
        public event EventHandler SelectionChanged;

        public void HideQualColumns()
        {
            grid.Cols["InBatch"].Visible = true;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            var f = FindForm();
            // With no form handle the timer keeps running and retries on its next tick.
            if (!(f?.IsHandleCreated ?? false))
                return;

            timerRefresh.Stop();
            RefreshFiles();
        }

        private void grid_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            FileDoubleClick?.Invoke(sender, EventArgs.Empty);
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Shades the two validity columns by blending the cell colour 30% toward lime when valid
        /// or red when not. It leaves the colour alone when the entry has no FID (or TIC) data or
        /// the row has no DataFileInfo.
        /// </summary>
        private void grid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var d = grid.GetItem<DataFileInfo>(e.RowIndex);
            if (d == null)
                return;

            switch (grid.Cols[e.ColIndex].Key)
            {
                case "FidRiCalValid":
                    if (!d.ContainsFid)
                        return;
                    e.BackColor = e.BackColor.Blend(d.FidRiCalValid ? Color.Lime : Color.Red, 0.3);
                    break;
                case "TicRiCalValid":
                    if (!d.ContainsTic)
                        return;
                    e.BackColor = e.BackColor.Blend(d.TicRiCalValid ? Color.Lime : Color.Red, 0.3);
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread every 500 ms and sorts only when a sort was requested since the
        /// last tick.
        /// </summary>
        private void timerDoSort_Tick(object sender, EventArgs e)
        {
            if (_doSort)
            {
                _doSort = false;
                grid.Sort();
            }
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
            labelFiles = new Label();
            labelFolder = new Label();
            tbFolder = new TextBox();
            grid = new Grid.Grid();
            timerRefresh = new Timer(components);
            timerDoSort = new Timer(components);
            ((ISupportInitialize) grid).BeginInit();
            SuspendLayout();

            labelFiles.AutoSize = true;
            labelFiles.Location = new Point(3, 46);
            labelFiles.Name = "labelFiles";
            labelFiles.Size = new Size(47, 13);
            labelFiles.TabIndex = 24;
            labelFiles.Text = "Samples";

            labelFolder.AutoSize = true;
            labelFolder.Location = new Point(6, 3);
            labelFolder.Name = "labelFolder";
            labelFolder.Size = new Size(36, 13);
            labelFolder.TabIndex = 23;
            labelFolder.Text = "Folder";

            tbFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbFolder.Location = new Point(6, 21);
            tbFolder.Name = "tbFolder";
            tbFolder.ReadOnly = true;
            tbFolder.Size = new Size(586, 20);
            tbFolder.TabIndex = 22;

            grid.BorderStyle = iGBorderStyle.System;
            grid.DisableOnSelectionChanged = false;
            grid.Dock = DockStyle.Fill;
            grid.HighlightSelCells = false;
            grid.ImmediateRowResizing = false;
            grid.IsSingleRowHeader = false;
            grid.LayoutObject.Flags = (iGLayoutFlags) 118;
            grid.Location = new Point(0, 0);
            grid.Name = "grid";
            grid.SelCellsBackColor = Color.DodgerBlue;
            grid.SelCellsBackColorNoFocus = Color.DodgerBlue;
            grid.SelCellsForeColor = Color.Black;
            grid.SelCellsForeColorNoFocus = Color.Black;
            grid.SelectionMode = iGSelectionMode.MultiExtended;
            grid.Size = new Size(598, 308);
            grid.TabIndex = 25;
            grid.CellDynamicFormatting += grid_CellDynamicFormatting;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.SelectionChanged += grid_SelectionChanged;

            timerRefresh.Enabled = true;
            timerRefresh.Interval = 1;
            timerRefresh.Tick += timerRefresh_Tick;

            timerDoSort.Enabled = true;
            timerDoSort.Interval = 500;
            timerDoSort.Tick += timerDoSort_Tick;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grid);
            Controls.Add(labelFiles);
            Controls.Add(labelFolder);
            Controls.Add(tbFolder);
            Name = "DatafileControl";
            Size = new Size(598, 308);
            ((ISupportInitialize) grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
