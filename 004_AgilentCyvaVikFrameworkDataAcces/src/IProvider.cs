namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  using System;

  /// <summary>
  /// Interface of all providers operating on parts of information within an analysis file.
  /// </summary>
  public interface IProvider
  {
    #region Properties

    /// <summary>
    /// Gets a unique ID of the document which is operated on.
    /// </summary>
    Guid DocId { get; }

    /// <summary>
    /// Gets or sets the name of the user currently opening the document.
    /// </summary>
    string CurrentUserName { get; set; }

    bool IsInProcessingTransaction { get; }

    #endregion
  }
}
