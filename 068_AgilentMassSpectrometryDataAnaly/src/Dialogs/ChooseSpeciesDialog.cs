/*
 * A modal form that wraps ChooseSpeciesControl and persists its state in MethodTableConfiguration.
 * The constructor reads the available list from the AvailableSpecies setting split on
 * SpeciesSeparator, or uses SpectrumUtils defaults when the setting is empty. The caller then
 * marks checked species with SetSelectedSpecies. OK writes both the full list and the checked
 * subset back as joined strings and closes with DialogResult.OK, while Cancel saves nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  /// <summary>
  /// Dialog for choosing species.
  /// </summary>
  public class ChooseSpeciesDialog : Form
  {
    /// <summary>
    /// Creates a new instance of the ChooseSpeciesDialog class.
    /// </summary>
    public ChooseSpeciesDialog()
    {
      InitializeComponent();

      var availableSpeciesItem = Configuration.MethodTableConfiguration.AvailableSpecies;
      // A null or empty setting yields null so the defaults apply; a setting of "A;B" yields two
      // items.
      var species = string.IsNullOrEmpty(availableSpeciesItem) ? null : availableSpeciesItem.Split(ChooseSpeciesControl.SpeciesSeparator);
      if (species == null)
        species = SpectrumUtils.GetDefaultAvailableSpecies();
      m_chooseSpeciesControl.SetAvailableSpecies(species);
    }

    /// <summary>
    /// Gets the selected species.
    /// </summary>
    /// <returns>The selected species.</returns>
    public System.Collections.Generic.IEnumerable<string> GetSelectedSpecies()
    {
      return m_chooseSpeciesControl.GetSelectedSpecies();
    }

    /// <summary>
    /// Sets the selected species.
    /// </summary>
    /// <param name="species">The array of selected species.</param>
    public void SetSelectedSpecies(string[] species)
    {
      // Only species already loaded by the constructor can be checked; other names are ignored.
      m_chooseSpeciesControl.SetSelectedSpecies(species);
    }

    /// <summary>
    /// Raises the OnLoad event.
    /// </summary>
    /// <param name="e">An EventArgs containing the event data.</param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
    }

    private void ButtonOK_Click(object sender, EventArgs e)
    {
      // The separator goes only between items, so [A, B, C] saves "A;B;C". An empty list saves "",
      // which the constructor later reads back as defaults.
      var sb = new StringBuilder();
      foreach (var item in m_chooseSpeciesControl.GetAvailableSpecies())
      {
        if (0 < sb.Length)
          sb.Append(ChooseSpeciesControl.SpeciesSeparator);
        sb.Append(item);
      }
      Configuration.MethodTableConfiguration.AvailableSpecies = sb.ToString();

      sb = new StringBuilder();
      foreach (var item in m_chooseSpeciesControl.GetSelectedSpecies())
      {
        if (0 < sb.Length)
          sb.Append(ChooseSpeciesControl.SpeciesSeparator);
        sb.Append(item);
      }
      // The checked subset goes to a separate setting from the full list.
      Configuration.MethodTableConfiguration.UsedSpecies = sb.ToString();

      // Assigning DialogResult closes the modal form, after both settings are written.
      DialogResult = DialogResult.OK;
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseSpeciesDialog));
      this.m_chooseSpeciesControl = new Dialogs.ChooseSpeciesControl();
      this.m_buttonCancel = new System.Windows.Forms.Button();
      this.m_buttonOK = new System.Windows.Forms.Button();
      this.SuspendLayout();

      // m_chooseSpeciesControl
      //
      resources.ApplyResources(this.m_chooseSpeciesControl, "m_chooseSpeciesControl");
      this.m_chooseSpeciesControl.Name = "m_chooseSpeciesControl";
      this.m_chooseSpeciesControl.TextBoxText = "";

      // m_buttonCancel
      //
      this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      this.m_buttonCancel.Name = "m_buttonCancel";
      this.m_buttonCancel.UseVisualStyleBackColor = true;

      // m_buttonOK
      //
      resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
      this.m_buttonOK.Name = "m_buttonOK";
      this.m_buttonOK.UseVisualStyleBackColor = true;
      this.m_buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);

      // ChooseSpeciesDialog
      //
      this.AcceptButton = this.m_buttonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_buttonCancel;
      this.Controls.Add(this.m_buttonOK);
      this.Controls.Add(this.m_buttonCancel);
      this.Controls.Add(this.m_chooseSpeciesControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChooseSpeciesDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }
    #endregion

    private System.ComponentModel.IContainer components;
    private ChooseSpeciesControl m_chooseSpeciesControl;
    private System.Windows.Forms.Button m_buttonCancel;
    private System.Windows.Forms.Button m_buttonOK;
  }
}
