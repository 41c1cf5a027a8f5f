using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
  /// <summary>
  /// Base of the method panes that edit the single settings row of one method table (deconvolution,
  /// identification, blank subtraction), the way TargetMatchControl does: the row is copied into a private
  /// table, each setting is a bound box, ApplyTo writes the edited columns back, Default resets them.
  /// </summary>
  public class MethodSettingsControl : UserControl
  {
    private readonly DataTable m_table;
    private readonly TableLayoutPanel m_layout;
    private readonly List<string> m_columns = new List<string>();
    private readonly Dictionary<ComboBox, string> m_choices = new Dictionary<ComboBox, string>();
    private readonly Dictionary<ComboBox, Type> m_choiceTypes = new Dictionary<ComboBox, Type>();
    private bool m_loading;
    private bool m_dirty;

    /// <param name="table">An empty table of the pane's method table type.</param>
    protected MethodSettingsControl(DataTable table)
    {
      m_table = table;
      m_table.ColumnChanged += (sender, e) => m_dirty = true;
      m_layout = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(8) };
      m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      Controls.Add(m_layout);
      AutoScroll = true;
    }

    public bool IsDirty
    {
      get { return m_dirty; }
      set { m_dirty = value; }
    }

    public bool HasChanges()
    {
      return m_dirty;
    }

    /// <summary>A setting: a check box for a boolean column, else a text box.</summary>
    protected Control AddSetting(string column, string caption)
    {
      m_columns.Add(column);
      if (m_table.Columns[column].DataType == typeof(bool))
      {
        var checkBox = new CheckBox { Text = caption, AutoSize = true, Name = "m_checkBox" + column };
        checkBox.DataBindings.Add(new NullableBooleanBinding("Checked", m_table, column) { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });
        m_layout.Controls.Add(checkBox);
        m_layout.SetColumnSpan(checkBox, 2);
        return checkBox;
      }
      var textBox = new TextBox { Width = 100, Name = "m_textBox" + column };
      textBox.DataBindings.Add(new Binding("Text", m_table, column, true));
      AddRow(caption, textBox);
      return textBox;
    }

    /// <summary>A setting chosen from the values of an enum (stored as the value's name).</summary>
    protected Control AddChoice(string column, string caption, Type enumType)
    {
      m_columns.Add(column);
      var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, Name = "m_comboBox" + column };
      AddRow(caption, comboBox);
      // Filled once the pane is placed (ShowChoices) and written to the row by hand: under Mono a combo box given
      // its list before it has a binding context stops the bindings of the boxes placed after it.
      m_choices.Add(comboBox, column);
      m_choiceTypes.Add(comboBox, enumType);
      comboBox.SelectedIndexChanged += (sender, e) =>
      {
        if (!m_loading && 1 == m_table.Rows.Count && null != comboBox.SelectedValue)
          m_table.Rows[0][column] = comboBox.SelectedValue;
      };
      return comboBox;
    }

    private void ShowChoices()
    {
      m_loading = true;
      foreach (var choice in m_choices)
      {
        if (null == choice.Key.DataSource)
          MethodControl.InitEnumComboBox(choice.Key, m_choiceTypes[choice.Key]);
        choice.Key.SelectedValue = 1 == m_table.Rows.Count ? m_table.Rows[0][choice.Value] as string ?? string.Empty : string.Empty;
      }
      m_loading = false;
    }

    private void AddRow(string caption, Control control)
    {
      m_layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
      m_layout.Controls.Add(control);
    }

    /// <summary>Copies the caller's rows; the pane can be edited when there is exactly one.</summary>
    protected void LoadRows(DataTable table)
    {
      m_table.BeginLoadData();
      m_table.Clear();
      foreach (DataRow row in table.Rows)
        m_table.Rows.Add(row.ItemArray);
      m_table.EndLoadData();
      ShowChoices();
      m_dirty = false;
      Enabled = 1 == m_table.Rows.Count;
    }

    /// <summary>Writes the edited columns into every row of the caller's table; an empty table gets the pane's row.</summary>
    protected void ApplyRows(DataTable table)
    {
      ValidateChildren();
      if (1 != m_table.Rows.Count)
        return;
      DataRow source = m_table.Rows[0];
      if (0 == table.Rows.Count)
      {
        table.Rows.Add(source.ItemArray);
        return;
      }
      foreach (DataRow row in table.Rows)
        foreach (string column in m_columns)
          row[column] = source[column];
    }

    /// <summary>Sets the pane's columns to the given defaults; only changed values mark the pane dirty.</summary>
    protected void SetDefaults(IDictionary<string, object> defaults)
    {
      if (1 != m_table.Rows.Count)
        return;
      BindingManagerBase bm = BindingContext[m_table];
      bm.SuspendBinding();
      try
      {
        DataRow row = m_table.Rows[0];
        foreach (string column in m_columns)
        {
          object value;
          if (defaults.TryGetValue(column, out value) && null != value && !Equals(value, row[column]))
            row[column] = value;
        }
      }
      finally
      {
        bm.ResumeBinding();
        ((CurrencyManager)bm).Refresh(); // Mono's ResumeBinding does not push the row to the boxes
        ShowChoices();
      }
    }
  }
}
