using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>A dialog box for creating and selecting Quant batches.</summary>
  public interface IBatchDialog : IDisposable
  {
    ///<summary>Gets the file dialog mode.</summary>
    ///<value>The file dialog mode.</value>
    FileDialogMode FileDialogMode { get; }

    ///<summary>Gets or sets the title.</summary>
    ///<value>The title.</value>
    string Title { get; set; }

    ///<summary>Gets or sets the initial folder.</summary>
    ///<value>The initial folder.</value>
    string InitialFolder { get; set; }

    ///<summary>Gets the batch folder.</summary>
    ///<value>The batch folder.</value>
    string BatchFolder { get; }

    ///<summary>Gets the batch file.</summary>
    ///<value>The batch file.</value>
    string BatchFile { get; }

    /// <summary>
    /// Gets or sets a flag to indicate whether a revision number should be appended to the selected file.
    /// </summary>
    bool AllowFileRevisions { get; set; }

    /// <summary>
    /// Gets or sets a flag to indicate whether Check out is allowed
    /// </summary>
    bool AllowCheckout { get; set; }

    /// <summary>
    /// Gets the revision number.
    /// </summary>
    string RevisionNumber { get; }

    ///<summary>Gets or sets a value indicating whether [audit trail].</summary>
    ///<value><c>true</c> if [audit trail]; otherwise, <c>false</c>.</value>
    bool AuditTrail { get; set; }

    ///<summary>Gets a value indicating whether this instance is readonly.</summary>
    ///<value><c>true</c> if readonly; otherwise, <c>false</c>.</value>
    bool ReadOnly { get; }

    ///<summary>Shows the dialog.</summary>
    ///<param name="parent">The parent window.</param>
    ///<returns>OK or Cancel</returns>
    DialogResult ShowDialog(IWin32Window parent);
  }
}
