using System;
using System.Security;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  /// <summary>
  /// A dialog the provides the ability to electronically sign documents using a number of different
  /// methods.
  /// </summary>
  public interface IESignDialog : IDisposable
  {
    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="projectID">The project ID.</param>
    /// <param name="documentId">The document id.</param>
    /// <param name="documentVersion">The document version.</param>
    /// <param name="clientDevice">The client device.</param>
    /// <param name="isRevoke">if set to <c>true</c> then the dialog is in revoke mode.</param>
    /// <param name="parent">The parent window for the dialog.</param>
    void ShowDialog(int projectID, Guid documentId, string documentVersion, string clientDevice, bool isRevoke, IWin32Window parent);

    /// <summary>
    /// Invoked on a successful ESignature occurrence
    /// </summary>
    event EventHandler<ESignatureSuccessEventArgs> ESignatureSuccess;
  }
}
