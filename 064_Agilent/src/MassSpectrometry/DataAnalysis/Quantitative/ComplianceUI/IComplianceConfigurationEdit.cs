using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>Edit the Compliance configuration.</summary>
  public interface IComplianceConfigurationEdit : IDisposable
  {
    /// <summary>
    /// Allows the UI to run with command line paramaters.
    /// </summary>
    /// <param name="args">The arguments.</param>
    void Run(string[] args);

    /// <summary>
    /// Gets the available roles.
    /// </summary>
    /// <returns>An array of available Compliance roles.</returns>
    string[] GetAvailableRoles();

    ///<summary>Gets a value indicating whether this instance can edit the roles.</summary>
    ///<value><c>true</c> if this instance can edit roles; otherwise, <c>false</c>.</value>
    bool CanEditRoles { get; }

    /// <summary>
    /// Preprocesses the name of the new role.
    /// </summary>
    /// <param name="roleName">Name of the role.</param>
    /// <returns>The new role name formatted correctly.</returns>
    string PreprocessNewRoleName(string roleName);

    /// <summary>
    /// Loads this instance.
    /// </summary>
    /// <returns>The ComplianceConfiguration.</returns>
    ComplianceConfiguration Load();

    /// <summary>
    /// Saves the specified config.
    /// </summary>
    /// <param name="config">The config.</param>
    void Save(ComplianceConfiguration config);

    /// <summary>
    /// Resets to default.
    /// </summary>
    /// <returns>The ComplianceConfiguration.</returns>
    ComplianceConfiguration ResetToDefault();

    ///<summary>Gets a value indicating whether [can configure always audit trail].</summary>
    ///<value><c>true</c> if [can configure always audit trail]; otherwise, <c>false</c>.</value>
    bool CanConfigureAlwaysAuditTrail { get; }

    ///<summary>Gets a value indicating whether [can configure logon required].</summary>
    ///<value><c>true</c> if [can configure logon required]; otherwise, <c>false</c>.</value>
    bool CanConfigureLogonRequired { get; }

    ///<summary>Gets a value indicating whether [can configure redirect].</summary>
    ///<value><c>true</c> if [can configure redirect]; otherwise, <c>false</c>.</value>
    bool CanConfigureRedirect { get; }
  }
}
