using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HelpUtils = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.HelpUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    /// <summary>
    /// Dialog window for editing visible columns in a grid control.
    /// </summary>
    public class ColumnsDialog : Form
    {
        #region Ctor

        // Default constructor is not available.
        private ColumnsDialog() { InitializeComponent(); }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="grid">Grid control.</param>
        /// <param name="masterConfig">Config object to use for display. Will be cloned and updated.</param>
        /// <param name="bandName">Band name to initialize the selected band. May be null if nothing to select.</param>
        public ColumnsDialog(GridControlBase grid, GridConfigBase masterConfig, String bandName)
        {
            // The clone below needs a master config, so null is rejected here. The grid is not
            // checked, and a null grid fails later in ReadFromGrid and InitComboBox.
            if (null == masterConfig)
                throw new ArgumentNullException("masterConfig");

            m_grid = grid;
            m_dataset = new QuantitationDataSet();
            m_configMaster = masterConfig;
            // The dialog edits a copy of the config. The master changes only in Apply, so Cancel
            // leaves the grid untouched.
            m_configLocal = masterConfig.Clone();

            m_helpMap = new ControlHtmlHelpMap(this, HelpUtils.IsCyvaVik, "Quant", HelpUtils.add_or_remove_table_columns);

            // Update the master config from the grid control.

            m_configMaster.ReadFromGrid(m_grid);

            // Reset the local copy of the config object and the flag.

            m_configLocal.CopyFrom(m_configMaster);

            // Initialize UI components and set the initial display.
            // Init order is critical due to various dependencies.

            InitializeComponent();
            // The combo box must be filled before a band is selected, because selecting one raises
            // SelectedIndexChanged, which fills the list boxes from m_configLocal.
            InitComboBox();

            // Init selected item.

            bool found = false;
            if (null != bandName)
            {
                ColumnsDialogKeyCaption k = new ColumnsDialogKeyCaption(bandName, null);
                if (ComboBoxTable.Items.Contains(k))
                {
                    ComboBoxTable.SelectedItem = k;
                    found = true;
                }
                else // Role name. Try relation.
                {
                    // A band key may be a relation name rather than a table name. The combo box
                    // lists relations under their child table name, so the lookup is repeated with
                    // that name.
                    if (m_dataset.Relations.Contains(bandName))
                    {
                        k = new ColumnsDialogKeyCaption(m_dataset.Relations[bandName].ChildTable.TableName, null);
                        if (ComboBoxTable.Items.Contains(k))
                        {
                            ComboBoxTable.SelectedItem = k;
                            found = true;
                        }
                    }
                }
            }

            // Throws if the combo box is empty, because index 0 does not exist then.
            if (!found)
                m_comboBoxTable.SelectedIndex = 0;

            // m_dirty starts false, so OK and Reset begin disabled.
            SetButtons();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The master config belongs to the caller and is not disposed here. Only the local
            // clone, the dataset and the help map are owned by the dialog.
            if (disposing)
            {
                if (null != m_helpMap)
                {
                    m_helpMap.Dispose();
                    m_helpMap = null;
                }
                if (null != m_dataset)
                {
                    m_dataset.Dispose();
                    m_dataset = null;
                }
                if (null != m_configLocal)
                {
                    m_configLocal.Dispose();
                    m_configLocal = null;
                }
            }

            // MUST call last.

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnsDialog));
            this.m_buttonDefault = new System.Windows.Forms.Button();
            this.m_buttonReset = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_listBoxFrom = new System.Windows.Forms.ListBox();
            this.m_listBoxTo = new System.Windows.Forms.ListBox();
            this.m_comboBoxTable = new System.Windows.Forms.ComboBox();
            this.m_labelSelectFrom = new System.Windows.Forms.Label();
            this.m_buttonAddAll = new System.Windows.Forms.Button();
            this.m_buttonAdd = new System.Windows.Forms.Button();
            this.m_buttonRemoveAll = new System.Windows.Forms.Button();
            this.m_buttonRemove = new System.Windows.Forms.Button();
            this.m_buttonMoveUp = new System.Windows.Forms.Button();
            this.m_buttonMoveDown = new System.Windows.Forms.Button();
            this.m_labelTo = new System.Windows.Forms.Label();
            this.m_labelFrom = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_buttonDefault
            // 
            resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
            this.m_buttonDefault.Name = "m_buttonDefault";
            this.m_buttonDefault.Click += new System.EventHandler(this.OnButtonDefaultClick);
            // 
            // m_buttonReset
            // 
            resources.ApplyResources(this.m_buttonReset, "m_buttonReset");
            this.m_buttonReset.Name = "m_buttonReset";
            this.m_buttonReset.Click += new System.EventHandler(this.OnButtonResetClick);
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
            // m_listBoxFrom
            // 
            resources.ApplyResources(this.m_listBoxFrom, "m_listBoxFrom");
            this.m_listBoxFrom.FormattingEnabled = true;
            this.m_listBoxFrom.Name = "m_listBoxFrom";
            this.m_listBoxFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBoxFrom.SelectedIndexChanged += new System.EventHandler(this.OnListBoxFromSelectedIndexChanged);
            this.m_listBoxFrom.DoubleClick += new System.EventHandler(this.OnListBoxFromDoubleClick);
            // 
            // m_listBoxTo
            // 
            resources.ApplyResources(this.m_listBoxTo, "m_listBoxTo");
            this.m_listBoxTo.FormattingEnabled = true;
            this.m_listBoxTo.Name = "m_listBoxTo";
            this.m_listBoxTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBoxTo.SelectedIndexChanged += new System.EventHandler(this.OnListBoxToSelectedIndexChanged);
            this.m_listBoxTo.DoubleClick += new System.EventHandler(this.OnListBoxToDoubleClick);
            // 
            // m_comboBoxTable
            // 
            resources.ApplyResources(this.m_comboBoxTable, "m_comboBoxTable");
            this.m_comboBoxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxTable.FormattingEnabled = true;
            this.m_comboBoxTable.Name = "m_comboBoxTable";
            this.m_comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelectedIndexChanged);
            // 
            // m_labelSelectFrom
            // 
            resources.ApplyResources(this.m_labelSelectFrom, "m_labelSelectFrom");
            this.m_labelSelectFrom.Name = "m_labelSelectFrom";
            // 
            // m_buttonAddAll
            // 
            resources.ApplyResources(this.m_buttonAddAll, "m_buttonAddAll");
            this.m_buttonAddAll.Name = "m_buttonAddAll";
            this.m_buttonAddAll.Click += new System.EventHandler(this.OnButtonAddAllClick);
            // 
            // m_buttonAdd
            // 
            resources.ApplyResources(this.m_buttonAdd, "m_buttonAdd");
            this.m_buttonAdd.Name = "m_buttonAdd";
            this.m_buttonAdd.Click += new System.EventHandler(this.OnButtonAddClick);
            // 
            // m_buttonRemoveAll
            // 
            resources.ApplyResources(this.m_buttonRemoveAll, "m_buttonRemoveAll");
            this.m_buttonRemoveAll.Name = "m_buttonRemoveAll";
            this.m_buttonRemoveAll.Click += new System.EventHandler(this.OnButtonRemoveAllClick);
            // 
            // m_buttonRemove
            // 
            resources.ApplyResources(this.m_buttonRemove, "m_buttonRemove");
            this.m_buttonRemove.Name = "m_buttonRemove";
            this.m_buttonRemove.Click += new System.EventHandler(this.OnButtonRemoveClick);
            // 
            // m_buttonMoveUp
            // 
            resources.ApplyResources(this.m_buttonMoveUp, "m_buttonMoveUp");
            this.m_buttonMoveUp.Name = "m_buttonMoveUp";
            this.m_buttonMoveUp.Click += new System.EventHandler(this.OnButtonMoveUpClick);
            // 
            // m_buttonMoveDown
            // 
            resources.ApplyResources(this.m_buttonMoveDown, "m_buttonMoveDown");
            this.m_buttonMoveDown.Name = "m_buttonMoveDown";
            this.m_buttonMoveDown.Click += new System.EventHandler(this.OnButtonMoveDownClick);
            // 
            // m_labelTo
            // 
            resources.ApplyResources(this.m_labelTo, "m_labelTo");
            this.m_labelTo.Name = "m_labelTo";
            // 
            // m_labelFrom
            // 
            resources.ApplyResources(this.m_labelFrom, "m_labelFrom");
            this.m_labelFrom.Name = "m_labelFrom";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_labelSelectFrom, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_labelFrom, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_comboBoxTable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_listBoxFrom, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_labelTo, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_listBoxTo, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_buttonRemoveAll);
            this.panel1.Controls.Add(this.m_buttonAddAll);
            this.panel1.Controls.Add(this.m_buttonAdd);
            this.panel1.Controls.Add(this.m_buttonRemove);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_buttonMoveUp);
            this.panel2.Controls.Add(this.m_buttonMoveDown);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 3);
            this.panel3.Controls.Add(this.m_buttonOk);
            this.panel3.Controls.Add(this.m_buttonDefault);
            this.panel3.Controls.Add(this.m_buttonCancel);
            this.panel3.Controls.Add(this.m_buttonReset);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // ColumnsDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get the grid control.
        /// </summary>
        protected GridControlBase Grid { get { return m_grid; } }

        /// <summary>
        /// Get the ComboBox control.
        /// </summary>
        protected ComboBox ComboBoxTable { get { return m_comboBoxTable; } }

        /// <summary>
        /// Get the config object corresponding to the base display.
        /// </summary>
        protected GridConfigBase ConfigMaster { get { return m_configMaster; } }

        /// <summary>
        /// Get the config object corresponding to the local edits.
        /// </summary>
        protected GridConfigBase ConfigLocal { get { return m_configLocal; } }

        /// <summary>
        /// Get the dataset used to identify bands and relations.
        /// </summary>
        protected QuantitationDataSet DataSet { get { return m_dataset; } }

		#endregion

        /// <summary>
        /// Returns the local band config for the table selected in the combo box. Returns null when
        /// nothing is selected or the key has no band config.
        /// </summary>
        private BandConfig GetCurrentBandConfig()
        {
            
            ColumnsDialogKeyCaption kc = m_comboBoxTable.SelectedItem as ColumnsDialogKeyCaption;

            if (null == kc)
                return null;
            
            else if (!m_configLocal.Contains(kc.Key))
                return null;
            
            else
                return m_configLocal[kc.Key];
        }

        /// <summary>
        /// Add a band for use in the list. If not found in the data set, try relations.
        /// If a band name resolves to null, do nothing.
        /// </summary>

        protected void AddBand(string key,
                                        ICollection<ColumnsDialogKeyCaption> list,
                                        Dictionary<String, String> added)
        {
            // Do not allow to edit this band.

            if (SchemaConsts.RelationFkPeakPeakQualifier == key)
                return;

            // If not found in the config, must be a relation. Try to use child table name.

            if (!m_configLocal.Contains(key) &&
                m_dataset.Relations.Contains(key))
            
                // Overwrite relation name with child band name, if the latter exists.

                key = m_dataset.Relations[key].ChildTable.TableName;

            // Don't add duplicates.
            if (added.ContainsKey(key))
                return;

            // A key that has no band config shows its raw name as the caption.
            string caption;
            
            if (m_configLocal.Contains(key))
                caption = m_configLocal[key].Caption;
            
            else
                caption = key;

            // Items compare equal by key alone, so `added` and Items.Contains match on the key
            // whatever the caption.
            ColumnsDialogKeyCaption kc = new ColumnsDialogKeyCaption(key, caption);

            list.Add(kc);
            added.Add(kc.Key, kc.Caption);
        }

        /// <summary>
        /// Initialize ComboBox using a tree-like structure.
        /// </summary>
        protected virtual void InitComboBox()
        {
            // Builds the table list in a fixed order: the batch band first, then the known
            // relation bands, then any remaining bands in grid order. AddBand drops a key that is
            // already listed.
            m_comboBoxTable.BeginUpdate();
            m_comboBoxTable.Items.Clear();

            // Temporary data structures used to avoid duplications.

            Dictionary<String, String> added = new Dictionary<String, String>();
            List<ColumnsDialogKeyCaption> list = new List<ColumnsDialogKeyCaption>();

            // Get band parent band name. Add it first to the list.

            ColumnsDialogKeyCaption kc;
            String caption;

            // Use config object to override default caption.

            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                // Uses the band caption from the config when there is one, otherwise the table
                // name.
                caption = m_configLocal.Contains(SchemaConsts.BatchTableName) ?
                    m_configLocal[SchemaConsts.BatchTableName].Caption : SchemaConsts.BatchTableName;

                // The item key comes from the dataset's batch table, while the existence check and
                // caption lookup use SchemaConsts.BatchTableName.
                kc = new ColumnsDialogKeyCaption(m_dataset.Batch.TableName, caption);
                list.Add(kc);
                added.Add(kc.Key, kc.Caption);
            }

            BandsCollection bands = m_grid.DisplayLayout.Bands;

            // Add bands in order as close as possible to chronological
            // order of dataset generation. This is a bit arbitrary but
            // is a balance between being too simple and too hard to maintain.

            if (bands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
                AddBand(bands[SchemaConsts.RelationFkBatchTargetCompound].Key, list, added);

            // Each relation band is added only when the grid has it. AddBand maps a relation with
            // no band config of its own to its child table name.
            if (bands.Exists(SchemaConsts.RelationFkTargetCompoundPeak))
                AddBand(bands[SchemaConsts.RelationFkTargetCompoundPeak].Key, list, added);

            if (bands.Exists(SchemaConsts.RelationFkTargetCompoundTargetQualifier))
                AddBand(bands[SchemaConsts.RelationFkTargetCompoundTargetQualifier].Key, list, added);

            if (bands.Exists(SchemaConsts.RelationFkTargetQualifierPeakQualifier))
                AddBand(bands[SchemaConsts.RelationFkTargetQualifierPeakQualifier].Key, list, added);
            
             if (bands.Exists(SchemaConsts.RelationTargetCompoundISTDCompoundID))
                AddBand(bands[SchemaConsts.RelationTargetCompoundISTDCompoundID].Key, list, added);

             if (bands.Exists("TargetCompound_ISTDCompoundID_FK_TargetCompound_Peak"))
                AddBand(bands["TargetCompound_ISTDCompoundID_FK_TargetCompound_Peak"].Key, list, added);

            if (bands.Exists(SchemaConsts.RelationFkTargetCompoundCalibration))
                AddBand(bands[SchemaConsts.RelationFkTargetCompoundCalibration].Key, list, added);

            // This picks up the standalone bands that have no relations.
            // Just goes thru the band list looking for things we don't have.
            // May add a duplicate band to the end of the order list given
            // relations forfiet primary definition but duplicates don't matter.

            foreach (UltraGridBand band in bands)
            {
                // This function handles check for duplicates.

                AddBand(band.Key, list, added);
            }

            // Populate the combo box. Make sure list gets populated in the same order.

            m_comboBoxTable.Items.AddRange(list.ToArray());
            // Items are added in one AddRange between BeginUpdate and EndUpdate, so the list keeps
            // the order built above.
            m_comboBoxTable.EndUpdate();
        }

        /// <summary>
        /// Enables each button from the current list contents, selection and dirty flag. Call it
        /// after any change to these.
        /// </summary>
        private void SetButtons()
        {
            m_buttonAdd.Enabled =    0 < m_listBoxFrom.SelectedItems.Count;
            m_buttonAddAll.Enabled = 0 < m_listBoxFrom.Items.Count;

            m_buttonRemove.Enabled =    0 < m_listBoxTo.SelectedItems.Count;
            m_buttonRemoveAll.Enabled = 0 < m_listBoxTo.Items.Count;

            m_buttonOk.Enabled = m_dirty;
            m_buttonReset.Enabled = m_dirty;

            m_buttonCancel.Enabled = true;

            // Get selected indices.
            ListBox.SelectedIndexCollection indices = m_listBoxTo.SelectedIndices;
            // Move Up is disabled only when the first selected row is row 0. Move Down is disabled
            // only when the last selected row is the last item. Selected indices come back in
            // ascending order.
            m_buttonMoveUp.Enabled =   (0 < indices.Count && 0 < indices[0]);
            m_buttonMoveDown.Enabled = (0 < indices.Count && (indices[indices.Count - 1] < m_listBoxTo.Items.Count - 1));
        }

        /// <summary>
        /// Sorts by the displayed text, which is the caption, or the key when the caption is empty.
        /// Uses culture-sensitive CompareTo.
        /// </summary>
        private static int CompareKeyCaptionByCaption(ColumnsDialogKeyCaption k1, ColumnsDialogKeyCaption k2)
        {
            return k1.ToString().CompareTo(k2.ToString());
        }

        /// <summary>
        /// Return a list of available column names for the specified band. If the
        /// table name cannot be resolved, creates a dummy list based on config object.
        /// </summary>

        protected virtual IEnumerable<string> GetColumnNames(string bandKey)
        {
            // The dictionary keeps the names unique. The table's columns come first in schema
            // order, then the config-only names after them.
            Dictionary<String, bool> availableNames = new Dictionary<String, bool>();

            // Get column names from data table.

            DataTable table = null;

            // A table name is tried first and a relation name second. A relation name gives the
            // columns of its child table.
            if (m_dataset.Tables.Contains(bandKey))
                table = m_dataset.Tables[bandKey];

            // Need new code for relations. Relation object serves as key.

            else if (m_dataset.Relations.Contains(bandKey))
                table = m_dataset.Relations[bandKey].ChildTable;

            if (null != table)
                foreach (DataColumn column in table.Columns)
                    availableNames.Add(column.ColumnName, true);

            // Get column names from config. Add any that are not already in the list.
            // The table may also contain columns that do not have a corresponding column
            // config and thus those columns will not display in the grid.

            if (m_configLocal.Contains(bandKey))
                foreach (ColumnConfig colConfig in m_configLocal[bandKey].ColumnConfigs)
                    if (!availableNames.ContainsKey(colConfig.Name))
                        availableNames.Add(colConfig.Name, true);

            // Returns an empty sequence when neither the dataset nor the config knows the key.
            return availableNames.Keys;
        }

        /// <summary>
        /// Rebuilds both lists for the selected band. Visible columns keep their config order, and
        /// the available list is sorted by caption. Clears both lists if the selection has no
        /// band config.
        /// </summary>
        private void InitListBoxes()
        {
            List<ColumnsDialogKeyCaption> available = new List<ColumnsDialogKeyCaption>();
            List<ColumnsDialogKeyCaption> visible = new List<ColumnsDialogKeyCaption>();

            ColumnsDialogKeyCaption kc = m_comboBoxTable.SelectedItem as ColumnsDialogKeyCaption;

            #region Populate list boxes.

            // Get the band key.

            BandConfig band = GetCurrentBandConfig();
            if (null == band)
            {
                m_listBoxFrom.Items.Clear();
                m_listBoxTo.Items.Clear();
                return;
            }

            // Get the visible columns as a lookup table for subsequent passes.

            for (int i = 0, n = band.VisibleColumnCount; i < n; i++)
            {
                string name = band.GetVisibleColumnName(i);

                // Create item and match to corresponding description in config.
                visible.Add(new ColumnsDialogKeyCaption(name, band.GetColumnCaption(name)));
            }

            // Get available columns. Careful to check for both visible and hidden columns
            // since availability depends on whether the changes are applied or not and
            // visiblity determines which list these columns go in.

            foreach (String name in GetColumnNames(kc.Key))
                if (!band.IsColumnVisible(name) && !band.IsColumnHidden(name))

                    // Create item and match to corresponding description in config.
                    available.Add(new ColumnsDialogKeyCaption(name, band.GetColumnCaption(name)));

            // Columns that the band marks hidden are shown in neither list, so they cannot be
            // added.
            available.Sort(CompareKeyCaptionByCaption);

            #endregion

            // Get selected item if any.

            int topFrom = m_listBoxFrom.TopIndex;
            int topTo = m_listBoxTo.TopIndex;

            // Notes the item at the top of each list before it is cleared, so the scroll position
            // can be kept afterwards.
            object itemFrom = (0 <= topFrom && topFrom < m_listBoxFrom.Items.Count) ? m_listBoxFrom.Items[topFrom] : null;
            object itemTo   = (0 <= topTo && topTo < m_listBoxTo.Items.Count)   ? m_listBoxTo.Items[topTo] : null;

            // The finally block makes sure EndUpdate always pairs with BeginUpdate, even if
            // filling the lists throws.
            try
            {
                m_listBoxFrom.BeginUpdate();
                m_listBoxTo.BeginUpdate();

                m_listBoxFrom.Items.Clear();
                m_listBoxTo.Items.Clear();

                m_listBoxFrom.Items.AddRange(available.ToArray());
                m_listBoxTo.Items.AddRange(visible.ToArray());

                // Set top item if possible.

                if (null != itemFrom && m_listBoxFrom.Items.Contains(itemFrom))
                    m_listBoxFrom.TopIndex = m_listBoxFrom.Items.IndexOf(itemFrom);

                // Use top index if item is not found.

                else if (0 <= topFrom && topFrom < m_listBoxFrom.Items.Count)
                    m_listBoxFrom.TopIndex = topFrom;

                // Keeps the same top item when it is still present, or falls back to the old top
                // index when that index is still in range.
                if (null != itemTo && m_listBoxTo.Items.Contains(itemTo))
                    m_listBoxTo.TopIndex = m_listBoxTo.Items.IndexOf(itemTo);

                else if (0 <= topTo && topTo < m_listBoxTo.Items.Count)
                    m_listBoxTo.TopIndex = topTo;
            }
            finally
            {
                m_listBoxFrom.EndUpdate();
                m_listBoxTo.EndUpdate();
            }
        }

        /// <summary>
        /// Copies the local edits to the master and pushes them to the grid, between the grid's
        /// changing and changed notifications.
        /// </summary>
        private void Apply()
        {
            using (new ShowWaitCursor(m_grid))
            {
                m_configMaster.CopyFrom(m_configLocal);

                m_grid.DisplayColumnChanging();
                m_configMaster.ApplyTo(m_grid);
                m_grid.DisplayColumnChanged();
                m_dirty = false;
            }
        }

        /// <summary>
        /// Clears the selection of both lists, so the buttons are updated afterwards.
        /// </summary>
        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            InitListBoxes();
            SetButtons();
        }

        private void OnListBoxFromSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void OnListBoxToSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void OnButtonAddClick(object sender, EventArgs e)
        {
            BandConfig band = GetCurrentBandConfig();
            if (null == band)
                return;

            // Appends the selected names to the end of the current visible order.
            List<string> names = new List<string>();
            names.AddRange(band.GetVisibleColumnNames());

            bool bDirty = false;

            // Add the selected column names to the visible column list.

            foreach (int index in m_listBoxFrom.SelectedIndices)
            {
                ColumnsDialogKeyCaption kc = m_listBoxFrom.Items[index] as ColumnsDialogKeyCaption;
                if (null != kc)
                {
                    names.Add(kc.Key);
                    bDirty = true;
                }
            }

            // Only touches the config and the dirty flag when at least one name was added.
            if (bDirty)
            {
                band.SetVisibleColumnNames(names);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonAddAllClick(object sender, EventArgs e)
        {
            BandConfig band = GetCurrentBandConfig();
            if (null == band)
                return;

            List<string> names = new List<string>();
            names.AddRange(band.GetVisibleColumnNames());

            bool bDirty = false;

            // Add all available column names to the visible column list.

            for (int index = 0; index < m_listBoxFrom.Items.Count; index++)
            {
                ColumnsDialogKeyCaption kc = m_listBoxFrom.Items[index] as ColumnsDialogKeyCaption;
                
                if (null != kc)
                {
                    names.Add(kc.Key);
                    bDirty = true;
                }
            }

            if (bDirty)
            {
                band.SetVisibleColumnNames(names);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonRemoveClick(object sender, EventArgs e)
        {
            BandConfig band = GetCurrentBandConfig();
            if (null == band)
                return;

            List<string> names = new List<string>();
            names.AddRange(band.GetVisibleColumnNames());

            bool baseNamesChanged = false;
            foreach (int index in m_listBoxTo.SelectedIndices)
            {
                ColumnsDialogKeyCaption kc = m_listBoxTo.Items[index] as ColumnsDialogKeyCaption;
                if (null != kc)
                {
                    // Removes the first occurrence of each selected key. Keys that are not found
                    // are skipped.
                    int i = names.IndexOf(kc.Key);
                    if (0 <= i)
                    {
                        names.RemoveAt(i);
                        baseNamesChanged = true;
                    }
                }
            }

            if (baseNamesChanged)
            {
                band.SetVisibleColumnNames(names);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonRemoveAllClick(object sender, EventArgs e)
        {
            BandConfig band = GetCurrentBandConfig();
            if (null == band)
                return;

            // Does nothing when there are already no visible columns, so the dirty flag stays as
            // it is.
            if (0 < band.GetVisibleColumnNames().Length)
            {
                band.SetVisibleColumnNames(new String[] { });
                m_dirty = true;

                InitListBoxes();
                SetButtons();
            }
        }

        /// <summary>
        /// Calls Apply and then re-enables the buttons.
        /// </summary>
        private void OnButtonApplyClick(object sender, EventArgs e)
        {
            Apply();
            SetButtons();
        }

        /// <summary>
        /// OK and Apply must both go through Apply so that the grid notifications are raised.
        /// </summary>
        private void OnButtonOkClick(object sender, EventArgs e)
        {
            Apply();

            // Close the dialog.
            this.Close();
        }

        /// <summary>
        /// Throws away all local edits across every band, not just the selected one.
        /// </summary>
        private void OnButtonResetClick(object sender, EventArgs e)
        {
            m_configLocal.CopyFrom(m_configMaster);
            m_dirty = false;

            InitListBoxes();
            SetButtons();
        }

        private void OnListBoxFromDoubleClick(object sender, EventArgs e)
        {
            OnButtonAddClick(sender, e);
        }

        private void OnListBoxToDoubleClick(object sender, EventArgs e)
        {
            OnButtonRemoveClick(sender, e);
        }

        /// <summary>
        /// Resets every band in the local copy to its defaults. The dialog counts this as a change
        /// even if nothing differs, and the grid only sees it on OK.
        /// </summary>
        private void OnButtonDefaultClick(object sender, EventArgs e)
        {
            m_configLocal.SetDefault(false);
            m_dirty = true;

            InitListBoxes();
            SetButtons();
        }

        private void OnButtonMoveUpClick(object sender, EventArgs e)
        {
            BandConfig config = GetCurrentBandConfig();
            if (null == config)
                return;

            List<string> names = new List<string>();
            List<int> selected = new List<int>();
            
            names.AddRange(config.GetVisibleColumnNames());

            ListBox.SelectedIndexCollection indices = m_listBoxTo.SelectedIndices;
            for (int i = 0; i < indices.Count; ++i)
            {
                // Row 0 cannot move up. The selection is read in ascending order, so with rows 2
                // and 3 selected, row 2 swaps with 1 and then row 3 swaps with 2, and the pair
                // shifts up as a block. If row 0 is also selected, the row below it swaps into
                // slot 0 behind it.
                if (0 < indices[i])
                {
                    // Records where each moved row ends up so it can be selected again once
                    // InitListBoxes has refilled the list and cleared the selection.
                    selected.Add(indices[i] - 1);

                    String temp = names[indices[i] - 1];
                    names[indices[i] - 1] = names[indices[i]];
                    names[indices[i]] = temp;

                    m_dirty = true;
                }
            }

            // Writes the order back even when nothing moved, so the list is rebuilt and the
            // selection restored in every case.
            config.SetVisibleColumnNames(names);
            InitListBoxes();

            try
            {
                m_listBoxTo.BeginUpdate();

                for (int i = 0; i < selected.Count; ++i)
                    m_listBoxTo.SelectedIndices.Add(selected[i]);
            }
            finally
            {
                m_listBoxTo.EndUpdate();
            }

            SetButtons();
        }

        private void OnButtonMoveDownClick(object sender, EventArgs e)
        {
            BandConfig config = GetCurrentBandConfig();
            if (null == config)
                return;

            List<string> names = new List<string>();
            List<int> selected = new List<int>();
            
            names.AddRange(config.GetVisibleColumnNames());

            ListBox.SelectedIndexCollection indices = m_listBoxTo.SelectedIndices;
            for (int i = indices.Count - 1; 0 <= i; --i)
            {
                // The last row cannot move down. Its target index is recorded so it can be
                // selected again after the list is refilled.
                if (indices[i] + 1 < m_listBoxTo.Items.Count)
                {
                    selected.Add(indices[i] + 1);

                    String temp = names[indices[i] + 1];
                    names[indices[i] + 1] = names[indices[i]];
                    names[indices[i]] = temp;

                    m_dirty = true;
                }
            }

            config.SetVisibleColumnNames(names);
            InitListBoxes();

            try
            {
                m_listBoxTo.BeginUpdate();

                for (int i = 0; i < selected.Count; ++i)
                    m_listBoxTo.SelectedIndices.Add(selected[i]);
            }
            finally
            {
                m_listBoxTo.EndUpdate();
            }

            SetButtons();
        }

        #region Members
        
        private Button m_buttonReset;
        private Button m_buttonCancel;
        private Button m_buttonOk;

        private ListBox m_listBoxFrom;
        private ListBox m_listBoxTo;

        private ComboBox m_comboBoxTable;

        private Label m_labelSelectFrom;

        private Button m_buttonAddAll;
        private Button m_buttonAdd;
        private Button m_buttonRemoveAll;
        private Button m_buttonRemove;
        private Button m_buttonMoveUp;
        private Button m_buttonMoveDown;

        private Label m_labelTo;
        private Label m_labelFrom;

        private GridControlBase m_grid;
        private QuantitationDataSet m_dataset;

        private GridConfigBase m_configMaster;
        private GridConfigBase m_configLocal;

        private Button m_buttonDefault;

        private bool m_dirty;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;

        private ControlHtmlHelpMap m_helpMap;
        #endregion
    }

    /// <summary>
    /// Helper class to store key-caption pairs.
    /// </summary>
    public class ColumnsDialogKeyCaption
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Band or column name. Corresponds to 'Key' property in config classes.</param>
        /// <param name="caption">Localizable caption or header text. May be null. Corresponds to 'Caption' property in config classes.</param>
        public ColumnsDialogKeyCaption(string key, string caption)
        {
            // A null caption is stored as an empty string, so ToString falls back to the key.
            m_key = key;
            m_caption = (null != caption) ? caption : string.Empty;
        }
        /// <summary>
        /// Gets band name or column name.
        /// </summary>
        public string Key { get { return m_key; } }
        /// <summary>
        /// Gets localizable string.
        /// </summary>
        public string Caption { get { return m_caption; } }
        /// <summary>
        /// Convert to string.
        /// </summary>
        public override string ToString()
        {
            if (null == m_caption || 0 >= m_caption.Length)
                return m_key;
            else
                return m_caption;
        }
        /// <summary>
        /// Equal to comparison operator.
        /// </summary>
        /// <remarks>
        /// Compares for equality using key name
        /// but ignores localizable string. Allows access
        /// to a single object by key name.
        /// Key names are unique.
        /// </remarks>
        public override bool Equals(object obj)
        {
            ColumnsDialogKeyCaption kc = obj as ColumnsDialogKeyCaption;
            // Equality and the hash use only the key. The caption plays no part, so lookups with a
            // null caption still match.
            return (null != kc && kc.m_key == m_key);
        }
        /// <summary>
        /// GetHashCode override uses key name hash code.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Throws when the key is null.
            return m_key.GetHashCode();
        }

        private string m_key, m_caption;
    }
}
