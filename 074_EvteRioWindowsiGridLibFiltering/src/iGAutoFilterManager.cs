/*
 * Keeps one filter per grid column, keyed by column index, and applies them by hiding rows. The
 * filter box (ShowFilterBox) builds criteria, and SetColFilterAsXmlString restores them from XML;
 * both store them through SetColFilterCriteriaInternal and then call ReapplyFilter. ReapplyFilter
 * tests each normal row's cells against every non-empty criteria and sets the row's filtered
 * visibility. Cell values are sorted into value types so that selected items are matched per type,
 * while custom conditions compare numbers and dates as such and everything else as text. Setting
 * Grid discards all criteria, and opening a filter box first closes any box already open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Filters the rows of an iGrid by per-column criteria (Cols[i]): a list of selected values (cell
  /// texts, check states) and custom conditions (equals, contains, greater than ...) joined by And or
  /// Or. A row stays visible when every filtered column accepts its cell: the cell's value must be
  /// among the selected ones (unless all items are selected) and the custom conditions must hold.
  /// ShowFilterBox lets the user pick the values of a column from a list.
  /// </summary>
  public class iGAutoFilterManager : Component
  {
    /// <summary>
    /// Which kind of setting changed; CheckApplyFilterBoxSettings uses it to hold back string
    /// changes during a batch update.
    /// </summary>
    internal enum FilterBoxSettings { MainColors, ToolStripColors, UIStrings }

    /// <summary>The kinds of values; slot 0 of the selected items holds check states.</summary>
    internal enum iGFilterValueType { CheckState = 0, Blank = 1, Number = 2, DateTime = 3, Text = 4 }

    /// <summary>
    /// The highest iGFilterValueType value; arrays of this size plus one give each value type its
    /// own slot.
    /// </summary>
    internal const int cFilterValueTypesMax = 4;

    /// <summary>One custom condition: an operator and its parameter.</summary>
    internal class iGFilterConditionInternal
    {
      public readonly iGFilterConditionOperator Operator;
      public readonly string Parameter;

      public iGFilterConditionInternal(iGFilterConditionOperator op, string parameter)
      {
        Operator = op;
        Parameter = parameter;
      }

      /// <summary>Whether the cell (its value and text) meets the condition.</summary>
      public bool Matches(object value, string text)
      {
        // Text operators treat a null parameter or text as empty and ignore case under the current
        // culture, so Contains with an empty parameter accepts every cell.
        string p = Parameter ?? "";
        text = text ?? "";
        switch (Operator)
        {
          case iGFilterConditionOperator.Contains: return text.IndexOf(p, StringComparison.CurrentCultureIgnoreCase) >= 0;
          case iGFilterConditionOperator.DoesNotContain: return text.IndexOf(p, StringComparison.CurrentCultureIgnoreCase) < 0;
          case iGFilterConditionOperator.StartsWith: return text.StartsWith(p, StringComparison.CurrentCultureIgnoreCase);
          case iGFilterConditionOperator.DoesNotStartWith: return !text.StartsWith(p, StringComparison.CurrentCultureIgnoreCase);
          case iGFilterConditionOperator.EndsWith: return text.EndsWith(p, StringComparison.CurrentCultureIgnoreCase);
          case iGFilterConditionOperator.DoesNotEndWith: return !text.EndsWith(p, StringComparison.CurrentCultureIgnoreCase);
        }
        // The remaining operators only need the sign of the ordering between the cell and the
        // parameter.
        int cmp = Compare(value, text, Parameter);
        switch (Operator)
        {
          case iGFilterConditionOperator.Equals: return cmp == 0;
          case iGFilterConditionOperator.DoesNotEqual: return cmp != 0;
          case iGFilterConditionOperator.GreaterThan: return cmp > 0;
          case iGFilterConditionOperator.GreaterThanOrEqualTo: return cmp >= 0;
          case iGFilterConditionOperator.LessThan: return cmp < 0;
          // Any operator not handled above, LessThanOrEqualTo among them, falls through to this
          // test.
          default: return cmp <= 0;
        }
      }

      /// <summary>Numbers and dates are compared as such (the parameter converted), everything else as text.</summary>
      private static int Compare(object value, string text, string parameter)
      {
        try
        {
          // Example: an int cell holding 5 with parameter "10" compares 5.0 with 10.0 and gives a
          // negative result, so LessThan holds, whereas a text comparison of "5" with "10" would
          // put 5 after 10.
          if (value is DateTime)
            return ((DateTime)value).CompareTo(Convert.ToDateTime(parameter, CultureInfo.CurrentCulture));
          if (FilterValueTypeForValue(value) == iGFilterValueType.Number)
            return Convert.ToDouble(value, CultureInfo.CurrentCulture).CompareTo(Convert.ToDouble(parameter, CultureInfo.CurrentCulture));
        }
        catch (FormatException) { }
        catch (InvalidCastException) { }
        // Reached for text, blanks and check states, or when the parameter cannot be converted
        // (FormatException or InvalidCastException); the cell's display text is then compared
        // case-insensitively.
        return string.Compare(text, parameter, StringComparison.CurrentCultureIgnoreCase);
      }
    }

    /// <summary>The filter of one column.</summary>
    internal class iGFilterCriteriaInternal
    {
      /// <summary>
      /// While true, SelectedItems is ignored and only the custom conditions decide.
      /// </summary>
      public bool SelectAllItems = true;
      /// <summary>
      /// Slot (int)type holds the selected items of that value type: the key is the cell text (for
      /// check states, the state's number), and the value is the cell value.
      /// </summary>
      public readonly SortedDictionary<string, object>[] SelectedItems = new SortedDictionary<string, object>[cFilterValueTypesMax + 1];
      public iGFilterConditionsCombineMode CustomConditionsCombineMode = iGFilterConditionsCombineMode.And;
      public readonly List<iGFilterConditionInternal> CustomConditions = new List<iGFilterConditionInternal>();

      public iGFilterCriteriaInternal()
      {
        // The current-culture comparer makes keys sort and match the same way as in the filter
        // box's item list.
        for (int i = 0; i <= cFilterValueTypesMax; i++)
          SelectedItems[i] = new SortedDictionary<string, object>(StringComparer.CurrentCulture);
      }

      /// <summary>
      /// Empty criteria accept every row, so the manager treats them as no filter at all
      /// (GetColFilterCriteriaInternal returns null for them).
      /// </summary>
      public bool IsEmpty { get { return SelectAllItems && CustomConditions.Count == 0; } }

      /// <summary>Whether a cell passes: among the selected items (unless all are), and the conditions combined.</summary>
      public bool Matches(object value, string text)
      {
        if (!SelectAllItems)
        {
          iGFilterValueType type = FilterValueTypeForValue(value);
          // Example: a bool true cell becomes CheckState.Checked, key "1", and it passes only if
          // slot 0 holds "1"; any other cell is looked up by its text in its own type's slot.
          string key = type == iGFilterValueType.CheckState ? CheckStateToCollectionKey(ToCheckState(value)) : text ?? "";
          if (!SelectedItems[(int)type].ContainsKey(key))
            return false;
        }
        if (CustomConditions.Count == 0)
          return true;
        // With And, every condition must hold; with Or, one is enough.
        return CustomConditionsCombineMode == iGFilterConditionsCombineMode.And
          ? CustomConditions.All(c => c.Matches(value, text))
          : CustomConditions.Any(c => c.Matches(value, text));
      }

      /// <summary>The filter in words, for tool tips and ToString.</summary>
      public string GetToolTipText(iGAutoFilterManager afm)
      {
        if (IsEmpty)
          return afm.UIStrings.FilterToolTip.ShowingAll;
        List<string> parts = new List<string>();
        if (!SelectAllItems)
          parts.Add(afm.UIStrings.FilterToolTip.OperatorIn + " (" + string.Join(", ", SelectedItems.SelectMany(d => d.Keys)) + ")");
        string op = CustomConditionsCombineMode == iGFilterConditionsCombineMode.And ? afm.UIStrings.FilterToolTip.OperatorAnd : afm.UIStrings.FilterToolTip.OperatorOr;
        if (CustomConditions.Count > 0)
          parts.Add(string.Join(" " + op + " ", CustomConditions.Select(c => c.Operator + " " + c.Parameter)));
        // The item list and the conditions, when both are present, are joined with the And word.
        return string.Join(" " + afm.UIStrings.FilterToolTip.OperatorAnd + " ", parts);
      }
    }

    private iGrid fGrid;
    /// <summary>
    /// Criteria by column index; an entry may be empty, and entries whose index is no longer below
    /// ColCount are skipped when filtering.
    /// </summary>
    private readonly Dictionary<int, iGFilterCriteriaInternal> fCriteria = new Dictionary<int, iGFilterCriteriaInternal>();
    /// <summary>
    /// Column indexes for which CreateColAutoFilter has already been raised.
    /// </summary>
    private readonly HashSet<int> fCreated = new HashSet<int>();
    private readonly iGFilterBoxColors fFilterBoxColors;
    private readonly iGFilterButtonColors fFilterButtonColors;
    private readonly iGUIStrings fUIStrings;
    /// <summary>
    /// Nesting depth of BeginUpdateUIStrings; string changes repaint the box only when it is zero.
    /// </summary>
    private int fUIStringsUpdateCount;
    /// <summary>
    /// The filter box currently open, or null.
    /// </summary>
    private Form fFilterBox;

    public iGAutoFilterManager()
    {
      fFilterBoxColors = new iGFilterBoxColors(this);
      fFilterButtonColors = new iGFilterButtonColors(this);
      fUIStrings = new iGUIStrings(this);
    }

    public iGAutoFilterManager(iGrid grid) : this()
    {
      Grid = grid;
    }

    /// <summary>The grid whose rows are filtered.</summary>
    public iGrid Grid
    {
      get { return fGrid; }
      // Column indexes refer to the previous grid, so all criteria and creation marks are dropped.
      set { fGrid = value; fCriteria.Clear(); fCreated.Clear(); }
    }

    internal bool IsDesignMode { get { return Site != null && Site.DesignMode; } }

    public iGFilterBoxColors FilterBoxColors { get { return fFilterBoxColors; } }
    public iGFilterButtonColors FilterButtonColors { get { return fFilterButtonColors; } }
    public iGUIStrings UIStrings { get { return fUIStrings; } }

    /// <summary>The column filters by column index or key.</summary>
    public iGColAutoFilterCollection Cols { get { return new iGColAutoFilterCollection(this); } }

    public event iGFilterAppliedEventHandler FilterApplied;
    public event iGFilterBoxVisibilityChangedEventHandler FilterBoxVisibilityChanged;
    public event iGFilterBoxDynamicCaptionEventHandler FilterBoxDynamicCaption;
    public event iGCreateColAutoFilterEventHandler CreateColAutoFilter;

    /// <summary>
    /// Zero when no grid is attached, so no column index passes CheckColIndex.
    /// </summary>
    internal int ColCount { get { return fGrid == null ? 0 : fGrid.Cols.Count; } }

    internal void CheckColIndex(int colIndex)
    {
      if (fGrid == null)
        throw new InvalidOperationException("The manager is not attached to a grid.");
      if (colIndex < 0 || colIndex >= ColCount)
        throw new ArgumentOutOfRangeException("colIndex");
    }

    internal bool IsColAutoFilterCreated(int colIndex) { return fCreated.Contains(colIndex); }

    internal void EnsureColAutoFilterCreated(int colIndex)
    {
      CheckColIndex(colIndex);
      // The column is marked only after the event handler returns, so if a handler throws, the
      // event is raised again on the next call.
      if (fCreated.Contains(colIndex)) return;
      iGCreateColAutoFilterEventArgs e = new iGCreateColAutoFilterEventArgs(colIndex);
      if (CreateColAutoFilter != null) CreateColAutoFilter(this, e);
      fCreated.Add(colIndex);
    }

    internal iGFilterCriteriaInternal GetColFilterCriteriaInternal(int colIndex)
    {
      CheckColIndex(colIndex);
      iGFilterCriteriaInternal criteria;
      // Empty criteria are reported as null, just like a column that has no entry.
      return fCriteria.TryGetValue(colIndex, out criteria) && !criteria.IsEmpty ? criteria : null;
    }

    internal void SetColFilterCriteriaInternal(int colIndex, iGFilterCriteriaInternal criteria)
    {
      EnsureColAutoFilterCreated(colIndex);
      // Stores the criteria without filtering; callers run ReapplyFilter afterwards.
      fCriteria[colIndex] = criteria;
    }

    internal bool IsColFilterApplied(int colIndex) { return GetColFilterCriteriaInternal(colIndex) != null; }

    /// <summary>Hides the rows that some column filter rejects and shows the others; raises FilterApplied.</summary>
    public void ReapplyFilter()
    {
      if (fGrid == null) return;
      // Snapshot of the criteria that can reject rows; stale column indexes are left out.
      List<KeyValuePair<int, iGFilterCriteriaInternal>> active = fCriteria.Where(p => !p.Value.IsEmpty && p.Key < ColCount).ToList();
      int shown = 0;
      // BeginUpdate and EndUpdate bracket the per-row visibility changes, and the finally block
      // ends the update even if a cell or handler throws.
      fGrid.BeginUpdate();
      try
      {
        for (int r = 0; r < fGrid.Rows.Count; r++)
        {
          bool visible = true;
          // Only normal rows are tested; other row types always stay visible.
          if (fGrid.Rows[r].Type == iGRowType.Normal)
            foreach (KeyValuePair<int, iGFilterCriteriaInternal> p in active)
            {
              iGCell cell = fGrid.Cells[r, p.Key];
              if (!p.Value.Matches(cell.Value, cell.Text)) { visible = false; break; }
            }
          fGrid.SetRowVisibleFiltered(r, visible);
          // Non-normal rows are counted as shown too, so shown can equal the total with an active
          // filter.
          if (visible) shown++;
        }
      }
      finally
      {
        fGrid.EndUpdate();
      }
      if (FilterApplied != null)
        FilterApplied(this, new iGFilterAppliedEventArgs(shown, fGrid.Rows.Count));
    }

    internal static iGFilterValueType FilterValueTypeForValue(object value)
    {
      // Null, DBNull and the empty string all count as Blank and are checked before any other
      // type.
      if (value == null || value is DBNull || value is string && ((string)value).Length == 0) return iGFilterValueType.Blank;
      if (value is bool || value is CheckState) return iGFilterValueType.CheckState;
      if (value is DateTime) return iGFilterValueType.DateTime;
      TypeCode code = Type.GetTypeCode(value.GetType());
      // The TypeCode range from SByte to Decimal covers every integral and floating-point type;
      // char lies outside it and counts as Text.
      if (code >= TypeCode.SByte && code <= TypeCode.Decimal) return iGFilterValueType.Number;
      return iGFilterValueType.Text;
    }

    private static CheckState ToCheckState(object value)
    {
      if (value is CheckState) return (CheckState)value;
      return value is bool && (bool)value ? CheckState.Checked : CheckState.Unchecked;
    }

    /// <summary>
    /// Check states are keyed by their number written with the invariant culture, e.g.
    /// Indeterminate gives "2".
    /// </summary>
    internal static string CheckStateToCollectionKey(CheckState state) { return ((int)state).ToString(CultureInfo.InvariantCulture); }

    /// <summary>A condition counts when its parameter is given (text operators need non-empty text).</summary>
    internal static bool IsFilterConditionDefined(iGFilterConditionOperator op, string parameter)
    {
      return !string.IsNullOrEmpty(parameter);
    }

    /// <summary>The filter of a column as XML text (empty when the column has none).</summary>
    internal string GetColFilterAsXmlString(int colIndex)
    {
      iGFilterCriteriaInternal c = GetColFilterCriteriaInternal(colIndex);
      if (c == null) return string.Empty;
      // SelectAll is written as a bool and Combine as the enum name; each selected item records
      // its type name, key and invariant-culture value.
      XElement root = new XElement("Filter", new XAttribute("SelectAll", c.SelectAllItems), new XAttribute("Combine", c.CustomConditionsCombineMode));
      for (int i = 0; i <= cFilterValueTypesMax; i++)
        foreach (KeyValuePair<string, object> item in c.SelectedItems[i])
          root.Add(new XElement("Item", new XAttribute("Type", (iGFilterValueType)i), new XAttribute("Text", item.Key), new XAttribute("Value", Convert.ToString(item.Value, CultureInfo.InvariantCulture))));
      foreach (iGFilterConditionInternal cond in c.CustomConditions)
        root.Add(new XElement("Condition", new XAttribute("Operator", cond.Operator), new XAttribute("Parameter", cond.Parameter)));
      return root.ToString(SaveOptions.DisableFormatting);
    }

    internal void SetColFilterAsXmlString(int colIndex, string xml)
    {
      iGFilterCriteriaInternal c = new iGFilterCriteriaInternal();
      if (!string.IsNullOrEmpty(xml))
      {
        XElement root = XElement.Parse(xml);
        // Missing or malformed attributes throw here, before the column's criteria are replaced.
        c.SelectAllItems = (bool)root.Attribute("SelectAll");
        c.CustomConditionsCombineMode = (iGFilterConditionsCombineMode)Enum.Parse(typeof(iGFilterConditionsCombineMode), (string)root.Attribute("Combine"));
        foreach (XElement item in root.Elements("Item"))
        {
          iGFilterValueType type = (iGFilterValueType)Enum.Parse(typeof(iGFilterValueType), (string)item.Attribute("Type"));
          string value = (string)item.Attribute("Value");
          // Check-state items are rebuilt from their numeric key; other items keep the value only
          // as a string, which is enough because matching looks only at keys.
          object stored = type == iGFilterValueType.CheckState ? (CheckState)int.Parse((string)item.Attribute("Text"), CultureInfo.InvariantCulture) : value;
          c.SelectedItems[(int)type][(string)item.Attribute("Text")] = stored;
        }
        foreach (XElement cond in root.Elements("Condition"))
          c.CustomConditions.Add(new iGFilterConditionInternal((iGFilterConditionOperator)Enum.Parse(typeof(iGFilterConditionOperator), (string)cond.Attribute("Operator")), (string)cond.Attribute("Parameter")));
      }
      // Null or empty XML stores empty criteria, which clears the column's filter.
      SetColFilterCriteriaInternal(colIndex, c);
      ReapplyFilter();
    }

    /// <summary>
    /// Opens the filter box of the column under its header: a list of the column's distinct values
    /// (and check states) to tick, with OK and Cancel. OK applies the filter.
    /// </summary>
    public void ShowFilterBox(int colIndex)
    {
      EnsureColAutoFilterCreated(colIndex);
      HideFilterBox();
      iGFilterCriteriaInternal current = GetColFilterCriteriaInternal(colIndex);
      // Distinct keys of the column, sorted by the current culture; a later row with the same key
      // overwrites the stored type and value.
      SortedDictionary<string, KeyValuePair<iGFilterValueType, object>> items = new SortedDictionary<string, KeyValuePair<iGFilterValueType, object>>(StringComparer.CurrentCulture);
      for (int r = 0; r < fGrid.Rows.Count; r++)
      {
        if (fGrid.Rows[r].Type != iGRowType.Normal) continue;
        iGCell cell = fGrid.Cells[r, colIndex];
        iGFilterValueType type = FilterValueTypeForValue(cell.Value);
        string key = type == iGFilterValueType.CheckState ? CheckStateToCollectionKey(ToCheckState(cell.Value)) : cell.Text ?? "";
        items[key] = new KeyValuePair<iGFilterValueType, object>(type, type == iGFilterValueType.CheckState ? ToCheckState(cell.Value) : cell.Value);
      }

      // Shown as a sizable tool window without a taskbar entry; its location is set below the
      // column header further down.
      Form box = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Size = new Size(220, 260), Text = string.Format(fUIStrings.MainControlsTexts.FilterBoxCaptionTemplate, fGrid.Cols[colIndex].Text) };
      CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
      List<string> keys = items.Keys.ToList();
      foreach (string key in keys)
      {
        KeyValuePair<iGFilterValueType, object> item = items[key];
        string text = item.Key == iGFilterValueType.Blank ? fUIStrings.ItemList.BlankItem
          : item.Key == iGFilterValueType.CheckState ? CheckStateText((CheckState)item.Value) : key;
        // With no filter or with all items selected every entry starts ticked; otherwise an entry
        // is ticked when its key is in its type's slot.
        bool selected = current == null || current.SelectAllItems || current.SelectedItems[(int)item.Key].ContainsKey(key);
        list.Items.Add(text, selected);
      }
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
      Button cancel = new Button { Text = fUIStrings.MainControlsTexts.ButtonCancel, DialogResult = DialogResult.Cancel };
      Button ok = new Button { Text = fUIStrings.MainControlsTexts.ButtonOK, DialogResult = DialogResult.OK };
      buttons.Controls.Add(cancel);
      buttons.Controls.Add(ok);
      box.Controls.Add(list);
      box.Controls.Add(buttons);
      box.AcceptButton = ok;
      box.CancelButton = cancel;
      ok.Click += (s, e) =>
      {
        // The existing custom conditions are carried over unchanged, reusing the same condition
        // instances; only the item selection comes from the list.
        iGFilterCriteriaInternal c = new iGFilterCriteriaInternal();
        if (current != null)
        {
          c.CustomConditionsCombineMode = current.CustomConditionsCombineMode;
          c.CustomConditions.AddRange(current.CustomConditions);
        }
        // List entries were added in keys order, so checked index i maps to keys[i]. With no rows,
        // zero checked equals zero keys and all items count as selected.
        c.SelectAllItems = list.CheckedIndices.Count == keys.Count;
        if (!c.SelectAllItems)
          foreach (int i in list.CheckedIndices)
            c.SelectedItems[(int)items[keys[i]].Key][keys[i]] = items[keys[i]].Value;
        SetColFilterCriteriaInternal(colIndex, c);
        ReapplyFilter();
        HideFilterBox();
      };
      cancel.Click += (s, e) => HideFilterBox();
      // The header's bottom-left corner is converted from grid to screen coordinates, because a
      // form's Location is in screen coordinates.
      Rectangle hdr = fGrid.Cols[colIndex].ColHdr.Bounds;
      box.Location = fGrid.PointToScreen(new Point(hdr.Left, hdr.Bottom));
      fFilterBox = box;
      // Shown modeless and owned by the grid's form; OK and Cancel close it through their Click
      // handlers.
      box.Show(fGrid.FindForm());
      OnFilterBoxVisibilityChanged(colIndex, true);
    }

    private string CheckStateText(CheckState state)
    {
      return state == CheckState.Checked ? fUIStrings.ItemList.CheckBoxChecked
        : state == CheckState.Unchecked ? fUIStrings.ItemList.CheckBoxUnchecked : fUIStrings.ItemList.CheckBoxIndeterminate;
    }

    public void HideFilterBox()
    {
      if (fFilterBox == null) return;
      // The field is cleared before Close so that a nested call during closing returns at once.
      Form box = fFilterBox;
      fFilterBox = null;
      box.Close();
      box.Dispose();
      // A hidden box reports column index -1.
      OnFilterBoxVisibilityChanged(-1, false);
    }

    private void OnFilterBoxVisibilityChanged(int colIndex, bool visible)
    {
      if (FilterBoxVisibilityChanged != null)
        FilterBoxVisibilityChanged(this, new iGFilterBoxVisibilityChangedEventArgs(colIndex, visible));
    }

    /// <summary>A changed color or string shows in the open filter box at once (unless strings are being updated in a batch).</summary>
    internal void CheckApplyFilterBoxSettings(FilterBoxSettings settings)
    {
      // Repaints the open box and its child controls, but string changes wait while a batch update
      // is running.
      if (settings == FilterBoxSettings.UIStrings && fUIStringsUpdateCount > 0) return;
      if (fFilterBox != null) fFilterBox.Invalidate(true);
    }

    internal void BeginUpdateUIStrings() { fUIStringsUpdateCount++; }

    internal void EndUpdateUIStrings()
    {
      // Only the call that brings the count back to zero applies the held-back strings; extra
      // calls at zero do nothing.
      if (fUIStringsUpdateCount > 0 && --fUIStringsUpdateCount == 0)
        CheckApplyFilterBoxSettings(FilterBoxSettings.UIStrings);
    }

    /// <summary>The filter box draws its tool strip with the system renderer; nothing is cached to recreate.</summary>
    internal void RecreateToolStripRenderer() { }

    protected override void Dispose(bool disposing)
    {
      // Closes and disposes an open filter box together with the component.
      if (disposing) HideFilterBox();
      base.Dispose(disposing);
    }
  }

  /// <summary>The column filters of an iGAutoFilterManager.</summary>
  public sealed class iGColAutoFilterCollection
  {
    private readonly iGAutoFilterManager fAFM;
    internal iGColAutoFilterCollection(iGAutoFilterManager afm) { fAFM = afm; }
    public int Count { get { return fAFM.ColCount; } }
    /// <summary>
    /// Each access checks the index and returns a new wrapper bound to this manager and column.
    /// </summary>
    public iGColAutoFilter this[int colIndex] { get { fAFM.CheckColIndex(colIndex); return new iGColAutoFilter(fAFM, colIndex); } }
    /// <summary>
    /// The key is resolved to an index through the grid's column collection, then checked like an
    /// index.
    /// </summary>
    public iGColAutoFilter this[string colKey] { get { return this[fAFM.Grid.Cols[colKey].Index]; } }
  }
}
