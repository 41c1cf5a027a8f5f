using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Represents an instance of a logon dialog.
    /// </summary>
    public class LogonDialog : ILogonDialog, IDisposable
    {
        LogonUserDialog m_dialog;

        /// <summary>
        /// Occurs when the user requests the dialog to perform the logon operation.
        /// </summary>
        /// <remarks>By performing custom validation operation in the <see cref="Logon"/> event handler, you 
        /// can display a validation error message by setting <see cref="P:Message"/> property, and cancel the dialog box close operation by setting 
        /// the <see cref="P:System.ComponentModel.CancelEventArgs.Cancel"/> properpty to true if the given credentials
        /// are incorrect.</remarks>
        public event CancelEventHandler Logon;

        /// <summary>
        /// Occurs when the user requests to cancel the dialog.
        /// </summary>
        public event CancelEventHandler Cancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogonDialog"/> class.
        /// </summary>
        /// <param name="compliance">A compliance object.</param>
        internal LogonDialog(ICompliance compliance)
        {
            // The inner dialog's events are forwarded through the handlers below. Callers
            // subscribe to this wrapper, not to LogonUserDialog.
            m_dialog = new LogonUserDialog();
            m_dialog.Compliance = compliance;
            m_dialog.Logon += new CancelEventHandler(Dialog_Logon);
            m_dialog.Cancel += new CancelEventHandler(Dialog_Cancel);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~LogonDialog()
        {
            Dispose(false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        /// <param name="disposing">If true, then this method was called by the <see cref="Dispose()"/> method; otherwise this 
        /// method was called by the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && m_dialog != null)
            {
                m_dialog.Dispose();
                // Disposing the inner dialog also releases the handlers subscribed to it in the
                // constructor.
                m_dialog = null;
            }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string User
        {
            get { return m_dialog.User; }
            set { m_dialog.User = value; }
        }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        public string Domain
        {
            get { return m_dialog.Domain; }
            set { m_dialog.Domain = value; }
        }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public SecureString Password
        {
            get { return m_dialog.Password; }
        }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the message to display in the logon dialog to provide information.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets the <see cref="IntPtr"/> handle of the dialog.
        /// </summary>
        public IntPtr Handle
        {
            // Reading Control.Handle creates the window handle if it does not exist yet.
            get { return m_dialog.Handle; }
        }

        /// <summary>
        /// Gets the ICompliance object the UI is getting information from
        /// </summary>
        public ICompliance Compliance
        {
            get { return m_dialog.Compliance; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog is in validation mode.
        /// </summary>
        /// <remarks>When it is in validation mode, the dialog box will show an error message if the user 
        /// attempted to connect to a Windows domain Result set other than the same domain as the local computer. A caller can call
        /// the <see cref="M:ILogonDialog.ShowDialog"/> method repeatedly to display error message (<see cref="P:ILogonDialog.Message"/>)
        /// by setting the <see cref="P:ILogonDialog.Domain"/>, <see cref="P:User"/> and <see cref="P:Password"/> properpties repeadtedly.
        /// The validation mode is useful if you have Active Directory authentication turned off in compliance but want 
        /// to force the user to logon to a domain.
        /// </remarks>
        public bool ValidationMode
        {
            get { return m_dialog.ValidationMode; }
            set { m_dialog.ValidationMode = value; }
        }

        /// <summary>
        /// Gets or sets the information provided by the user for logon.
        /// </summary>
        public string LogonXml
        {
            get
            {
                // Returns an XML string represents the settings entered by user.
                StringBuilder append = new StringBuilder();
                // A StringWriter reports UTF-16, so the XML declaration says encoding="utf-16".
                // The result has a LoginInfo root with DomainName, UserName and Password children.
                using (StringWriter sw = new StringWriter(append))
                {
                    using (XmlTextWriter writer = new XmlTextWriter(sw))
                    {
                        writer.Formatting = Formatting.Indented;
                        writer.WriteStartDocument();
                        writer.WriteStartElement("LoginInfo");
                        writer.WriteElementString("DomainName", m_dialog.Domain);
                        writer.WriteElementString("UserName", m_dialog.User);
                        writer.WriteElementString("Password", SecureStringToString(m_dialog.Password));
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }
                }
                return append.ToString();
            }
            // Assignments are ignored; setting this never changes User, Domain or Password.
            set
            {
                // Not used.
            }
        }

        /// <summary>
        /// Converts a secure string to a plain string.
        /// </summary>
        /// <param name="value">The secure string.</param>
        /// <returns>The plain string, or null if <paramref name="value"/> is null.</returns>
        internal static string SecureStringToString(SecureString value)
        {
            // Null comes back as null instead of throwing.
            if (value == null)
                return null;

            // Starts at IntPtr.Zero so the finally block has a defined value even if the
            // conversion throws before anything is allocated.
            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(unmanagedString);
            }
            finally
            {
                // Zeroes and frees the unmanaged copy even when PtrToStringUni throws.
                Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        /// <param name="parent">A parent window.</param>
        /// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values that represents the result 
        /// from the <see cref="M:System.Windows.Forms.Form.ShowDialog()"/> method of the dialog box.</returns>
        public DialogResult ShowDialog(IWin32Window parent)
        {
            return m_dialog.ShowDialog(parent);
        }

        /// <summary>
        /// Re-raises with this wrapper as sender but passes the same CancelEventArgs. A subscriber
        /// setting Cancel therefore affects the inner dialog. With no subscribers, e keeps whatever
        /// value the inner dialog gave it.
        /// </summary>
        private void Dialog_Logon(object sender, CancelEventArgs e)
        {
            if (Logon != null)
                Logon(this, e);
            // A handler that refuses the logon may set Message; it is shown while the dialog
            // stays open for another try.
            if (e.Cancel && !string.IsNullOrEmpty(Message))
                UIUtils.Utilities.ShowMessage(m_dialog, Message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Forwarded the same way as Dialog_Logon, sharing the same CancelEventArgs.
        /// </summary>
        private void Dialog_Cancel(object sender, CancelEventArgs e)
        {
            if (Cancel != null)
                Cancel(this, e);
        }
    }
}
