/*
 * Fills a PeakRow of the optimized data set from a peak row of QuantitationDataSet, one property
 * at a time under the same names. BatchID, SampleID, CompoundID and PeakID are assigned without
 * any check. Every other property is guarded by the source row's matching Is...Null method and is
 * assigned only when that method returns false. A value that is null in the source therefore never
 * overwrites this row, and whatever the destination held before the call stays in place. No value
 * is converted or computed: each assignment reads one source property and writes the property of
 * the same name here.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet:IQuantDataSet
    {
        /// <summary>
        /// Represent a row of target in the peak table.
        /// </summary>
        public partial class PeakRow : IPeakRow
        {
            /// <summary>
            /// Copies sourceRow into this row and returns nothing. The method only reads from
            /// sourceRow and only writes to this instance. Because the guarded blocks skip null
            /// source values rather than clearing the destination, the result depends on this row's
            /// prior state. On a freshly created row the skipped properties keep their initial
            /// values. On a row that was filled before, they keep the earlier values. For example,
            /// if this row's Area was 1500 and the source Area is null, Area is still 1500
            /// afterwards.
            /// </summary>
            public void CopyFrom(QuantitationDataSet.PeakRow sourceRow)
            {
                // The four identifying values come first and have no Is...Null guard, so they are
                // read from the source and assigned on every call. The source row must have them
                // set, or what happens depends on how the source properties behave when empty.
                BatchID = sourceRow.BatchID;
                SampleID = sourceRow.SampleID;
                CompoundID = sourceRow.CompoundID;
                PeakID = sourceRow.PeakID;

                // From here to the end, every assignment follows the same guarded pattern. Each
                // property gets its own check, so the blocks do not depend on one another and
                // their order has no effect on the result. The Is...Null check runs before the
                // read, so the property of a null source value is never read.
                if (!sourceRow.IsAccuracyNull())
                {
                    Accuracy = sourceRow.Accuracy;
                }

                if (!sourceRow.IsAlternativePeakRTDiffNull())
                {
                    AlternativePeakRTDiff = sourceRow.AlternativePeakRTDiff;
                }

                if (!sourceRow.IsAlternativeTargetHitNull())
                {
                    AlternativeTargetHit = sourceRow.AlternativeTargetHit;
                }

                // Area is copied alone. A null source Area leaves this row's Area as it was, so
                // the row can end up with a measured value from an earlier fill next to values
                // just copied from the source.
                if (!sourceRow.IsAreaNull())
                {
                    Area = sourceRow.Area;
                }

                if (!sourceRow.IsAreaCorrectionResponseNull())
                {
                    AreaCorrectionResponse = sourceRow.AreaCorrectionResponse;
                }

                // BaselineDraw, BaselineEnd, BaselineStart and BaselineStandardDeviation each have
                // their own test. Any one of them can be copied while another keeps this row's
                // earlier value.
                if (!sourceRow.IsBaselineDrawNull())
                {
                    BaselineDraw = sourceRow.BaselineDraw;
                }

                if (!sourceRow.IsBaselineEndNull())
                {
                    BaselineEnd = sourceRow.BaselineEnd;
                }

                // BaselineEndOriginal and BaselineEnd are checked separately, so copying one does
                // not imply copying the other. The same holds for BaselineStartOriginal and
                // BaselineStart further down.
                if (!sourceRow.IsBaselineEndOriginalNull())
                {
                    BaselineEndOriginal = sourceRow.BaselineEndOriginal;
                }

                if (!sourceRow.IsBaselineStandardDeviationNull())
                {
                    BaselineStandardDeviation = sourceRow.BaselineStandardDeviation;
                }

                if (!sourceRow.IsBaselineStartNull())
                {
                    BaselineStart = sourceRow.BaselineStart;
                }

                if (!sourceRow.IsBaselineStartOriginalNull())
                {
                    BaselineStartOriginal = sourceRow.BaselineStartOriginal;
                }

                // CalculatedConcentration, EstimatedConcentration and FinalConcentration are three
                // separate properties with separate null checks. This method neither derives one
                // from another nor keeps them consistent; each is taken as the source holds it.
                if (!sourceRow.IsCalculatedConcentrationNull())
                {
                    CalculatedConcentration = sourceRow.CalculatedConcentration;
                }

                if (!sourceRow.IsCapacityFactorNull())
                {
                    CapacityFactor = sourceRow.CapacityFactor;
                }

                // CCISTDResponseRatio and CCResponseRatio are copied on their own. The Outlier...
                // properties with the same stems are copied further down under their own checks,
                // so a value and its outlier property need not both be copied.
                if (!sourceRow.IsCCISTDResponseRatioNull())
                {
                    CCISTDResponseRatio = sourceRow.CCISTDResponseRatio;
                }

                if (!sourceRow.IsCCResponseRatioNull())
                {
                    CCResponseRatio = sourceRow.CCResponseRatio;
                }

                if (!sourceRow.IsEstimatedConcentrationNull())
                {
                    EstimatedConcentration = sourceRow.EstimatedConcentration;
                }

                if (!sourceRow.IsFinalConcentrationNull())
                {
                    FinalConcentration = sourceRow.FinalConcentration;
                }

                if (!sourceRow.IsFullWidthHalfMaximumNull())
                {
                    FullWidthHalfMaximum = sourceRow.FullWidthHalfMaximum;
                }

                // GroupNumber uses the same guard as the other properties. A null source value
                // leaves any earlier group number on this row.
                if (!sourceRow.IsGroupNumberNull())
                {
                    GroupNumber = sourceRow.GroupNumber;
                }

                if (!sourceRow.IsHeightNull())
                {
                    Height = sourceRow.Height;
                }

                // IntegrationEndTime and IntegrationEndTimeOriginal, like the start-time pair
                // below, are separate properties. A source row with only one of the pair set
                // copies just that one.
                if (!sourceRow.IsIntegrationEndTimeNull())
                {
                    IntegrationEndTime = sourceRow.IntegrationEndTime;
                }

                if (!sourceRow.IsIntegrationEndTimeOriginalNull())
                {
                    IntegrationEndTimeOriginal = sourceRow.IntegrationEndTimeOriginal;
                }

                // IntegrationMetricQualityFlags is assigned as a single value and is not merged
                // with any flags this row already holds. When the source is not null, the earlier
                // value is replaced.
                if (!sourceRow.IsIntegrationMetricQualityFlagsNull())
                {
                    IntegrationMetricQualityFlags = sourceRow.IntegrationMetricQualityFlags;
                }

                if (!sourceRow.IsIntegrationQualityMetricNull())
                {
                    IntegrationQualityMetric = sourceRow.IntegrationQualityMetric;
                }

                if (!sourceRow.IsIntegrationStartTimeNull())
                {
                    IntegrationStartTime = sourceRow.IntegrationStartTime;
                }

                if (!sourceRow.IsIntegrationStartTimeOriginalNull())
                {
                    IntegrationStartTimeOriginal = sourceRow.IntegrationStartTimeOriginal;
                }

                // IonSpecies is handled like the numeric properties. It is assigned only when the
                // source reports it as not null and is otherwise left unchanged.
                if (!sourceRow.IsIonSpeciesNull())
                {
                    IonSpecies = sourceRow.IonSpecies;
                }

                if (!sourceRow.IsISTDConcentrationRatioNull())
                {
                    ISTDConcentrationRatio = sourceRow.ISTDConcentrationRatio;
                }

                if (!sourceRow.IsISTDResponsePercentDeviationNull())
                {
                    ISTDResponsePercentDeviation = sourceRow.ISTDResponsePercentDeviation;
                }

                if (!sourceRow.IsISTDResponseRatioNull())
                {
                    ISTDResponseRatio = sourceRow.ISTDResponseRatio;
                }

                // ManuallyIntegrated is copied only when present in the source. A null source
                // value does not reset it, so an earlier setting on this row survives the copy.
                if (!sourceRow.IsManuallyIntegratedNull())
                {
                    ManuallyIntegrated = sourceRow.ManuallyIntegrated;
                }

                // The scores MassAbundanceScore, MassAccuracyScore, MassMatchScore and
                // MassSpacingScore are copied independently of MassAccuracy and of each other,
                // each under its own Is...Null test.
                if (!sourceRow.IsMassAbundanceScoreNull())
                {
                    MassAbundanceScore = sourceRow.MassAbundanceScore;
                }

                if (!sourceRow.IsMassAccuracyNull())
                {
                    MassAccuracy = sourceRow.MassAccuracy;
                }

                if (!sourceRow.IsMassAccuracyScoreNull())
                {
                    MassAccuracyScore = sourceRow.MassAccuracyScore;
                }

                if (!sourceRow.IsMassMatchScoreNull())
                {
                    MassMatchScore = sourceRow.MassMatchScore;
                }

                if (!sourceRow.IsMassSpacingScoreNull())
                {
                    MassSpacingScore = sourceRow.MassSpacingScore;
                }

                if (!sourceRow.IsMatrixSpikePercentDeviationNull())
                {
                    MatrixSpikePercentDeviation = sourceRow.MatrixSpikePercentDeviation;
                }

                if (!sourceRow.IsMatrixSpikePercentRecoveryNull())
                {
                    MatrixSpikePercentRecovery = sourceRow.MatrixSpikePercentRecovery;
                }

                // MZ and Noise are plain guarded copies. NoiseRegions is assigned as a whole
                // value, not combined with this row's existing one.
                if (!sourceRow.IsMZNull())
                {
                    MZ = sourceRow.MZ;
                }

                if (!sourceRow.IsNoiseNull())
                {
                    Noise = sourceRow.Noise;
                }

                if (!sourceRow.IsNoiseRegionsNull())
                {
                    NoiseRegions = sourceRow.NoiseRegions;
                }

                if (!sourceRow.IsNumberOfVerifiedIonsNull())
                {
                    NumberOfVerifiedIons = sourceRow.NumberOfVerifiedIons;
                }

                // The Outlier... block runs from here to OutlierSymmetry, in alphabetical order.
                // Each property is copied only when non-null in the source, so an outlier value
                // that is null in the source leaves this row's earlier outlier value in place.
                if (!sourceRow.IsOutlierAccuracyNull())
                {
                    OutlierAccuracy = sourceRow.OutlierAccuracy;
                }

                if (!sourceRow.IsOutlierBelowLimitOfDetectionNull())
                {
                    OutlierBelowLimitOfDetection = sourceRow.OutlierBelowLimitOfDetection;
                }

                if (!sourceRow.IsOutlierBelowLimitOfQuantitationNull())
                {
                    OutlierBelowLimitOfQuantitation = sourceRow.OutlierBelowLimitOfQuantitation;
                }

                if (!sourceRow.IsOutlierBlankConcentrationOutsideLimitNull())
                {
                    OutlierBlankConcentrationOutsideLimit = sourceRow.OutlierBlankConcentrationOutsideLimit;
                }

                if (!sourceRow.IsOutlierCapacityFactorNull())
                {
                    OutlierCapacityFactor = sourceRow.OutlierCapacityFactor;
                }

                if (!sourceRow.IsOutlierCCISTDResponseRatioNull())
                {
                    OutlierCCISTDResponseRatio = sourceRow.OutlierCCISTDResponseRatio;
                }

                if (!sourceRow.IsOutlierCCResponseRatioNull())
                {
                    OutlierCCResponseRatio = sourceRow.OutlierCCResponseRatio;
                }

                if (!sourceRow.IsOutlierCCRetentionTimeNull())
                {
                    OutlierCCRetentionTime = sourceRow.OutlierCCRetentionTime;
                }

                if (!sourceRow.IsOutlierFullWidthHalfMaximumNull())
                {
                    OutlierFullWidthHalfMaximum = sourceRow.OutlierFullWidthHalfMaximum;
                }

                if (!sourceRow.IsOutlierIntegrationQualityMetricNull())
                {
                    OutlierIntegrationQualityMetric = sourceRow.OutlierIntegrationQualityMetric;
                }

                if (!sourceRow.IsOutlierISTDResponseNull())
                {
                    OutlierISTDResponse = sourceRow.OutlierISTDResponse;
                }

                if (!sourceRow.IsOutlierISTDResponsePercentDeviationNull())
                {
                    OutlierISTDResponsePercentDeviation = sourceRow.OutlierISTDResponsePercentDeviation;
                }

                if (!sourceRow.IsOutlierLibraryMatchScoreNull())
                {
                    OutlierLibraryMatchScore = sourceRow.OutlierLibraryMatchScore;
                }

                if (!sourceRow.IsOutlierMassAccuracyNull())
                {
                    OutlierMassAccuracy = sourceRow.OutlierMassAccuracy;
                }

                if (!sourceRow.IsOutlierMassMatchScoreNull())
                {
                    OutlierMassMatchScore = sourceRow.OutlierMassMatchScore;
                }

                if (!sourceRow.IsOutlierMatrixSpikeGroupRecoveryNull())
                {
                    OutlierMatrixSpikeGroupRecovery = sourceRow.OutlierMatrixSpikeGroupRecovery;
                }

                if (!sourceRow.IsOutlierMatrixSpikeOutOfLimitsNull())
                {
                    OutlierMatrixSpikeOutOfLimits = sourceRow.OutlierMatrixSpikeOutOfLimits;
                }

                if (!sourceRow.IsOutlierMatrixSpikeOutsidePercentDeviationNull())
                {
                    OutlierMatrixSpikeOutsidePercentDeviation = sourceRow.OutlierMatrixSpikeOutsidePercentDeviation;
                }

                if (!sourceRow.IsOutlierMatrixSpikePercentRecoveryNull())
                {
                    OutlierMatrixSpikePercentRecovery = sourceRow.OutlierMatrixSpikePercentRecovery;
                }

                if (!sourceRow.IsOutlierNumberOfVerifiedIonsNull())
                {
                    OutlierNumberOfVerifiedIons = sourceRow.OutlierNumberOfVerifiedIons;
                }

                if (!sourceRow.IsOutlierOutOfCalibrationRangeNull())
                {
                    OutlierOutOfCalibrationRange = sourceRow.OutlierOutOfCalibrationRange;
                }

                // OutlierPlates, OutlierPurity and the QC, sample, saturation, signal-to-noise,
                // surrogate and symmetry outlier properties that follow use the same per-property
                // guard. None of them is cleared by this method.
                if (!sourceRow.IsOutlierPlatesNull())
                {
                    OutlierPlates = sourceRow.OutlierPlates;
                }

                if (!sourceRow.IsOutlierPurityNull())
                {
                    OutlierPurity = sourceRow.OutlierPurity;
                }

                if (!sourceRow.IsOutlierQCLCSRecoveryOutOfLimitsNull())
                {
                    OutlierQCLCSRecoveryOutOfLimits = sourceRow.OutlierQCLCSRecoveryOutOfLimits;
                }

                if (!sourceRow.IsOutlierQCOutOfLimitsNull())
                {
                    OutlierQCOutOfLimits = sourceRow.OutlierQCOutOfLimits;
                }

                if (!sourceRow.IsOutlierQCOutsideRSDNull())
                {
                    OutlierQCOutsideRSD = sourceRow.OutlierQCOutsideRSD;
                }

                if (!sourceRow.IsOutlierQValueNull())
                {
                    OutlierQValue = sourceRow.OutlierQValue;
                }

                if (!sourceRow.IsOutlierRelativeRetentionTimeNull())
                {
                    OutlierRelativeRetentionTime = sourceRow.OutlierRelativeRetentionTime;
                }

                if (!sourceRow.IsOutlierResolutionFrontNull())
                {
                    OutlierResolutionFront = sourceRow.OutlierResolutionFront;
                }

                if (!sourceRow.IsOutlierResolutionRearNull())
                {
                    OutlierResolutionRear = sourceRow.OutlierResolutionRear;
                }

                if (!sourceRow.IsOutlierRetentionTimeNull())
                {
                    OutlierRetentionTime = sourceRow.OutlierRetentionTime;
                }

                if (!sourceRow.IsOutlierSampleAmountOutOfLimitsNull())
                {
                    OutlierSampleAmountOutOfLimits = sourceRow.OutlierSampleAmountOutOfLimits;
                }

                if (!sourceRow.IsOutlierSampleOutsideRSDNull())
                {
                    OutlierSampleOutsideRSD = sourceRow.OutlierSampleOutsideRSD;
                }

                if (!sourceRow.IsOutlierSaturationRecoveryNull())
                {
                    OutlierSaturationRecovery = sourceRow.OutlierSaturationRecovery;
                }

                if (!sourceRow.IsOutlierSignalToNoiseRatioBelowLimitNull())
                {
                    OutlierSignalToNoiseRatioBelowLimit = sourceRow.OutlierSignalToNoiseRatioBelowLimit;
                }

                if (!sourceRow.IsOutlierSurrogateOutOfLimitsNull())
                {
                    OutlierSurrogateOutOfLimits = sourceRow.OutlierSurrogateOutOfLimits;
                }

                if (!sourceRow.IsOutlierSurrogatePercentRecoveryNull())
                {
                    OutlierSurrogatePercentRecovery = sourceRow.OutlierSurrogatePercentRecovery;
                }

                if (!sourceRow.IsOutlierSymmetryNull())
                {
                    OutlierSymmetry = sourceRow.OutlierSymmetry;
                }

                // After the Outlier... block, the plain properties resume in alphabetical order
                // with Plates. It is independent of OutlierPlates, which was handled above.
                if (!sourceRow.IsPlatesNull())
                {
                    Plates = sourceRow.Plates;
                }

                // PromoteHit is copied like AlternativeTargetHit near the top. Only a non-null
                // source value replaces this row's value.
                if (!sourceRow.IsPromoteHitNull())
                {
                    PromoteHit = sourceRow.PromoteHit;
                }

                if (!sourceRow.IsPurityNull())
                {
                    Purity = sourceRow.Purity;
                }

                // QValueComputed and QValueSort are checked and copied separately, so one can
                // change while the other keeps this row's earlier value.
                if (!sourceRow.IsQValueComputedNull())
                {
                    QValueComputed = sourceRow.QValueComputed;
                }

                if (!sourceRow.IsQValueSortNull())
                {
                    QValueSort = sourceRow.QValueSort;
                }

                if (!sourceRow.IsReferenceLibraryMatchScoreNull())
                {
                    ReferenceLibraryMatchScore = sourceRow.ReferenceLibraryMatchScore;
                }

                if (!sourceRow.IsRelativeRetentionTimeNull())
                {
                    RelativeRetentionTime = sourceRow.RelativeRetentionTime;
                }

                if (!sourceRow.IsResolutionFrontNull())
                {
                    ResolutionFront = sourceRow.ResolutionFront;
                }

                if (!sourceRow.IsResolutionRearNull())
                {
                    ResolutionRear = sourceRow.ResolutionRear;
                }

                // ResponseRatio, RetentionIndex and RetentionTime are copied one by one. None is
                // derived from the others, even where a related Original or Difference property
                // exists.
                if (!sourceRow.IsResponseRatioNull())
                {
                    ResponseRatio = sourceRow.ResponseRatio;
                }

                if (!sourceRow.IsRetentionIndexNull())
                {
                    RetentionIndex = sourceRow.RetentionIndex;
                }

                if (!sourceRow.IsRetentionTimeNull())
                {
                    RetentionTime = sourceRow.RetentionTime;
                }

                if (!sourceRow.IsRetentionTimeDifferenceNull())
                {
                    RetentionTimeDifference = sourceRow.RetentionTimeDifference;
                }

                // RetentionTimeDifferenceKey has its own null check apart from
                // RetentionTimeDifference, and RetentionTimeOriginal is likewise copied apart from
                // RetentionTime.
                if (!sourceRow.IsRetentionTimeDifferenceKeyNull())
                {
                    RetentionTimeDifferenceKey = sourceRow.RetentionTimeDifferenceKey;
                }

                if (!sourceRow.IsRetentionTimeOriginalNull())
                {
                    RetentionTimeOriginal = sourceRow.RetentionTimeOriginal;
                }

                if (!sourceRow.IsSampleRSDNull())
                {
                    SampleRSD = sourceRow.SampleRSD;
                }

                if (!sourceRow.IsSaturationRecoveryRatioNull())
                {
                    SaturationRecoveryRatio = sourceRow.SaturationRecoveryRatio;
                }

                // SelectedGroupRetentionTime and SelectedTargetRetentionTime are copied as stored
                // in the source. This method does not check them against RetentionTime.
                if (!sourceRow.IsSelectedGroupRetentionTimeNull())
                {
                    SelectedGroupRetentionTime = sourceRow.SelectedGroupRetentionTime;
                }

                if (!sourceRow.IsSelectedTargetRetentionTimeNull())
                {
                    SelectedTargetRetentionTime = sourceRow.SelectedTargetRetentionTime;
                }

                if (!sourceRow.IsSignalToNoiseRatioNull())
                {
                    SignalToNoiseRatio = sourceRow.SignalToNoiseRatio;
                }

                if (!sourceRow.IsSurrogatePercentRecoveryNull())
                {
                    SurrogatePercentRecovery = sourceRow.SurrogatePercentRecovery;
                }

                if (!sourceRow.IsSymmetryNull())
                {
                    Symmetry = sourceRow.Symmetry;
                }

                if (!sourceRow.IsTargetResponseNull())
                {
                    TargetResponse = sourceRow.TargetResponse;
                }

                if (!sourceRow.IsTargetResponseOriginalNull())
                {
                    TargetResponseOriginal = sourceRow.TargetResponseOriginal;
                }

                // UserCustomCalculation and the numbered UserCustomCalculation1 through
                // UserCustomCalculation4 are five separate properties. Each is copied under its
                // own check, so a gap in the source keeps this row's earlier value for that slot
                // only.
                if (!sourceRow.IsUserCustomCalculationNull())
                {
                    UserCustomCalculation = sourceRow.UserCustomCalculation;
                }

                if (!sourceRow.IsUserCustomCalculation1Null())
                {
                    UserCustomCalculation1 = sourceRow.UserCustomCalculation1;
                }

                if (!sourceRow.IsUserCustomCalculation2Null())
                {
                    UserCustomCalculation2 = sourceRow.UserCustomCalculation2;
                }

                if (!sourceRow.IsUserCustomCalculation3Null())
                {
                    UserCustomCalculation3 = sourceRow.UserCustomCalculation3;
                }

                if (!sourceRow.IsUserCustomCalculation4Null())
                {
                    UserCustomCalculation4 = sourceRow.UserCustomCalculation4;
                }

                // Width is the last guarded copy. After it the method returns with no summary
                // step, so this row ends as the four identifiers, the copied non-null values, and
                // the earlier values wherever the source was null.
                if (!sourceRow.IsWidthNull())
                {
                    Width = sourceRow.Width;
                }
            }
        }
    }
}
