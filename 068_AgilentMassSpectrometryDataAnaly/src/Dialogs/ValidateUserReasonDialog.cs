/*
 * Prompts for user credentials, a reason, or both before an action, and records the outcome on the
 * CommandPermission of the assigned ICompliance object. Callers set Compliance, ActionString and
 * the two enabled flags, then show the form modally. Pressing OK validates the user first; a
 * failure shows the error and counts a trial, and once MaxTrial failures are reached the dialog
 * closes with Cancel after setting UserValidationExecuted. A non-empty reason is required and
 * stored as CommandReason only after validation passes or is disabled, and then the dialog returns
 * OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using c = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ComplianceUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;
using util = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
   /// <summary>
   /// User validation and reason prompt dialog
   /// </summary>
   public class ValidateUserReasonDialog : Form
   {
      #region private members

      ICompliance m_compliance;
      /// <summary>
      /// Failed validations for this dialog instance; it is never reset, so it accumulates across
      /// OK presses.
      /// </summary>
      int m_trial;
      /// <summary>
      /// With the default of 3, the third failed OK press cancels the dialog.
      /// </summary>
      int m_maxTrial = 3;
      ControlHtmlHelpMap m_help;

      #endregion

      #region constructor / dispose

      /// <summary>
      /// Constructor
      /// </summary>
      public ValidateUserReasonDialog()
      {
         InitializeComponent();
         //Add a F1 button to show help
         m_help = new ControlHtmlHelpMap(this, UIUtils.HelpUtils.HelpRoot, UIUtils.HelpUtils.GetSubFolder(), null, UIUtils.HelpUtils.user_validation_and_reason_dialog_box);
      }

      #endregion // constructor

      #region dialog properties / methods
      /// <summary>
      /// The ICompliance object
      /// </summary>
      public ICompliance Compliance
      {
         get { return m_compliance; }
         // Must be set before OK is pressed while either group is enabled, because OnButtonOkClick
         // uses it directly.
         set
         {
            m_compliance = value;
         }
      }

      /// <summary>
      /// Maximum trial if failed for user validation
      /// </summary>
      public int MaxTrial
      {
         get { return m_maxTrial; }
         // With a value of 0 or less, one attempt is still allowed: the counter becomes 1 before
         // the comparison and the first failure cancels.
         set { m_maxTrial = value; }
      }

      /// <summary>
      /// String display as action
      /// </summary>
      public string ActionString
      {
         get { return m_textBoxAction.Text; }
         set { m_textBoxAction.Text = value; }
      }

      /// <summary>
      /// Enable/Disable User Validation
      /// </summary>
      public Boolean ValidateUserEnabled
      {
         get { return m_groupBoxUser.Enabled; }
         // OnButtonOkClick reads this Enabled state, so disabling the group skips user validation
         // entirely.
         set { m_groupBoxUser.Enabled = value; }
      }

      /// <summary>
      /// Enable/Disable Reason
      /// </summary>
      public Boolean ReasonEnabled
      {
         get { return m_groupBoxReason.Enabled; }
         // OnButtonOkClick reads this Enabled state, so disabling the group skips the reason check
         // and leaves CommandReason untouched.
         set { m_groupBoxReason.Enabled = value; }
      }


      #endregion

      #region handle events
      /// <summary>
      /// Shared by the user, password and reason boxes; selecting the existing text lets typing
      /// replace it.
      /// </summary>
      private void OnTextBoxEnter(object sender, EventArgs e)
      {
         (sender as TextBox).SelectAll();
      }


      private void OnButtonOkClick(object sender, EventArgs e)
      {
         if (m_groupBoxUser.Enabled)
         {
            bool correct = false;
            // Validation counts as passed when ValidateUser returns without throwing; only the
            // three caught exception types are reported here, and others propagate out of the
            // handler.
            try
            {
               m_compliance.CommandPermission.ValidateUser(m_textBoxUser.Text, c.ToSecureString(m_textBoxPassword.Text));
               correct = true;
            }
            catch (Win32Exception x)
            {
               util.ShowExceptionMessage(this, x);
            }
            catch (AuditTrailException x)
            {
               util.ShowExceptionMessage(this, x);
            }
            catch (ComplianceException x)
            {
               util.ShowExceptionMessage(this, x);
            }

            if (!correct)
            {
               // Pre-increment: with MaxTrial 3, failures 1 and 2 leave the dialog open, and
               // failure 3 sets the flag and cancels.
               if (++m_trial >= m_maxTrial)
               {
                  m_compliance.CommandPermission.UserValidationExecuted = true;
                  DialogResult = DialogResult.Cancel;
               }
               // Leaving DialogResult unset keeps the form open for another attempt, unless Cancel
               // was set just above.
               return;
            }
         }

         if (m_groupBoxReason.Enabled)
         {
            // Only null or empty text is rejected, so a whitespace-only reason passes.
            if (String.IsNullOrEmpty(m_textBoxReason.Text))
            {
               UIUtils2.Utilities.ShowMessage(this, UIUtils.Properties.Resources.Msg_EnterReasonToProceed, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
               m_textBoxReason.Focus();
               return;
            }
            // Reached only after any enabled user validation passed, so a failed login never
            // records a reason.
            m_compliance.CommandPermission.CommandReason = m_textBoxReason.Text;
         }

         // With both groups disabled, OK closes immediately without touching Compliance.
         DialogResult = DialogResult.OK;
      }
      #endregion overrides


      #region base overrides

      protected override void Dispose(bool disposing)
      {
         // The help map is released and nulled, so a repeated Dispose call skips it.
         if (disposing && (m_help != null))
         {
            m_help.Dispose();
            m_help = null;
         }
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion // Overrides
      #region Windows Form Designer generated code

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TextBox m_textBoxAction;
      private System.Windows.Forms.GroupBox m_groupBoxUser;
      private System.Windows.Forms.TextBox m_textBoxPassword;
      private System.Windows.Forms.TextBox m_textBoxUser;
      private System.Windows.Forms.GroupBox m_groupBoxReason;
      private System.Windows.Forms.TextBox m_textBoxReason;
      private System.Windows.Forms.Label m_labelReason;
      private System.Windows.Forms.Button m_buttonOk;
      private System.Windows.Forms.Button m_buttonCancel;

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidateUserReasonDialog));
         this.m_textBoxAction = new System.Windows.Forms.TextBox();
         this.m_groupBoxUser = new System.Windows.Forms.GroupBox();
         this.m_textBoxPassword = new System.Windows.Forms.TextBox();
         this.m_textBoxUser = new System.Windows.Forms.TextBox();
         this.m_groupBoxReason = new System.Windows.Forms.GroupBox();
         this.m_textBoxReason = new System.Windows.Forms.TextBox();
         this.m_labelReason = new System.Windows.Forms.Label();
         this.m_buttonOk = new System.Windows.Forms.Button();
         this.m_buttonCancel = new System.Windows.Forms.Button();
         System.Windows.Forms.Label labelAction = new System.Windows.Forms.Label();
         System.Windows.Forms.Label labelUserPassword = new System.Windows.Forms.Label();
         System.Windows.Forms.Label labelPassword = new System.Windows.Forms.Label();
         System.Windows.Forms.Label labelUser = new System.Windows.Forms.Label();
         this.m_groupBoxUser.SuspendLayout();
         this.m_groupBoxReason.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_labelAction
         // 
         resources.ApplyResources(labelAction, "m_labelAction");
         labelAction.Name = "m_labelAction";
         // 
         // m_labelUserPassword
         // 
         resources.ApplyResources(labelUserPassword, "m_labelUserPassword");
         labelUserPassword.Name = "m_labelUserPassword";
         // 
         // m_labelPassword
         // 
         resources.ApplyResources(labelPassword, "m_labelPassword");
         labelPassword.Name = "m_labelPassword";
         // 
         // m_labelUser
         // 
         resources.ApplyResources(labelUser, "m_labelUser");
         labelUser.Name = "m_labelUser";
         // 
         // m_textBoxAction
         // 
         resources.ApplyResources(this.m_textBoxAction, "m_textBoxAction");
         this.m_textBoxAction.Name = "m_textBoxAction";
         this.m_textBoxAction.ReadOnly = true;
         // 
         // m_groupBoxUser
         // 
         resources.ApplyResources(this.m_groupBoxUser, "m_groupBoxUser");
         this.m_groupBoxUser.Controls.Add(labelUserPassword);
         this.m_groupBoxUser.Controls.Add(labelPassword);
         this.m_groupBoxUser.Controls.Add(this.m_textBoxPassword);
         this.m_groupBoxUser.Controls.Add(this.m_textBoxUser);
         this.m_groupBoxUser.Controls.Add(labelUser);
         this.m_groupBoxUser.Name = "m_groupBoxUser";
         this.m_groupBoxUser.TabStop = false;
         // 
         // m_textBoxPassword
         // 
         resources.ApplyResources(this.m_textBoxPassword, "m_textBoxPassword");
         this.m_textBoxPassword.Name = "m_textBoxPassword";
         this.m_textBoxPassword.Enter += new System.EventHandler(this.OnTextBoxEnter);
         // 
         // m_textBoxUser
         // 
         resources.ApplyResources(this.m_textBoxUser, "m_textBoxUser");
         this.m_textBoxUser.Name = "m_textBoxUser";
         this.m_textBoxUser.Enter += new System.EventHandler(this.OnTextBoxEnter);
         // 
         // m_groupBoxReason
         // 
         resources.ApplyResources(this.m_groupBoxReason, "m_groupBoxReason");
         this.m_groupBoxReason.Controls.Add(this.m_textBoxReason);
         this.m_groupBoxReason.Controls.Add(this.m_labelReason);
         this.m_groupBoxReason.Name = "m_groupBoxReason";
         this.m_groupBoxReason.TabStop = false;
         // 
         // m_textBoxReason
         // 
         this.m_textBoxReason.AcceptsReturn = true;
         resources.ApplyResources(this.m_textBoxReason, "m_textBoxReason");
         this.m_textBoxReason.Name = "m_textBoxReason";
         this.m_textBoxReason.Enter += new System.EventHandler(this.OnTextBoxEnter);
         // 
         // m_labelReason
         // 
         resources.ApplyResources(this.m_labelReason, "m_labelReason");
         this.m_labelReason.Name = "m_labelReason";
         // 
         // m_buttonOk
         // 
         resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
         this.m_buttonOk.Name = "m_buttonOk";
         this.m_buttonOk.UseVisualStyleBackColor = true;
         this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
         // 
         // m_buttonCancel
         // 
         resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
         this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.m_buttonCancel.Name = "m_buttonCancel";
         this.m_buttonCancel.UseVisualStyleBackColor = true;
         // 
         // ValidateUserReasonDialog
         // 
         this.AcceptButton = this.m_buttonOk;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.m_buttonCancel;
         this.Controls.Add(this.m_buttonCancel);
         this.Controls.Add(this.m_buttonOk);
         this.Controls.Add(this.m_groupBoxReason);
         this.Controls.Add(this.m_groupBoxUser);
         this.Controls.Add(this.m_textBoxAction);
         this.Controls.Add(labelAction);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ValidateUserReasonDialog";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.m_groupBoxUser.ResumeLayout(false);
         this.m_groupBoxUser.PerformLayout();
         this.m_groupBoxReason.ResumeLayout(false);
         this.m_groupBoxReason.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
   }
}
