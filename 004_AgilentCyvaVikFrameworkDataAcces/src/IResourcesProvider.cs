namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  using System;
  using System.Collections.Generic;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

  /// <summary>
  /// Provider interface for information related to resources.
  /// </summary>
  public interface IResourcesProvider : IProvider
  {
    #region Properties

    /// <summary>
    /// Gets an enumeration of all calibration curves.
    /// </summary>
    IEnumerable<ICalibrationCurveType> CalibrationCurves { get; }

    /// <summary>
    /// Gets a list of all defined instruments.
    /// </summary>
    IEnumerable<IInstrumentType> Instruments { get; }

    /// <summary>
    /// Gets the resources instance.
    /// </summary>
    IResourcesType Resources { get; }

    /// <summary>
    /// Gets all defined separation media.
    /// </summary>
    IEnumerable<ISeparationMediumType> SeparationMedia { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a new calibration curve to the resources.
    /// </summary>
    /// <param name="calibrationCurve">Calibration curve instance to add.</param>
    void AddCalibrationCurve(ICalibrationCurveType calibrationCurve);

    /// <summary>
    /// Adds a new instrument to the resources.
    /// </summary>
    /// <param name="instrument">Instrument instance to add.</param>
    void AddInstrument(IInstrumentType instrument);

    /// <summary>
    /// Adds a separation medium to the resources.
    /// </summary>
    /// <param name="separationMedium">Separation medium to add.</param>
    void AddSeparationMedium(ISeparationMediumType separationMedium);

    /// <summary>
    /// Returns the calibration curve instance from the resources with a particular ID.
    /// </summary>
    /// <param name="calibrationCurveId">Calibration curve ID.</param>
    /// <returns>Calibration curve instance or a default object having its ID set.</returns>
    ICalibrationCurveType GetCalibrationCurve(Guid calibrationCurveId);

    /// <summary>
    /// Returns the separation medium instance from the resources with a particular ID.
    /// </summary>
    /// <param name="separationMediumId">Separation medium ID.</param>
    /// <returns>Separation medium instance or a default object having its ID set.</returns>
    ISeparationMediumType GetSeparationMedium(Guid separationMediumId);

    /// <summary>
    /// Removes a calibration curve instance from the resources.
    /// </summary>
    /// <param name="calibrationCurve">Calibration curve instance to remove.</param>
    void RemoveCalibrationCurve(ICalibrationCurveType calibrationCurve);

    /// <summary>
    /// Removes an instrument from the resources idendified by its ID.
    /// </summary>
    /// <param name="instrument">Instrument instance to remove.</param>
    void RemoveInstrument(IInstrumentType instrument);

    /// <summary>
    /// Removes a separation medium instance from the resources.
    /// </summary>
    /// <param name="separationMedium">Separation medium instance to remove.</param>
    void RemoveSeparationMedium(ISeparationMediumType separationMedium);

    /// <summary>
    /// Removes all unused calibration curve instances from the resources and
    /// returns an enumeration of all removed curve IDs.
    /// </summary>
    /// <returns>Removed calibration curve IDs.</returns>
    IEnumerable<Guid> RemoveUnusedCalibrationCurves();

    /// <summary>
    /// Removes all unused instrument instances from the resources and
    /// returns an enumeration of all removed instrument IDs.
    /// </summary>
    /// <returns>Removed instrument IDs.</returns>
    IEnumerable<Guid> RemoveUnusedInstruments();

    /// <summary>
    /// Removes all unused separation media instances from the resources and
    /// returns an enumeration of all removed media IDs.
    /// </summary>
    /// <returns>Removed media IDs.</returns>
    IEnumerable<Guid> RemoveUnusedSeparationMedia();

    /// <summary>
    /// Updates a calibration curve in the resources.
    /// </summary>
    /// <param name="calibrationCurve">Calibration curve instance carryign new values.</param>
    void UpdateCalibrationCurve(ICalibrationCurveType calibrationCurve);

    #endregion
  }
}
