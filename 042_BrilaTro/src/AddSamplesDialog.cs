/*
 * Shows a modal Windows Forms dialog for picking sample data files. A shell folder tree on the
 * left sets the folder shown in a data file list on the right, and bottom-panel controls set the
 * analysis action, peak finder, result loading and RI calibration copying. The constructor limits
 * the tree root to a few folder levels above the start path and loads the options from the current
 * method settings. OK translates the selected files and folder, saves the options back to those
 * settings, waits for any pending file refresh, may write the RI calibration into each sample, and
 * closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppSettingsCore;
using ExpTreeLib;
using ExpTreeLib.Shell;
using MoreLinq;
using CyvaVikTranslator;
using BrilaTro.Data;

namespace BrilaTro
{
    public class AddSamplesDialog : DialogWithSettings
    {
        private IContainer components;
        private Panel panel1;
        private Button btRefresh;
        private Button btOK;
        private Button btCancel;
        private Button btBrowseToCopySamples;
        private Label labelLibrariesEnabled;
        private GroupBox gbPeakFinder;
        private RadioButton rbDeconvolution;
        private RadioButton rbIntegration;
        private Label labelActions;
        private ComboBox cbxActionToRun;
        private Panel panel2;
        private Button btSetupLibraries;
        private ToolTip toolTip1;
        private Button btExplore;
        private Label labelSelectedSamples;
        private Panel panel3;
        private Splitter splitter1;
        private Panel panel5;
        private DatafileControl dataFileControl;
        private Panel panel4;
        private ExpTree expTree;
        private CheckBox cbLoadSampleResult;
        private CheckBox cbCopyRiCalFromCurrentMethod;

        public AddSamplesDialog(string dataPath, string[] batchFiles = null)
        {
            InitializeComponent();

            dataFileControl.BatchFiles = batchFiles;
            dataFileControl.DataPath = dataPath;

            //Start by expanding at the path
            expTree.ExpandANode(dataPath, true);

            // ... but let the user only explore a limited number of levels above the data file path
            // this required some awkward use of the internals of the tree object...
            CShItem updirs = expTree.SelectedItem;
            // Climbs at most DataPathLevelLimit parents, stopping before a parent that is not a
            // file-system folder or is a disk. For example, with C:\data\run1\samples and a limit
            // of 5, the climb stops at C:\data because its parent C:\ is a disk.
            int levels;
            for (levels = 0; levels < AppSettings.Instance.Common.SampleSettings.DataPathLevelLimit; levels++)
            {
                if (updirs.Parent == null || !updirs.Parent.IsFileSystem || !updirs.Parent.IsFolder || updirs.Parent.IsDisk)
                    break;
                updirs = updirs.Parent;
            }

            // Replacing the root is why the path is expanded a second time below, so the start
            // folder is selected again inside the narrowed tree.
            expTree.RootItem = updirs;

            //Start by expanding at the path
            expTree.ExpandANode(dataPath, true);

            cbxActionToRun.Items.AddRange(Enum.GetValues(typeof(AnalysisAction)).Cast<object>().ToArray());
            // IndexOf compares the boxed enum values by value; a saved action not in the list
            // gives -1, which leaves nothing selected.
            cbxActionToRun.SelectedIndex = cbxActionToRun.Items.IndexOf(AppSettings.Instance.CurrentMethod.LoadSampleActions.AnalysisActions);
            cbCopyRiCalFromCurrentMethod.Checked = AppSettings.Instance.CurrentMethod.LoadSampleActions.CopyRiCalFromCurrentMethod;

            switch (AppSettings.Instance.CurrentMethod.LoadSampleActions.PeakFinder)
            {
                // The enum's zero value shares the Integration branch, so an unset setting checks
                // Integration.
                case default(TicPeakFinder):
                case TicPeakFinder.Integration: rbIntegration.Checked = true; break;
                case TicPeakFinder.Deconvolution: rbDeconvolution.Checked = true; break;
            }
            UpdateLibraryCount();
            cbLoadSampleResult.Checked = AppSettings.Instance.CurrentMethod.LoadSampleActions.LoadResult;

            dataFileControl.SelectionChanged += DataFileControlOnSelectionChanged;
        }

        /// <summary>
        /// Counts a library when it is enabled and either a file exists at its FileName, or it is
        /// of type MSP and a directory exists there.
        /// </summary>
        private void UpdateLibraryCount()
        {
            LibraryDefinitionList.RefreshCache();
            var enabledLibraries = LibraryDefinitionList.FromCache().Count(l => l.Enabled &&
                ((l.LibraryFileType == LibraryFileType.MSP && Directory.Exists(l.FileName)) || File.Exists(l.FileName)));
            labelLibrariesEnabled.Text = $@"Libraries enabled: {enabledLibraries}";
        }

        private void DataFileControlOnSelectionChanged(object sender, EventArgs e)
        {
            labelSelectedSamples.Text = $@"Selected samples: {dataFileControl.SelectedDataFiles.Length}";
        }

        /// <summary>
        /// Lets the caller read the chosen files after the dialog returns OK.
        /// </summary>
        public DataFileInfo[] SelectedDataFiles => dataFileControl.SelectedDataFiles;

        private void btRefresh_Click(object sender, EventArgs e)
        {
            dataFileControl.RefreshFiles();
        }

        /// <summary>
        /// The order matters: translation and option saving come first, then any pending refresh is
        /// awaited before the RI calibration is written to each sample.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            foreach (var file in SelectedDataFiles)
            {
                CyvaVikMsTranslator.TranslateData(file.FileName);
            }
            // Translates the current folder itself as well as each selected file.
            CyvaVikMsTranslator.TranslateData(DataPath);

            // Save the selected options when OK pressed
            AppSettings.Instance.CurrentMethod.LoadSampleActions.AnalysisActions = (AnalysisAction)cbxActionToRun.SelectedItem;
            AppSettings.Instance.CurrentMethod.LoadSampleActions.PeakFinder =
                rbDeconvolution.Checked ? TicPeakFinder.Deconvolution : TicPeakFinder.Integration;
            AppSettings.Instance.CurrentMethod.LoadSampleActions.LoadResult = cbLoadSampleResult.Checked;
            AppSettings.Instance.CurrentMethod.LoadSampleActions.CopyRiCalFromCurrentMethod = cbCopyRiCalFromCurrentMethod.Checked;

            // Wait for refresh to complete if any are still missing...
            if (SelectedDataFiles.Any(d => DateTime.MinValue.Equals(d.AcqDateTime)))
                dataFileControl.RefreshTask?.Wait();

            // copy the RiCal file for each sample if not there and requested
            var ricalFile = new RiCal();
            // The calibration is read from the current method's file whether or not copying is
            // enabled.
            ricalFile.ReadFromFile(AppPaths.RiCalFileName);
            if (AppSettings.Instance.CurrentMethod.LoadSampleActions.CopyRiCalFromCurrentMethod)
            {
                // Runs only when the copy option is set, writing once to each selected sample's
                // data file.
                SelectedDataFiles.ForEach(d =>
                {
                    ricalFile.WriteToDataFile(d.DataFile, false);
                });
            }

            // Setting DialogResult before Close is how the caller receives OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AddSamplesDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Enter first. Marking it handled stops the file list
            // from acting on it as well, and the key then triggers OK.
            if (ActiveControl == dataFileControl && e.KeyData == Keys.Return)
            {
                e.Handled = true;
                btOK.PerformClick();
            }
        }

        private void btBrowseToCopySamples_Click(object sender, EventArgs e)
        {
            // Opens the picker at the parent folder of the current data path, passing the same
            // batch files.
            using (SelectSamplesDialog getSamples = new SelectSamplesDialog(Path.GetDirectoryName(dataFileControl.DataPath), dataFileControl.BatchFiles))
            {
                if (getSamples.ShowDialog(this) != DialogResult.OK) return;

                if (getSamples.SelectedDataFiles.Length != 0)
                {
                    // Copies the picked files from the picker's folder into this dialog's current
                    // DataPath.
                    CopyProgressDialog copyDialog = new CopyProgressDialog()
                    {
                        SampleFiles = getSamples.SelectedDataFiles,
                        SourcePath = getSamples.DataPath,
                        DestinationPath = DataPath
                    };
                    copyDialog.ShowDialog(this);

                    //Refresh the display
                    dataFileControl.RefreshFiles();
                    // After the refresh, selects the copied samples by their file names without
                    // extension.
                    dataFileControl.SelectFiles(copyDialog.SampleFiles.Select(d => d.FileNameWithoutExtension).ToArray());
                }
                else
                {
                    // just refresh the sample view
                    dataFileControl.RefreshFiles();
                }
            }
        }

        public string DataPath
        {
            get => dataFileControl.DataPath;
            set
            {
                // Returns early for an unchanged path. The tree is expanded only for an existing
                // directory, but the file list takes the new path either way.
                if (string.Equals(DataPath, value)) return;
                if (Directory.Exists(value))
                    expTree.ExpandANode(value, true);
                dataFileControl.DataPath = value;
            }
        }

        private void dataFileControl_DatafileDoubleClick(object sender, EventArgs e)
        {
            btOK.PerformClick();
        }

        private void btSetupLibraries_Click(object sender, EventArgs e)
        {
            // The library count is recomputed once this call returns.
            FormLibraryList.ShowInstance(true);
            UpdateLibraryCount();
        }

        private void btExplore_Click(object sender, EventArgs e)
        {
            // Hands the folder path to the shell to open.
            System.Diagnostics.Process.Start(dataFileControl.DataPath);
        }

        /// <summary>
        /// Each folder picked in the tree becomes the dialog's data path through the setter.
        /// </summary>
        private void tree_ExpTreeNodeSelected(string selPath, CShItem item)
        {
            DataPath = selPath;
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
        /// Builds the layout: the option panel is docked at the bottom, the tree is docked left
        /// beside a splitter, and the file list fills the rest. OK and Cancel are the form's accept
        /// and cancel buttons, and a double-click on the file list also runs the OK handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddSamplesDialog));
            panel1 = new Panel();
            cbCopyRiCalFromCurrentMethod = new CheckBox();
            cbLoadSampleResult = new CheckBox();
            labelSelectedSamples = new Label();
            btExplore = new Button();
            btSetupLibraries = new Button();
            labelLibrariesEnabled = new Label();
            panel2 = new Panel();
            gbPeakFinder = new GroupBox();
            rbDeconvolution = new RadioButton();
            rbIntegration = new RadioButton();
            labelActions = new Label();
            cbxActionToRun = new ComboBox();
            btBrowseToCopySamples = new Button();
            btRefresh = new Button();
            btOK = new Button();
            btCancel = new Button();
            toolTip1 = new ToolTip(components);
            panel3 = new Panel();
            splitter1 = new Splitter();
            panel5 = new Panel();
            dataFileControl = new DatafileControl();
            panel4 = new Panel();
            expTree = new ExpTree();
            panel1.SuspendLayout();
            gbPeakFinder.SuspendLayout();
            panel3.SuspendLayout();
            panel5.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(cbCopyRiCalFromCurrentMethod);
            panel1.Controls.Add(cbLoadSampleResult);
            panel1.Controls.Add(labelSelectedSamples);
            panel1.Controls.Add(btExplore);
            panel1.Controls.Add(btSetupLibraries);
            panel1.Controls.Add(labelLibrariesEnabled);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(gbPeakFinder);
            panel1.Controls.Add(labelActions);
            panel1.Controls.Add(cbxActionToRun);
            panel1.Controls.Add(btBrowseToCopySamples);
            panel1.Controls.Add(btRefresh);
            panel1.Controls.Add(btOK);
            panel1.Controls.Add(btCancel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 367);
            panel1.Name = "panel1";
            panel1.Size = new Size(840, 91);
            panel1.TabIndex = 22;
            // 
            // cbCopyRiCalFromCurrentMethod
            // 
            cbCopyRiCalFromCurrentMethod.AutoSize = true;
            cbCopyRiCalFromCurrentMethod.Location = new Point(12, 66);
            cbCopyRiCalFromCurrentMethod.Name = "cbCopyRiCalFromCurrentMethod";
            cbCopyRiCalFromCurrentMethod.Size = new Size(300, 17);
            cbCopyRiCalFromCurrentMethod.TabIndex = 18;
            cbCopyRiCalFromCurrentMethod.Text = "If the RI Cal file is missing, copy it from the current method ";
            cbCopyRiCalFromCurrentMethod.UseVisualStyleBackColor = true;
            // 
            // cbLoadSampleResult
            // 
            cbLoadSampleResult.AutoSize = true;
            cbLoadSampleResult.Location = new Point(419, 42);
            cbLoadSampleResult.Name = "cbLoadSampleResult";
            cbLoadSampleResult.Size = new Size(114, 17);
            cbLoadSampleResult.TabIndex = 17;
            cbLoadSampleResult.Text = "Load sample result";
            cbLoadSampleResult.UseVisualStyleBackColor = true;
            // 
            // labelSelectedSamples
            // 
            labelSelectedSamples.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelSelectedSamples.AutoSize = true;
            labelSelectedSamples.Location = new Point(550, 43);
            labelSelectedSamples.Name = "labelSelectedSamples";
            labelSelectedSamples.Size = new Size(102, 13);
            labelSelectedSamples.TabIndex = 14;
            labelSelectedSamples.Text = "Selected samples: 0";
            labelSelectedSamples.TextAlign = ContentAlignment.TopRight;
            // 
            // btExplore
            // 
            btExplore.Location = new Point(239, 3);
            btExplore.Name = "btExplore";
            btExplore.Size = new Size(75, 23);
            btExplore.TabIndex = 12;
            btExplore.Text = "Explore";
            btExplore.UseVisualStyleBackColor = true;
            btExplore.Click += btExplore_Click;
            // 
            // btSetupLibraries
            // 
            btSetupLibraries.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btSetupLibraries.Location = new Point(809, 38);
            btSetupLibraries.Name = "btSetupLibraries";
            btSetupLibraries.Size = new Size(28, 23);
            btSetupLibraries.TabIndex = 11;
            btSetupLibraries.Text = "...";
            toolTip1.SetToolTip(btSetupLibraries, "Edit the spectra library list");
            btSetupLibraries.UseVisualStyleBackColor = true;
            btSetupLibraries.Click += btSetupLibraries_Click;
            // 
            // labelLibrariesEnabled
            // 
            labelLibrariesEnabled.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelLibrariesEnabled.AutoSize = true;
            labelLibrariesEnabled.Location = new Point(668, 43);
            labelLibrariesEnabled.Name = "labelLibrariesEnabled";
            labelLibrariesEnabled.Size = new Size(135, 13);
            labelLibrariesEnabled.TabIndex = 7;
            labelLibrariesEnabled.Text = "Spectra libraries enabled: 0";
            labelLibrariesEnabled.TextAlign = ContentAlignment.TopRight;
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel2.BorderStyle = BorderStyle.Fixed3D;
            panel2.Location = new Point(3, 30);
            panel2.Name = "panel2";
            panel2.Size = new Size(834, 4);
            panel2.TabIndex = 10;
            // 
            // gbPeakFinder
            // 
            gbPeakFinder.Controls.Add(rbDeconvolution);
            gbPeakFinder.Controls.Add(rbIntegration);
            gbPeakFinder.Location = new Point(217, 31);
            gbPeakFinder.Name = "gbPeakFinder";
            gbPeakFinder.Size = new Size(196, 32);
            gbPeakFinder.TabIndex = 7;
            gbPeakFinder.TabStop = false;
            // 
            // rbDeconvolution
            // 
            rbDeconvolution.AutoSize = true;
            rbDeconvolution.Location = new Point(87, 10);
            rbDeconvolution.Name = "rbDeconvolution";
            rbDeconvolution.Size = new Size(94, 17);
            rbDeconvolution.TabIndex = 9;
            rbDeconvolution.TabStop = true;
            rbDeconvolution.Text = "Deconvolution";
            rbDeconvolution.UseVisualStyleBackColor = true;
            // 
            // rbIntegration
            // 
            rbIntegration.AutoSize = true;
            rbIntegration.Location = new Point(6, 10);
            rbIntegration.Name = "rbIntegration";
            rbIntegration.Size = new Size(75, 17);
            rbIntegration.TabIndex = 8;
            rbIntegration.TabStop = true;
            rbIntegration.Text = "Integration";
            rbIntegration.UseVisualStyleBackColor = true;
            // 
            // labelActions
            // 
            labelActions.AutoSize = true;
            labelActions.Location = new Point(12, 42);
            labelActions.Name = "labelActions";
            labelActions.Size = new Size(42, 13);
            labelActions.TabIndex = 6;
            labelActions.Text = "Actions";
            // 
            // cbxActionToRun
            // 
            cbxActionToRun.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxActionToRun.FormattingEnabled = true;
            cbxActionToRun.Location = new Point(60, 39);
            cbxActionToRun.Name = "cbxActionToRun";
            cbxActionToRun.Size = new Size(151, 21);
            cbxActionToRun.TabIndex = 5;
            // 
            // btBrowseToCopySamples
            // 
            btBrowseToCopySamples.Location = new Point(84, 3);
            btBrowseToCopySamples.Name = "btBrowseToCopySamples";
            btBrowseToCopySamples.Size = new Size(149, 23);
            btBrowseToCopySamples.TabIndex = 4;
            btBrowseToCopySamples.Text = "Browse to copy samples ...";
            btBrowseToCopySamples.UseVisualStyleBackColor = true;
            btBrowseToCopySamples.Click += btBrowseToCopySamples_Click;
            // 
            // btRefresh
            // 
            btRefresh.Location = new Point(3, 3);
            btRefresh.Name = "btRefresh";
            btRefresh.Size = new Size(75, 23);
            btRefresh.TabIndex = 3;
            btRefresh.Text = "Refresh";
            btRefresh.UseVisualStyleBackColor = true;
            btRefresh.Click += btRefresh_Click;
            // 
            // btOK
            // 
            btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btOK.Location = new Point(681, 3);
            btOK.Name = "btOK";
            btOK.Size = new Size(75, 23);
            btOK.TabIndex = 1;
            btOK.Text = "OK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += btOK_Click;
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(762, 3);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 2;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            panel3.Controls.Add(splitter1);
            panel3.Controls.Add(panel5);
            panel3.Controls.Add(panel4);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(840, 367);
            panel3.TabIndex = 24;
            // 
            // splitter1
            // 
            splitter1.Location = new Point(330, 0);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(3, 367);
            splitter1.TabIndex = 26;
            splitter1.TabStop = false;
            // 
            // panel5
            // 
            panel5.Controls.Add(dataFileControl);
            panel5.Dock = DockStyle.Fill;
            panel5.Location = new Point(330, 0);
            panel5.Name = "panel5";
            panel5.Size = new Size(510, 367);
            panel5.TabIndex = 25;
            // 
            // dataFileControl
            // 
            dataFileControl.DataPath = null;
            dataFileControl.Dock = DockStyle.Fill;
            dataFileControl.Location = new Point(0, 0);
            dataFileControl.Name = "dataFileControl";
            dataFileControl.Size = new Size(510, 367);
            dataFileControl.TabIndex = 24;
            dataFileControl.FileDoubleClick += dataFileControl_DatafileDoubleClick;
            dataFileControl.SelectionChanged += DataFileControlOnSelectionChanged;
            dataFileControl.DoubleClick += btOK_Click;
            // 
            // panel4
            // 
            panel4.Controls.Add(expTree);
            panel4.Dock = DockStyle.Left;
            panel4.Location = new Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(330, 367);
            panel4.TabIndex = 24;
            // 
            // expTree
            // 
            expTree.AllowFolderRename = false;
            expTree.Cursor = Cursors.Default;
            expTree.Dock = DockStyle.Fill;
            expTree.Location = new Point(0, 0);
            expTree.Name = "expTree";
            expTree.Padding = new Padding(6);
            expTree.ShowRootLines = false;
            expTree.Size = new Size(330, 367);
            expTree.StartUpDirectory = ExpTree.StartDir.MyComputer;
            expTree.TabIndex = 5;
            expTree.ExpTreeNodeSelected += tree_ExpTreeNodeSelected;
            // 
            // AddSamplesDialog
            // 
            AcceptButton = btOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancel;
            ClientSize = new Size(840, 458);
            Controls.Add(panel3);
            Controls.Add(panel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MinimumSize = new Size(832, 291);
            Name = "AddSamplesDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add samples";
            KeyDown += AddSamplesDialog_KeyDown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            gbPeakFinder.ResumeLayout(false);
            gbPeakFinder.PerformLayout();
            panel3.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
