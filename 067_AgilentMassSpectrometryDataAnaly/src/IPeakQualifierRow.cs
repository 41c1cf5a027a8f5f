/*
 * Typed view of one qualifier peak measurement, reachable from two parents: its target qualifier
 * row and its peak row. Almost every column is optional, so each comes with a getter and setter,
 * an Is...Null test and a Set...Null call. Callers should test before reading, because typed rows
 * such as BatchRow throw StrongTypingException on a null column. Several values (baseline ends,
 * integration times, retention time, response ratio) exist twice, as current and ...Original, each
 * with its own null state. Quality and outlier results are held as strings beside the numeric
 * scores they relate to.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>Peak qualifier row interface, implemented by QuantitationDataSet and OptimizedQuantDataSet.</summary>
    public interface IPeakQualifierRow
    {
        /// <summary>
        /// Five short IDs give the row's batch, sample, compound, peak and qualifier; being short,
        /// each is limited to -32768 through 32767.
        /// </summary>
        short BatchID { get; set; }
        short SampleID { get; set; }
        short CompoundID { get; set; }
        short PeakID { get; set; }
        short QualifierID { get; set; }
        double Area { get; set; }
        bool IsAreaNull();
        void SetAreaNull();
        double BaselineEnd { get; set; }
        bool IsBaselineEndNull();
        void SetBaselineEndNull();
        /// <summary>
        /// The ...Original value has its own null flag, so clearing it with
        /// SetBaselineEndOriginalNull leaves BaselineEnd untouched, and either can be null while
        /// the other holds a number.
        /// </summary>
        double BaselineEndOriginal { get; set; }
        bool IsBaselineEndOriginalNull();
        void SetBaselineEndOriginalNull();
        double BaselineStandardDeviation { get; set; }
        bool IsBaselineStandardDeviationNull();
        void SetBaselineStandardDeviationNull();
        double BaselineStart { get; set; }
        bool IsBaselineStartNull();
        void SetBaselineStartNull();
        double BaselineStartOriginal { get; set; }
        bool IsBaselineStartOriginalNull();
        void SetBaselineStartOriginalNull();
        double CoelutionScore { get; set; }
        bool IsCoelutionScoreNull();
        void SetCoelutionScoreNull();
        double FullWidthHalfMaximum { get; set; }
        bool IsFullWidthHalfMaximumNull();
        void SetFullWidthHalfMaximumNull();
        double Height { get; set; }
        bool IsHeightNull();
        void SetHeightNull();
        double IntegrationEndTime { get; set; }
        bool IsIntegrationEndTimeNull();
        void SetIntegrationEndTimeNull();
        double IntegrationEndTimeOriginal { get; set; }
        bool IsIntegrationEndTimeOriginalNull();
        void SetIntegrationEndTimeOriginalNull();
        /// <summary>
        /// The quality metric and its flags are strings, not numbers, so any parsing into values
        /// happens outside this interface.
        /// </summary>
        string IntegrationMetricQualityFlags { get; set; }
        bool IsIntegrationMetricQualityFlagsNull();
        void SetIntegrationMetricQualityFlagsNull();
        string IntegrationQualityMetric { get; set; }
        bool IsIntegrationQualityMetricNull();
        void SetIntegrationQualityMetricNull();
        double IntegrationStartTime { get; set; }
        bool IsIntegrationStartTimeNull();
        void SetIntegrationStartTimeNull();
        double IntegrationStartTimeOriginal { get; set; }
        bool IsIntegrationStartTimeOriginalNull();
        void SetIntegrationStartTimeOriginalNull();
        /// <summary>
        /// A nullable bool has three states: true, false, and null after SetManuallyIntegratedNull.
        /// IsManuallyIntegratedNull must be checked to tell null apart from false.
        /// </summary>
        bool ManuallyIntegrated { get; set; }
        bool IsManuallyIntegratedNull();
        void SetManuallyIntegratedNull();
        double MassAccuracy { get; set; }
        bool IsMassAccuracyNull();
        void SetMassAccuracyNull();
        double MZ { get; set; }
        bool IsMZNull();
        void SetMZNull();
        double Noise { get; set; }
        bool IsNoiseNull();
        void SetNoiseNull();
        string NoiseRegions { get; set; }
        bool IsNoiseRegionsNull();
        void SetNoiseRegionsNull();
        /// <summary>
        /// Outlier results are strings paired with numeric columns of the same stem, e.g.
        /// OutlierQualifierCoelutionScore beside CoelutionScore. Each has its own null state, so a
        /// score can exist without an outlier entry.
        /// </summary>
        string OutlierQualifierCoelutionScore { get; set; }
        bool IsOutlierQualifierCoelutionScoreNull();
        void SetOutlierQualifierCoelutionScoreNull();
        string OutlierQualifierFullWidthHalfMaximum { get; set; }
        bool IsOutlierQualifierFullWidthHalfMaximumNull();
        void SetOutlierQualifierFullWidthHalfMaximumNull();
        string OutlierQualifierIntegrationQualityMetric { get; set; }
        bool IsOutlierQualifierIntegrationQualityMetricNull();
        void SetOutlierQualifierIntegrationQualityMetricNull();
        string OutlierQualifierMassAccuracy { get; set; }
        bool IsOutlierQualifierMassAccuracyNull();
        void SetOutlierQualifierMassAccuracyNull();
        string OutlierQualifierOutOfLimits { get; set; }
        bool IsOutlierQualifierOutOfLimitsNull();
        void SetOutlierQualifierOutOfLimitsNull();
        string OutlierQualifierResolutionFront { get; set; }
        bool IsOutlierQualifierResolutionFrontNull();
        void SetOutlierQualifierResolutionFrontNull();
        string OutlierQualifierResolutionRear { get; set; }
        bool IsOutlierQualifierResolutionRearNull();
        void SetOutlierQualifierResolutionRearNull();
        string OutlierQualifierSignalToNoiseRatio { get; set; }
        bool IsOutlierQualifierSignalToNoiseRatioNull();
        void SetOutlierQualifierSignalToNoiseRatioNull();
        string OutlierQualifierSymmetry { get; set; }
        bool IsOutlierQualifierSymmetryNull();
        void SetOutlierQualifierSymmetryNull();
        string OutlierSaturationRecovery { get; set; }
        bool IsOutlierSaturationRecoveryNull();
        void SetOutlierSaturationRecoveryNull();
        double QualifierResponseRatio { get; set; }
        bool IsQualifierResponseRatioNull();
        void SetQualifierResponseRatioNull();
        double QualifierResponseRatioOriginal { get; set; }
        bool IsQualifierResponseRatioOriginalNull();
        void SetQualifierResponseRatioOriginalNull();
        double ResolutionFront { get; set; }
        bool IsResolutionFrontNull();
        void SetResolutionFrontNull();
        double ResolutionRear { get; set; }
        bool IsResolutionRearNull();
        void SetResolutionRearNull();
        double RetentionTime { get; set; }
        bool IsRetentionTimeNull();
        void SetRetentionTimeNull();
        double RetentionTimeOriginal { get; set; }
        bool IsRetentionTimeOriginalNull();
        void SetRetentionTimeOriginalNull();
        double SaturationRecoveryRatio { get; set; }
        bool IsSaturationRecoveryRatioNull();
        void SetSaturationRecoveryRatioNull();
        double SignalToNoiseRatio { get; set; }
        bool IsSignalToNoiseRatioNull();
        void SetSignalToNoiseRatioNull();
        double Symmetry { get; set; }
        bool IsSymmetryNull();
        void SetSymmetryNull();
        double UserCustomCalculation { get; set; }
        bool IsUserCustomCalculationNull();
        void SetUserCustomCalculationNull();
        /// <summary>
        /// Untyped access by column name; the value comes back as object and must be cast by the
        /// caller.
        /// </summary>
        object this[string columnName] { get; set; }
        IQuantDataSet QuantDataSet { get; }
        /// <summary>
        /// Two parent accessors exist because the row hangs under both a target qualifier and a
        /// peak; each returns one of those parents.
        /// </summary>
        ITargetQualifierRow GetTargetQualifierRowParent();
        IPeakRow GetPeakRowParent();
        /// <summary>
        /// Read-only, with no Is...Null or Set...Null pair, so callers cannot clear or set it
        /// through this interface.
        /// </summary>
        bool IsZeroPeaked { get; }
    }
}
