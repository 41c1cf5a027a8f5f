/*
 * Carries out logon and screen locking over a ComplianceLocal instance, which it holds from
 * construction and to which it hands every user check. Logon first asks any registered license
 * provider for a license. It then accepts at once when no logon is required, signs in with a user
 * name or connection ticket, or falls back to an interactive dialog unless the call is silent.
 * Failures come back through the parameters object as an error code, message and exception rather
 * than as thrown exceptions. Lock covers the parent with a blur window and keeps a validation
 * dialog up until a user validates or closing is confirmed.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    public class LogonService : ILogonService
    {
        #region Segmentation

        /// <summary>
        /// Category label passed to Trace.WriteLine with caught exceptions.
        /// </summary>
        private const string CatError = "[ERROR] LogonService";

        #endregion

        #region Construction

        public LogonService(ComplianceLocal compliance)
        {
            m_compliance = compliance;
        }

        #endregion

        #region ILogonInformation Members

        public bool LogonRequired
        {
            get
            { 
                return m_compliance.LogonRequired; 
            }
        }
        /// <summary>
        /// Locking is offered exactly when logon is required.
        /// </summary>
        public bool CanLock
        {
            get 
            {
                return m_compliance.LogonRequired;
            }
        }
        public string UnlockedUser
        {
            get 
            {
                return null;
            }
        }
        public int ApplicationTimeOut
        {
            get
            {
                using (IComplianceConfigurationEdit complianceEdit = m_compliance.CreateComplianceConfigurationEdit())
                {
                    Compliance.ComplianceConfiguration config = complianceEdit == null ? null : complianceEdit.Load();
                    // Returns the lock interval only when locking is enabled, otherwise 0; a null
                    // editor or configuration also gives 0. For example, LockApplication false
                    // with an interval of 15 returns 0.
                    return config != null && config.LockApplication ? config.LockApplicationInterval : 0;
                }
            }
        }

        #endregion

        #region ILogonCommand Members

        /// <summary>
        /// Succeeds when no license is requested or no ILicenseProvider service is registered.
        /// Otherwise it initializes the provider on first use with the same parameters and stores
        /// the granted license in parameters.License. Any exception is traced and reported as error
        /// code 4.
        /// </summary>
        private bool CheckLicense(ILogonParameters parameters)
        {
            if (parameters.LicenseRequest != null)
            {
                ILicenseProvider licenseProvider = m_compliance.GetService<ILicenseProvider>();
                if (licenseProvider != null)
                {
                    try
                    {
                        if (!licenseProvider.IsInitialized)
                        {
                            licenseProvider.Initialize(parameters);
                        }
                        parameters.License = licenseProvider.RequestLicense(parameters.LicenseRequest);
                    }
                    catch (System.Exception exception)
                    {
                        Trace.WriteLine(exception, CatError);
                        parameters.Exception = exception;
                        parameters.ErrorCode = 4;
                        return false;
                    }
                }
            }
            return true;
        }

        public bool Logon(ILogonParameters parameters)
        {
            if (!CheckLicense(parameters))
                return false;

            // Without required logon, a supplied user name is an error (code 3) only when the
            // caller set ErrorHasUserWhileNotRequired; otherwise logon succeeds without touching
            // credentials.
            if (!m_compliance.LogonRequired)
            {
                if (!string.IsNullOrEmpty(parameters.User) && parameters.ErrorHasUserWhileNotRequired)
                {
                    parameters.ErrorMessage = Quantitative.Compliance.Properties.Resources.ErrMsg_LogonNotRequired;
                    parameters.ErrorCode = 3;
                    return false;
                }
                return true;
            }

            try
            {
                // A user name wins over a connection ticket, and an exception from either path
                // becomes code 1 with its message. When both are empty, control falls through to
                // the silent check.
                if (!string.IsNullOrEmpty(parameters.User))
                {
                    m_compliance.Logon(parameters.User, parameters.Domain, parameters.Password);
                    return true;
                }
                else if (!string.IsNullOrEmpty(parameters.ConnectionTicket))
                {
                    m_compliance.Connect(parameters.ConnectionTicket);
                    return true;
                }
            }
            catch (Exception ex)
            {
                parameters.Exception = ex;
                parameters.ErrorMessage = ex.Message;
                parameters.ErrorCode = 1;
                return false;
            }

            // A silent caller cannot be shown a dialog, so missing credentials end with code 2.
            if (parameters.Silent)
            {
                parameters.ErrorCode = 2;
                parameters.ErrorMessage = Quantitative.Compliance.Properties.Resources.ErrMsg_LogonRequired;
                return false;
            }

            using (LogonUserDialog dialog = new LogonUserDialog())
            {
                dialog.User = parameters.User;
                dialog.Domain = parameters.Domain;
                // The handler performs the real logon while the dialog is open and cancels the
                // close on failure so the user can retry. An OK result therefore means the
                // compliance logon has already succeeded.
                dialog.Logon += new CancelEventHandler(LogonDialog_Logon);

                // A zero ParentWindow handle shows the dialog without an owner.
                if (DialogResult.OK == dialog.ShowDialog(IntPtr.Zero == parameters.ParentWindow ? null : new Win32Window(parameters.ParentWindow)))
                {
                    return true;
                }
            }
            // Reached when the dialog closes without OK; reports the same code 2 as the silent
            // case.
            parameters.ErrorCode = 2;
            parameters.ErrorMessage = Quantitative.Compliance.Properties.Resources.ErrMsg_LogonRequired;
            return false;
        }

        private void LogonDialog_Logon(object sender, CancelEventArgs e)
        {
            LogonUserDialog dialog = (LogonUserDialog)sender;

            try
            {
                using (new ShowWaitCursor(dialog))
                {
                    m_compliance.Logon(dialog.User, dialog.Domain, dialog.Password);
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex, CatError);
                UIUtils.Utilities.ShowExceptionMessage(dialog, ex);
                // Setting Cancel keeps the dialog open after the error message so the user can
                // correct the entries.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true only when a user validates. The blur window covers the given rectangle and
        /// is closed in the finally block on every path, including exceptions.
        /// </summary>
        public bool Lock(IntPtr parent, string appGlyph, bool isTimeout, string applicationNameInServerCulture, double left, double top, double width, double height)
        {
            Window blur = UIUtils2.Utilities.CreateBlurWindow(parent, new System.Windows.Rect(left, top, width, height));
            blur.Show();
            try
            {
                using (LogonUserDialog dialog = new LogonUserDialog())
                {
                    dialog.Text = Properties.Resources.Title_Unlock;
                    dialog.ValidationMode = true;
                    dialog.Logon += new CancelEventHandler(LogonDialog_Validate);
                    dialog.Cancel += new CancelEventHandler(LogonDialog_CancelValidate);

                    // The owner is the blur window rather than the parent handle, which places the
                    // dialog above the blur. A zero parent gives no owner.
                    if (DialogResult.OK == dialog.ShowDialog(IntPtr.Zero == parent ? null : new Win32Window(blur)))
                    {
                        return true;
                    }
                }
            }
            finally
            {
                blur.Close();
            }
            return false;
        }

        private void LogonDialog_Validate(object sender, CancelEventArgs e)
        {
            LogonUserDialog dialog = (LogonUserDialog)sender;

            try
            {
                using (new ShowWaitCursor(dialog))
                {
                    // Only the user name and password are passed, so the dialog's domain plays no
                    // part in unlocking.
                    m_compliance.ValidateUser(dialog.User, dialog.Password);
                }
            }
            catch (Exception ex)
            {
                UIUtils.Utilities.ShowMessage(dialog, ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancelling the unlock dialog needs a Yes to the close-application prompt. Any other
        /// answer sets Cancel and keeps the dialog open.
        /// </summary>
        private void LogonDialog_CancelValidate(object sender, CancelEventArgs e)
        {
            LogonUserDialog dialog = (LogonUserDialog)sender;

            if (DialogResult.Yes != UIUtils.Utilities.ShowMessage(dialog, Quantitative.Compliance.Properties.Resources.Prompt_CloseApplication, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Set once in the constructor; every property and logon step reads compliance state
        /// through it.
        /// </summary>
        ComplianceLocal m_compliance;
    }
}
