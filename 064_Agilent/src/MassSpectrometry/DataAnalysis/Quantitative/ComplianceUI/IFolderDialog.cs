using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>The Compliance Common Dialog for opening and saving files.</summary>
  public interface IFolderDialog : IDisposable
  {
    ///<summary>Gets or sets the title.</summary>
    ///<value>The title.</value>
    string Title { get; set; }

    ///<summary>Gets or sets the initial folder.</summary>
    ///<value>The initial folder.</value>
    string InitialFolder { get; set; }

    /// <summary>
    /// Gets or sets the root folder.
    /// </summary>
    string RootFolder { get; set; }

    ///<summary>Gets the path name.</summary>
    string PathName { get; }

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="parent">The parent window.</param>
    /// <returns>DialogResult.</returns>
    DialogResult ShowDialog(IWin32Window parent);
  }
}
