namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  using System;
  using System.Collections.Generic;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

  /// <summary>
  /// Provider interface for all sample context information.
  /// </summary>
  public interface ISampleContextProvider : IProvider
  {
    #region Properties

    /// <summary>
    /// Gets the content type.
    /// </summary>
    SampleContextTypeEnum ContentType { get; }

    /// <summary>
    /// Gets an enumeration of all instruments belonging to the sample context instance.
    /// </summary>
    IEnumerable<IInstrumentType> Instruments { get; }

    /// <summary>
    /// Gets the instance of the sample context container type.
    /// </summary>
    ISampleContextContainer SampleContext { get; }

    /// <summary>
    /// Gets an enumeration of all sample-related measurement information.
    /// </summary>
    IEnumerable<ISampleMeasDataContextType> MeasData { get; }

    /// <summary>
    /// Gets the packaging mode of the surrounding DAX document.
    /// </summary>
    PackagingModeEnum PackagingMode { get; }

    /// <summary>
    /// Gets a list of all sample setups.
    /// </summary>
    IEnumerable<ISampleSetupContextType> Setups { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Links an instrument to a sample context.
    /// </summary>
    /// <param name="instrumentId">Instrument ID.</param>
    /// <param name="acamlSection">Acaml section.</param>
    void LinkInstrumentToSampleContext(Guid instrumentId, AcamlSection acamlSection);

    /// <summary>
    /// Unlinks all instruments from a sample context.
    /// </summary>
    void UnlinkAllInstrumentsFromSampleContext();

    /// <summary>
    /// Unlinks an instrument from a sample context.
    /// </summary>
    /// <param name="instrumentId">Instrument ID.</param>
    void UnlinkInstrumentFromSampleContext(Guid instrumentId);

    #endregion
  }
}
