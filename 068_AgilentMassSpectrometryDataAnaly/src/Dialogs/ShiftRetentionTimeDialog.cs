/*
 * Adds an absolute shift value and a relative shift value to the row selection that the base
 * dialog already provides. Both text boxes are bound to one ShiftData object, which is the binding
 * source's current item, so the AbsoluteShift and RelativeShift properties read and write the same
 * values the user edits. Binding outcomes are recorded in an error provider. Typing re-evaluates
 * the OK button, and OnOk keeps the dialog open while either box still has a recorded error.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  public class ShiftRetentionTimeDialog : SelectDataRowsDialog
  {
    #region Dispose
    public ShiftRetentionTimeDialog()
    {
      InitializeComponent();

      // The single ShiftData item must be added and made current before the bindings are created,
      // because both bindings and both public properties work through the binding source's
      // Current.
      m_shiftDataBindingSource.Add(new ShiftData());
      m_shiftDataBindingSource.MoveFirst();

      // Formatting is enabled, so the typed text is parsed into the float property, and parse
      // failures are reported through BindingComplete.
      m_textBoxAbsoluteShift.DataBindings.Add(new System.Windows.Forms.Binding("Text", m_shiftDataBindingSource, "AbsoluteShift", true));
      m_textBoxRelativeShift.DataBindings.Add(new System.Windows.Forms.Binding("Text", m_shiftDataBindingSource, "RelativeShift", true));
    }
    
    public float AbsoluteShift
    {
      // Reads the bound object, so it returns the last value the binding pushed from the text box,
      // not text still being typed.
      get {return ((ShiftData)m_shiftDataBindingSource.Current).AbsoluteShift;}
      set { ((ShiftData)m_shiftDataBindingSource.Current).AbsoluteShift = value;}
    }

    public float RelativeShift
    {
      get {return ((ShiftData)m_shiftDataBindingSource.Current).RelativeShift;}
      set {((ShiftData)m_shiftDataBindingSource.Current).RelativeShift = value;}
    }

    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
    }

    /// <summary>
    /// Actions to do if the user clicks the Ok button
    /// </summary>
    /// <returns>False if we want to abort the OK action</returns>
    protected override bool OnOk()
    {
      base.OnOk();

      // check that we do not have any validation errors
      if(!string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxAbsoluteShift)))
      {
        // The first box with a recorded binding error gets focus with its text selected, and
        // returning false keeps the dialog open. Absolute is checked before relative, so when both
        // boxes fail, focus lands on absolute.
        m_textBoxAbsoluteShift.Focus();
        m_textBoxAbsoluteShift.SelectAll();
        return false;
      }

      if(!string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxRelativeShift)))
      {
        m_textBoxRelativeShift.Focus();
        m_textBoxRelativeShift.SelectAll();
        return false;
      }
      return true;
    }

    protected override void SetButtons()
    {
      base.SetButtons();

      // If the base class has already disabled OK, the text boxes cannot re-enable it.
      if(!m_buttonOk.Enabled)
        return;

      //update the OK button
      bool isEnabled = !string.IsNullOrEmpty(m_textBoxAbsoluteShift.Text);
      // Both boxes must be non-empty: absolute "0.5" with an empty relative box leaves OK
      // disabled. Only emptiness is tested here, and text that does not parse is caught by OnOk
      // through the error provider.
      if(isEnabled)
        isEnabled = !string.IsNullOrEmpty(m_textBoxRelativeShift.Text);
      
      m_buttonOk.Enabled = isEnabled;
    }

    /// <summary>
    /// Holder for the two bound values, with defaults of absolute 0 and relative 100.
    /// </summary>
    private sealed class ShiftData
    {
      public float AbsoluteShift
      {
        get{return m_absoluteShift;}
        set{m_absoluteShift = value;}
      }

      public float RelativeShift
      {
        get{return m_relativeShift;}
        set{m_relativeShift = value;}
      }

      float m_absoluteShift = 0;
      float m_relativeShift = 100;
    }
    #endregion

    #region event handlers
    private void OnTextBoxTextChanged(object sender, EventArgs e)
    {
      // Shared by both text boxes, so OK availability is recomputed on every keystroke in either
      // box.
      SetButtons();
    }

    private void OnBindingComplete(object sender, System.Windows.Forms.BindingCompleteEventArgs e)
    {
      // Success clears any earlier error on the bound control, while Exception and DataError store
      // the error text that OnOk checks. Other states leave the previous error in place.
      switch(e.BindingCompleteState)
      {
        case System.Windows.Forms.BindingCompleteState.Success:
          m_errorProvider.SetError(e.Binding.Control, null);
          break;
        case System.Windows.Forms.BindingCompleteState.Exception:
        case System.Windows.Forms.BindingCompleteState.DataError:
          m_errorProvider.SetError(e.Binding.Control, e.ErrorText);
          break;
      }
      e.Cancel = false;
    }
    #endregion


    #region IDispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftRetentionTimeDialog));
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.m_textBoxAbsoluteShift = new System.Windows.Forms.TextBox();
      this.m_shiftDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.m_textBoxRelativeShift = new System.Windows.Forms.TextBox();
      this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.m_shiftDataBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // m_buttonSelectAll
      // 
      resources.ApplyResources(this.m_buttonSelectAll, "m_buttonSelectAll");
      // 
      // m_buttonCancel
      // 
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      // 
      // m_buttonOk
      // 
      resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
      // 
      // m_panelGrid
      // 
      resources.ApplyResources(this.m_panelGrid, "m_panelGrid");
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // m_textBoxAbsoluteShift
      // 
      resources.ApplyResources(this.m_textBoxAbsoluteShift, "m_textBoxAbsoluteShift");
      this.m_textBoxAbsoluteShift.Name = "m_textBoxAbsoluteShift";
      this.m_textBoxAbsoluteShift.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
      // 
      // m_shiftDataBindingSource
      // 
      this.m_shiftDataBindingSource.DataSource = typeof(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.ShiftRetentionTimeDialog.ShiftData);
      this.m_shiftDataBindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.OnBindingComplete);
      // 
      // m_textBoxRelativeShift
      // 
      resources.ApplyResources(this.m_textBoxRelativeShift, "m_textBoxRelativeShift");
      this.m_textBoxRelativeShift.Name = "m_textBoxRelativeShift";
      this.m_textBoxRelativeShift.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
      // 
      // m_errorProvider
      // 
      this.m_errorProvider.ContainerControl = this;
      // 
      // ShiftRetentionTimeDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.label1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.m_textBoxAbsoluteShift);
      this.Controls.Add(this.m_textBoxRelativeShift);
      this.Name = "ShiftRetentionTimeDialog";
      this.Controls.SetChildIndex(this.m_textBoxRelativeShift, 0);
      this.Controls.SetChildIndex(this.m_textBoxAbsoluteShift, 0);
      this.Controls.SetChildIndex(this.label2, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.m_panelGrid, 0);
      this.Controls.SetChildIndex(this.m_buttonSelectAll, 0);
      this.Controls.SetChildIndex(this.m_buttonCancel, 0);
      this.Controls.SetChildIndex(this.m_buttonOk, 0);
      ((System.ComponentModel.ISupportInitialize)(this.m_shiftDataBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region Data members
    // if NOT a control that you are using in a Binding source, then it must be declared here
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox m_textBoxAbsoluteShift;
    private System.Windows.Forms.TextBox m_textBoxRelativeShift;
    /// <summary>
    /// Holds the one ShiftData item shared by both text boxes and the two public shift properties.
    /// </summary>
    private System.Windows.Forms.BindingSource m_shiftDataBindingSource;
    private System.Windows.Forms.ErrorProvider m_errorProvider;
    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    #endregion
    
  }
}
