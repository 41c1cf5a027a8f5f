using System;
using System.Security;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>The Compliance Common Dialog for opening sample data files.</summary>
  public interface ISampleFileDialog : IDisposable
  {
    /// <summary>
    /// Gets or sets a value indicating whether [multi select].
    /// </summary>
    /// <value><c>true</c> if [multi select]; otherwise, <c>false</c>.</value>
    bool MultiSelect { get; set; }

    ///<summary>Gets or sets the title.</summary>
    ///<value>The title.</value>
    string Title { get; set; }

    /// <summary>
    /// Gets or sets the initial folder.
    /// </summary>
    string InitialFolder { get; set; }

    /// <summary>
    /// Gets the path name.
    /// </summary>
    string PathName { get; }

    /// <summary>
    /// Gets the path names.
    /// </summary>
    string[] PathNames { get; }

    ///<summary>Shows the dialog.</summary>
    ///<param name="parent">The parent window.</param>
    ///<returns>OK or Cancel</returns>
    DialogResult ShowDialog(IWin32Window parent);
  }
}
