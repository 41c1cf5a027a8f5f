namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  using System.Collections.Generic;

  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;

  /// <summary>
  /// This is a class to pop up a file chooser dialog
  /// </summary>
  public class MethodFileDialog : ShellFileDialogBase
  {
    /// <summary>
    /// Constructor for the file dialog.
    /// </summary>
    /// <param name="saveAs">Used for save as.</param>
    /// <param name="individualFileExtension">Specific file extension to be saved or opened</param>
    public MethodFileDialog(bool saveAs, string individualFileExtension)
      : this(saveAs, new string[] { individualFileExtension })
    {
    }

    /// <summary>
    /// Constructor for the file dialog.
    /// </summary>
    /// <param name="saveAs">Dialog should display "save" instead of open."</param>
    /// <param name="individualFileExtensions">
    /// List of file extensions to provide as filters for "Individual Files".
    /// </param>
    public MethodFileDialog(bool saveAs, string[] individualFileExtensions) :
      base(saveAs ? ShellFileDialogType.SaveAs : ShellFileDialogType.Open)
    {
      // Save mode lists each type as its own filter so the user picks exactly one format to write;
      // open mode below merges them into one filter.
      if (saveAs)
      {
        this.AddFilter(
            Resources.FileType_Methods,
            new ShellFileDialogFilter[] { new ShellFileDialogFilter(new string[] { "." + FileUtilities.MethodFolderExtension }, true) }
            );

        // A null array gives only the method folder filter; an empty array behaves the same.
        if (individualFileExtensions != null)
        {
          foreach (string extension in individualFileExtensions)
          {
            // Every extension gets the same label, so several extensions show several entries with
            // identical text.
            this.AddFilter(
                Resources.FileType_MethodFiles,
                new ShellFileDialogFilter[] { new ShellFileDialogFilter(new string[] { "." + extension }, false) }
                );
          }
        }
        // Without this return, save mode would also add the combined open filter.
        return;
      }

      List<ShellFileDialogFilter> tempFilter = new List<ShellFileDialogFilter>();
      // The folder entry goes first; the true flag marks it apart from the file entries, which
      // pass false.
      tempFilter.Add(new ShellFileDialogFilter(new string[] { "." + FileUtilities.MethodFolderExtension }, true));

      if (individualFileExtensions != null)
      {
        foreach (string extension in individualFileExtensions)
        {
          tempFilter.Add(new ShellFileDialogFilter(new string[] { "." + extension }, false));
        }
      }

      // One filter holding the folder and all file extensions lets a single choice show every kind
      // of method.
      this.AddFilter(
          Resources.FileType_Methods,
          tempFilter.ToArray()
          );
    }
  }
}
