using System;
using System.Security;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>A dialog box for opening and closing Quant libraries.</summary>
  public interface ILibraryDialog : IDisposable
  {
    ///<summary>Gets the file dialog mode.</summary>
    ///<value>The file dialog mode.</value>
    FileDialogMode Mode { get; }

    ///<summary>Gets or sets the title.</summary>
    ///<value>The title.</value>
    string Title { get; set; }

    ///<summary>Gets or sets the initial folder.</summary>
    ///<value>The initial folder.</value>
    string InitialFolder { get; set; }

    ///<summary>Allows the dialog to select Reference Libraries.</summary>
    void AllowReferenceLibrary();

    /// <summary>
    /// Gets or sets an extra filter to be added to the Open Dialog Filter
    /// </summary>
    string ExtraFileFilter { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [allow NIST library]s.
    /// </summary>
    /// <value><c>true</c> if [allow NIST libraries]; otherwise, <c>false</c>.</value>
    bool AllowNistLibraries { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [allow file revisions].
    /// </summary>
    /// <value><c>true</c> if [allow file revisions]; otherwise, <c>false</c>.</value>
    bool AllowFileRevisions { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [allow checkout]
    /// </summary>
    bool AllowCheckout { get; set; }

    /// <summary>
    /// Gets the revision number.
    /// </summary>
    string RevisionNumber { get; }

    ///<summary>Gets the path name.</summary>
    ///<value>The path name.</value>
    string PathName { get; }

    ///<summary>Gets a value indicating whether this instance readonly.</summary>
    ///<value><c>true</c> if this instance is readonly; otherwise, <c>false</c>.</value>
    bool Readonly { get; }

    /// <summary>
    /// Gets or sets the root folder.
    /// </summary>
    string RootFolder { get; set; }

    ///<summary>Shows the dialog.</summary>
    ///<param name="parent">The parent window.</param>
    ///<returns>OK or Cancel</returns>
    DialogResult ShowDialog(IWin32Window parent);
  }
}
