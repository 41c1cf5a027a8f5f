/*
 * Describes one peak from an integration result: outlier states exposed as strings, next to
 * numeric measures such as retention time, resolution, purity, plates and signal-to-noise ratio.
 * Most members are read-only, so writes through this interface are limited to the few properties
 * that declare a setter.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// Read and write information from the integration result. The underlying data set may not support write operations,
   /// so use the "CheckDataSetIsWriteable" and "QuantitationDataSet.HasDataChanged" methods.
   /// </summary>
   public interface IPeakRow
   {
      #region Peak Properties

      /// <summary>
      /// Outlier members are strings rather than flags, so callers compare text; among them only
      /// mass accuracy, purity, relative retention time and symmetry can be set.
      /// </summary>
      string OutlierIntegrationQualityMetric { get; }
      string OutlierISTDResponse { get; }
      string OutlierISTDResponsePercentDeviation { get; }
      string OutlierLibraryMatchScore { get; }
      string OutlierMassAccuracy { get; set; }
      string OutlierMassMatchScore { get; }
      string OutlierMatrixSpikeGroupRecovery { get; }
      string OutlierMatrixSpikeOutOfLimits { get; }
      string OutlierMatrixSpikeOutsidePercentDeviation { get; }
      string OutlierMatrixSpikePercentRecovery { get; }
      string OutlierNumberOfVerifiedIons { get; }
      string OutlierOutOfCalibrationRange { get; }
      string OutlierPlates { get; }
      string OutlierPurity { get; set; }
      string OutlierQCLCSRecoveryOutOfLimits { get; }
      string OutlierQCOutOfLimits { get; }
      string OutlierQCOutsideRSD { get; }
      string OutlierQValue { get; }
      string OutlierRelativeRetentionTime { get; set; }
      string OutlierResolutionFront { get; }
      string OutlierResolutionRear { get; }
      string OutlierRetentionTime { get; }
      string OutlierSampleAmountOutOfLimits { get; }
      string OutlierSampleOutsideRSD { get; }
      string OutlierSaturationRecovery { get; }
      string OutlierSignalToNoiseRatioBelowLimit { get; }
      string OutlierSurrogateOutOfLimits { get; }
      string OutlierSurrogatePercentRecovery { get; }
      string OutlierSymmetry { get; set; }
      /// <summary>
      /// Plates, both Q-value members and the retention-time-difference key are integers; the other
      /// numeric measures in this region are doubles.
      /// </summary>
      int Plates { get; }
      string PromoteHit { get; }
      /// <summary>
      /// Purity is the only numeric value in this region with a setter, so any write here goes
      /// through the writability check described above.
      /// </summary>
      double Purity { get; set; }
      int QValueComputed { get; }
      int QValueSort { get; }
      double ReferenceLibraryMatchScore { get; }
      double RelativeRetentionTime { get; }
      double ResolutionFront { get; }
      double ResolutionRear { get; }
      double ResponseRatio { get; }
      double RetentionIndex { get; }
      double RetentionTime { get; }
      double RetentionTimeDifference { get; }
      int RetentionTimeDifferenceKey { get; }
      double RetentionTimeOriginal { get; }
      double SampleRSD { get; }
      double SaturationRecoveryRatio { get; }
      double SelectedGroupRetentionTime { get; }
      double SelectedTargetRetentionTime { get; }
      double SignalToNoiseRatio { get; }

      #endregion

   }
}
