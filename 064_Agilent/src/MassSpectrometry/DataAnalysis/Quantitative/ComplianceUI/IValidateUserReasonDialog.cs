using System;
using System.Security;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>Provides user information about the save request and mexthods to specify
  ///the user name and the audit trail reason.</summary>
  public interface IValidateUserReasonDialog : IDisposable
  {
    ///<summary>Gets or sets the action string.</summary>
    ///<value>The action string.</value>
    string ActionString { get; set; }

    ///<summary>Gets or sets a value indicating whether [validate user enabled].</summary>
    ///<value><c>true</c> if [validate user enabled]; otherwise, <c>false</c>.</value>
    bool ValidateUserEnabled { get; set; }

    ///<summary>Gets or sets a value indicating whether [reason enabled].</summary>
    ///<value><c>true</c> if [reason enabled]; otherwise, <c>false</c>.</value>
    bool ReasonEnabled { get; set; }

    ///<summary>Gets or sets a value indicating whether [custom reason enabled].</summary>
    ///<value><c>true</c> if [custom reason enabled]; otherwise, <c>false</c>.</value>
    bool CustomReasonEnabled { get; set; }

    ///<summary>Gets or sets the predefined reasons.</summary>
    ///<value>The predefined reasons.</value>
    string[] PredefinedReasons { get; set; }

    ///<summary>Gets the reason.</summary>
    ///<value>The reason.</value>
    string Reason { get; }

    ///<summary>Shows the dialog.</summary>
    ///<param name="parent">The parent.</param>
    ///<returns>{true if this instance has a valid user, false if not, null if the user has cancelled the operation}.</returns>
    bool? ShowDialog(IWin32Window parent);
  }
}
