using System;
using System.Security;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>The Compliance Common Dialog for opening and saving files.</summary>
  public interface IFileDialog : IDisposable
  {
    /// <summary>
    /// Gets the file dialog mode.
    /// </summary>
    FileDialogMode Mode { get; }

    /// <summary>
    /// Gets or sets a value indicating whether [multi select].
    /// </summary>
    /// <value><c>true</c> if [multi select]; otherwise, <c>false</c>.</value>
    bool MultiSelect { get; set; }

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    /// <value>The title.</value>
    string Title { get; set; }

    /// <summary>
    /// Gets or sets the initial folder.
    /// </summary>
    string InitialFolder { get; set; }

    /// <summary>
    /// Gets or sets the filters.
    /// </summary>
    string Filters { get; set; }

    /// <summary>
    /// Gets or sets the default extension.
    /// </summary>
    string DefaultExtension { get; set; }

    /// <summary>
    /// Gets or sets the default name of the file.
    /// </summary>
    string DefaultFileName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [file must exists].
    /// </summary>
    /// <value><c>true</c> if [file must exists]; otherwise, <c>false</c>.</value>
    bool FileMustExists { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [overwrite prompt].
    /// </summary>
    /// <value><c>true</c> if [overwrite prompt]; otherwise, <c>false</c>.</value>
    bool OverwritePrompt { get; set; }

    /// <summary>
    /// Gets the path name.
    /// </summary>
    string PathName { get; }

    /// <summary>
    /// Gets the path names.
    /// </summary>
    string[] PathNames { get; }

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="parent">The parent window.</param>
    /// <returns>DialogResult.</returns>
    DialogResult ShowDialog(IWin32Window parent);

    /// <summary>
    /// Gets or sets the root folder.
    /// </summary>
    string RootFolder { get; set; }
  }
}
