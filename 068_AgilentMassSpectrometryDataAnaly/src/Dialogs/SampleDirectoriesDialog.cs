namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  /// <summary>
  /// Directories dialog for sample data folders: the folders chosen are those with the sample folder extension.
  /// </summary>
  public class SampleDirectoriesDialog : DirectoriesDialog
  {
    public SampleDirectoriesDialog()
    {
      Extension = UIUtils.FileUtilities.SampleFolderExtension;
    }
  }
}
