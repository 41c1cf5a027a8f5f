/*
 * A user control for picking species from a checked list, typing a new one in a text box, and
 * adding or deleting entries. The text box and the list selection mirror each other: typing an
 * exact match selects that row, and selecting a row copies its text into the box. A shared
 * m_updating flag stops each of those handlers from re-entering the other. Adding parses the text
 * into its shorthand formula and checks an identical existing entry; otherwise it raises
 * ValidateNewSpecies so the host can veto the entry before it is appended. Call
 * SetAvailableSpecies before SetSelectedSpecies, since checking only applies to items already in
 * the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  using Utilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities; // not the DataAnalysis.Utilities namespace
  /// <summary>
  /// Control for choosing species.
  /// </summary>
  public class ChooseSpeciesControl : UserControl
  {
    /// <summary>
    /// Creates a new instance of the ChooseSpeciesControl class.
    /// </summary>
    public ChooseSpeciesControl()
    {
      InitializeComponent();

      // The images are loaded only outside design mode; MakeTransparent turns magenta pixels
      // transparent so the icon backgrounds blend with the buttons.
      if (!this.DesignMode)
      {
        var image = Quantitative.UIUtils.Properties.Resources.Add;
        image.MakeTransparent(System.Drawing.Color.Magenta);
        m_buttonAdd.Image = image;

        image = Quantitative.UIUtils.Properties.Resources.Delete;
        image.MakeTransparent(System.Drawing.Color.Magenta);
        m_buttonDelete.Image = image;
      }
    }

    /// <summary>
    /// Gets and sets the text in the connected text box.
    /// </summary>
    public string TextBoxText
    {
      get { return m_textBox.Text;  }
      set { m_textBox.Text = value; }
    }

    /// <summary>
    /// Sets the available species.
    /// </summary>
    /// <param name="species">The enumerable of available species.</param>
    public void SetAvailableSpecies(IEnumerable<string> species)
    {
      // The list is cleared before the null check, so passing null leaves it empty. Items keep the
      // enumeration's order, and duplicates are added as given.
      m_checkedListBox.Items.Clear();
      if (species == null)
      {
        return;
      }

      foreach (var item in species)
      {
        m_checkedListBox.Items.Add(item);
      }

      SetButtons();
    }

    /// <summary>
    /// Gets the available species.
    /// </summary>
    /// <returns>The available species.</returns>
    public IEnumerable<string> GetAvailableSpecies()
    {
      // Returns a new list, so later edits in the control do not change what the caller holds.
      var result = new List<string>();
      foreach (string item in m_checkedListBox.Items)
      {
        result.Add(item);
      }
      return result;
    }

    /// <summary>
    /// Sets the selected species.
    /// </summary>
    /// <param name="species">The enumerable of selected species.</param>
    public void SetSelectedSpecies(IEnumerable<string> species)
    {
      // Every row is explicitly checked or unchecked, so rows not named become unchecked and names
      // not in the list are ignored. For example, rows {A, B, C} with species {B, D} leave only B
      // checked.
      var set = species != null ? new HashSet<string>(species) : new HashSet<string>();
      for (var index = 0; index < m_checkedListBox.Items.Count; index++)
      {
        var item = m_checkedListBox.Items[index] as string;
        m_checkedListBox.SetItemChecked(index, set.Contains(item));
      }

      SetButtons();
    }

    /// <summary>
    /// Gets the selected species.
    /// </summary>
    /// <returns>The selected species.</returns>
    public IEnumerable<string> GetSelectedSpecies()
    {
      var result = new List<string>();
      foreach (string item in m_checkedListBox.CheckedItems)
        result.Add(item);
      return result;
    }

    /// <summary>
    /// These are keys into the Component.Events handler list; EventHandlerList matches keys by
    /// object reference, so the string text only labels them.
    /// </summary>
    private static readonly object Evt_ValidateNewSpecies = "Evt_ValidateNewSpecies";
    private static readonly object Evt_SelectedSpeciesChanged = "SelectedSpeciesChanged";

    /// <summary>
    /// Occurs when a new species is being added to available species. The event handler indicates whether the species is valid
    /// or not through the e.Cancel property.
    /// </summary>
    public event CancelEventHandler ValidateNewSpecies
    {
      add { Events.AddHandler(Evt_ValidateNewSpecies, value); }
      remove { Events.RemoveHandler(Evt_ValidateNewSpecies, value); }
    }

    private void OnValidateNewSpecies(CancelEventArgs e)
    {
      var handler = Events[Evt_ValidateNewSpecies] as CancelEventHandler;
      // DynamicInvoke runs every handler in the chain with the same args object, so
      // ButtonAdd_Click reads whatever Cancel value the handlers leave.
      handler?.DynamicInvoke(this, e);
    }

    /// <summary>
    /// The separator between species item strings.
    /// </summary>
    public const char SpeciesSeparator = ';';

    /// <summary>
    /// Set while one handler updates the other control, so the change event that control raises
    /// returns at once instead of writing back.
    /// </summary>
    private bool m_updating;
    private const string CatError = "[ERROR] ChooseSpeciesControl";

    private void SetButtons()
    {
      // Add is enabled for any non-empty text, valid or not, because parsing waits until the
      // click. Delete needs at least one selected row.
      m_buttonAdd.Enabled = 0 < m_textBox.Text.Length;
      m_buttonDelete.Enabled = 0 < m_checkedListBox.SelectedItems.Count;
    }

    /// <summary>
    /// Returns true only when the text parses and the result reports itself valid. On success
    /// species is replaced by the shorthand formula, so the list stores and compares that form. If
    /// parsing succeeds but IsValid is false, error is left untouched.
    /// </summary>
    private static bool ParseSpecies(ref string species, ref string error)
    {
      try
      {
        var parsedResult = SpeciesDefinition.Parse(species);
        species = ((IIonSpeciesDetails)parsedResult).ShorthandSpeciesFormula;
        return parsedResult.IsValid();
      }
      catch (ArgumentException x)
      {
        Trace.WriteLineIf(ts.TraceError, x, CatError);
        error = string.Format(System.Globalization.CultureInfo.CurrentCulture, Quantitative.UIUtils.Properties.Resources.Msg_InvalidFormula, species);
      }
      catch (FormatException x)
      {
        Trace.WriteLineIf(ts.TraceError, x, CatError);
        error = x.Message;
      }

      return false;
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
      if (m_updating)
        return;
      m_updating = true;

      var species = m_textBox.Text;
      // Clearing the selection raises SelectedIndexChanged, but m_updating is set, so that handler
      // leaves the text alone.
      if (string.IsNullOrEmpty(species))
      {
        m_checkedListBox.ClearSelected();
      }
      else
      {
        var matched = false;
        for (var index = 0; index < m_checkedListBox.Items.Count; index++)
        {
          var item = m_checkedListBox.Items[index] as string;
          // Ordinal comparison is exact and case-sensitive, so a row differing only in case is not
          // selected. The first match wins.
          if (string.Compare(item, species, StringComparison.Ordinal) == 0)
          {
            matched = true;
            m_checkedListBox.SelectedIndex = index;
            break;
          }
        }

        if (!matched)
          m_checkedListBox.ClearSelected();
      }

      SetButtons();

      m_updating = false;
    }

    private void ButtonAdd_Click(object sender, EventArgs e)
    {
      var species = m_textBox.Text;
      if (string.IsNullOrEmpty(species))
        return;

      string error = null;
      if (!ParseSpecies(ref species, ref error))
      {
        // A failed parse that threw nothing leaves error null, so the add is dropped without a
        // message.
        if (!string.IsNullOrEmpty(error))
          Utilities.ShowMessage(this, error, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // Compares against the normalized formula, not the raw text. An existing match is checked
      // and selected rather than added twice, and ValidateNewSpecies is not raised.
      for (var index = 0; index < m_checkedListBox.Items.Count; index++)
      {
        if (m_checkedListBox.Items[index] as string != species)
          continue;

        m_checkedListBox.SetItemChecked(index, true);
        // Selecting raises SelectedIndexChanged, which copies the stored formula back into the
        // text box.
        m_checkedListBox.SetSelected(index, true);
        return;
      }

      var args = new CancelEventArgs();
      OnValidateNewSpecies(args);
      // Cancel set by a handler leaves the list unchanged.
      if (args.Cancel)
        return;

      var newIndex = m_checkedListBox.Items.Add(species);
      m_checkedListBox.SetItemChecked(newIndex, true);
      m_checkedListBox.SetSelected(newIndex, true);
    }

    private void ButtonDelete_Click(object sender, EventArgs e)
    {
      var indices = new List<int>();
      // Indices are copied first because removing items changes SelectedIndices. They are removed
      // from highest to lowest so that earlier removals do not shift the indices still pending.
      // For example, selected {1, 3} removes 3, then 1.
      foreach (var index in m_checkedListBox.SelectedIndices)
        indices.Add((int) index);
      indices.Sort();

      for (var i = indices.Count - 1; 0 <= i; i--)
      {
        var index = indices[i];
        var itemSelected = m_checkedListBox.GetSelected(index);

        m_checkedListBox.Items.RemoveAt(index);

        // The row above the removed one becomes selected; at index 0 there is no row above, so
        // nothing is selected.
        if (itemSelected)
          if (0 <= index - 1 && index - 1 < m_checkedListBox.Items.Count)
            m_checkedListBox.SetSelected(index - 1, true);
      }
    }

    private void CheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_updating)
        return;
      m_updating = true;

      var index = m_checkedListBox.SelectedIndex;
      // SelectedIndex is -1 when nothing is selected, which empties the text box.
      if (0 <= index)
        m_textBox.Text = m_checkedListBox.Items[index] as string;
      else
        m_textBox.Text = string.Empty;

      SetButtons();

      m_updating = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseSpeciesControl));
      this.m_checkedListBox = new System.Windows.Forms.CheckedListBox();
      this.m_textBox = new System.Windows.Forms.TextBox();
      this.m_buttonAdd = new System.Windows.Forms.Button();
      this.m_buttonDelete = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.SuspendLayout();

      // m_checkedListBox
      //
      this.m_checkedListBox.CheckOnClick = true;
      resources.ApplyResources(this.m_checkedListBox, "m_checkedListBox");
      this.m_checkedListBox.FormattingEnabled = true;
      this.m_checkedListBox.Name = "m_checkedListBox";
      this.m_checkedListBox.SelectedIndexChanged += new System.EventHandler(this.CheckedListBox_SelectedIndexChanged);

      // m_textBox
      //
      resources.ApplyResources(this.m_textBox, "m_textBox");
      this.m_textBox.Name = "m_textBox";
      this.m_textBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

      // m_buttonAdd
      //
      resources.ApplyResources(this.m_buttonAdd, "m_buttonAdd");
      this.m_buttonAdd.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources.Add;
      this.m_buttonAdd.Name = "m_buttonAdd";
      this.m_buttonAdd.UseVisualStyleBackColor = true;
      this.m_buttonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);

      // m_buttonDelete
      //
      resources.ApplyResources(this.m_buttonDelete, "m_buttonDelete");
      this.m_buttonDelete.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources.Delete;
      this.m_buttonDelete.Name = "m_buttonDelete";
      this.m_buttonDelete.UseVisualStyleBackColor = true;
      this.m_buttonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);

      // panel1
      //
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.m_checkedListBox);
      this.panel1.Name = "panel1";

      // ChooseSpeciesControl
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.m_buttonDelete);
      this.Controls.Add(this.m_buttonAdd);
      this.Controls.Add(this.m_textBox);
      resources.ApplyResources(this, "$this");
      this.Name = "ChooseSpeciesControl";
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckedListBox m_checkedListBox;
    private System.Windows.Forms.TextBox m_textBox;
    private System.Windows.Forms.Button m_buttonAdd;
    private System.Windows.Forms.Button m_buttonDelete;
    private System.Windows.Forms.Panel panel1;
  }
}
