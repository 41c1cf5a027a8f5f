using Agilent.MassSpectrometry.DataAnalysis;
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Interface for accessing the mass spectrometry data
    /// </summary>
    public interface IMSDataAccess
    {
        #region Properties

        /// <summary>
        /// Sample data path
        /// </summary>
        string SampleDataPath { get; }

        /// <summary>
        /// File Information
        /// </summary>
        IBDAFileInformation FileInformation { get; }

        /// <summary>
        /// whether data access is open
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// whether it is open with indexed data access
        /// </summary>
        bool IsIndexedData { get; }

        /// <summary>
        /// whether the data is mass corrected accurate mass data
        /// </summary>
        bool IsAccurateMass { get; }

        /// <summary>
        /// the time when this data access was last accessed
        /// </summary>
        DateTime LastAccessTime { get; }
        /// <summary>
        /// chromatography type
        /// </summary>
        ChromatographyType ChromatographyType { get; }

        /// <summary>
        /// core data access for this data
        /// </summary>
        IDataAccess CoreDataAccess { get; }

        #endregion

        #region CloseSampleData

        /// <summary>
        /// Close all references to data files
        /// </summary>
        void CloseSampleData();

        #endregion

        #region GetTIC

        /// <summary>
        /// Extract total ion chromatogram (TIC) for a compound
        /// </summary>
        /// <returns>chromatogram</returns>
        IChromatogram GetCompoundTIC(ITargetCompoundRow compoundRow);

        /// <summary>
        /// Extract total ion chromatogram (TIC) for all scans and all available ion polarities
        /// </summary>
        /// <returns>chromatogram</returns>
        IChromatogram GetTIC();

        /// <summary>
        /// Extract total ion chromatogram (TIC) for all scans and all available ion polarities
        /// </summary>
        /// <returns>chromatogram</returns>
        IChromatogram GetTIC(double rtMin, double rtMax);

        /// <summary>
        /// Extract total ion chromatogram (TIC) for all scans and all available ion polarities
        /// </summary>
        /// <returns>chromatogram</returns>
        IChromatogram GetTIC(MSLevel msLevel, MSScanType scanType, double? rtMin, double? rtMax);

        /// <summary>
        /// get total scan signal chromatogram
        /// </summary>
        IChromatogram GetTotalSignalChromatogram(double rtMin, double rtMax, Signal signal);

        /// <summary>
        /// get total scan signal chromatogram at MS Level
        /// </summary>
        IChromatogram GetTotalSignalChromatogram(MSLevel msLevel, MSScanType scanType, double rtMin, double rtMax, Signal signal);

        /// <summary>
        /// Get available signals for this data
        /// </summary>
        Signal[] GetAcquiredSignals();

        #endregion

        #region DynamicBackgroundSubtract

        /// <summary>
        /// Generate a background-subtracted chromatogram and replace the chromatogram in
        /// the current DataAccess object with this.
        /// </summary>
        void DynamicBackgroundSubtract();

        #endregion

        #region GetSpectrum

        /// <summary>
        /// Extract all masses between rtStart and rtEnd
        /// </summary>
        /// <returns>spectrum</returns>
        ISpectrum GetSpectrum(double rtStart, double rtEnd);

        #endregion

        #region GetTimeSegmentRanges

        /// <summary>
        /// get time segment ranges
        /// </summary>
        /// <returns>array of ranges</returns>
        RangeCollection GetTimeSegmentRanges();

        #endregion

        #region GetChromatographicRange

        IRange GetChromatographicRange();

        #endregion

        #region GetCompoundChromatogram

        /// <summary>
        /// Extracts the chromatogram for the target compound with this id, using the compound's own
        /// extraction settings.
        /// </summary>
        IChromatogram GetCompoundChromatogram(short compoundId);

        /// <summary>
        /// Same as the id-only overload, but limited to retention times from rtStart to rtEnd.
        /// </summary>
        IChromatogram GetCompoundChromatogram(short compoundId, double rtStart, double rtEnd);

        /// <summary>
        /// Takes the compound row itself rather than looking it up by id.
        /// </summary>
        IChromatogram GetCompoundChromatogram(ITargetCompoundRow compoundRow);

        /// <summary>
        /// needTitle controls whether a title is built for the returned chromatogram.
        /// </summary>
        IChromatogram GetCompoundChromatogram(ITargetCompoundRow compoundRow, bool needTitle);

        /// <summary>
        /// Combines an explicit retention time window with the title option.
        /// </summary>
        IChromatogram GetCompoundChromatogram(ITargetCompoundRow compoundRow, double rtStart, double rtEnd, bool needTitle);

        #endregion

        #region GetQualifierChromatogram

        /// <summary>
        /// A qualifier is identified by the pair of compound id and qualifier id, so both must
        /// match an existing row.
        /// </summary>
        IChromatogram GetQualifierChromatogram(short compoundId, short qualifierId);

        /// <summary>
        /// Same as the id-pair overload, but limited to retention times from rtStart to rtEnd.
        /// </summary>
        IChromatogram GetQualifierChromatogram(short compoundId, short qualifierId, double rtStart, double rtEnd);

        IChromatogram GetQualifierChromatogram(ITargetQualifierRow qualifierRow);

        IChromatogram GetQualifierChromatogram(ITargetQualifierRow qualifierRow, bool needTitle);

        /// <summary>
        /// Takes the qualifier row directly, with an explicit retention time window and the title
        /// option.
        /// </summary>
        IChromatogram GetQualifierChromatogram(ITargetQualifierRow qualifierRow, double rtStart, double rtEnd, bool needTitle);

        #endregion

        #region GetAreaCorrectionChromatogram

        /// <summary>
        /// Extracts the chromatogram that the compound's area correction settings describe, not its
        /// quantifier signal.
        /// </summary>
        IChromatogram GetAreaCorrectionChromatogram(ITargetCompoundRow compoundRow);

        #endregion

        #region GetCompoundSpectrum

        ISpectrum GetCompoundSpectrum(short compoundId, bool needTitle);

        ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, bool needTitle);

        /// <summary>
        /// selectedPeak gives the peak whose spectrum is extracted, instead of the one the compound
        /// settings pick.
        /// </summary>
        ISpectrum GetCompoundSpectrum(short compoundId, IChromPeak selectedPeak, bool needTitle);

        ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, IChromPeak selectedPeak, bool needTitle);

        /// <summary>
        /// Saturation tracking ranges and extraction ranges are passed as separate lists of m/z
        /// ranges, and the spectrum covers startRT to endRT.
        /// </summary>
        ISpectrum GetCompoundSpectrum(short compoundId,
            System.Collections.Generic.List<DoubleRange> saturationTrackingMzRanges,
            System.Collections.Generic.List<DoubleRange> extractionMzRanges,
            double startRT,
            double endRT);

        /// <summary>
        /// useSpectrumExtractionOverride decides whether the compound's spectrum extraction
        /// override is applied.
        /// </summary>
        ISpectrum GetCompoundSpectrum(short compoundId,
            System.Collections.Generic.List<DoubleRange> saturationTrackingMzRanges,
            System.Collections.Generic.List<DoubleRange> extractionMzRanges,
            double startRT,
            double endRT,
            bool useSpectrumExtractionOverride);

        ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow,
            System.Collections.Generic.List<DoubleRange> saturationTrackingMzRanges,
            System.Collections.Generic.List<DoubleRange> extractionMzRanges,
            double startRT,
            double endRT);

        ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow,
            System.Collections.Generic.List<DoubleRange> saturationTrackingMzRanges,
            System.Collections.Generic.List<DoubleRange> extractionMzRanges,
            double startRT,
            double endRT,
            bool needTitle);

        /// <summary>
        /// Passes an explicit override object instead of a flag, so the caller sets which override
        /// is applied.
        /// </summary>
        ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow,
            System.Collections.Generic.List<DoubleRange> saturationTrackingMzRanges,
            System.Collections.Generic.List<DoubleRange> extractionMzRanges,
            double startRT,
            double endRT,
            bool needTitle,
            SpectrumExtractionOverride spectrumExtractionOverride);

        #endregion

        #region GetQualifierSpectrum

        ISpectrum GetQualifierSpectrum(short compoundId, short qualifierId);

        ISpectrum GetQualifierSpectrum(ITargetQualifierRow qualifierRow);

        #endregion

        #region GetCompoundAndQualifierSpectrum

        /// <summary>
        /// Returns the compound spectrum together with its qualifier spectra as one array.
        /// </summary>
        ISpectrum[] GetCompoundAndQualifierSpectrum(short compoundId, bool needTitle);

        ISpectrum[] GetCompoundAndQualifierSpectrum(ITargetCompoundRow compoundRow, bool needTitle);

        #endregion

        #region GetChromatogram

        /// <summary>
        /// Builds extraction settings from a precursor ion, its product ions and a polarity for an
        /// ad hoc chromatogram; compoundRow adds compound context.
        /// </summary>
        IChromatogram GetChromatogram(double rtStart, double rtEnd, double precursorIon, double[] productIons, IonPolarity ionPolarity, ITargetCompoundRow compoundRow);

        /// <summary>
        /// Same as the overload above, but the scan mode is stated explicitly.
        /// </summary>
        IChromatogram GetChromatogram(double rtStart, double rtEnd, double precursorIon, double[] productIons, MSScanType scanMode, IonPolarity ionPolarity, ITargetCompoundRow compoundRow);

        /// <summary>
        /// Extracts straight from a ready parameter set, such as one built by IParamSetBuilder.
        /// </summary>
        IChromatogram GetChromatogram(IPSetExtractChrom paramSet);

        #endregion

        #region GetSpectrum

        /// <summary>
        /// Extracts a spectrum straight from a ready parameter set.
        /// </summary>
        ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet);

        #endregion
    }
}
