/*
 * Shows the sample folders found in a batch folder in a read-only grid and lets the caller pick
 * one or more of them. The host sets BatchFolder, the samples already in the batch and an optional
 * select-all request. If the form handle already exists, each of these rebuilds the list at once;
 * otherwise OnShown builds it, widens the window to fit the columns and then raises Initialized.
 * InitList refills the Batch table of a private QuantitationDataSet and binds its sorted view to
 * the grid, and SetButtons recomputes button state from the compliance name, the storage kind and
 * the selection. The copy and translate actions change the folder contents and then call InitList
 * again, and the caller reads the result back through GetSelectedSampleFolders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Agilent.MassHunter.Quantitative.ConvertSamples.Common;
using Utils = Agilent.MassHunter.Quantitative.ConvertSamples.Common.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Every folder listing and sample lookup goes through m_compliance, whose DataStorage and
    /// BatchFileService are used without null checks. A null compliance therefore throws as early
    /// as the constructor's call to SetButtons.
    /// </summary>
    public class SelectSampleFoldersDialog : Form
    {
        /// <summary>
        /// Used as the form's Name; CatError is the category for trace output.
        /// </summary>
        private const string CatBase = "SelectSampleFoldersDialog";
        private const string CatError = "[ERROR] SelectSampleFoldersDialog";

        private ICompliance m_compliance;
        private InstrumentType m_instrumentType;
        private bool m_selectAll; // note this must be reset once the command has been executed
        private QuantitationDataSet m_dataset;
        /// <summary>
        /// Backing delegate for Initialized, raised at the end of each OnShown.
        /// </summary>
        private EventHandler m_ehInitialized;


        public SelectSampleFoldersDialog(ICompliance compliance)
            : this(compliance, InstrumentType.LcMs)
        { }

        /// <summary>
        /// File names that the caller reports as already in the batch. InitList compares them
        /// case-insensitively and marks matching rows with "* ".
        /// </summary>
        private List<string> m_samplesInBatch = new List<string>();


        /// <summary>
        /// InitializeComponent must run first because it creates components, which then takes
        /// ownership of the dataset so that Dispose releases it with the form.
        /// </summary>
        public SelectSampleFoldersDialog(ICompliance compliance, InstrumentType instrumentType)
        {
            this.InitializeComponent();
            this.m_compliance = compliance;
            this.m_instrumentType = instrumentType;

            m_dataset = new QuantitationDataSet();
            this.components.Add(m_dataset);
            // Extra column holding the text the grid shows, which can include the marker, so
            // DataFileName stays the plain folder name.
            m_dataset.Batch.Columns.Add(new DataColumn("DisplayName", typeof(string)));

            m_dataGridView.AutoGenerateColumns = true;
            // Rows are inserted in file-name order but shown by acquisition time, so grid
            // positions differ from table positions and selection is read from cell values rather
            // than indexes.
            m_dataset.Batch.DefaultView.Sort = "AcqDateTime ASC";

            // No rows exist yet, so this leaves OK disabled.
            SetButtons();
        }

        /// <summary>
        /// The label text is the only place the path is kept. Setting it before the handle exists
        /// defers the folder scan to OnShown.
        /// </summary>
        public string BatchFolder
        {
            get
            {
                return m_labelBatchFolder.Text;
            }
            set
            {
                m_labelBatchFolder.Text = value;
                if (this.IsHandleCreated)
                {
                    InitList();
                }
            }
        }

        public bool CopySampleEnabled
        {
            get
            {
                return m_buttonCopySamples.Enabled;
            }
            set
            {
                // SetButtons may later disable or hide this button for CyvaVik or non-local
                // storage, so the getter can differ from the value set.
                m_buttonCopySamples.Visible = value;
                m_buttonCopySamples.Enabled = value;
            }
        }

        public bool MultipleSelection
        {
            get
            {
                return m_dataGridView.MultiSelect;
            }
            set
            {
                m_dataGridView.MultiSelect = value;
                m_buttonSelectAll.Enabled = value;
            }
        }

        /// <summary>
        /// Exposes the live table. InitList clears it on every refresh, so rows a caller holds from
        /// an earlier refresh are no longer in the table.
        /// </summary>
        public QuantitationDataSet.BatchDataTable BatchDataTable
        {
            get
            {
                return m_dataset.Batch;
            }
        }

        /// <summary>
        /// Subscribers run after the list is filled and the window sized, so they can call
        /// SetSelectedSampleFolders on real rows.
        /// </summary>
        public event EventHandler Initialized
        {
            add
            {
                m_ehInitialized += value;
            }
            remove
            {
                m_ehInitialized -= value;
            }
        }

        /// <summary>
        /// Returns a new array, so changing it does not affect the stored list.
        /// </summary>
        public string[] GetSamplesInBatch()
        {
            return m_samplesInBatch.ToArray();
        }

        /// <summary>
        /// Replaces the previous list; a null array makes AddRange throw ArgumentNullException.
        /// </summary>
        public void InitSamplesInBatch(string[] samples)
        {
            m_samplesInBatch.Clear();
            m_samplesInBatch.AddRange(samples);

            if (this.IsHandleCreated)
            {
                InitList();
            }
        }

        /// <summary>
        /// Only sets a flag that the next InitList consumes, whether that call happens here or
        /// later in OnShown.
        /// </summary>
        public void SelectAllSamples()
        {
            m_selectAll = true;

            if (this.IsHandleCreated)
            {
                InitList();
            }
        }

        /// <summary>
        /// Returns plain DataFileName values, not full paths and without the "* " marker, in the
        /// order of SelectedRows.
        /// </summary>
        public string[] GetSelectedSampleFolders()
        {
            List<string> filenames = new List<string>();
            foreach (DataGridViewRow row in m_dataGridView.SelectedRows)
            {
                string filename = row.Cells[m_dataset.Batch.DataFileNameColumn.ColumnName].Value as string;
                filenames.Add(filename);
            }

            return filenames.ToArray();
        }

        /// <summary>
        /// Any previous selection is cleared first, and a null array just leaves nothing selected.
        /// Matching ignores case and skips empty entries, so {"S1.d", "s1.D", ""} selects only the
        /// row whose file name is "s1.d".
        /// </summary>
        public void SetSelectedSampleFolders(string[] folders)
        {
            m_dataGridView.ClearSelection();
            if (folders != null)
            {
                var lookup = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                for (var i = 0; i < folders.Length; i++)
                {
                    if (!string.IsNullOrEmpty(folders[i]) && !lookup.Contains(folders[i]))
                    {
                        lookup.Add(folders[i]);
                    }
                }

                foreach (DataGridViewRow row in m_dataGridView.Rows)
                {
                    string filename = row.Cells[m_dataset.Batch.DataFileNameColumn.ColumnName].Value as string;
                    if (!string.IsNullOrEmpty(filename) && lookup.Contains(filename))
                    {
                        row.Selected = true;
                    }
                }
            }
        }

        // because the grid values are only initialized in this function, we cannot size the dialog until after the initialize
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            using (new ShowWaitCursor())
            {
                this.InitList();

                // the data grid view doesnt let us stretch the display to fit the datagridview into the dialog after its shown
                // so be it. We will be like a Windows sample viewer
                this.m_dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                // Adds up the widths of the visible columns after they have been autosized to
                // their contents.
                int totalWidth = 0;
                DataGridViewColumn col = this.m_dataGridView.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                while (col != null)
                {
                    totalWidth += col.Width;
                    col = this.m_dataGridView.Columns.GetNextColumn(col, DataGridViewElementStates.Visible,
                        DataGridViewElementStates.None);
                }

                // add the width of the border
                Size currentSize = this.ClientSize;
                // Client width not covered by the grid, such as margins. Example: client 600 and
                // grid 560 give a delta of 40, so columns totalling 700 need 740.
                int deltaWidth = currentSize.Width - this.m_dataGridView.Width;
                totalWidth += deltaWidth;

                // Fallback that is kept only if no screen is found for the form.
                int desiredWidth = 400; 
                
                var currentScreen = Screen.FromControl(this);
                if (currentScreen != null)
                {
                    desiredWidth = currentScreen.Bounds.Width;
                }

                // The window is too wide for its screen: it moves to that screen's left edge and
                // its outer size becomes the screen width, keeping the current height.
                if (totalWidth > desiredWidth)  // fit the window into current screne, consider possibility of multipl screens
                {
                    if (currentScreen != null)
                    {
                        this.Location = new Point(currentScreen.Bounds.Left, this.Location.Y);
                        this.Size = new Size(desiredWidth, currentSize.Height);
                    }
                }
                else
                {
                    // The window only grows here, never shrinks, and keeps its centre. Example: X
                    // 100 and Width 616 give a centre of 408, so a width of 740 moves X to 38.
                    if (currentSize.Width < totalWidth)
                    {
                        int center = this.Location.X + this.Width/2;
                        this.Location = new Point(center - (totalWidth/2), this.Location.Y);
                        this.ClientSize = new Size(totalWidth, currentSize.Height);
                    } 
                }

                
                // Runs after InitList has replaced the selection, so OK reflects the rows that are
                // selected now.
                SetButtons();
            }

            if (m_ehInitialized != null)
            {
                m_ehInitialized(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the whole table from the folder listing on every call. Each folder gets BatchID
        /// 0 and SampleID equal to its index in the sorted name list, and GetSampleNames later
        /// finds rows by that pair of keys.
        /// </summary>
        private void InitList()
        {
            IDataStorage storage = m_compliance.DataStorage;
            var cultureInfo = CultureInfo.InvariantCulture;
            var dictNewSamples = new Dictionary<string,string>();
            foreach (string batchIdDotsampleId in m_samplesInBatch)
            {
                // Keys are lower-cased with the invariant culture, the same way each folder name
                // is lowered before lookup. Example: "Run01.D" in the batch matches the folder
                // "run01.d", which is shown as "* run01.d".
                dictNewSamples[batchIdDotsampleId.ToLower(cultureInfo)] = batchIdDotsampleId;
            }
            
            List<string> sampleFileNames = new List<string>();
            {
                // A null listing is treated as an empty folder.
                string[] sampleDirs = m_compliance.BatchFileService.GetSampleFileNames(m_labelBatchFolder.Text);
                if (sampleDirs != null)
                {
                    sampleFileNames.AddRange(sampleDirs);
                }
                // Sorting before numbering keeps each SampleID tied to the same name between
                // refreshes, as long as the folder contents do not change.
                sampleFileNames.Sort(StringComparer.OrdinalIgnoreCase);

                // Clearing first keeps repeated refreshes from adding duplicate rows.
                m_dataset.Batch.Clear();
                for (int i = 0; i < sampleFileNames.Count; i++)
                {
                    string sampleFileName = sampleFileNames[i];
                    
                    QuantitationDataSet.BatchRow row = null;
                    if (m_compliance.DataStorage.IsLocalFileStorage)
                    {
                        // aborted runs have no AcqData folder, they keep default values
                        try
                        {
                            // The import is given batch 0 and index i, the same keys as the
                            // fallback row below.
                            if (storage.FolderExists(storage.Combine(this.BatchFolder, sampleFileName, "AcqData")))
                            {
                                row = BatchDataSet.ImportSampleInformation(
                                    (IStreamProvider) m_compliance.DataStorage.StreamProvider, m_dataset,
                                    BatchFolder, storage.Combine(BatchFolder, sampleFileName), 0, (short) i);
                            }
                        }
                        catch (ApplicationCommandException exception)
                        {
                            // Only ApplicationCommandException is handled here; any other
                            // exception propagates out of InitList.
                            Trace.WriteLineIf(ts.TraceError, exception, CatError);
                            row = null; // error reading sample info
                        }

                        // Covers a missing AcqData folder, a read error and an import that returns
                        // null.
                        if (row == null)
                        {
                            // ignore result, keep default values
                            row = m_dataset.Batch.NewBatchRow();
                            row.BatchID = 0;
                            row.SampleID = (short) i;
                            row.DataFileName = sampleFileName;
                        }
                    }
                    else // ie. m_compliance.DataStorage.IsLocalFileStorage == false
                    {
                        // Sample info is not read from non-local storage. For ECM and CyvaVik,
                        // GetSampleNames fills in SampleName afterwards.
                        row = m_dataset.Batch.NewBatchRow();
                        row.BatchID = 0;
                        row.SampleID = (short)i;                        
                        row.DataFileName = sampleFileName;
                    }

                    if (row != null)
                    {
                        if (dictNewSamples.ContainsKey(sampleFileName.ToLower(cultureInfo)))
                        {
                            // Only the display text changes; DataFileName stays plain for
                            // selection and lookups.
                            row["DisplayName"] = "* " + sampleFileName;
                        }
                        else
                        {
                            row["DisplayName"] = sampleFileName;
                        }
                        m_dataset.Batch.AddBatchRow(row);
                    }
                }
                // With AutoGenerateColumns set, binding adds a grid column for each table column;
                // SetVisibleColumns later hides the extras.
                m_dataGridView.DataSource = m_dataset.Batch.DefaultView;
                // The designer already adds this column, so the check avoids a duplicate. Its
                // header always uses the LcMs caption.
                if (!m_dataGridView.Columns.Contains("FileName"))
                {
                    m_dataGridView.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = "FileName",
                        DataPropertyName = "DisplayName",
                        HeaderText = WorktableConfiguration.GetColumnCaption(null, "FileName", InstrumentType.LcMs),
                    });
                }
                
                // A select-all request is honoured once and then reset. Otherwise the selection is
                // dropped, so callers must select again after each refresh.
                if (m_selectAll)
                {
                    m_selectAll = false;
                    m_dataGridView.SelectAll();
                }
                else
                {
                    m_dataGridView.ClearSelection();
                }

                string[] columnNames = null;
                // Acquisition details exist only for local storage, where sample info was read;
                // other storage shows just the names.
                if (m_compliance.DataStorage.IsLocalFileStorage)
                {
                    columnNames = new string[] {"FileName", "SampleName", "SampleGroup", "AcqDateTime"};
                }
                else
                {
                    columnNames = new string[] { "FileName", "SampleName" };
                }
                GridUtils.SetVisibleColumns(m_dataGridView, columnNames);

                foreach (DataGridViewColumn column in m_dataGridView.Columns)
                {
                    if("FileName" != column.Name && column.Visible)
                    {
                        // Headers for the remaining visible columns come from the configuration
                        // for this dialog's instrument type.
                        column.HeaderText = WorktableConfiguration.GetColumnCaption(null, column.DataPropertyName, m_instrumentType);
                    }
                }
                m_dataGridView.AutoResizeColumns();

                // convert to SampleName
                if ("ECM" == m_compliance.Name || "CyvaVik" == m_compliance.Name)
                {
                    GetSampleNames();
                }
            }
        }

        /// <summary>
        /// Maps each SampleID to the sample's full storage path, then runs a modal progress dialog.
        /// DoWork looks each path up and reports a (SampleID, name) pair, and ProgressChanged
        /// writes the name into the matching row. Cancelling stops the remaining lookups but keeps
        /// the names already applied.
        /// </summary>
        private void GetSampleNames()
        {
            Dictionary<short, string> dict = new Dictionary<short, string>();
            for (int i = 0; i < m_dataset.Batch.Count; i++)
            {
                dict[m_dataset.Batch[i].SampleID] = m_compliance.DataStorage.Combine(m_labelBatchFolder.Text, m_dataset.Batch[i].DataFileName);
            }

            using (var dlg = new ProgressDialog())
            {
                dlg.Text = Resources.Title_RetrievingSampleNames;
                dlg.Message = Resources.Msg_RetrievingSampleNames;
                dlg.ProgressMaximum = 100;
                dlg.ProgressMinimum = 0;
                dlg.ProgressStep = 1;
                dlg.Marquee = false;
                dlg.CancelButtonVisible = true;

                dlg.DoWork += (s, e) =>
                {
                    int count = 0;
                    foreach (short sampleID in dict.Keys)
                    {
                        // check for user cancellation
                        if (dlg.CancellationPending)
                        {
                            return;
                        }

                        var info = m_compliance.BatchFileService.GetSampleInfo(dict[sampleID]);

                        // Checking again after the slow lookup discards a result that arrives
                        // after a cancel.
                        if (dlg.CancellationPending)
                        {
                            return;
                        }

                        string sampleName = null;
                        if (info != null && info.ContainsKey("SampleName"))
                        {
                            sampleName = info["SampleName"] as string;  // may be null
                        }

                        var result = new KeyValuePair<short, string>(sampleID, sampleName);
                        // Based on the count of finished samples, so 4 samples report 25, 50, 75
                        // and 100.
                        var percentage = (double)(count + 1)/(double)dict.Count*100.0;
                        
                        dlg.ReportProgress((int)percentage, result);

                        count++;
                    }
                };

                dlg.ProgressChanged += (s, e) =>
                {
                    dlg.ProgressValue = e.ProgressPercentage;
                    dlg.Update();

                    // UserState is always the pair built in DoWork.
                    var result = (KeyValuePair<short, string>)e.UserState;
                    
                    // Key (0, SampleID) matches the rows InitList created.
                    QuantitationDataSet.BatchRow row = m_dataset.Batch.FindByBatchIDSampleID(0, result.Key);
                    if (row != null)
                    {
                        row.SampleName = result.Value; // may be null
                    }
                };

                dlg.ShowDialog(this);
            }
        }


        private void OnButtonSelectAllClick(object sender, System.EventArgs e)
        {
            m_dataGridView.SelectAll();
        }

        /// <summary>
        /// Same button refresh as the grid's SelectionChanged handler.
        /// </summary>
        private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void SetButtons()
        {
            // With CyvaVik the copy button is hidden whatever CopySampleEnabled says. In other
            // local cases the buttons keep their state.
            if (ComplianceFactory.ComplianceName_CyvaVik == m_compliance.Name)
            {
                this.m_buttonCopySamples.Enabled = this.m_buttonCopySamples.Visible = false;
                this.m_buttonTranslatePeltetecSamples.Enabled = true;
                this.m_buttonTranslateCyvaVikSamples.Enabled = true;
            }
            else if (!m_compliance.DataStorage.IsLocalFileStorage)
            {
                this.m_buttonCopySamples.Enabled = false;
                this.m_buttonTranslatePeltetecSamples.Enabled = false;
                this.m_buttonTranslateCyvaVikSamples.Enabled = false;
            }

            // CyvaVik translation is never offered for GC or ICP.
            this.m_buttonTranslateCyvaVikSamples.Visible = InstrumentType.GC != this.m_instrumentType && InstrumentType.ICP != this.m_instrumentType;

            // OK is available only while at least one row is selected.
            m_buttonOk.Enabled = (0 < m_dataGridView.SelectedRows.Count);
        }

        private void OnButtonOkClick(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal dialog with this result.
            this.DialogResult = DialogResult.OK;
        }

        private void DataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the column header report row index -1 and are ignored. A row click closes
            // with OK only under the same condition that enables the OK button.
            if (0 <= e.RowIndex)
            {
                if (0 < m_dataGridView.SelectedRows.Count)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// The chosen source folders are copied into the batch folder, each under its own last path
        /// segment. The first IOException stops the remaining copies, and the grid is rebuilt
        /// afterwards either way.
        /// </summary>
        private void OnButtonCopySamplesClick(object sender, EventArgs e)
        {
            IDataStorage storage = m_compliance.DataStorage;
            // copy samples to this batch folder
            string sampleDestinationFolder = storage.GetFolderPathName(this.BatchFolder);

            string sourceFolder = null;
            using (var dlg = new SampleDirectoriesDialog())
            {
                dlg.AllowMultiSelect = true;
                dlg.DirectoryMustExist = true;
                dlg.Title = Resources.DlgTitle_CopySamples;
                // The destination folder is offered as the starting directory only when it exists.
                dlg.InitialDir = storage.FolderExists(sampleDestinationFolder) ? sampleDestinationFolder : null;
                if (!dlg.ShowDialog(this))
                {
                    return;
                }
                sourceFolder = dlg.Directories;
            }

            if (sourceFolder != null)
            {
                using (new ShowWaitCursor())
                {
                    // Directories returns the chosen folders as one semicolon-separated string.
                    string[] folders = sourceFolder.Split(';');
                    for (int i = 0; i < folders.Length; i++)
                    {
                        try
                        {
                            CopyDirectory(folders[i],
                                          storage.Combine(this.BatchFolder, storage.GetFileName(folders[i])));
                        }
                        catch (IOException exception)
                        {
                            // show the message and stop copying
                            Trace.WriteLineIf(ts.TraceError, exception, CatError);
                            UIUtils.Utilities.ShowMessage(this, exception.Message, null, MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning);
                            break;
                        }
                        catch (Exception exception)
                        {
                            // Other exceptions are traced and rethrown, leaving any copies already
                            // made in place and skipping the refresh.
                            Trace.WriteLineIf(ts.TraceError, exception, CatError);
                            throw;
                        }
                    }
                }

                // refresh the grid
                InitList();
            }
        }

        /// <summary>
        /// Copies the tree recursively. CreateDirectory does nothing if the folder exists, but
        /// File.Copy without overwrite throws IOException when a file of that name is already
        /// there.
        /// </summary>
        private static void CopyDirectory(string source, string destination)
        {
            Directory.CreateDirectory(destination);

            // copy all the files
            foreach (string fileName in Directory.GetFiles(source))
            {
                string updatedFileName = Path.GetFileName(fileName);
                File.Copy(fileName, Path.Combine(destination, updatedFileName));
            }

            // copy all the sub directories
            foreach (string dir in Directory.GetDirectories(source))
            {
                string updatedFileName = Path.GetFileName(dir);
                CopyDirectory(dir, Path.Combine(destination, updatedFileName));
            }
        }

        /// <summary>
        /// Opens the conversion window modally, owned by this dialog and writing into the batch
        /// folder, then rescans so new samples appear.
        /// </summary>
        void ButtonTranslatePeltetec_Click(object sender, EventArgs e)
        {
            IMainWindow main = Utils.CreateWindow(this.m_compliance);
            main.IsPeltetecActive = true;
            main.PeltetecDestination = this.BatchFolder;
            main.OwnerHandle = this.Handle;
            main.ShowDialog();
            this.InitList();
        }

        /// <summary>
        /// The context menu entry does the same as the Select All button.
        /// </summary>
        void ToolSelectAll_Click(object sender, EventArgs e)
        {
            OnButtonSelectAllClick(sender, e);
        }

        void ButtonTranslateCyvaVik_Click(object sender, EventArgs e)
        {
            // Same flow as the Peltetec button, with the CyvaVik mode and destination set instead.
            IMainWindow main = Utils.CreateWindow(this.m_compliance);
            main.IsCyvaVikActive = true;
            main.CyvaVikDestination = this.BatchFolder;
            main.OwnerHandle = this.Handle;
            main.ShowDialog();
            this.InitList();
        }

        /// <summary>
        /// Disposing components also disposes the dataset added to it in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The grid starts read-only, single-select and selecting whole rows. OK is the
        /// AcceptButton, and Cancel closes with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSampleFoldersDialog));
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonSelectAll = new System.Windows.Forms.Button();
            this.m_buttonCopySamples = new System.Windows.Forms.Button();
            this.m_labelBatchFolder = new System.Windows.Forms.Label();
            this.m_buttonTranslatePeltetecSamples = new System.Windows.Forms.Button();
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_dataGridView = new System.Windows.Forms.DataGridView();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SampleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_buttonTranslateCyvaVikSamples = new System.Windows.Forms.Button();
            label = new System.Windows.Forms.Label();
            this.m_contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            resources.ApplyResources(label, "label");
            label.Name = "label";
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonSelectAll
            // 
            resources.ApplyResources(this.m_buttonSelectAll, "m_buttonSelectAll");
            this.m_buttonSelectAll.Name = "m_buttonSelectAll";
            this.m_buttonSelectAll.Click += new System.EventHandler(this.OnButtonSelectAllClick);
            // 
            // m_buttonCopySamples
            // 
            resources.ApplyResources(this.m_buttonCopySamples, "m_buttonCopySamples");
            this.m_buttonCopySamples.Name = "m_buttonCopySamples";
            this.m_buttonCopySamples.UseVisualStyleBackColor = true;
            this.m_buttonCopySamples.Click += new System.EventHandler(this.OnButtonCopySamplesClick);
            // 
            // m_labelBatchFolder
            // 
            resources.ApplyResources(this.m_labelBatchFolder, "m_labelBatchFolder");
            this.m_labelBatchFolder.AutoEllipsis = true;
            this.m_labelBatchFolder.Name = "m_labelBatchFolder";
            // 
            // m_buttonTranslatePeltetecSamples
            // 
            resources.ApplyResources(this.m_buttonTranslatePeltetecSamples, "m_buttonTranslatePeltetecSamples");
            this.m_buttonTranslatePeltetecSamples.Name = "m_buttonTranslatePeltetecSamples";
            this.m_buttonTranslatePeltetecSamples.UseVisualStyleBackColor = true;
            this.m_buttonTranslatePeltetecSamples.Click += new System.EventHandler(this.ButtonTranslatePeltetec_Click);
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            resources.ApplyResources(this.m_contextMenuStrip, "m_contextMenuStrip");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.ToolSelectAll_Click);
            // 
            // m_dataGridView
            // 
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            this.m_dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.m_dataGridView, "m_dataGridView");
            this.m_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileName,
            this.SampleName});
            this.m_dataGridView.MultiSelect = false;
            this.m_dataGridView.Name = "m_dataGridView";
            this.m_dataGridView.ReadOnly = true;
            this.m_dataGridView.RowHeadersVisible = false;
            this.m_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dataGridView.StandardTab = true;
            this.m_dataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_CellMouseDoubleClick);
            this.m_dataGridView.SelectionChanged += new System.EventHandler(this.DataGridView_SelectionChanged);
            // 
            // FileName
            // 
            this.FileName.DataPropertyName = "DisplayName";
            resources.ApplyResources(this.FileName, "FileName");
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            // 
            // SampleName
            // 
            this.SampleName.DataPropertyName = "SampleName";
            resources.ApplyResources(this.SampleName, "SampleName");
            this.SampleName.Name = "SampleName";
            this.SampleName.ReadOnly = true;
            // 
            // m_buttonTranslateCyvaVikSamples
            // 
            resources.ApplyResources(this.m_buttonTranslateCyvaVikSamples, "m_buttonTranslateCyvaVikSamples");
            this.m_buttonTranslateCyvaVikSamples.Name = "m_buttonTranslateCyvaVikSamples";
            this.m_buttonTranslateCyvaVikSamples.UseVisualStyleBackColor = true;
            this.m_buttonTranslateCyvaVikSamples.Click += new System.EventHandler(this.ButtonTranslateCyvaVik_Click);
            // 
            // SelectSampleFoldersDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonTranslateCyvaVikSamples);
            this.Controls.Add(this.m_dataGridView);
            this.Controls.Add(this.m_buttonTranslatePeltetecSamples);
            this.Controls.Add(label);
            this.Controls.Add(this.m_labelBatchFolder);
            this.Controls.Add(this.m_buttonCopySamples);
            this.Controls.Add(this.m_buttonSelectAll);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CatBase;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.m_contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private IContainer components;

        private Button m_buttonCancel;
        private Button m_buttonOk;
        private Button m_buttonSelectAll;
        private Button m_buttonCopySamples;
        private Label m_labelBatchFolder;
        private Button m_buttonTranslatePeltetecSamples;
        private ContextMenuStrip m_contextMenuStrip;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private DataGridView m_dataGridView;
        /// <summary>
        /// Bound to DisplayName, so it shows the marked name rather than DataFileName.
        /// </summary>
        private DataGridViewTextBoxColumn FileName;
        private DataGridViewTextBoxColumn SampleName;
        private Button m_buttonTranslateCyvaVikSamples;
    }
}
