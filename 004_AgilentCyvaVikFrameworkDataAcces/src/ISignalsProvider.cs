namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  using System;
  using System.Collections.Generic;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
  using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

  #region Enums

  /// <summary>
  /// Signal filter masks.
  /// </summary>
  [Flags]
  public enum SignalTypeFilters
  {
    /// <summary>
    /// Flag values that can be combined with bitwise OR to select several signal kinds in one call.
    /// Chromatograms is the default filter of GetSignalsByType. None selects no kind at all. Each
    /// of the single kinds below occupies its own bit, so for example Chromatograms | Spectra gives
    /// 9 and selects both kinds at once.
    /// </summary>
    None = 0,
    /// <summary>
    /// Bit 0, value 1. This is the filter GetSignalsByType applies when the caller passes no
    /// argument.
    /// </summary>
    Chromatograms = 1,
    /// <summary>
    /// Bit 1, value 2. This bit is not part of InstrumentCurve, so testing a filter for this flag
    /// alone does not succeed when only InstrumentCurve is set.
    /// </summary>
    ExtractedChromatograms = 2,
    /// <summary>
    /// Bit 2, value 4. This bit is not part of InstrumentCurve, so a HasFlag test for
    /// ExtractedSpectra returns false for the InstrumentCurve value.
    /// </summary>
    ExtractedSpectra = 4,
    /// <summary>
    /// Bit 3, value 8. This bit is not part of InstrumentCurve, so a spectra test never matches on
    /// an instrument curve filter.
    /// </summary>
    Spectra = 8,
    /// <summary>
    /// Bit 4, value 16. This bit is not shared with any other flag, so
    /// InstrumentCurve &amp; ExtractedChromatograms is zero, and combining InstrumentCurve with
    /// either extracted flag yields a distinct value.
    /// </summary>
    InstrumentCurve = 16,
  }

  #endregion

  /// <summary>
  /// Provider interface for all signal-relevant information.
  /// </summary>
  public interface ISignalsProvider : IProvider
  {
    #region Properties

    /// <summary>
    /// Gets a parent injection container instance.
    /// </summary>
    IInjectionContainer ParentInjection { get; }

    /// <summary>
    /// Gets an enumeration of all peaks that were detected across all signals.
    /// Up to the upper layer to flatten and provide filtering.
    /// </summary>
    IEnumerable<IPeakType> Peaks { get; }

    /// <summary>
    /// Gets an enumeration of measurement data information of all defined signals.
    /// </summary>
    IEnumerable<ISignalType> SignalMeasData { get; }

    /// <summary>
    /// Gets an enumeration of signal-related analysis results (i.e. areas, heights, times).
    /// </summary>
    IEnumerable<IInjectionSignalResultType> SignalResults { get; }

    /// <summary>
    /// Gets an enumeration containing all defined signal definitions.
    /// </summary>
    IEnumerable<ISignalContainer> Signals { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a noise period to a signal.
    /// </summary>
    /// <param name="noisePeriod">Noise period defintion to add.</param>
    /// <param name="signal">Signal to which the noise period should be added.</param>
    void AddNoisePeriod(INoisePeriodType noisePeriod, ISignalContainer signal);

    /// <summary>
    /// Adds a set of noise periods to a signal.
    /// </summary>
    /// <param name="noisePeriods">Noise period definitions to add.</param>
    /// <param name="signal">Signal to which the noise periods should be added.</param>
    void AddNoisePeriods(IEnumerable<INoisePeriodType> noisePeriods, ISignalContainer signal);

    /// <summary>
    /// Adds a peak definition to a specific signal.
    /// </summary>
    /// <param name="peak">Peak definition to add.</param>
    /// <param name="signal">Signal to which the peaks are added.</param>
    void AddPeak(IPeakType peak, ISignalContainer signal);

    /// <summary>
    /// Adds a set of peak definitions to a specific signal.
    /// </summary>
    /// <param name="peaks">Set of peak definitions to add.</param>
    /// <param name="signal">Signal to which the peaks are added.</param>
    /// <param name="clearExistingPeaks">
    /// true if all existing peaks should be removed before adding new ones;
    /// false if existing ones should be appended.
    /// </param>
    void AddPeaks(IEnumerable<IPeakType> peaks, ISignalContainer signal, bool clearExistingPeaks = true);

    /// <summary>
    /// Adds a set of peak deletion defintions to a signal.
    /// </summary>
    /// <param name="peakDeletions">Peak deletion definitions to add.</param>
    /// <param name="signal">Signal to which the peak deletion should be added.</param>
    void AddPeakDeletions(IEnumerable<PeakDeletionType> peakDeletions, ISignalContainer signal);

    /// <summary>
    /// Clears all defined noise periods.
    /// </summary>
    /// <param name="signal">Signal for which to clear defined noise periods.</param>
    void ClearNoisePeriods(ISignalContainer signal);

    /// <summary>
    /// Clears all defined peaks.
    /// </summary>
    /// <param name="signal">Signal for which to clear defined peaks.</param>
    void ClearPeaks(ISignalContainer signal);

    /// <summary>
    /// Clears all peak deletions defined.
    /// </summary>
    /// <param name="signal">Signal for which to clear peak deletions.</param>
    void ClearPeakDeletions(ISignalContainer signal);

    /// <summary>
    /// Clears all signals.
    /// </summary>
    void ClearSignals();

    /// <summary>
    /// Gets raw chromatogram data (x = time, y = signal).
    /// </summary>
    /// <param name="storageProvider">Storage provider instance.</param>
    /// <param name="workAreaName">Raw data reader work area.</param>
    /// <param name="signalId">Unique ID of the signal.</param>
    /// <returns>Raw chromatogram data (x = Time, y = Signal).</returns>
    IChromData GetRawChromData(IStorageProvider storageProvider, string workAreaName, Guid signalId);

    /// <summary>
    /// Gets raw chromatogram data (x = time, y = signal).
    /// </summary>
    /// <param name="storageProvider">Storage provider instance.</param>
    /// <param name="workAreaName">Raw data reader work area.</param>
    /// <param name="signalName">Name of the signal.</param>
    /// <returns>Raw chromatogram data (x = Time, y = Signal).</returns>
    IChromData GetRawChromData(IStorageProvider storageProvider, string workAreaName, string signalName);

    /// <summary>
    /// Gets a signal container instance for a particular signal ID.
    /// </summary>
    /// <param name="signalId">Signal ID.</param>
    /// <returns>Signal container instance.</returns>
    ISignalContainer GetSignal(Guid signalId);

    /// <summary>
    /// Gets a signal container instance for a particular signal.
    /// </summary>
    /// <param name="signal">Signal instance.</param>
    /// <returns>Signal container instance.</returns>
    ISignalContainer GetSignal(ISignalType signal);

    /// <summary>
    /// Gets a list of signal IDs having a specific signal type (i.e. chromatogram, spectrum).
    /// </summary>
    /// <param name="typeFilters">Return signals of these types.</param>
    /// <returns>List of signal IDs belonging to the type.</returns>
    IEnumerable<Guid> GetSignalIdsByType(SignalTypeFilters typeFilters = SignalTypeFilters.Chromatograms);

    /// <summary>
    /// Gets a list of signals having a specific signal type.
    /// </summary>
    /// <param name="signalTypeFilters">Return signals of these types.</param>
    /// <returns>List of all signals belonging to the types.</returns>
    IEnumerable<ISignalContainer> GetSignalsByType(SignalTypeFilters signalTypeFilters = SignalTypeFilters.Chromatograms);

    /// <summary>
    /// Gets spectral data (x = time, y = signal).
    /// </summary>
    /// <param name="storageProvider">Storage provider instance.</param>
    /// <param name="workAreaName">Raw data reader work area.</param>
    /// <param name="signalId">Unique ID of the signal.</param>
    /// <returns>Spectral data object instance.</returns>
    ISpectraData GetSpectraData(IStorageProvider storageProvider, string workAreaName, Guid signalId);

    /// <summary>
    /// Gets spectral data (x = time, y = signal).
    /// </summary>
    /// <param name="storageProvider">Storage provider instance.</param>
    /// <param name="workAreaName">Raw data reader work area.</param>
    /// <param name="signalName">Name of the signal.</param>
    /// <returns>Spectral data object instance.</returns>
    ISpectraData GetSpectraData(IStorageProvider storageProvider, string workAreaName, string signalName);

    /// <summary>
    /// Links a signal to a peak.
    /// </summary>
    /// <param name="signal">Signal instance.</param>
    /// <param name="peak">Peak instance.</param>
    void LinkSignalToPeak(ISignalContainer signal, IPeakType peak);

    /// <summary>
    /// Unlinks all signals having a reference to a particular peak.
    /// </summary>
    /// <param name="peak">Peak instance.</param>
    void UnlinkAllSignalsFromPeak(IPeakType peak);

    /// <summary>
    /// Unlinks a signal from a peak.
    /// </summary>
    /// <param name="signal">Signal instance.</param>
    /// <param name="peak">Peak instance.</param>
    void UnlinkSignalFromPeak(ISignalContainer signal, IPeakType peak);

    /// <summary>
    /// Updates a peak.
    /// </summary>
    /// <param name="peak">Peak instance to update.</param>
    /// <param name="signal">Signal which contains this peak update.</param>
    void UpdatePeak(IPeakType peak, ISignalContainer signal);

    #endregion
  }
}
