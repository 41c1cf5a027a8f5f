namespace Agilent.MassSpectrometry.MSDChem
{
  /// <summary>
  /// record type contained in the DATA.MS file of a D or Rslt.D folder
  /// </summary>
  public enum SpectralRecordType
  {
    /// <summary>
    /// boxier top of centroided data normal
    /// </summary>
    NormalScanSpectrum = 1,    // Incremental

    /// <summary>
    /// profile data
    /// </summary>
    ProfileScanSpectrum,    // Profile

    /// <summary>
    /// relatively smoother data of SIM scans
    /// </summary>
    SIMspectrum,            // SIM

    /// <summary>
    /// Implicitly 4, following SIMspectrum = 3; reordering the members would change the stored
    /// values.
    /// </summary>
    TotalIon,

    /// <summary>
    /// full FWHM profile properties in centroided data, default view would be through jit method settings
    /// </summary>
    Capture,

    /// <summary>
    /// Implicitly 6, following Capture = 5.
    /// </summary>
    Rawscan,
    SimRamp,
    /// <summary>
    /// overlaid plot of Normal Scan overlaid on smoother SIM traces
    /// </summary>
    SIMPlusScan_Scan = (257),
    /// <summary>
    /// smoother SIM traces, need all together for GetMassSpectrum() to work
    /// </summary>
    SIMPlusScan_SIM = (515),
    // Record kinds the MSDChem-to-data-system translator (056) names; the first two are the scan and
    // profile records above, the others are kinds this file version does not store.
    PeakSpectrum = NormalScanSpectrum,
    ProfileSpectrum = ProfileScanSpectrum,
    ProfileSpectrum_PeakCalculated = 1001,
    PeakSpectrum_ProfileCalculated = 1002,
    MergedPeakSpectrum = 1003,
    MergedProfileSpectrum = 1004,
    MergedPeakSpectrumForPositiveSIM = 1005,
    MergedPeakSpectrumForNegativeSIM = 1006,
    NonSpectralData = 1007,
  }

  public interface IChemStationDataFile
  {
    string InstrumentName {get;}
  }
}

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
  /// <summary>
  /// Zero is the default for an unset role, so new compounds start as semi-quant.
  /// </summary>
  public enum QuantDatabaseCompoundRoles
  {
    /// <summary>
    /// flag used in quant results to point to compound not in database
    /// </summary>
    QUANT_ROLE_TARGET_COMPOUND = -1,

    /// <summary>
    /// internal standard compound
    /// </summary>
    QUANT_ROLE_ISTD = 1,

    /// <summary>
    /// need 0 to make default initialization of compounds into semi-quant
    /// </summary>
    QUANT_ROLE_SEMIQUANT = 0,

    // Names the data-analysis module uses: by database role and by the edit dialog's choices
    // (unknown with ISTD, semi-quant, ISTD calibration).
    QDB_ROLE_NONISTD = QUANT_ROLE_TARGET_COMPOUND, QDB_ROLE_SEMIQUANT = QUANT_ROLE_SEMIQUANT, QDB_ROLE_ISTD = QUANT_ROLE_ISTD,
    NONE = QUANT_ROLE_TARGET_COMPOUND, IST = QUANT_ROLE_SEMIQUANT, ISTD_CALIB = QUANT_ROLE_ISTD,
  }
}
