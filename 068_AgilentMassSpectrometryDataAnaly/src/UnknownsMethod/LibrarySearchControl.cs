/*
 * Edits an ordered list of library search method rows held in a private copy of the caller's
 * table. Initialize copies the caller's rows into m_table and renumbers their search order. The
 * list box and text boxes are bound to m_view, which is sorted by SearchOrder, so a list index is
 * also a view index. Button, check box, radio and combo handlers write into the row at the binding
 * position, and UpdateControls reads that row back into the controls with m_updating set so their
 * change events do not write back. Any table event sets m_dirty, and ApplyTo copies the rows out
 * again; Initialize must run before any handler that uses m_compliance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Common;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using static Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UnknownsAnalysisDataSet; // the nested method tables

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
  using DataView = System.Data.DataView; // not 024's DataAnalysis.DataView enum
  using Utilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities; // not the DataAnalysis.Utilities namespace

  /// <summary>
  /// Control for editing the library search method settings.
  /// </summary>
  public partial class LibrarySearchControl : UserControl
  {
    /// <summary>
    /// Category text passed to Trace.WriteLineIf by the three table event handlers.
    /// </summary>
    private const string CatVerbose              = @"[VERBOSE] LibrarySearchControl";

    /// <summary>
    /// Set only by Initialize; the dialog, drawing and open-library paths dereference it, so they
    /// need Initialize to have run first.
    /// </summary>
    private ICompliance                   m_compliance;
    /// <summary>
    /// These three IDs are stamped onto every row that Default and ButtonAdd_Click create.
    /// </summary>
    private int                           m_batchID;
    private int                           m_sampleID;
    private int                           m_identificationMethodID;
    /// <summary>
    /// Working copy owned by this control: Initialize fills it from the caller's table and ApplyTo
    /// copies it back, so the caller's table is never bound to the controls.
    /// </summary>
    private LibrarySearchMethodDataTable  m_table;
    /// <summary>
    /// Sorted by SearchOrder, so item i of the list box is m_view[i]; the move, change and remove
    /// handlers rely on this mapping.
    /// </summary>
    private DataView                      m_view;
    /// <summary>
    /// Set by every ColumnChanged, RowChanged and RowDeleted event of m_table, and cleared at the
    /// end of Initialize.
    /// </summary>
    private bool                          m_dirty;
    /// <summary>
    /// Re-entrancy guard: while true, the selection, check and combo handlers return early, so
    /// setting control state from code does not write back into the row.
    /// </summary>
    private bool                          m_updating;

    #region Class SecondsBinding

    ///<summary>
    /// This class makes it possible to edit the value in an input
    /// box in sec. but save it in min.
    ///</summary>
    private class SecondsBinding : Binding
    {
      ///<summary>
      /// Constructor.
      ///</summary>
      ///<param name="propertyName">Name of property.</param>
      ///<param name="dataSource">One of, ADO.NET:DataSet, ADO.NET:DataTable, ADO.NET:DataViewManager, ADO.NET:DataView, any Object. </param>
      ///<param name="dataMember">Every property from source object.</param>
      internal SecondsBinding(string propertyName, object dataSource, string dataMember)
           : base(propertyName, dataSource, dataMember)
      {}

      ///<summary>Converts the value in min. to sec..</summary>
      ///<param name="cevent">New value be converted to sec..</param>
      protected override void OnFormat(ConvertEventArgs cevent)
      {
        if (cevent == null)
        {
          throw new ArgumentNullException("cevent");
        }

        // The bound column value must be a boxed double for this cast to succeed.
        double value = (double) cevent.Value;

        // Minutes to seconds, e.g. a stored 0.5 is shown as 30.
        cevent.Value = value * 60.0;

        // The base call comes after the conversion, so formatting works on the value in seconds.
        base.OnFormat(cevent);
      }

      ///<summary>Converts the value in sec. to min..</summary>
      ///<param name="cevent">New value be converted to min..</param>
      protected override void OnParse(ConvertEventArgs cevent)
      {
        if (cevent == null)
        {
          throw new ArgumentNullException("cevent");
        }

        // The base call runs first so that the parsed value reaches the cast below; the division
        // then stores minutes, e.g. 30 typed is stored as 0.5.
        base.OnParse(cevent);

        double value = (double) cevent.Value;

        cevent.Value = value / 60.0;
      }
    }
    #endregion (SecondsBinding)

    #region Constructors
    ///<summary>
    /// Initializes a new instance of the <see cref="LibrarySearchControl"/> class.
    ///</summary>
    public LibrarySearchControl()
    {
      InitializeComponent();

      // The table and view are created here so that Initialize can fill them before the control is
      // shown.
      m_table = new LibrarySearchMethodDataTable();

      m_view = new DataView(m_table);

      // The sort order makes view position follow search order, which the list display and the
      // Add, Move Up and Move Down handlers depend on.
      m_view.Sort = m_table.SearchOrderColumn.ColumnName;

      // These handlers set m_dirty on any edit, including the loading done by Initialize, which
      // clears the flag afterwards.
      m_table.ColumnChanged += DataTable_ColumnChanged;
      m_table.RowChanged    += DataTable_RowChanged;
      m_table.RowDeleted    += DataTable_RowDeleted;
    }

    ///<summary>
    /// Raises the <c>CreateControl</c> method.
    ///</summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      // Bindings and control state are set up only at run time, not in the designer.
      if (!DesignMode)
      {
        // Binding the list and setting combo values here raise change events that must not be
        // pushed into rows.
        m_updating = true;

        InitBindings();

        UpdateControls();

        m_updating = false;
      }
    }
    #endregion (Constructors)

    #region Private Methods

    ///<summary>
    /// Initializes all bindings to controls.
    ///</summary>
    private void InitBindings()
    {
      m_listBox.FormattingEnabled = true;
      // Because every binding uses the same m_view, they share one binding manager, so selecting a
      // list item moves all bound text boxes to that row.
      m_listBox.DataSource  = m_view;
      // The ID is the value member, so ButtonAdd_Click can select a new row through SelectedValue.
      m_listBox.ValueMember = m_table.LibrarySearchMethodIDColumn.ColumnName;
      // Owner drawing lets ListBox_DrawItem show the combined library path and file instead of a
      // single display member.
      m_listBox.DrawMode    = DrawMode.OwnerDrawFixed;

      // The "None" entry has an empty string as its value; UpdateControls selects it by
      // String.Empty, and PushValueForScreeningType treats any value other than Normal or Fast as
      // no screening.
      var screeningTypeData = new List<KeyValuePair<string,string>>(new KeyValuePair<string, string>[]
        {
          new KeyValuePair<string,string>(Resources.ScreeningType_None,   String.Empty),
          new KeyValuePair<string,string>(Resources.ScreeningType_Normal, ScreeningType.Normal.ToString()),
          new KeyValuePair<string,string>(Resources.ScreeningType_Fast,   ScreeningType.Fast.ToString())
        }
      );

      m_comboBoxScreeningType.DisplayMember = "Key";
      m_comboBoxScreeningType.ValueMember   = "Value";
      m_comboBoxScreeningType.DataSource    = screeningTypeData;

      m_textBoxRTCalibrationFile.DataBindings.Add(
        "Text",
        m_view,
        m_table.RTCalibrationColumn.ColumnName
      );

      m_textBoxMaxRTPenalty.DataBindings.Add(
        "Text",
        m_view,
        m_table.RTMaxPenaltyColumn.ColumnName
      );

      // SecondsBinding shows the column, which is stored in minutes, in seconds.
      m_textBoxRTRange.DataBindings.Add(
        new SecondsBinding(
          "Text",
          m_view,
          m_table.RTRangeColumn.ColumnName
        )
      );

      // This box is bound to the same RTRange column as the text box above, so both show and edit
      // one value.
      m_textBoxStandardDeviation.DataBindings.Add(
        new SecondsBinding(
          "Text",
          m_view,
          m_table.RTRangeColumn.ColumnName
        )
      );

      m_textBoxRTRangeNoPenalty.DataBindings.Add(
        new SecondsBinding(
          "Text",
          m_view,
          m_table.RTRangeNoPenaltyColumn.ColumnName
        )
      );

      m_textBoxPureWeightFactor.DataBindings.Add(
        "Text",
        m_view,
        m_table.PureWeightFactorColumn.ColumnName
      );
    }
    #endregion (Private Methods)

    #region Public Methods
    /// <summary>
    /// Returns whether changes have been made to this control.
    /// </summary>
    /// <returns>True if changes have been made. False otherwise.</returns>
    public bool HasChanges()
    {
      // Returns the same flag as IsDirty.
      return m_dirty;
    }

    /// <summary>
    /// Gets or sets a value indicating whether this dirty.
    /// </summary>
    /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
    public bool IsDirty
    {
      get { return m_dirty;  }
      // Lets the caller clear the flag after saving, or force it on.
      set { m_dirty = value; }
    }

    /// <summary>
    /// Initializes the specified compliance.
    /// </summary>
    /// <param name="compliance">The compliance.</param>
    /// <param name="table">The table.</param>
    /// <param name="batchID">The batch ID.</param>
    /// <param name="sampleID">The sample ID.</param>
    /// <param name="identificationMethodID">The identification method ID.</param>
    public void Initialize(ICompliance compliance, LibrarySearchMethodDataTable table, int batchID, int sampleID, int identificationMethodID)
    {
      m_compliance    = compliance;

      // BeginLoadData suspends notifications and index upkeep during the bulk copy, and Clear
      // drops the rows of any earlier Initialize call.
      m_table.BeginLoadData();
      m_table.Clear();

      foreach (var entry in table)
      {
        var row = m_table.NewLibrarySearchMethodRow();

        // The values are copied by ItemArray, so both tables must share the same column layout,
        // and the caller's rows are left untouched.
        row.ItemArray = entry.ItemArray;

        m_table.AddLibrarySearchMethodRow(row);
      }
      m_table.EndLoadData();

      m_batchID                = batchID;
      m_sampleID               = sampleID;
      m_identificationMethodID = identificationMethodID;

      // The rows are captured first because writing SearchOrder re-sorts the view; indexing m_view
      // while renumbering would otherwise skip or repeat rows.
      var rows = new List<LibrarySearchMethodRow>();

      for (int i = 0; i < m_view.Count; ++i)
      {
        rows.Add( (LibrarySearchMethodRow) m_view[i].Row);
      }

      // Renumbers the rows to 0..n-1 in their current sort order, closing gaps, e.g. orders 2, 5,
      // 9 become 0, 1, 2. Only values that differ are written, and a DBNull cell also counts as
      // different.
      for (int i = 0; i < m_view.Count; ++i)
      {
        if (!Object.Equals(rows[i][m_table.SearchOrderColumn.ColumnName], i))
        {
          rows[i].SearchOrder = i;
        }
      }

      // Loading and renumbering raised table events that set the flag, so it is cleared to report
      // a freshly initialized state as unchanged.
      m_dirty = false;
    }

    private void ListBox_DrawItem (object sender, DrawItemEventArgs e)
    {
      // The background and focus rectangle are drawn before the index checks, so an empty list
      // still repaints.
      e.DrawBackground();
      e.DrawFocusRectangle();

      if (0 > e.Index)
      {
        return;
      }

      // Skips indexes that the view no longer has, such as a repaint that arrives after rows were
      // removed.
      if (e.Index >= m_view.Count)
      {
        return;
      }

      var row = m_view[e.Index].Row as LibrarySearchMethodRow;

      if (null == row)
      {
        return;
      }

      using (var format = new StringFormat())
      {
        // EllipsisPath shortens long paths in the middle so the file name stays visible.
        format.Trimming    = StringTrimming.EllipsisPath;
        format.Alignment   = StringAlignment.Near;
        format.LineAlignment = StringAlignment.Center;

        // Display text: folder and file joined by the stream provider when both are set, the
        // folder alone when the file is empty, and the file alone when the folder is empty.
        string path = row.LibraryPath;

        if (!String.IsNullOrEmpty(path))
        {
          if (!String.IsNullOrEmpty(row.LibraryFile))
          {
            path = m_compliance.DataStorage.StreamProvider.Combine( path, row.LibraryFile);
          }
        }
        else
        {
          path = row.LibraryFile;
        }

        // The brush uses the item's ForeColor, so selected items take the selection text color.
        using (var brush = new SolidBrush(e.ForeColor))
        {
          e.Graphics.DrawString(path, e.Font, brush, e.Bounds, format);
        }
      }
    }

    /// <summary>
    /// Gets the next ID.
    /// </summary>
    /// <param name="sortedIds">The IDs in use, sorted ascending.</param>
    /// <returns>System.Int32.</returns>
    private static int GetNextID(List<int> sortedIds)
    {
      // Returns the smallest non-negative ID not in the list, e.g. {0, 1, 3} gives 2. BinarySearch
      // needs the list sorted ascending, and a result of zero or more means the ID is taken.
      int id = 0;

      while (0 <= sortedIds.BinarySearch(id))
      {
        id++;
      }

      return id;
    }

    /// <summary>
    /// Applies to.
    /// </summary>
    /// <param name="table">The table.</param>
    public void ApplyTo(LibrarySearchMethodDataTable table)
    {
      // ValidateChildren commits pending text box edits into the rows through their bindings
      // before they are copied.
      ValidateChildren();

      table.Clear();

      // AcceptChanges raises RowChanged with the Commit action, which sets m_dirty; saving and
      // restoring the flag keeps it as it was.
      bool dirty = m_dirty;

      m_table.AcceptChanges();

      m_dirty = dirty;

      // Rows are copied in table order, not view order; the SearchOrder column carries the
      // ordering.
      foreach (var row in m_table)
      {
        var newRow = table.NewLibrarySearchMethodRow();

        newRow.ItemArray = row.ItemArray;

        table.AddLibrarySearchMethodRow(newRow);
      }
    }

    /// <summary>
    /// Defaults this instance.
    /// </summary>
    public void Default()
    {
      // Every binding manager held by a live WeakReference in BindingContext is suspended, so bulk
      // row edits are not pushed piecemeal to the bound controls.
      foreach (DictionaryEntry entry in BindingContext)
      {
        
        var weakReference = entry.Value as WeakReference;

        if (weakReference != null &&
          weakReference.IsAlive)
        {
          var manager = weakReference.Target as BindingManagerBase;

          if (null != manager)
          {
            manager.SuspendBinding();
          }
        }
      }

      try
      {
        var methods = new List<Dictionary<String, Object>>();

        // Each default method arrives as a map from column name to value; only the first map is
        // used below.
        MethodUtils.GetDefaultLibrarySearchMethods(methods);

        // With no defaults available, all libraries are removed.
        if (0 == methods.Count)
        {
          m_table.Clear();
        }
        else if (0 == m_table.Count)
        {
          // With an empty table, one row is built from the defaults with ID 0; every key must name
          // a column, because keys are written without the Columns.Contains check that
          // ButtonAdd_Click makes.
          Dictionary<String, Object> method = methods[0];

          var row = m_table.NewLibrarySearchMethodRow();

          row.BatchID                 = m_batchID;
          row.SampleID                = m_sampleID;
          row.IdentificationMethodID  = m_identificationMethodID;
          row.LibrarySearchMethodID   = 0;

          foreach (var key in method.Keys)
          {
            row[key] = method[key];
          }

          m_table.AddLibrarySearchMethodRow(row);
        }
        else
        {
          Dictionary<String, Object> method = methods[0];

          // method contains the values for library name, library path, screening type, etc.
          // these should NOT be applied to the library currently in use. the values for those
          // entries should be left alone.
          //
          // we will apply the values for all other entries.

          for (int i = 0; i < m_table.Count; ++i)
          {
            var row = m_table[i];

            foreach (var key in method.Keys)
            {
              // Names are compared ordinally, so keys must match the column names exactly. Equal
              // values are skipped, so they raise no ColumnChanged and do not set m_dirty.
              if (String.Compare(key, m_table.LibraryPathColumn.ColumnName, StringComparison.Ordinal) != 0  &&
                  String.Compare(key, m_table.LibraryFileColumn.ColumnName, StringComparison.Ordinal) != 0  &&
                  String.Compare(key, m_table.LibraryTypeColumn.ColumnName, StringComparison.Ordinal) != 0  &&
                 !Object.Equals(method[key], row[key]))
              {
                row[key] = method[key];
              }
            }
          }
        }
      }
      finally
      {
        // Resumes the same managers in a finally block, so bindings come back even if fetching or
        // applying the defaults throws.
        foreach (DictionaryEntry entry in BindingContext)
        {
          var weakReference = entry.Value as WeakReference;

          if (null != weakReference &&
            weakReference.IsAlive)
          {
            var manager = weakReference.Target as BindingManagerBase;

            if (null != manager)
            {
              manager.ResumeBinding();
            }
          }
        }
      }

      // Runs after the bindings resume, so the controls show the updated rows.
      UpdateControls();
    }

    ///<summary>
    /// Event handler for the <c>Click</c> event of the <see cref="Button"/>
    /// labeled '<c>Add</c>'.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void ButtonAdd_Click(object sender, EventArgs e)
    {
      // let the user select a library

      string pathName;

      // Requires Initialize to have supplied m_compliance.
      IDataStorage storage = m_compliance.DataStorage;

      using (ILibraryDialog dialog = m_compliance.GetUI<IComplianceUI>().CreateLibraryDialog(FileDialogMode.Open))
      {
        dialog.AllowReferenceLibrary();

        // The dialog opens in the folder of the last chosen library, if that folder still exists.
        string initialFolder = UIConfiguration.LastLibraryPath;

        if (!String.IsNullOrEmpty(initialFolder))
        {
          initialFolder = storage.GetFolderPathName(initialFolder);
        }

        if (!String.IsNullOrEmpty(initialFolder) &&
            storage.FolderExists(initialFolder))
        {
          dialog.InitialFolder = initialFolder;
        }

        if (DialogResult.OK != dialog.ShowDialog(ParentForm))
        {
          return;
        }

        pathName = dialog.PathName;

        UIConfiguration.LastLibraryPath = pathName;
      }

      // find the smallest ID

      int? smallestID = GetSmallestID(m_table);

      // determine type of library

      var format = GetLibraryFormat(pathName);

      // A fresh list of defaults is fetched for each new row.
      var row     = m_table.NewLibrarySearchMethodRow();

      var methods = new List<Dictionary<String, Object>>();

      MethodUtils.GetDefaultLibrarySearchMethods(methods);

      row.BatchID                 = m_batchID;
      row.SampleID                = m_sampleID;
      row.IdentificationMethodID  = m_identificationMethodID;
      // A new row gets an ID one below the smallest existing ID, and GetSmallestID never returns
      // more than 0, so added IDs are negative and distinct, e.g. IDs {0, 1} give -1, then -2.
      row.LibrarySearchMethodID   = (!smallestID.HasValue) ? -1 : (smallestID.Value - 1);

      // Only default keys that name a column are copied.
      if (0 < methods.Count)
      {
        foreach (var key in methods[0].Keys)
        {
          if (m_table.Columns.Contains(key))
          {
            row[key] = methods[0][key];
          }
        }
      }

      // Path, file and type are set after the defaults, so they override any default values for
      // those columns.
      row.LibraryPath = storage.GetFolderPathName(pathName);
      row.LibraryFile = storage.GetFileName(pathName);            
      row.LibraryType = format.ToString();

      // Appends the row at the end of the search order. The view is sorted by SearchOrder, so its
      // last row holds the highest order, even after removals have left gaps.
      row[m_table.SearchOrderColumn.ColumnName] = (0 == m_view.Count) ? 0 : (int) m_view[m_view.Count - 1][m_table.SearchOrderColumn.ColumnName] + 1;

      // Adding the row raises RowChanged, which sets m_dirty.
      m_table.AddLibrarySearchMethodRow(row);

      // Selecting by ID moves the shared binding position, so the text boxes and CurrentRow switch
      // to the new row.
      m_listBox.SelectedValue = row.LibrarySearchMethodID;

      UpdateControls();
    }

    /// <summary>
    /// Gets the smallest ID.
    /// </summary>
    /// <param name="table">The table.</param>
    /// <returns>System.Nullable&lt;System.Int32&gt;.</returns>
    private static int? GetSmallestID(LibrarySearchMethodDataTable table)
    {
      // Starting at 0 makes the result the minimum of 0 and all IDs, e.g. IDs {3, 5} give 0 and
      // {-2, 4} give -2.
      int? min = 0;

      for (int i = 0; i < table.Count; ++i)
      {
        if ( !min.HasValue || min.Value > table[i].LibrarySearchMethodID)
        {
          min = table[i].LibrarySearchMethodID;
        }
      }

      return min;
    }

    ///<summary>
    /// Event handler for the <c>Click</c> event of the <see cref="Button"/>
    /// labeled '<c>Change</c>'.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void ButtonChange_Click(object sender, EventArgs e)
    {
      // The list index is used as a view index, which holds because the list is bound to the
      // sorted view.
      int index = m_listBox.SelectedIndex;

      LibrarySearchMethodRow row = null;

      // get the currently selected library

      if (0 <= index && index < m_view.Count)
      {
        row = m_view[index].Row as LibrarySearchMethodRow;
      }

      if (null == row)
      {
        return;
      }

      // let the user select a library

      IDataStorage storage = m_compliance.DataStorage;

      using (ILibraryDialog dialog = m_compliance.GetUI<IComplianceUI>().CreateLibraryDialog(FileDialogMode.Open))
      {
        dialog.AllowReferenceLibrary();

        // The dialog starts in the row's own folder, or in the last library folder when the row's
        // folder is empty or missing.
        string initialFolder = row.LibraryPath;

        if (String.IsNullOrEmpty(initialFolder) || !storage.FolderExists(initialFolder))
        {
          initialFolder = UIConfiguration.LastLibraryPath;

          if (!String.IsNullOrEmpty(initialFolder))
          {
            initialFolder = storage.GetFolderPathName(initialFolder);
          }
        }

        if (!String.IsNullOrEmpty(initialFolder) &&
            storage.FolderExists(initialFolder))
        {
          dialog.InitialFolder = initialFolder;
        }

        if (DialogResult.OK != dialog.ShowDialog(ParentForm))
        {
          return;
        }

        // update library path, library file, and library type

        row.LibraryPath = storage.GetFolderPathName(dialog.PathName);
        // The type is derived from the file extension by GetLibraryFormat.
        row.LibraryFile = storage.GetFileName(dialog.PathName);
        row.LibraryType = GetLibraryFormat(dialog.PathName).ToString();

        UIConfiguration.LastLibraryPath = dialog.PathName;

        // The owner-drawn item text comes from LibraryPath and LibraryFile, so the item is
        // repainted to show the new location.
        m_listBox.Invalidate();
      }

      UpdateControls();
    }

    ///<summary>
    /// Event handler for the <c>Click</c> event of the <see cref="Button"/>
    /// labeled '<c>Remove</c>'.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void ButtonRemove_Click(object sender, EventArgs e)
    {
      int index = m_listBox.SelectedIndex;

      // get the currently selected library

      if (0 <= index && index < m_view.Count)
      {
        DataRow row = m_view[index].Row;

        // Removing the row raises RowDeleted, which sets m_dirty; the search orders of the
        // remaining rows keep a gap, which ButtonAdd_Click allows for.
        m_table.Rows.Remove(row);
      }

      UpdateControls();
    }

    ///<summary>
    /// Event handler for the <c>Click</c> event of the <see cref="Button"/>
    /// labeled '<c>Move Up</c>'.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void ButtonMoveUp_Click(object sender, EventArgs e)
    {
      int index = m_listBox.SelectedIndex;

      // Index 0 has no row above it, so moving up needs an index of at least 1.
      if (1 <= index && index < m_view.Count)
      {
        // Both rows are captured before any write, because the first write re-sorts the view and
        // shifts its indexes.
        var a = (LibrarySearchMethodRow) m_view[index - 1].Row;
        var b = (LibrarySearchMethodRow) m_view[index    ].Row;

        // Swapping the SearchOrder values makes the view re-sort, so the two rows trade places in
        // the list; the cast needs a non-null order, which Initialize and ButtonAdd_Click set.
        var temp = (int) a[m_table.SearchOrderColumn.ColumnName];

        a[m_table.SearchOrderColumn.ColumnName] = b[m_table.SearchOrderColumn.ColumnName];
        b[m_table.SearchOrderColumn.ColumnName] = temp;
      }
    }

    ///<summary>
    /// Event handler for the <c>Click</c> event of the <see cref="Button"/>
    /// labeled '<c>Move Down</c>'.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void ButtonMoveDown_Click(object sender, EventArgs e)
    {
      int index = m_listBox.SelectedIndex;

      // The last row has nothing below it, so the index must be below Count - 1.
      if (0 <= index && index < m_view.Count - 1)
      {
        var a = (LibrarySearchMethodRow) m_view[index    ].Row;
        var b = (LibrarySearchMethodRow) m_view[index + 1].Row;

        // Mirrors the Move Up swap, with the rows captured first for the same reason.
        var temp = (int) b[m_table.SearchOrderColumn.ColumnName];

        b[m_table.SearchOrderColumn.ColumnName] = a[m_table.SearchOrderColumn.ColumnName];
        a[m_table.SearchOrderColumn.ColumnName] = temp;
      }
    }

    private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Selection changes made while the controls are updated from code are ignored.
      if (m_updating)
      {
        return;
      }
      UpdateControls();
    }

    internal static MSLibraryFormat GetLibraryFormat(string path)
    {
      // Suffixes are matched case-insensitively in this order, e.g. "a.CDB" gives
      // LibraryDynamicsCDB, "a.l" gives NistOriginal and "a.mslibrary.bin" gives MSUI; any other
      // suffix gives Undefined.
      if (path.EndsWith(".cdb", StringComparison.OrdinalIgnoreCase))
      {
        return MSLibraryFormat.LibraryDynamicsCDB;
      }

      if (path.EndsWith(".L", StringComparison.OrdinalIgnoreCase))
      {
        return MSLibraryFormat.NistOriginal;
      }

      if (path.EndsWith(".mslibrary.bin", StringComparison.OrdinalIgnoreCase))
      {
        return MSLibraryFormat.MSUI;
      }

      return MSLibraryFormat.Undefined;
    }

    ///<summary>
    /// Event handler for the <c>Click</c> event of the <see cref="Button"/>
    /// labeled '<c>New</c>'.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void ButtonRTCalibrationNew_Click(object sender, EventArgs e)
    {
      int index = m_listBox.SelectedIndex;

      // Acts only when a list item is selected.
      if (0 <= index && index < m_view.Count)
      {
        using (var dialog = new RTCalibrationDialog(m_compliance))
        {
          if (DialogResult.OK != dialog.ShowDialog(this))
          {
            return;
          }

          // The table is checked again after the modal dialog, before the selected view index is
          // used.
          if (0 < m_table.Count)
          {
            var row = m_view[index].Row as LibrarySearchMethodRow;

            if (null != row)
            {
              // The row is written directly rather than through the binding.
              row.RTCalibration = dialog.Output;

              // ReadValue pulls the new column value into the text box at once, since the edit did
              // not come through the text box.
              Binding binding = m_textBoxRTCalibrationFile.DataBindings["Text"];
              if (null != binding)
              {
                binding.ReadValue();
              }
            }
          }
        }
      }
    }

    ///<summary>
    /// Event handler for the <c>Click</c> event of the <see cref="Button"/>
    /// labeled '<c>Choose</c>'.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void ButtonRTCalibrationChoose_Click(object sender, EventArgs e)
    {
      int index = m_listBox.SelectedIndex;

      if (0 <= index && index < m_view.Count)
      {
        IDataStorage storage = m_compliance.DataStorage;

        using (IFileDialog dialog = m_compliance.GetUI<IComplianceUI>().CreateFileDialog(FileDialogMode.Open))
        {
          // The dialog starts in the folder of the last chosen calibration file, if that folder
          // still exists.
          string initialFolder = UIConfiguration.LastRTCalibrationFile;
          if (!String.IsNullOrEmpty(initialFolder))
          {
            initialFolder = storage.GetFolderPathName(initialFolder);
          }

          if (!String.IsNullOrEmpty(initialFolder) &&
              storage.FolderExists(initialFolder))
          {
            dialog.InitialFolder = initialFolder;
          }

          var filters = new StringBuilder();

          // Builds a two-entry filter: calibration files with their own extension or .csv, then
          // all files.
          filters.AppendFormat(CultureInfo.CurrentCulture,
            "{0} (*.{1};*.{2})|*.{1};*.{2}|{3} (*.*)|*.*",
            Resources.FileType_RTCalibrationFiles,
            FileUtilities.RTCalibrationFileExtension,
            "csv",
            Resources.FileType_AllFiles);

          dialog.Filters = filters.ToString();
          dialog.Title   = Resources.DialogTitle_RTCalibration;

          if (DialogResult.OK != dialog.ShowDialog(ParentForm))
          {
            return;
          }

          // The choice is remembered even when no row remains to receive it.
          UIConfiguration.LastRTCalibrationFile = dialog.PathName;

          if (0 < m_table.Count)
          {
            var row = m_view[index].Row as LibrarySearchMethodRow;

            if (null != row)
            {
              row.RTCalibration = dialog.PathName;
            }

            Binding binding = m_textBoxRTCalibrationFile.DataBindings["Text"];
            if (null != binding)
            {
              binding.ReadValue();
            }
          }
        }
      }
    }

    /// <summary>
    /// Shared by the "use RT match" check box and all four radio buttons. A radio change fires for
    /// both the button being cleared and the one being set, and each call writes the same result.
    /// </summary>
    private void Button_CheckedChanged(object sender, EventArgs e)
    {
      if (m_updating)
      {
        return;
      }

      // The values are pushed first, then UpdateControls enables or disables the penalty groups to
      // match.
      PushValueForMatchFactor();
      UpdateControls();
    }

    /// <summary>
    /// Pushes the value for match factor.
    /// </summary>
    private void PushValueForMatchFactor()
    {
      // CurrentRow follows the list selection through the shared binding manager.
      LibrarySearchMethodRow row = CurrentRow;

      if ( null == row)
      {
        return;
      }

      // Sets the guard so that change events raised while the row is written return early.
      m_updating = true;

      // Unchecked use RT match gives Disabled whatever the radio buttons show; checked gives
      // Trapezoidal when that button is set and Gaussian otherwise, including when neither button
      // is set.
      if (m_checkBoxUseRTMatch.Checked)
      {
        if (m_radioButtonTrapezoidal.Checked)
        {
          row.RTMatchFactorType = RTMatchFactorType.RetentionTimeTrapezoidal.ToString();
        }
        else
        {
          row.RTMatchFactorType = RTMatchFactorType.RetentionTimeGaussian.ToString();
        }
      }
      else
      {
        row.RTMatchFactorType = RTMatchFactorType.Disabled.ToString();
      }

      // Any state other than Multiplicative checked, including neither button checked, stores
      // Additive.
      if (m_radioButtonMultiplicative.Checked)
      {
        row.RTPenaltyType = RTPenaltyType.Multiplicative.ToString();
      }
      else
      {
        row.RTPenaltyType = RTPenaltyType.Additive.ToString();
      }

      m_updating = false;
    }

    ///<summary>
    /// Event handler for ColumnChanged event of the DataTable.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void DataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, String.Format("DataTable_ColumnChanged: {0}", e.Column.ColumnName), CatVerbose);
      // Every column edit sets the flag, including edits made by Initialize, Default and the move
      // handlers.
      m_dirty = true;
    }

    ///<summary>
    /// Event handler for RowChanged event of the DataTable.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void DataTable_RowChanged(object sender, DataRowChangeEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, String.Format("DataTable_RowChanged: {0}", e.Action.ToString()), CatVerbose);
      // Also fires for added rows and for the Commit action raised by AcceptChanges, which ApplyTo
      // undoes by restoring the flag.
      m_dirty = true;
    }

    ///<summary>
    /// Event handler for RowDeleted event of the DataTable.
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    private void DataTable_RowDeleted(object sender, DataRowChangeEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, String.Format("DataTable_RowDeleted: {0}", e.Action.ToString()), CatVerbose);
      // Raised by Rows.Remove in ButtonRemove_Click.
      m_dirty = true;
    }

    /// <summary>
    /// Pushes the value for screening type.
    /// </summary>
    private void PushValueForScreeningType()
    {
      LibrarySearchMethodRow row = CurrentRow;

      if (null == row)
      {
        return;
      }

      // SelectedValue is null when nothing is selected, which falls to the last branch.
      string value = m_comboBoxScreeningType.SelectedValue as string;

      // Fast and Normal both enable screening and store the type name; the empty value of the
      // "None" entry, or no selection, disables screening and nulls the type.
      if (ScreeningType.Fast.ToString() == value)
      {
        row.ScreeningEnabled = true;
        row.ScreeningType = value;
      }
      else if (ScreeningType.Normal.ToString() == value)
      {
        row.ScreeningEnabled = true;
        row.ScreeningType = value;
      }
      else
      {
        row.ScreeningEnabled = false;
        row.SetScreeningTypeNull();
      }
    }

    private void ComboBoxScreeningType_SelectedValueChanged(object sender, EventArgs e)
    {
      // Values set from code by UpdateControls are not written back.
      if (m_updating)
      {
        return;
      }

      PushValueForScreeningType();
    }

    private void CheckBoxNISTCompatible_CheckedChanged(object sender, EventArgs e)
    {
      if (m_updating)
      {
        return;
      }

      LibrarySearchMethodRow row = CurrentRow;

      // The check box state is written straight into the current row; no row means nothing is
      // selected.
      if (null != row)
      {
        row.NISTCompatibility = m_checkBoxNISTCompatible.Checked;
      }
    }

    private void CheckBoxRemoveDuplicateHits_CheckedChanged(object sender, EventArgs e)
    {
      if (m_updating)
      {
        return;
      }

      LibrarySearchMethodRow row = CurrentRow;

      if (null != row)
      {
        // Same pattern as the NIST check box, for the duplicate-hits column.
        row.RemoveDuplicateHits = m_checkBoxRemoveDuplicateHits.Checked;
      }
    }

    private LibrarySearchMethodRow CurrentRow
    {
      get
      {
        // Returns the binding manager shared by the list box and the bound text boxes, so its
        // position tracks the list selection.
        BindingManagerBase manager = BindingContext[m_view];

        if (null == manager)
        {
          return null;
        }

        // The position is -1 when the view is empty.
        if (0 > manager.Position)
        {
          return null;
        }

        var view = manager.Current as DataRowView;

        if (null == view)
        {
          return null;
        }

        return view.Row as LibrarySearchMethodRow;
      }
    }

    /// <summary>
    /// Updates the controls.
    /// </summary>
    private void UpdateControls()
    {
      // The guard covers the whole method, so every control state set here stays out of the rows.
      m_updating = true;

      LibrarySearchMethodRow row = CurrentRow;

      // Move Up needs an index above 0, and Move Down one below the last item, e.g. with 3 items,
      // index 2 enables Up only.
      m_buttonMoveUp.Enabled   = 0 < m_listBox.SelectedIndex;
      m_buttonMoveDown.Enabled = 0 <= m_listBox.SelectedIndex && m_listBox.SelectedIndex < m_listBox.Items.Count - 1;
      m_buttonChange.Enabled   = null != row;
      m_buttonRemove.Enabled   = null != row;

      m_buttonOpenLibrary.Enabled = null != row;

      if (null == row)
      {
        m_comboBoxScreeningType.SelectedIndex = -1;
        m_comboBoxScreeningType.Enabled       = false;
      }
      else
      {
        m_comboBoxScreeningType.Enabled = true; 

        if (row.ScreeningEnabled && !row.IsScreeningTypeNull())
        {
          // Any screening type other than Normal is shown as Fast.
          if(ScreeningType.Normal.ToString() == row.ScreeningType)
          {
            m_comboBoxScreeningType.SelectedValue = ScreeningType.Normal.ToString();
          }
          else
          {
            m_comboBoxScreeningType.SelectedValue = ScreeningType.Fast.ToString();
          }
        }
        else
        {
          // Selects the "None" entry, whose value is the empty string.
          m_comboBoxScreeningType.SelectedValue = String.Empty;
        }
      }

      m_checkBoxNISTCompatible.Enabled = (null != row);
      m_checkBoxNISTCompatible.Checked = (null != row) && row.NISTCompatibility;

      m_checkBoxRemoveDuplicateHits.Enabled = (null != row);
      // A null RemoveDuplicateHits value is shown as unchecked.
      m_checkBoxRemoveDuplicateHits.Checked = (null != row) && !row.IsRemoveDuplicateHitsNull() && row.RemoveDuplicateHits;

      if (null == row)
      {
        // With no row, all RT controls are disabled and cleared; setting Text to null blanks the
        // bound boxes.
        m_checkBoxUseRTMatch.Enabled      = false;
        m_groupBoxRTPenaltyFunction.Enabled = false;
        m_groupBoxRTMismatchPenalty.Enabled = false;
        m_checkBoxUseRTMatch.Checked      = false;
        m_radioButtonTrapezoidal.Checked = false;
        m_radioButtonGaussian.Checked  = false;
        m_radioButtonMultiplicative.Checked = false;
        m_radioButtonAdditive.Checked = false;
        m_textBoxRTRange.Text = null;
        m_textBoxRTRangeNoPenalty.Text = null;
        m_textBoxStandardDeviation.Text = null;
        m_textBoxMaxRTPenalty.Text = null;
      }
      else
      {
        m_checkBoxUseRTMatch.Enabled = true;

        // For a match type other than the two RT types, the use RT box is unchecked and the radio
        // buttons keep their previous states.
        if (RTMatchFactorType.RetentionTimeTrapezoidal.ToString() == row.RTMatchFactorType)
        {
          m_checkBoxUseRTMatch.Checked      = true;
          m_radioButtonTrapezoidal.Checked = true;
        }
        else if (RTMatchFactorType.RetentionTimeGaussian.ToString() == row.RTMatchFactorType)
        {
          m_checkBoxUseRTMatch.Checked      = true;
          m_radioButtonGaussian.Checked = true;
        }
        else
        {
          m_checkBoxUseRTMatch.Checked      = false;
        }

        // Any penalty type other than Multiplicative is shown as Additive.
        if (RTPenaltyType.Multiplicative.ToString() == row.RTPenaltyType)
        {
          m_radioButtonMultiplicative.Checked = true;
        }
        else
        {
          m_radioButtonAdditive.Checked = true;
        }

        // The two penalty groups are editable only while RT matching is on.
        m_groupBoxRTPenaltyFunction.Enabled = m_checkBoxUseRTMatch.Checked;
        m_groupBoxRTMismatchPenalty.Enabled = m_checkBoxUseRTMatch.Checked;
      }

      m_textBoxRTCalibrationFile.Enabled    = null != row;
      m_buttonRTCalibrationNew.Enabled    = null != row;
      m_buttonRTCalibrationChoose.Enabled = null != row;

      m_updating = false;
    }

    private void ButtonOpenLibrary_Click(object sender, EventArgs e)
    {
      LibrarySearchMethodRow row = CurrentRow;

      if (null == row)
      {
        return;
      }

      // Launches LibraryEdit.exe from the folder of this assembly. Its arguments are the quoted
      // library path, then a connection ticket when compliance is active and the project ID when
      // one is set.
      IStreamProvider provider = m_compliance.DataStorage.StreamProvider;

      var settings = m_compliance.GetService<IProjectSettings>();

      var builder = new StringBuilder();

      // The path is quoted so that spaces in it stay one argument.
      builder.AppendFormat(CultureInfo.InvariantCulture, @"""{0}""", provider.Combine(row.LibraryPath, row.LibraryFile));

      if (m_compliance.IsActive)
      {
        builder.AppendFormat(CultureInfo.InvariantCulture, @" -ConnectionTicket=""{0}""", m_compliance.GetToken());
      }

      if (null != settings)
      {
        if (settings.CurrentProjectID.HasValue)
        {
          if (0 < builder.Length)
          {
            builder.Append(" ");
          }
          builder.AppendFormat(CultureInfo.InvariantCulture, " -ProjectID={0}", settings.CurrentProjectID);
        }
      }

      var process = new Process();

      process.StartInfo.FileName = Path.Combine(
        Path.GetDirectoryName(GetType().Assembly.Location),
        "LibraryEdit.exe");

      process.StartInfo.Arguments = builder.ToString();

      // A start failure, such as a missing executable, is shown to the user instead of being
      // thrown.
      try
      {
        process.Start();
      }
      catch (Exception ex)
      {
        Utilities.ShowExceptionMessage(this, ex);
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">if set to <c>true</c> managed resources should be disposed otherwise, they should not.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      // m_table was created by this control, so it is disposed here; the tables passed to
      // Initialize or ApplyTo belong to the caller and are left alone.
      if (disposing && (m_table != null))
      {
        m_table.Dispose();
        m_table = null;
      }

      base.Dispose(disposing);
    }
    #endregion Public Methods

    #region Windows Form Designer generated code
    /// <summary>
    /// Designer container for components, disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Builds the layout from resources and wires the handlers: DrawItem and SelectedIndexChanged
    /// on the list, Click on each button, and CheckedChanged on the check boxes, where all four
    /// radio buttons and the use RT box share Button_CheckedChanged.
    /// </summary>
    private void InitializeComponent()
    {
		ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibrarySearchControl));
		this.m_listBox = new System.Windows.Forms.ListBox();
		this.m_buttonMoveDown = new System.Windows.Forms.Button();
		this.m_buttonMoveUp = new System.Windows.Forms.Button();
		this.m_buttonRemove = new System.Windows.Forms.Button();
		this.m_buttonAdd = new System.Windows.Forms.Button();
		this.label10 = new System.Windows.Forms.Label();
		this.label9 = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.m_textBoxMaxRTPenalty = new System.Windows.Forms.TextBox();
		this.m_textBoxRTRange = new System.Windows.Forms.TextBox();
		this.m_textBoxRTRangeNoPenalty = new System.Windows.Forms.TextBox();
		this.m_buttonChange = new System.Windows.Forms.Button();
		this.m_checkBoxNISTCompatible = new System.Windows.Forms.CheckBox();
		this.m_buttonRTCalibrationChoose = new System.Windows.Forms.Button();
		this.label2 = new System.Windows.Forms.Label();
		this.m_textBoxRTCalibrationFile = new System.Windows.Forms.TextBox();
		this.m_buttonRTCalibrationNew = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.m_buttonOpenLibrary = new System.Windows.Forms.Button();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.m_checkBoxRemoveDuplicateHits = new System.Windows.Forms.CheckBox();
		this.m_comboBoxScreeningType = new System.Windows.Forms.ComboBox();
		this.label4 = new System.Windows.Forms.Label();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.m_groupBoxRTPenaltyFunction = new System.Windows.Forms.GroupBox();
		this.label6 = new System.Windows.Forms.Label();
		this.m_textBoxStandardDeviation = new System.Windows.Forms.TextBox();
		this.m_radioButtonGaussian = new System.Windows.Forms.RadioButton();
		this.m_radioButtonTrapezoidal = new System.Windows.Forms.RadioButton();
		this.label7 = new System.Windows.Forms.Label();
		this.m_groupBoxRTMismatchPenalty = new System.Windows.Forms.GroupBox();
		this.m_radioButtonAdditive = new System.Windows.Forms.RadioButton();
		this.m_radioButtonMultiplicative = new System.Windows.Forms.RadioButton();
		this.m_checkBoxUseRTMatch = new System.Windows.Forms.CheckBox();
		this.groupBox4 = new System.Windows.Forms.GroupBox();
		this.label11 = new System.Windows.Forms.Label();
		this.m_textBoxPureWeightFactor = new System.Windows.Forms.TextBox();
		this.label5 = new System.Windows.Forms.Label();
		this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		this.groupBox1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.tableLayoutPanel1.SuspendLayout();
		this.m_groupBoxRTPenaltyFunction.SuspendLayout();
		this.m_groupBoxRTMismatchPenalty.SuspendLayout();
		this.groupBox4.SuspendLayout();
		this.tableLayoutPanel2.SuspendLayout();
		base.SuspendLayout();
		resources.ApplyResources(this.m_listBox, "m_listBox");
		this.m_listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.m_listBox.Name = "m_listBox";
		this.m_listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListBox_DrawItem);
		this.m_listBox.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
		resources.ApplyResources(this.m_buttonMoveDown, "m_buttonMoveDown");
		this.m_buttonMoveDown.Name = "m_buttonMoveDown";
		this.m_buttonMoveDown.UseVisualStyleBackColor = true;
		this.m_buttonMoveDown.Click += new System.EventHandler(this.ButtonMoveDown_Click);
		resources.ApplyResources(this.m_buttonMoveUp, "m_buttonMoveUp");
		this.m_buttonMoveUp.Name = "m_buttonMoveUp";
		this.m_buttonMoveUp.UseVisualStyleBackColor = true;
		this.m_buttonMoveUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
		resources.ApplyResources(this.m_buttonRemove, "m_buttonRemove");
		this.m_buttonRemove.Name = "m_buttonRemove";
		this.m_buttonRemove.UseVisualStyleBackColor = true;
		this.m_buttonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
		resources.ApplyResources(this.m_buttonAdd, "m_buttonAdd");
		this.m_buttonAdd.Name = "m_buttonAdd";
		this.m_buttonAdd.UseVisualStyleBackColor = true;
		this.m_buttonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
		resources.ApplyResources(this.label10, "label10");
		this.label10.Name = "label10";
		resources.ApplyResources(this.label9, "label9");
		this.label9.Name = "label9";
		resources.ApplyResources(this.label8, "label8");
		this.label8.Name = "label8";
		resources.ApplyResources(this.m_textBoxMaxRTPenalty, "m_textBoxMaxRTPenalty");
		this.m_textBoxMaxRTPenalty.Name = "m_textBoxMaxRTPenalty";
		resources.ApplyResources(this.m_textBoxRTRange, "m_textBoxRTRange");
		this.m_textBoxRTRange.Name = "m_textBoxRTRange";
		resources.ApplyResources(this.m_textBoxRTRangeNoPenalty, "m_textBoxRTRangeNoPenalty");
		this.m_textBoxRTRangeNoPenalty.Name = "m_textBoxRTRangeNoPenalty";
		resources.ApplyResources(this.m_buttonChange, "m_buttonChange");
		this.m_buttonChange.Name = "m_buttonChange";
		this.m_buttonChange.UseVisualStyleBackColor = true;
		this.m_buttonChange.Click += new System.EventHandler(this.ButtonChange_Click);
		resources.ApplyResources(this.m_checkBoxNISTCompatible, "m_checkBoxNISTCompatible");
		this.m_checkBoxNISTCompatible.Name = "m_checkBoxNISTCompatible";
		this.m_checkBoxNISTCompatible.UseVisualStyleBackColor = true;
		this.m_checkBoxNISTCompatible.CheckedChanged += new System.EventHandler(this.CheckBoxNISTCompatible_CheckedChanged);
		resources.ApplyResources(this.m_buttonRTCalibrationChoose, "m_buttonRTCalibrationChoose");
		this.m_buttonRTCalibrationChoose.Name = "m_buttonRTCalibrationChoose";
		this.m_buttonRTCalibrationChoose.UseVisualStyleBackColor = true;
		this.m_buttonRTCalibrationChoose.Click += new System.EventHandler(this.ButtonRTCalibrationChoose_Click);
		resources.ApplyResources(this.label2, "label2");
		this.label2.Name = "label2";
		resources.ApplyResources(this.m_textBoxRTCalibrationFile, "m_textBoxRTCalibrationFile");
		this.m_textBoxRTCalibrationFile.Name = "m_textBoxRTCalibrationFile";
		resources.ApplyResources(this.m_buttonRTCalibrationNew, "m_buttonRTCalibrationNew");
		this.m_buttonRTCalibrationNew.Name = "m_buttonRTCalibrationNew";
		this.m_buttonRTCalibrationNew.UseVisualStyleBackColor = true;
		this.m_buttonRTCalibrationNew.Click += new System.EventHandler(this.ButtonRTCalibrationNew_Click);
		resources.ApplyResources(this.label1, "label1");
		this.label1.Name = "label1";
		resources.ApplyResources(this.label3, "label3");
		this.label3.Name = "label3";
		resources.ApplyResources(this.groupBox1, "groupBox1");
		this.groupBox1.Controls.Add(this.m_buttonOpenLibrary);
		this.groupBox1.Controls.Add(this.m_listBox);
		this.groupBox1.Controls.Add(this.m_buttonChange);
		this.groupBox1.Controls.Add(this.m_buttonAdd);
		this.groupBox1.Controls.Add(this.m_buttonRemove);
		this.groupBox1.Controls.Add(this.m_buttonMoveUp);
		this.groupBox1.Controls.Add(this.m_buttonMoveDown);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.TabStop = false;
		resources.ApplyResources(this.m_buttonOpenLibrary, "m_buttonOpenLibrary");
		this.m_buttonOpenLibrary.Name = "m_buttonOpenLibrary";
		this.m_buttonOpenLibrary.UseVisualStyleBackColor = true;
		this.m_buttonOpenLibrary.Click += new System.EventHandler(this.ButtonOpenLibrary_Click);
		resources.ApplyResources(this.groupBox2, "groupBox2");
		this.groupBox2.Controls.Add(this.m_checkBoxRemoveDuplicateHits);
		this.groupBox2.Controls.Add(this.m_comboBoxScreeningType);
		this.groupBox2.Controls.Add(this.label4);
		this.groupBox2.Controls.Add(this.m_checkBoxNISTCompatible);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.TabStop = false;
		resources.ApplyResources(this.m_checkBoxRemoveDuplicateHits, "m_checkBoxRemoveDuplicateHits");
		this.m_checkBoxRemoveDuplicateHits.Name = "m_checkBoxRemoveDuplicateHits";
		this.m_checkBoxRemoveDuplicateHits.UseVisualStyleBackColor = true;
		this.m_checkBoxRemoveDuplicateHits.CheckedChanged += new System.EventHandler(this.CheckBoxRemoveDuplicateHits_CheckedChanged);
		this.m_comboBoxScreeningType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_comboBoxScreeningType.FormattingEnabled = true;
		resources.ApplyResources(this.m_comboBoxScreeningType, "m_comboBoxScreeningType");
		this.m_comboBoxScreeningType.Name = "m_comboBoxScreeningType";
		this.m_comboBoxScreeningType.SelectedValueChanged += new System.EventHandler(this.ComboBoxScreeningType_SelectedValueChanged);
		resources.ApplyResources(this.label4, "label4");
		this.label4.Name = "label4";
		resources.ApplyResources(this.groupBox3, "groupBox3");
		this.groupBox3.Controls.Add(this.tableLayoutPanel1);
		this.groupBox3.Controls.Add(this.m_checkBoxUseRTMatch);
		this.groupBox3.Controls.Add(this.m_buttonRTCalibrationNew);
		this.groupBox3.Controls.Add(this.m_textBoxRTCalibrationFile);
		this.groupBox3.Controls.Add(this.label2);
		this.groupBox3.Controls.Add(this.m_buttonRTCalibrationChoose);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.TabStop = false;
		resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
		this.tableLayoutPanel1.Controls.Add(this.m_groupBoxRTPenaltyFunction, 0, 0);
		this.tableLayoutPanel1.Controls.Add(this.m_groupBoxRTMismatchPenalty, 1, 0);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		resources.ApplyResources(this.m_groupBoxRTPenaltyFunction, "m_groupBoxRTPenaltyFunction");
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.label6);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.m_textBoxStandardDeviation);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.m_radioButtonGaussian);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.m_radioButtonTrapezoidal);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.m_textBoxRTRange);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.m_textBoxRTRangeNoPenalty);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.label10);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.label1);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.label9);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.label7);
		this.m_groupBoxRTPenaltyFunction.Controls.Add(this.label3);
		this.m_groupBoxRTPenaltyFunction.Name = "m_groupBoxRTPenaltyFunction";
		this.m_groupBoxRTPenaltyFunction.TabStop = false;
		resources.ApplyResources(this.label6, "label6");
		this.label6.Name = "label6";
		resources.ApplyResources(this.m_textBoxStandardDeviation, "m_textBoxStandardDeviation");
		this.m_textBoxStandardDeviation.Name = "m_textBoxStandardDeviation";
		resources.ApplyResources(this.m_radioButtonGaussian, "m_radioButtonGaussian");
		this.m_radioButtonGaussian.Name = "m_radioButtonGaussian";
		this.m_radioButtonGaussian.TabStop = true;
		this.m_radioButtonGaussian.UseVisualStyleBackColor = true;
		this.m_radioButtonGaussian.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
		resources.ApplyResources(this.m_radioButtonTrapezoidal, "m_radioButtonTrapezoidal");
		this.m_radioButtonTrapezoidal.Name = "m_radioButtonTrapezoidal";
		this.m_radioButtonTrapezoidal.TabStop = true;
		this.m_radioButtonTrapezoidal.UseVisualStyleBackColor = true;
		this.m_radioButtonTrapezoidal.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
		resources.ApplyResources(this.label7, "label7");
		this.label7.Name = "label7";
		resources.ApplyResources(this.m_groupBoxRTMismatchPenalty, "m_groupBoxRTMismatchPenalty");
		this.m_groupBoxRTMismatchPenalty.Controls.Add(this.m_radioButtonAdditive);
		this.m_groupBoxRTMismatchPenalty.Controls.Add(this.m_radioButtonMultiplicative);
		this.m_groupBoxRTMismatchPenalty.Controls.Add(this.m_textBoxMaxRTPenalty);
		this.m_groupBoxRTMismatchPenalty.Controls.Add(this.label8);
		this.m_groupBoxRTMismatchPenalty.Name = "m_groupBoxRTMismatchPenalty";
		this.m_groupBoxRTMismatchPenalty.TabStop = false;
		resources.ApplyResources(this.m_radioButtonAdditive, "m_radioButtonAdditive");
		this.m_radioButtonAdditive.Name = "m_radioButtonAdditive";
		this.m_radioButtonAdditive.TabStop = true;
		this.m_radioButtonAdditive.UseVisualStyleBackColor = true;
		this.m_radioButtonAdditive.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
		resources.ApplyResources(this.m_radioButtonMultiplicative, "m_radioButtonMultiplicative");
		this.m_radioButtonMultiplicative.Name = "m_radioButtonMultiplicative";
		this.m_radioButtonMultiplicative.TabStop = true;
		this.m_radioButtonMultiplicative.UseVisualStyleBackColor = true;
		this.m_radioButtonMultiplicative.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
		resources.ApplyResources(this.m_checkBoxUseRTMatch, "m_checkBoxUseRTMatch");
		this.m_checkBoxUseRTMatch.Name = "m_checkBoxUseRTMatch";
		this.m_checkBoxUseRTMatch.UseVisualStyleBackColor = true;
		this.m_checkBoxUseRTMatch.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
		resources.ApplyResources(this.groupBox4, "groupBox4");
		this.groupBox4.Controls.Add(this.label11);
		this.groupBox4.Controls.Add(this.m_textBoxPureWeightFactor);
		this.groupBox4.Controls.Add(this.label5);
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.TabStop = false;
		resources.ApplyResources(this.label11, "label11");
		this.label11.Name = "label11";
		resources.ApplyResources(this.m_textBoxPureWeightFactor, "m_textBoxPureWeightFactor");
		this.m_textBoxPureWeightFactor.Name = "m_textBoxPureWeightFactor";
		resources.ApplyResources(this.label5, "label5");
		this.label5.Name = "label5";
		resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
		this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
		this.tableLayoutPanel2.Controls.Add(this.groupBox4, 1, 0);
		this.tableLayoutPanel2.Name = "tableLayoutPanel2";
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		base.Controls.Add(this.tableLayoutPanel2);
		base.Controls.Add(this.groupBox3);
		base.Controls.Add(this.groupBox1);
		resources.ApplyResources(this, "$this");
		this.Name = "LibrarySearchControl";
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		this.tableLayoutPanel1.ResumeLayout(false);
		this.m_groupBoxRTPenaltyFunction.ResumeLayout(false);
		this.m_groupBoxRTPenaltyFunction.PerformLayout();
		this.m_groupBoxRTMismatchPenalty.ResumeLayout(false);
		this.m_groupBoxRTMismatchPenalty.PerformLayout();
		this.groupBox4.ResumeLayout(false);
		this.groupBox4.PerformLayout();
		this.tableLayoutPanel2.ResumeLayout(false);
		base.ResumeLayout(false);
    }
    #endregion Windows Form Designer generated code

    /// <summary>
    /// Designer-created controls; the handlers above read and write the m_ ones, while the numbered
    /// labels, group boxes and layout panels are used only by InitializeComponent.
    /// </summary>
    private System.Windows.Forms.ListBox m_listBox;
    private System.Windows.Forms.Button m_buttonMoveDown;
    private System.Windows.Forms.Button m_buttonMoveUp;
    private System.Windows.Forms.Button m_buttonRemove;
    private System.Windows.Forms.Button m_buttonAdd;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox m_textBoxMaxRTPenalty;
    private System.Windows.Forms.TextBox m_textBoxRTRange;
    private System.Windows.Forms.TextBox m_textBoxRTRangeNoPenalty;
    private System.Windows.Forms.Button m_buttonChange;
    private System.Windows.Forms.CheckBox m_checkBoxNISTCompatible;
    private System.Windows.Forms.Button m_buttonRTCalibrationChoose;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox m_textBoxRTCalibrationFile;
    private System.Windows.Forms.Button m_buttonRTCalibrationNew;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.GroupBox m_groupBoxRTMismatchPenalty;
    private System.Windows.Forms.RadioButton m_radioButtonAdditive;
    private System.Windows.Forms.RadioButton m_radioButtonMultiplicative;
    private System.Windows.Forms.GroupBox m_groupBoxRTPenaltyFunction;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox m_textBoxStandardDeviation;
    private System.Windows.Forms.RadioButton m_radioButtonGaussian;
    private System.Windows.Forms.RadioButton m_radioButtonTrapezoidal;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.CheckBox m_checkBoxUseRTMatch;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ComboBox m_comboBoxScreeningType;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.CheckBox m_checkBoxRemoveDuplicateHits;
    private System.Windows.Forms.Button m_buttonOpenLibrary;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.TextBox m_textBoxPureWeightFactor;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.Label label11;
  }
}
