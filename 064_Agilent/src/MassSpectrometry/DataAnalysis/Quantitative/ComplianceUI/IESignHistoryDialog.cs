using System;
using System.Security;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  /// <summary>
  /// A dialog the provides the ESignature History that was taken for the specified document.
  /// </summary>
  public interface IESignHistoryDialog : IDisposable
  {
    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="documentId">The document unique identifier.</param>
    /// <param name="parent">The parent.</param>
    void ShowDialog(Guid documentId, IWin32Window parent);
  }
}
