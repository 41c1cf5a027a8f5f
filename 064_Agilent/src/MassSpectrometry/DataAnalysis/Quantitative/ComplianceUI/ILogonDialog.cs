using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  /// <summary>
  /// The Compliance Logon dialog.
  /// </summary>
  public interface ILogonDialog : IDisposable
  {
    /// <summary>
    /// Gets the Compliance interface.
    /// </summary>
    /// <value>The compliance.</value>
    ICompliance Compliance { get; }

    /// <summary>
    /// Gets the window handle of the dialog.
    /// </summary>
    IntPtr Handle { get; }

    /// <summary>
    /// Gets or sets the user.
    /// </summary>
    /// <value>The user.</value>
    string User { get; set; }

    /// <summary>
    /// Gets or sets the domain.
    /// </summary>
    /// <value>The domain.</value>
    string Domain { get; set; }

    /// <summary>
    /// Gets or sets the Server.
    /// </summary>
    /// <value>The Server</value>
    string Server { get; set; }

    /// <summary>
    /// Gets the password.
    /// </summary>
    /// <value>The password.</value>
    SecureString Password { get; }

    /// <summary>
    /// Gets or sets a value indicating whether [validation mode].
    /// </summary>
    /// <value><c>true</c> if [validation mode]; otherwise, <c>false</c>.</value>
    bool ValidationMode { get; set; }

    /// <summary>
    /// Gets the logon XML.
    /// </summary>
    /// <value>The logon XML.</value>
    string LogonXml { get; }

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    /// <value>The message.</value>
    string Message { get; set; }

    /// <summary>
    /// Occurs when the user has chosen to Logon.
    /// </summary>
    event CancelEventHandler Logon;

    /// <summary>
    /// Occurs when the user has chosen to Cancel.
    /// </summary>
    event CancelEventHandler Cancel;

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="parent">The parent window.</param>
    /// <returns>DialogResult.</returns>
    DialogResult ShowDialog(IWin32Window parent);
  }
}
