using System;
using System.Windows.Forms;

namespace Agilent
{
  namespace MassSpectrometry
  {
    namespace DataAnalysis
    {
      namespace Quantitative
      {
        namespace ComplianceUI
        {
          /// <summary>
          /// The interface for the Compliance file and folder dialog
          /// This dialog will be used to ignore file/folder extensions by dynamically removing them from the 
          /// "Files of type" combo box.  If a user selects a folder and this dialog has been set to disable that folder
          /// then the user will be thrown back to the dialog/ OK will not be accepted.
          /// </summary>
          public interface IFileAndFolderDialog : IDisposable
          {
            /// <summary>
            /// Gets the file dialog mode.
            /// </summary>
            FileDialogMode Mode { get; }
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
            /// Gets the path name.
            /// </summary>
            string PathName { get; }
            /// <summary>
            /// Gets or sets the file and folder filter type.
            /// </summary>
            FileAndFolderFilter[] Filters { get; set; }
            /// <summary>
            /// Shows the dialog.
            /// </summary>
            /// <param name="parent">The parent window.</param>
            /// <returns>DialogResult.</returns>
            DialogResult ShowDialog(IWin32Window parent);
          }
        }
      }
    }
  }
}
