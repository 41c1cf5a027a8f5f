using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  /// <summary>
  /// Provides data for the <see cref="IESignDialog.ESignatureSuccess"/> event.
  /// </summary>
  public class ESignatureSuccessEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets the <see cref="ISignature"/> object that is the result of a successfully signing documents.
    /// </summary>
    public ISignature Signature { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates whether the documents have been locked and no changes can be made.
    /// </summary>
    public bool IsLocked { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="IWin32Window"/> object that will own this <see cref="ESignatureSuccessEventArgs"/>.
    /// </summary>
    public IWin32Window Window { get; set; }
  }
}
