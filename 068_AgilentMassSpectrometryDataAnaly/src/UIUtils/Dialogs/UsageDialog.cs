/*
 * A simple modal box that shows read-only text, which the caller fills through the public text
 * box, and closes with OK.
 */
using System;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Dialogs
{
  public class UsageDialog : Form
  {
    #region Ctor
    public UsageDialog()
    {
      InitializeComponent();
    }
    #endregion

    #region private operations
    private void ButtonOk_Click(object sender, EventArgs e)
    {
      // The OK button is also the AcceptButton, so pressing Enter runs this handler and closes the
      // dialog.
      DialogResult = System.Windows.Forms.DialogResult.OK;
    }
    #endregion

    #region designer
    private System.ComponentModel.IContainer components = null;
    private Button m_buttonOk;
    public TextBox m_textBox;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsageDialog));
      this.m_textBox = new System.Windows.Forms.TextBox();
      this.m_buttonOk = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_textBox
      // 
      resources.ApplyResources(this.m_textBox, "m_textBox");
      this.m_textBox.Name = "m_textBox";
      this.m_textBox.ReadOnly = true;
      // 
      // m_buttonOk
      // 
      resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
      this.m_buttonOk.Name = "m_buttonOk";
      this.m_buttonOk.UseVisualStyleBackColor = true;
      this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
      // 
      // UsageDialog
      // 
      this.AcceptButton = this.m_buttonOk;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_buttonOk);
      this.Controls.Add(this.m_textBox);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UsageDialog";
      this.ShowIcon = false;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
