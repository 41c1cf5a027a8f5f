using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>Provides access to the Compliance UI.</summary>
  public interface IComplianceUI
  {
    /// <summary>
    /// Gets the Compliance interface.
    /// </summary>
    ICompliance Compliance { get; }

    /// <summary>
    /// Creates the file dialog.
    /// </summary>
    /// <param name="mode">The mode.</param>
    /// <returns>The modeless form.</returns>
    IFileDialog CreateFileDialog(FileDialogMode mode);

    /// <summary>
    /// Creates the logon dialog.
    /// </summary>
    /// <returns>The dialog.</returns>
    ILogonDialog CreateLogonDialog();

    /// <summary>
    /// Creates the batch dialog.
    /// </summary>
    /// <param name="mode">The file dialog mode.</param>
    /// <returns>The dialog.</returns>
    IBatchDialog CreateBatchDialog(FileDialogMode mode);

    /// <summary>
    /// Creates the method dialog.
    /// </summary>
    /// <param name="mode">The FileDialogMode.</param>
    /// <returns>The dialog.</returns>
    IMethodDialog CreateMethodDialog(FileDialogMode mode);

    ///<summary>Creates a folder dialog.</summary>
    ///<returns>The dialog.</returns>
    IFolderDialog CreateFolderDialog();

    ///<summary>Creates a sample file dialog.</summary>
    ///<returns>The dialog.</returns>
    ISampleFileDialog CreateSampleFileDialog();

    ///<summary>Creates the library dialog.</summary>
    ///<param name="mode">The dialog mode.</param>
    ///<returns>The dialog.</returns>
    ILibraryDialog CreateLibraryDialog(FileDialogMode mode);

    /// <summary>
    /// Creates the file and folder dialog.
    /// </summary>
    /// <returns>The file and folder dialog</returns>
    IFileAndFolderDialog CreateFileAndFolderDialog(FileDialogMode mode);

    /// <summary>
    /// Creates the compliance configuration edit dialog.
    /// </summary>
    /// <returns>The dialog.</returns>
    IComplianceConfigurationEdit CreateComplianceConfigurationEdit();

    /// <summary>
    /// Creates the unknowns file dialog.
    /// </summary>
    /// <param name="mode">The mode.</param>
    /// <returns>The dialog.</returns>
    IUnknownsFileDialog CreateUnknownsFileDialog(FileDialogMode mode);

    /// <summary>
    /// Creates the validate user and reason dialog
    /// </summary>
    /// <param name="target">The audit trail target.</param>
    /// <returns>The dialog.</returns>
    IValidateUserReasonDialog CreateValidateUserReasonDialog(AuditTrailTarget target);

    /// <summary>
    /// Creates a dialog.
    /// </summary>
    /// <typeparam name="T">The type of dialog to create</typeparam>
    /// <returns>The dialog.</returns>
    T CreateDialog<T>() where T : class;
  }
}
