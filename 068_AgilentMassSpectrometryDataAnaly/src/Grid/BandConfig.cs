/*
 * Holds the layout for one band of an Infragistics grid and moves it between the configuration
 * store and a live UltraGridBand. SetDefault fills per-column settings from a DataTable and the
 * configuration. It also takes the visible column names, from the configuration or from the given
 * default. UpdateColumns then pushes caption, hidden state, widths and visible order onto the
 * band. ReadFromBand pulls the user's changes back, and SaveToConfigFile writes the visible order
 * out. Visible order lives in a name-to-index map, and every ordered list is produced by sorting
 * those names with CompareColumnOrder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    /// <summary>
    /// Band configuration. This class is not thread-safe.
    /// </summary>
    public sealed class BandConfig
    {
        #region Constants

        /// <summary>
        /// Trace categories passed to Trace.WriteLine by TraceEnter, TraceFinish and the verbose
        /// summaries.
        /// </summary>
        private const string CatEnter = "[ENTER] " + "BandConfig";
        private const string CatFinish = "[FINISH] " + "BandConfig";
        private const string CatVerbose = "[VERBOSE] " + "BandConfig";

        #endregion

        #region Fields

        private string m_name;
        private bool m_hidden;
        private string m_caption;

        /// <summary>
        /// After SetDefault, ReadFromBand or SetVisibleColumnNames the indexes run 0..n-1 with no
        /// gaps. HideColumn can leave gaps, so only their relative order matters to callers.
        /// </summary>
        private Dictionary<string, int> m_visibleColumns;            // key - column name, value - sorted order
        /// <summary>
        /// Holds the captions and the configuration-level hidden flags for every column the band
        /// knows about, visible or not.
        /// </summary>
        private Dictionary<string, ColumnConfig> m_columnConfigs;    // key - column name

        /// <summary>
        /// A width of 0 or a missing entry means the grid keeps its own width in UpdateColumns.
        /// </summary>
        private Dictionary<string, int> m_columnWidths;              // key - column name, value - width

        #endregion

        #region Constructor, Destructor & Dispose

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Band name.</param>
        public BandConfig(string name)
        {
            m_name = name;

            m_visibleColumns = new Dictionary<string, int>();
            m_columnConfigs = new Dictionary<string, ColumnConfig>();
            m_columnWidths = new Dictionary<string, int>();
        }

        ~BandConfig()
        {
        }

        internal void Dispose()
        {
            // Clear tolerates null maps, so it can still run after the fields are nulled here. Any
            // other member that touches the maps will throw a NullReferenceException after
            // Dispose.
            Clear();

            m_visibleColumns = null;
            m_columnConfigs = null;
            m_columnWidths = null;

            // The finalizer is empty, so suppressing it only saves the finalization pass.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the band is hidden.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return m_hidden;
            }

            set
            {
                m_hidden = value;
            }
        }

        /// <summary>
        /// Gets or set the caption.
        /// </summary>
        public string Caption
        {
            get
            {
                return m_caption;
            }

            set
            {
                m_caption = value;
            }
        }

        /// <summary>
        /// Gets the number of visible columns.
        /// </summary>
        public int VisibleColumnCount
        {
            get
            {
                return m_visibleColumns.Count;
            }
        }

        /// <summary>
        /// Accesses columns.
        /// </summary>
        /// <param name="key">Column name.</param>
        public ColumnConfig this[string key]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown column; check with Contains first.
                return m_columnConfigs[key];
            }
        }

        /// <summary>
        /// Gets an enumerator that iterates through all column configurations.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ColumnConfig> ColumnConfigs
        {
            get
            {
                return m_columnConfigs.Values;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the column configuration to default.
        /// </summary>
        /// <param name="configSectionName">Section name of the configuration.</param>
        /// <param name="table">Table for the band.</param>
        /// <param name="readConfig">True to read config file.</param>
        /// <param name="defaultVisibleColumnsOrder">Default order of the visible columns or null.</param>
        /// <param name="instrumentType">Instrument type.</param>
        public void SetDefault(string configSectionName, DataTable table, bool readConfig,
            string[] defaultVisibleColumnsOrder, InstrumentType instrumentType)
        {
            // The caption is set even when table is null or no visible columns are found.
            m_caption = GridConfiguration.GetTableCaption(configSectionName, m_name);

            if (table != null)
            {
                // Dictionary.Add throws on a name that already has a config, so call this on a new
                // or cleared instance. Within a single DataTable the column names are already
                // distinct.
                foreach (DataColumn column in table.Columns)
                {
                    ColumnConfig config = new ColumnConfig(column.ColumnName);
                    config.SetDefault(configSectionName, m_name, instrumentType);
                    m_columnConfigs.Add(column.ColumnName, config);
                }
            }

            m_visibleColumns.Clear();

            // With readConfig false and a null default there are no visible columns at all.
            var visibleCols = readConfig
                                   ? GridConfiguration.GetVisibleColumns(configSectionName, m_name, false,
                                                          defaultVisibleColumnsOrder)
                                   : defaultVisibleColumnsOrder;
            if (visibleCols != null)
            {
                int i = 0;
                // Duplicates keep their first position and the index only advances on new names.
                // For example, ["A","B","A","C"] gives A=0, B=1, C=2.
                for (int j = 0; j < visibleCols.Length; ++j)
                {
                    if (!m_visibleColumns.ContainsKey(visibleCols[j]))
                    {
                        m_visibleColumns[visibleCols[j]] = i;
                        ++i;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the column name is in this band.
        /// </summary>
        public bool Contains(string columnName)
        {
            return m_columnConfigs.ContainsKey(columnName);
        }

        public void AddColumn(string columnName, ColumnConfig config)
        {
            m_columnConfigs.Add(columnName, config);
        }

        public void RemoveColumn(string columnName)
        {
            m_columnConfigs.Remove(columnName);
        }

        public bool IsColumnVisible(string column)
        {
            return m_visibleColumns.ContainsKey(column);
        }

        public bool IsColumnHidden(string column)
        {
            // This uses the configuration-level flag, unlike IsColumnVisible, so a column can be
            // both visible and hidden here; UpdateColumns lets the hidden flag win.
            return m_columnConfigs.ContainsKey(column) && m_columnConfigs[column].Hidden;
        }

        /// <summary>
        /// Gets the column width names.
        /// </summary>
        public IEnumerable<string> GetColumnWidthNames()
        {
            return m_columnWidths.Keys;
        }

        public void ClearColumnWidths()
        {
            m_columnWidths.Clear();
        }

        public void SetColumnWidth(string name, int width)
        {
            m_columnWidths[name] = width;
        }

        /// <summary>
        /// Gets the column width.
        /// </summary>
        public int GetColumnWidth(string name)
        {
            if (!m_columnWidths.ContainsKey(name))
            {
                // Zero doubles as "no stored width", matching how UpdateColumns treats it.
                return 0;
            }

            return m_columnWidths[name];
        }

        /// <summary>
        /// Applies this configuration to a live band. gridConfig supplies shared per-column
        /// attributes first, then the band-specific caption, visibility, width and comparer are
        /// layered on top. Grid columns with no ColumnConfig only get the gridConfig attributes and
        /// are otherwise left as they are.
        /// </summary>
        public void UpdateColumns(GridConfigBase gridConfig, UltraGridBand band)
        {
            TraceEnter("UpdateColumns");

            // The summary string is built only when ts.TraceVerbose is true.
            if (ts.TraceVerbose)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Band: {0}", band.Key);
                sb.AppendFormat(", Hidden: {0}", m_hidden);
                sb.AppendFormat(", Caption: {0}", m_caption);
                sb.AppendFormat(", VisibleColumns: {0}", m_visibleColumns.Count);
                Trace.WriteLine(sb.ToString(), CatVerbose);
            }

            // Groups are removed and every column's Group is nulled below, so positions are set
            // against an ungrouped band.
            band.Groups.Clear();
            band.Hidden = m_hidden;
            band.Header.Caption = m_caption;
            foreach (UltraGridColumn column in band.Columns)
            {
                gridConfig.UpdateColumnAttributes(column);
                column.Group = null;

                if (m_columnConfigs.ContainsKey(column.Key))
                {
                    ColumnConfig config = m_columnConfigs[column.Key];
                    column.Header.Caption = config.Caption;
                    if (config.Hidden)
                    {
                        column.Hidden = true;
                    }
                    else
                    {
                        // A column shows only when it is neither hidden by configuration nor
                        // missing from the visible set.
                        column.Hidden = !m_visibleColumns.ContainsKey(column.Key);
                    }

                    // Set column width.
                    int width = m_columnWidths.ContainsKey(column.Key) ? m_columnWidths[column.Key] : 0; // 0: use default
                    if (0 < width)
                    {
                        column.Width = width;
                    }

                    // Enforce numeric sorting even if the type is not numeric. Do not set if 
                    // already set to support different comparisons.
                    if (column.SortComparer == null)
                    {
                        // Only an empty comparer is replaced, so a comparer already set on the
                        // column is kept.
                        column.SortComparer = GridCellComparer.Instance;
                    }
                }
            }

            // Set column orders.
            List<string> orderedColumns = new List<string>();
            orderedColumns.AddRange(m_visibleColumns.Keys);
            // Sorting by stored index turns the map back into a list. Positions use the list
            // index, so gaps left by HideColumn close up. For example, A=0 and C=2 give A position
            // 0 and C position 1.
            orderedColumns.Sort(CompareColumnOrder);
            for (int i = orderedColumns.Count - 1; 0 <= i; i--)
            {
                // Visible names that the band lacks are skipped but still use up their index. With
                // [A,X,C] where X is absent, C gets position 2.
                if (band.Columns.Exists(orderedColumns[i]))
                {
                    band.Columns[orderedColumns[i]].Header.VisiblePosition = i;
                }
            }

            TraceFinish("UpdateColumns");
        }

        /// <summary>
        /// Reads back from the band.
        /// </summary>
        public void ReadFromBand(UltraGridBand band)
        {
            TraceEnter("ReadFromBand");

            m_caption = band.Header.Caption;
            List<UltraGridColumn> displayedColumns = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in band.Columns)
            {
                if (!column.Hidden)
                {
                    displayedColumns.Add(column);
                    // Only displayed columns record a width. Stored widths of hidden columns
                    // survive because m_columnWidths is not cleared here.
                    m_columnWidths[column.Key] = column.Width;
                }
            }

            if (ts.TraceVerbose)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Band: {0}, Visible Columns: ", band.Key);
                for (int i = 0; i < displayedColumns.Count; i++)
                {
                    if (0 < i)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(displayedColumns[i].Key);
                }

                Trace.WriteLine(sb.ToString(), CatVerbose);
            }

            // Renumbers the visible map from 0 in on-screen order, discarding any previous indexes
            // and gaps.
            displayedColumns.Sort(CompareColumnsWithVisiblePosition);
            m_visibleColumns.Clear();
            for (int i = 0; i < displayedColumns.Count; ++i)
            {
                m_visibleColumns.Add(displayedColumns[i].Key, i);
            }

            if (ts.TraceVerbose)
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendFormat("Visible Column Count: {0}, Order: ", m_visibleColumns.Count);
                // Looks up the name for each index by scanning all keys, which is quadratic but
                // only runs under verbose tracing. The output ends with a trailing ", ".
                for (int i = 0; i < displayedColumns.Count; ++i)
                {
                    foreach (string key in m_visibleColumns.Keys)
                    {
                        if (m_visibleColumns[key] == i)
                        {
                            sb.Append(key);
                            sb.Append(", ");
                            break;
                        }
                    }
                }

                Trace.WriteLine(sb.ToString(), CatVerbose);
            }

            TraceFinish("ReadFromBand");
        }

        public void SaveToConfigFile(string configSectionName)
        {
            List<string> orderedColumns = new List<string>();
            orderedColumns.AddRange(m_visibleColumns.Keys);
            orderedColumns.Sort(CompareColumnOrder);

            // Only the ordered visible names are written; widths, captions and hidden flags are
            // not saved by this method.
            GridConfiguration.SetVisibleColumns(configSectionName, m_name, orderedColumns);
        }

        /// <summary>
        /// Copies from another instance.
        /// </summary>
        public void CopyFrom(BandConfig config)
        {
            Clear();

            m_hidden = config.m_hidden;
            m_caption = config.m_caption;

            // Copy visible columns.
            foreach (string column in config.m_visibleColumns.Keys)
            {
                m_visibleColumns.Add(column, config.m_visibleColumns[column]);
            }

            // Copy column configs.
            foreach (ColumnConfig columnConfig in config.m_columnConfigs.Values)
            {
                ColumnConfig columnConfigCopy = new ColumnConfig(columnConfig.Name);
                columnConfigCopy.CopyFrom(columnConfig);
                m_columnConfigs.Add(columnConfigCopy.Name, columnConfigCopy);
            }
        }

        /// <summary>
        /// Clears the columns and releases resources.
        /// </summary>
        public void Clear()
        {
            if (m_visibleColumns != null)
            {
                m_visibleColumns.Clear();
            }
            if (m_columnConfigs != null)
            {
                m_columnConfigs.Clear();
            }
            if (m_columnWidths != null)
            {
                m_columnWidths.Clear();
            }
        }

        public string[] GetVisibleColumnNames()
        {
            // Returns the names in stored order, for example A=2 and B=0 give ["B","A"].
            List<string> orderedColumns = new List<string>();
            orderedColumns.AddRange(m_visibleColumns.Keys);
            orderedColumns.Sort(CompareColumnOrder);

            return orderedColumns.ToArray();
        }

        /// <summary>
        /// Renumbers from 0 in enumeration order and ignores repeated names. A null argument leaves
        /// no visible columns.
        /// </summary>
        public void SetVisibleColumnNames(IEnumerable<string> columnNames)
        {
            m_visibleColumns.Clear();
            if (columnNames != null)
            {
                int count = 0;
                foreach (string columnName in columnNames)
                {
                    if (!m_visibleColumns.ContainsKey(columnName))
                    {
                        m_visibleColumns.Add(columnName, count);
                        ++count;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the visible column name of the specified index.
        /// </summary>
        public string GetVisibleColumnName(int index)
        {
            // This is a linear scan. It returns null when no entry has that index, which can
            // happen after HideColumn leaves a gap; for example, after hiding B from A=0, B=1,
            // C=2, index 1 gives null.
            foreach (KeyValuePair<string, int> p in m_visibleColumns)
            {
                if (index == p.Value)
                {
                    return p.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the caption of the column.
        /// </summary>
        public string GetColumnCaption(string columnName)
        {
            if (m_columnConfigs.ContainsKey(columnName))
            {
                return m_columnConfigs[columnName].Caption;
            }

            return null;
        }

        public void HideColumn(string columnName)
        {
            // Only the visible map changes, and the remaining indexes keep their values, so a gap
            // can appear.
            if (m_visibleColumns.ContainsKey(columnName))
            {
                m_visibleColumns.Remove(columnName);
            }
        }

        /// <summary>
        /// A null columnNameAfter appends the column. If columnNameAfter is not among the visible
        /// names nothing is inserted, yet the existing names are still renumbered from 0. A name
        /// that is already visible keeps its first occurrence, because SetVisibleColumnNames drops
        /// repeats.
        /// </summary>
        public void ShowColumn(string columnName, string columnNameAfter)
        {
            List<string> visibleColumnNames = new List<string>(m_visibleColumns.Keys);
            if (columnNameAfter == null)
            {
                visibleColumnNames.Add(columnName);
            }
            else
            {
                for (int i = 0; i < visibleColumnNames.Count; ++i)
                {
                    if (visibleColumnNames[i] == columnNameAfter)
                    {
                        visibleColumnNames.Insert(i + 1, columnName);
                        break;
                    }
                }
            }
            SetVisibleColumnNames(visibleColumnNames);
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Compares the sequence of two column names.
        /// </summary>
        public int CompareColumnOrder(string c1, string c2)
        {
            // Both names must be in the visible map or a KeyNotFoundException is thrown; every
            // caller sorts only the map's own keys. The result is the difference of the two
            // indexes, so only its sign matters to List.Sort.
            return m_visibleColumns[c1] - m_visibleColumns[c2];
        }

        /// <summary>
        /// A null column counts as position -1, so it sorts ahead of every real column at position
        /// 0 or above.
        /// </summary>
        public static int CompareColumnsWithVisiblePosition(UltraGridColumn c1, UltraGridColumn c2)
        {
            int columnVisiblePosition1 = c1 != null ? c1.Header.VisiblePosition : -1;
            int columnVisiblePosition2 = c2 != null ? c2.Header.VisiblePosition : -1;
            return columnVisiblePosition1 - columnVisiblePosition2;
        }

        private static void TraceEnter(string methodName)
        {
            // The entry and finish lines are written only when ts.TraceInfo is true.
            if (!ts.TraceInfo)
            {
                return;
            }

            StringBuilder sb = new StringBuilder("BandConfig.");
            sb.Append(methodName);
            Trace.WriteLine(sb.ToString(), CatEnter);
        }

        private static void TraceFinish(string methodName)
        {
            if (!ts.TraceInfo)
            {
                return;
            }

            StringBuilder sb = new StringBuilder("BandConfig.");
            sb.Append(methodName);
            Trace.WriteLine(sb.ToString(), CatFinish);
        }
        #endregion
    }
}
