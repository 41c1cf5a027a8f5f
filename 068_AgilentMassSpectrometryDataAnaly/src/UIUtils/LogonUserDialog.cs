/*
 * A logon form that collects a user name, password and domain. It hands validation to the caller
 * through the Logon event, and cancellation through the Cancel event. Clicking OK raises Logon
 * with a fresh CancelEventArgs, and the form closes with DialogResult.OK only if no handler
 * cancels. Win32 and compliance exceptions thrown by a handler are shown to the user and leave the
 * form open. ValidationMode only relabels the cancel button.
 */
using System;
using System.Security;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Dialog used to retrieve logon user
    /// </summary>
    public class LogonUserDialog : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LogonUserDialog()
        {
            InitializeComponent();
            // The label set by the designer resources is kept so that turning ValidationMode off
            // can restore it.
            m_defaultCancelButtonLabel = m_buttonCancel.Text;
        }

        /// <summary>
        /// Process OnShown event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown( EventArgs e )
        {
            base.OnShown(e);

            Activate();
            // When the user name is already filled in, the password box gets focus so the user can
            // type it straight away.
            if (string.IsNullOrEmpty(m_textBoxUser.Text))
            {
                m_textBoxUser.Focus();
            }
            else
            {
                m_textBoxPassword.Focus();
            }
        }

        private void OnTextBoxUserChanged(object sender, EventArgs e)
        {
            // OK is enabled only while the user name is not empty.
            m_buttonOk.Enabled = (0 < m_textBoxUser.Text.Length);
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            try
            {
                CancelEventArgs logonArgs = new CancelEventArgs();
                // With no Logon subscriber the form accepts at once. A subscriber keeps the form
                // open by setting Cancel or by throwing one of the two caught exceptions.
                if (null != Logon)
                {
                    Logon(this, logonArgs);
                }
                if (logonArgs.Cancel)
                {
                    return;
                }

                // Setting DialogResult on a modal form closes it with OK.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Win32Exception ex)
            {
                Utilities.ShowExceptionMessage(this, ex);
            }
            catch (ComplianceException ex)
            {
                Utilities.ShowExceptionMessage(this, ex);
            }
        }

        /// <summary>
        /// Compliance object
        /// </summary>
        public ICompliance Compliance
        {
            get
            {
                return m_compliance;
            }
            set
            {
                m_compliance = value;
            }
        }

        /// <summary>
        /// get/set current User name
        /// </summary>
        public string User
        {
            get
            {
                return m_textBoxUser.Text;
            }
            set
            {
                m_textBoxUser.Text = value;
            }
        }

        /// <summary>
        /// get/set Whether to support validating logon only
        /// </summary>
        public bool ValidationMode
        {
            get
            {
                return m_validationMode;
            }
            set
            {
                m_validationMode = value;
                // Validation mode swaps in the Close label. Leaving it restores the label saved in
                // the constructor.
                m_buttonCancel.Text = ( m_validationMode )
                    ? UIUtils.Properties.Resources.ButtonLabel_Close
                    : m_defaultCancelButtonLabel;
            }
        }

        /// <summary>
        /// get/set User password
        /// </summary>
        public SecureString Password
        {
            get
            {
                // Each read builds a new SecureString from the current text box contents.
                return Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ComplianceUtils.ToSecureString( m_textBoxPassword.Text );
            }
        }

        /// <summary>
        /// Fired when logon (event handler shares handling of login with caller)
        /// </summary>
        public event CancelEventHandler Logon;
        /// <summary>
        /// Fired when Cancel button is clicked (event handler shares handling of cancel with caller)
        /// </summary>
        public event CancelEventHandler Cancel;

        private void OnTextBoxEnter(object sender, EventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// OnClosing event handler
        /// </summary>
        /// <param name="e">Closing parameter</param>
        protected override void OnClosing( CancelEventArgs e )
        {
            base.OnClosing(e);

            // Runs only when the form closes with DialogResult.Cancel, for example from the Cancel
            // button or Escape through CancelButton. The same args are passed on, so a handler can
            // set Cancel to keep the form open.
            if ((DialogResult.Cancel == DialogResult) && (null != Cancel))
            {
                Cancel(this, e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.LogonUserDialog));
            this.m_labelUser = new System.Windows.Forms.Label();
            this.m_labelPassword = new System.Windows.Forms.Label();
            this.m_textBoxUser = new System.Windows.Forms.TextBox();
            this.m_textBoxPassword = new System.Windows.Forms.TextBox();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_textBoxDomain = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_labelUser
            // 
            resources.ApplyResources(this.m_labelUser, "m_labelUser");
            this.m_labelUser.Name = "m_labelUser";
            // 
            // m_labelPassword
            // 
            resources.ApplyResources(this.m_labelPassword, "m_labelPassword");
            this.m_labelPassword.Name = "m_labelPassword";
            // 
            // m_textBoxUser
            // 
            resources.ApplyResources(this.m_textBoxUser, "m_textBoxUser");
            this.m_textBoxUser.Name = "m_textBoxUser";
            this.m_textBoxUser.TextChanged += new System.EventHandler(this.OnTextBoxUserChanged);
            this.m_textBoxUser.Enter += new System.EventHandler(this.OnTextBoxEnter);
            // 
            // m_textBoxPassword
            // 
            resources.ApplyResources(this.m_textBoxPassword, "m_textBoxPassword");
            this.m_textBoxPassword.Name = "m_textBoxPassword";
            this.m_textBoxPassword.Enter += new System.EventHandler(this.OnTextBoxEnter);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_textBoxDomain
            // 
            resources.ApplyResources(this.m_textBoxDomain, "m_textBoxDomain");
            this.m_textBoxDomain.Name = "m_textBoxDomain";
            // 
            // LogonUserDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_textBoxDomain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_textBoxPassword);
            this.Controls.Add(this.m_textBoxUser);
            this.Controls.Add(this.m_labelPassword);
            this.Controls.Add(this.m_labelUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogonUserDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// get/set the domain name.
        /// </summary>
        public string Domain
        {
            get
            {
                return  m_textBoxDomain.Text;
            }
            set
            {
                m_textBoxDomain.Text = value;
            }
        }

        System.Windows.Forms.Label        m_labelUser = null;
        System.Windows.Forms.Label        m_labelPassword = null;
        System.Windows.Forms.TextBox      m_textBoxUser = null;
        System.Windows.Forms.TextBox      m_textBoxPassword = null;
        System.Windows.Forms.Button       m_buttonOk = null;
        System.Windows.Forms.Button       m_buttonCancel = null;
        ICompliance                       m_compliance = null;
        bool                              m_validationMode = false;
        string                            m_defaultCancelButtonLabel = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_textBoxDomain;
    }
}
