using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>Allows the user to select a Quant method.</summary>
  public interface IMethodDialog : IDisposable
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

    /// <summary>
    /// can be used to disable the "Open as Checkedout" checkbox.
    /// </summary>
    bool DisableOpenAsCheckedout { get; set; }

    ///<summary>
    ///Gets or sets an array of IndividualFile extensions.  If set then the Password File functionality will be enabled and require a specificied password file for this extension.
    ///</summary>
    ///<value>The individual file extensions.</value>
    string[] IndividualFileExtensions { get; set; }

    ///<summary>Gets the path name.</summary>
    ///<value>The path name.</value>
    string PathName { get; }

    /// <summary>
    /// Gets or sets a value indicating whether [allow file revisions].
    /// </summary>
    /// <value><c>true</c> if [allow file revisions]; otherwise, <c>false</c>.</value>
    bool AllowFileRevisions { get; set; }

    ///<summary>
    /// Gets or sets a value indicating whether [should prompt if file exists].
    ///</summary>
    ///<value>
    ///<c>true</c> if [should prompt if file exists]; otherwise, <c>false</c>.</value>
    bool FileMustNotExist { get; set; }

    ///<summary>Gets a value indicating whether this instance is readonly.</summary>
    ///<value><c>true</c> if readonly; otherwise, <c>false</c>.</value>
    bool ReadOnly { get; }

    /// <summary>
    /// Gets the revision number.
    /// </summary>
    string RevisionNumber { get; }

    ///<summary>Occurs when save in a folder.</summary>
    event CancelEventHandler SaveAsFolder;

    ///<summary>Shows the dialog.</summary>
    ///<param name="parent">The parent window.</param>
    ///<returns>OK or Cancel</returns>
    DialogResult ShowDialog(IWin32Window parent);
  }
}
