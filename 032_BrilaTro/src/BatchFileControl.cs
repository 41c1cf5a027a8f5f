/*
 * Lists the batch files stored in a subfolder of the data path in a grid, lets the user pick a row
 * or type a batch name, and reads each listed file's details in the background. Setting DataPath
 * or FileName starts timerRefresh. Its tick waits until the parent form has a handle, then stops
 * the timer and calls RefreshFiles. RefreshFiles first stops any running read through
 * _refreshTaskAbort, rebuilds the rows and starts a new RefreshTask. Clicking a row copies its
 * name into the name box, and double-clicks and name edits are passed on as events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using BrilaTro.Extensions;
using BrilaTro.Grid;

namespace BrilaTro
{
    public class BatchFileControl : UserControl
    {
        private string _dataPath;
        /// <summary>
        /// One BatchInfo per grid row; it is cleared and refilled on each refresh.
        /// </summary>
        private readonly List<BatchInfo> _batchInfoList;
        /// <summary>
        /// Background task that reads each listed batch file. It is public so an owner can wait on
        /// it.
        /// </summary>
        public Task RefreshTask;
        /// <summary>
        /// Set only while AbortRefreshWait waits; the running task then skips its remaining rows.
        /// </summary>
        private bool _refreshTaskAbort;

        private IContainer components;
        private Label labelFiles;
        private Label labelFileName;
        private TextBox tbFileName;
        private Label labelFolder;
        private TextBox tbFolder;
        private Timer timerRefresh;
        private Grid.Grid grid;
        private Panel panelMain;

        public BatchFileControl()
        {
            InitializeComponent();

            _batchInfoList = new List<BatchInfo>();
            grid.SetupColumns<BatchInfo>(includeRowNumberColumn: true);
        }

        /// <summary>
        /// Null when the data folder does not exist; Directory.Exists(null) is false, so
        /// RefreshFiles then leaves the grid empty.
        /// </summary>
        private string BatchPath => !Directory.Exists(DataPath) ? null : Path.Combine(DataPath, BatchInfo.BatchFolder);

        public void FocusFileTextBox()
        {
            tbFileName.ReadOnly = false;
            tbFileName.Focus();
        }

        public void FocusBatchFileGrid()
        {
            tbFileName.ReadOnly = true;
            grid.Focus();
        }

        public string DataPath
        {
            get => _dataPath;
            // The refresh is left to the timer so it runs only once the form has a handle.
            set
            {
                _dataPath = value;
                tbFolder.Text = value;
                timerRefresh.Start();
            }
        }

        public string FileName
        {
            get => tbFileName.Text;
            set
            {
                if (value == null)
                    return;

                // Only the bare name is kept, so "C:\x\run1.abc" shows as "run1".
                tbFileName.Text = Path.GetFileNameWithoutExtension(value);
                timerRefresh.Start();
            }
        }

        public string FullSelectedFileName => BatchInfo.GetFullBatchFileName(tbFolder.Text.Trim(), FileName);

        public bool IsNameInvalid
        {
            get
            {
                // Invalid when nothing remains after cleaning, or when cleaning changed the text:
                // " a" trims to "a", which no longer equals the original.
                var cleanedFileName = FileName.RemoveInvalidFileNameChars().Trim();
                return string.IsNullOrWhiteSpace(cleanedFileName) ||
                       !string.Equals(FileName, cleanedFileName);
            }
        }

        /// <summary>
        /// Full name of the batch that is open now; RefreshFiles leaves it out of the list.
        /// </summary>
        public string CurrentBatchFileName { get; set; }

        public void RefreshFiles()
        {
            // Stops the previous background read before the rows it sorts are replaced.
            AbortRefreshWait();

            grid.Clear();
            _batchInfoList.Clear();

            if (!Directory.Exists(BatchPath))
                return;

            var files = Directory.GetFiles(BatchPath, "*" + BatchInfo.ExtensionPrefix + "b").ToList();
            // Each candidate is rebuilt into the full name form from DataPath (the parent of
            // BatchPath) and compared case-insensitively, so the open batch never shows up.
            files.RemoveAll(f =>
                string.Equals(BatchInfo.GetFullBatchFileName(Path.GetDirectoryName(BatchPath), Path.GetFileNameWithoutExtension(f)),
                    CurrentBatchFileName, StringComparison.OrdinalIgnoreCase));
            var selectedRow = -1;

            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                // BatchInfo takes the data folder, which is the parent of the file's own folder,
                // plus the bare name.
                var batchInfo = new BatchInfo(Path.GetDirectoryName(fileInfo.DirectoryName),
                    Path.GetFileNameWithoutExtension(fileInfo.Name));
                _batchInfoList.Add(batchInfo);
                batchInfo.LastSaved = fileInfo.LastWriteTime;
                grid.Rows.Add().Tag = batchInfo;
                // The comparison is case-sensitive and the last match wins; selectedRow stays -1
                // when nothing matches, and then no row is selected.
                if (string.Equals(tbFileName.Text, batchInfo.Name))
                    selectedRow = grid.Rows.Count - 1;
            }

            if (selectedRow >= grid.Rows.Count)
                return;

            if (selectedRow >= 0)
            {
                grid.Rows[selectedRow].Cells[0].Selected = true;
                grid.CurCell = grid.Rows[selectedRow].Cells[0];
            }

            // Row tags are copied on the UI thread, so the task never reads grid rows.
            var rowInfos = grid.Rows.Cast<iGRow>().Select(r => r.Tag as BatchInfo).ToList();
            // Each file is read on a thread-pool thread, and a sort and repaint are then posted
            // back with BeginInvoke, one per file. IsDisposed is checked between the steps so
            // nothing is posted after the control is gone.
            RefreshTask = Task.Run(() =>
            {
                try
                {
                    if (IsDisposed)
                        return;

                    rowInfos.
                        ForEach(b =>
                    {
                        if (_refreshTaskAbort)
                            return;

                        if (b == null)
                            return;

                        if (IsDisposed)
                            return;

                        b.ReadFromFile();
                        
                        if (IsDisposed)
                            return;

                        BeginInvoke(new Action(() =>
                        {
                            if (IsDisposed)
                                return;

                            grid.Sort();
                            grid.Invalidate();
                        }));
                    });
                }
                catch
                {
                }
            });

            if (IsDisposed)
                return;

            // Sorts right away with the names already known, before the background reads finish.
            grid.Sort();
        }

        /// <summary>
        /// The flag is cleared only after the wait, so the next task starts with it false. Called
        /// on the UI thread, this blocks until the file being read is done.
        /// </summary>
        private void AbortRefreshWait()
        {
            _refreshTaskAbort = true;
            RefreshTask?.Wait();
            _refreshTaskAbort = false;
        }

        public event EventHandler FileDoubleClick;
        public event EventHandler FileNameChanged;

        private void tbFileName_TextChanged(object sender, EventArgs e)
        {
            FileNameChanged?.Invoke(sender, e);
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // Without a form handle the timer keeps running and retries on its next tick.
            var f = FindForm();
            if (!(f?.IsHandleCreated ?? false))
                return;

            timerRefresh.Stop();
            RefreshFiles();
        }

        private void grid_CellClick(object sender, iGCellClickEventArgs e)
        {
            tbFileName.Text = grid.CurCell.Row.Cells["Name"].Text;
        }

        private void grid_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            FileDoubleClick?.Invoke(sender, EventArgs.Empty);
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
            labelFileName = new Label();
            tbFileName = new TextBox();
            labelFolder = new Label();
            tbFolder = new TextBox();
            timerRefresh = new Timer(components);
            panelMain = new Panel();
            grid = new Grid.Grid();
            panelMain.SuspendLayout();
            ((ISupportInitialize) grid).BeginInit();
            SuspendLayout();

            labelFiles.AutoSize = true;
            labelFiles.Location = new Point(3, 48);
            labelFiles.Name = "labelFiles";
            labelFiles.Size = new Size(56, 13);
            labelFiles.TabIndex = 16;
            labelFiles.Text = "Batch files";

            labelFileName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelFileName.AutoSize = true;
            labelFileName.Location = new Point(6, 250);
            labelFileName.Name = "labelFileName";
            labelFileName.Size = new Size(80, 13);
            labelFileName.TabIndex = 14;
            labelFileName.Text = "Batch file name";

            tbFileName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbFileName.Location = new Point(6, 268);
            tbFileName.Name = "tbFileName";
            tbFileName.Size = new Size(580, 20);
            tbFileName.TabIndex = 0;
            tbFileName.TextChanged += tbFileName_TextChanged;

            labelFolder.AutoSize = true;
            labelFolder.Location = new Point(6, 5);
            labelFolder.Name = "labelFolder";
            labelFolder.Size = new Size(36, 13);
            labelFolder.TabIndex = 10;
            labelFolder.Text = "Folder";

            tbFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbFolder.Location = new Point(6, 23);
            tbFolder.Name = "tbFolder";
            tbFolder.ReadOnly = true;
            tbFolder.Size = new Size(580, 20);
            tbFolder.TabIndex = 2;

            timerRefresh.Tick += timerRefresh_Tick;

            panelMain.Controls.Add(grid);
            panelMain.Controls.Add(labelFiles);
            panelMain.Controls.Add(tbFolder);
            panelMain.Controls.Add(labelFileName);
            panelMain.Controls.Add(labelFolder);
            panelMain.Controls.Add(tbFileName);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(3, 3);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(592, 296);
            panelMain.TabIndex = 18;

            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.BorderStyle = iGBorderStyle.System;
            grid.HighlightSelCells = false;
            grid.ImmediateRowResizing = false;
            grid.IsSingleRowHeader = false;
            grid.LayoutObject.Flags = (iGLayoutFlags) 118;
            grid.Location = new Point(6, 64);
            grid.Name = "grid";
            grid.SelCellsBackColor = Color.DodgerBlue;
            grid.SelCellsBackColorNoFocus = Color.DodgerBlue;
            grid.SelCellsForeColor = Color.Black;
            grid.SelCellsForeColorNoFocus = Color.Black;
            grid.SelectionMode = iGSelectionMode.MultiExtended;
            grid.Size = new Size(580, 183);
            grid.TabIndex = 17;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.CellClick += grid_CellClick;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            Name = "BatchFileControl";
            Padding = new Padding(3);
            Size = new Size(598, 302);
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ((ISupportInitialize) grid).EndInit();
            ResumeLayout(false);
        }
    }
}
