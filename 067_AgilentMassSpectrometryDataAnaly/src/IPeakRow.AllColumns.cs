/*
 * Describes one peak result row of a quantitation data set as a typed interface. It has four short
 * key fields, then a long run of typed measurement, score, text and outlier-flag columns. Each
 * data column after the keys gets a matching Is...Null check and Set...Null clear. Callers read a
 * column through its property, or through the string indexer when the column name is only known at
 * run time. They consult the Is...Null method first, because a double, int, short or bool property
 * cannot report a missing value by itself. The row also links back to its owning IQuantDataSet, to
 * a parent target compound row and to its qualifier peak rows.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public interface IPeakRow
    {
        /// <summary>
        /// First of the four key fields: BatchID, SampleID, CompoundID and PeakID. Together, and in
        /// this order, they are exactly the arguments IQuantDataSet.FindPeakRow takes. None of the
        /// four has an Is...Null or Set...Null member, so unlike every column below, a key cannot
        /// be marked absent through this interface.
        /// </summary>
        short BatchID
        {
            get;
            set;
        }
        
        /// <summary>
        /// BatchID and SampleID together are the whole key of IQuantDataSet.FindBatchRow, so these
        /// two values are what a caller passes there to reach the matching batch row.
        /// </summary>
        short SampleID
        {
            get;
            set;
        }
        
        /// <summary>
        /// With BatchID and SampleID this makes the three-part key of
        /// IQuantDataSet.FindTargetCompoundRow. GetTargetCompoundRowParent further down returns a
        /// compound row without the caller passing any keys.
        /// </summary>
        short CompoundID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Fourth key field, telling apart peak rows that share one batch, sample and compound.
        /// Being a short, it is limited to -32768 through 32767.
        /// </summary>
        short PeakID
        {
            get;
            set;
        }
        
        double Accuracy
        {
            get;
            set;
        }
        
        /// <summary>
        /// A double difference paired with the string column AlternativeTargetHit below. Each has
        /// its own null pair, so one can be set while the other is absent.
        /// </summary>
        double AlternativePeakRTDiff
        {
            get;
            set;
        }
        
        string AlternativeTargetHit
        {
            get;
            set;
        }
        
        /// <summary>
        /// As with every double column in this interface, a missing area cannot be held in the
        /// double itself. IsAreaNull must be checked first, otherwise the getter's result cannot be
        /// trusted as a real measurement.
        /// </summary>
        double Area
        {
            get;
            set;
        }
        
        double AreaCorrectionResponse
        {
            get;
            set;
        }
        
        /// <summary>
        /// A text column among the baseline values; the baseline start, end and standard deviation
        /// around it are doubles.
        /// </summary>
        string BaselineDraw
        {
            get;
            set;
        }
        
        double BaselineEnd
        {
            get;
            set;
        }
        
        /// <summary>
        /// A separate column from BaselineEnd, with its own null pair, so the two can hold
        /// different values at the same time. The same current/Original pairing exists for
        /// BaselineStart, IntegrationStartTime, IntegrationEndTime, RetentionTime and
        /// TargetResponse.
        /// </summary>
        double BaselineEndOriginal
        {
            get;
            set;
        }
        
        double BaselineStandardDeviation
        {
            get;
            set;
        }
        
        double BaselineStart
        {
            get;
            set;
        }
        
        double BaselineStartOriginal
        {
            get;
            set;
        }
        
        /// <summary>
        /// CalculatedConcentration and FinalConcentration are doubles, while EstimatedConcentration
        /// is a string. Code moving a value between them needs a parse or format step, and has to
        /// handle each column's null state on its own.
        /// </summary>
        double CalculatedConcentration
        {
            get;
            set;
        }
        
        double CapacityFactor
        {
            get;
            set;
        }
        
        /// <summary>
        /// The CC ratio columns and the ISTD ratio columns further down are separate doubles. Each
        /// has its own null check, and most also have a string Outlier column of similar name.
        /// </summary>
        double CCISTDResponseRatio
        {
            get;
            set;
        }
        
        double CCResponseRatio
        {
            get;
            set;
        }
        
        string EstimatedConcentration
        {
            get;
            set;
        }
        
        double FinalConcentration
        {
            get;
            set;
        }
        
        double FullWidthHalfMaximum
        {
            get;
            set;
        }
        
        /// <summary>
        /// Integer column: the int getter has no value of its own that means absent, so
        /// IsGroupNumberNull tells an unset group apart from a real number.
        /// </summary>
        int GroupNumber
        {
            get;
            set;
        }
        
        double Height
        {
            get;
            set;
        }
        
        double IntegrationEndTime
        {
            get;
            set;
        }
        
        double IntegrationEndTimeOriginal
        {
            get;
            set;
        }
        
        /// <summary>
        /// Although a string can hold null, absence of this text column is still exposed through
        /// IsIntegrationMetricQualityFlagsNull, the same way as for the numeric columns.
        /// </summary>
        string IntegrationMetricQualityFlags
        {
            get;
            set;
        }
        
        string IntegrationQualityMetric
        {
            get;
            set;
        }
        
        double IntegrationStartTime
        {
            get;
            set;
        }
        
        double IntegrationStartTimeOriginal
        {
            get;
            set;
        }
        
        string IonSpecies
        {
            get;
            set;
        }
        
        double ISTDConcentrationRatio
        {
            get;
            set;
        }
        
        double ISTDResponsePercentDeviation
        {
            get;
            set;
        }
        
        double ISTDResponseRatio
        {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable bool: together with IsManuallyIntegratedNull the column has three states, true,
        /// false and not set. Reading only the bool folds the third state into one of the first
        /// two.
        /// </summary>
        bool ManuallyIntegrated
        {
            get;
            set;
        }
        
        /// <summary>
        /// Four separate double score columns, each nullable on its own: abundance, accuracy, match
        /// and spacing. MassAccuracy just above is a measured value, not one of these scores.
        /// </summary>
        double MassAbundanceScore
        {
            get;
            set;
        }
        
        double MassAccuracy
        {
            get;
            set;
        }
        
        double MassAccuracyScore
        {
            get;
            set;
        }
        
        double MassMatchScore
        {
            get;
            set;
        }
        
        double MassSpacingScore
        {
            get;
            set;
        }
        
        double MatrixSpikePercentDeviation
        {
            get;
            set;
        }
        
        double MatrixSpikePercentRecovery
        {
            get;
            set;
        }
        
        double MZ
        {
            get;
            set;
        }
        
        double Noise
        {
            get;
            set;
        }
        
        string NoiseRegions
        {
            get;
            set;
        }
        
        /// <summary>
        /// A short counter whose outlier counterpart, OutlierNumberOfVerifiedIons, is a string
        /// rather than a number.
        /// </summary>
        short NumberOfVerifiedIons
        {
            get;
            set;
        }
        
        /// <summary>
        /// From here through OutlierSymmetry every Outlier column is a string, even where the value
        /// it sits beside is numeric, such as CapacityFactor or Plates. Each has its own null pair,
        /// so an unset flag stays distinguishable from any string value, including the empty one.
        /// </summary>
        string OutlierAccuracy
        {
            get;
            set;
        }
        
        string OutlierBelowLimitOfDetection
        {
            get;
            set;
        }
        
        string OutlierBelowLimitOfQuantitation
        {
            get;
            set;
        }
        
        string OutlierBlankConcentrationOutsideLimit
        {
            get;
            set;
        }
        
        string OutlierCapacityFactor
        {
            get;
            set;
        }
        
        string OutlierCCISTDResponseRatio
        {
            get;
            set;
        }
        
        string OutlierCCResponseRatio
        {
            get;
            set;
        }
        
        string OutlierCCRetentionTime
        {
            get;
            set;
        }
        
        string OutlierFullWidthHalfMaximum
        {
            get;
            set;
        }
        
        string OutlierIntegrationQualityMetric
        {
            get;
            set;
        }
        
        string OutlierISTDResponse
        {
            get;
            set;
        }
        
        string OutlierISTDResponsePercentDeviation
        {
            get;
            set;
        }
        
        string OutlierLibraryMatchScore
        {
            get;
            set;
        }
        
        string OutlierMassAccuracy
        {
            get;
            set;
        }
        
        string OutlierMassMatchScore
        {
            get;
            set;
        }
        
        string OutlierMatrixSpikeGroupRecovery
        {
            get;
            set;
        }
        
        string OutlierMatrixSpikeOutOfLimits
        {
            get;
            set;
        }
        
        string OutlierMatrixSpikeOutsidePercentDeviation
        {
            get;
            set;
        }
        
        string OutlierMatrixSpikePercentRecovery
        {
            get;
            set;
        }
        
        string OutlierNumberOfVerifiedIons
        {
            get;
            set;
        }
        
        string OutlierOutOfCalibrationRange
        {
            get;
            set;
        }
        
        /// <summary>
        /// Text flag for the int column Plates declared further down; the two have separate null
        /// states.
        /// </summary>
        string OutlierPlates
        {
            get;
            set;
        }
        
        string OutlierPurity
        {
            get;
            set;
        }
        
        string OutlierQCLCSRecoveryOutOfLimits
        {
            get;
            set;
        }
        
        string OutlierQCOutOfLimits
        {
            get;
            set;
        }
        
        string OutlierQCOutsideRSD
        {
            get;
            set;
        }
        
        /// <summary>
        /// String flag that sits beside the two int columns QValueComputed and QValueSort rather
        /// than beside a single value.
        /// </summary>
        string OutlierQValue
        {
            get;
            set;
        }
        
        string OutlierRelativeRetentionTime
        {
            get;
            set;
        }
        
        string OutlierResolutionFront
        {
            get;
            set;
        }
        
        string OutlierResolutionRear
        {
            get;
            set;
        }
        
        string OutlierRetentionTime
        {
            get;
            set;
        }
        
        string OutlierSampleAmountOutOfLimits
        {
            get;
            set;
        }
        
        string OutlierSampleOutsideRSD
        {
            get;
            set;
        }
        
        string OutlierSaturationRecovery
        {
            get;
            set;
        }
        
        string OutlierSignalToNoiseRatioBelowLimit
        {
            get;
            set;
        }
        
        string OutlierSurrogateOutOfLimits
        {
            get;
            set;
        }
        
        string OutlierSurrogatePercentRecovery
        {
            get;
            set;
        }
        
        string OutlierSymmetry
        {
            get;
            set;
        }
        
        /// <summary>
        /// Integer column, unlike most numeric measurements here, which are doubles.
        /// </summary>
        int Plates
        {
            get;
            set;
        }
        
        string PromoteHit
        {
            get;
            set;
        }
        
        double Purity
        {
            get;
            set;
        }
        
        /// <summary>
        /// QValueComputed and QValueSort are separate int columns, and each can be null
        /// independently of the other.
        /// </summary>
        int QValueComputed
        {
            get;
            set;
        }
        
        int QValueSort
        {
            get;
            set;
        }
        
        double ReferenceLibraryMatchScore
        {
            get;
            set;
        }
        
        double RelativeRetentionTime
        {
            get;
            set;
        }
        
        /// <summary>
        /// ResolutionFront and ResolutionRear are stored separately, each with its own null pair
        /// and its own string Outlier column.
        /// </summary>
        double ResolutionFront
        {
            get;
            set;
        }
        
        double ResolutionRear
        {
            get;
            set;
        }
        
        double ResponseRatio
        {
            get;
            set;
        }
        
        double RetentionIndex
        {
            get;
            set;
        }
        
        double RetentionTime
        {
            get;
            set;
        }
        
        double RetentionTimeDifference
        {
            get;
            set;
        }
        
        /// <summary>
        /// An int column next to the double RetentionTimeDifference, with a null state independent
        /// of that value.
        /// </summary>
        int RetentionTimeDifferenceKey
        {
            get;
            set;
        }
        
        double RetentionTimeOriginal
        {
            get;
            set;
        }
        
        double SampleRSD
        {
            get;
            set;
        }
        
        double SaturationRecoveryRatio
        {
            get;
            set;
        }
        
        /// <summary>
        /// The selected group and selected target retention times are separate doubles, distinct
        /// from this row's own RetentionTime and RetentionTimeOriginal.
        /// </summary>
        double SelectedGroupRetentionTime
        {
            get;
            set;
        }
        
        double SelectedTargetRetentionTime
        {
            get;
            set;
        }
        
        double SignalToNoiseRatio
        {
            get;
            set;
        }
        
        double SurrogatePercentRecovery
        {
            get;
            set;
        }
        
        double Symmetry
        {
            get;
            set;
        }
        
        /// <summary>
        /// TargetResponse and TargetResponseOriginal follow the same current/Original pairing as
        /// the baseline and integration-time columns.
        /// </summary>
        double TargetResponse
        {
            get;
            set;
        }
        
        double TargetResponseOriginal
        {
            get;
            set;
        }
        
        /// <summary>
        /// There are five independent double columns: UserCustomCalculation, and
        /// UserCustomCalculation1 through UserCustomCalculation4. Each has its own null pair, and
        /// the unnumbered one is a distinct column, not an alias of the first numbered one.
        /// </summary>
        double UserCustomCalculation
        {
            get;
            set;
        }
        
        double UserCustomCalculation1
        {
            get;
            set;
        }
        
        double UserCustomCalculation2
        {
            get;
            set;
        }
        
        double UserCustomCalculation3
        {
            get;
            set;
        }
        
        double UserCustomCalculation4
        {
            get;
            set;
        }
        
        /// <summary>
        /// Width is a separate column from FullWidthHalfMaximum, and each is nullable on its own.
        /// </summary>
        double Width
        {
            get;
            set;
        }
        
        /// <summary>
        /// The Is...Null methods start here and follow the property order above, one per data
        /// column. Call the matching one before reading any value-typed property, because that
        /// getter cannot signal a missing value by itself.
        /// </summary>
        bool IsAccuracyNull();
        
        bool IsAlternativePeakRTDiffNull();
        
        bool IsAlternativeTargetHitNull();
        
        bool IsAreaNull();
        
        bool IsAreaCorrectionResponseNull();
        
        bool IsBaselineDrawNull();
        
        bool IsBaselineEndNull();
        
        bool IsBaselineEndOriginalNull();
        
        bool IsBaselineStandardDeviationNull();
        
        bool IsBaselineStartNull();
        
        bool IsBaselineStartOriginalNull();
        
        bool IsCalculatedConcentrationNull();
        
        bool IsCapacityFactorNull();
        
        bool IsCCISTDResponseRatioNull();
        
        bool IsCCResponseRatioNull();
        
        bool IsEstimatedConcentrationNull();
        
        bool IsFinalConcentrationNull();
        
        bool IsFullWidthHalfMaximumNull();
        
        bool IsGroupNumberNull();
        
        bool IsHeightNull();
        
        bool IsIntegrationEndTimeNull();
        
        bool IsIntegrationEndTimeOriginalNull();
        
        bool IsIntegrationMetricQualityFlagsNull();
        
        bool IsIntegrationQualityMetricNull();
        
        bool IsIntegrationStartTimeNull();
        
        bool IsIntegrationStartTimeOriginalNull();
        
        bool IsIonSpeciesNull();
        
        bool IsISTDConcentrationRatioNull();
        
        bool IsISTDResponsePercentDeviationNull();
        
        bool IsISTDResponseRatioNull();
        
        bool IsManuallyIntegratedNull();
        
        bool IsMassAbundanceScoreNull();
        
        bool IsMassAccuracyNull();
        
        bool IsMassAccuracyScoreNull();
        
        bool IsMassMatchScoreNull();
        
        bool IsMassSpacingScoreNull();
        
        bool IsMatrixSpikePercentDeviationNull();
        
        bool IsMatrixSpikePercentRecoveryNull();
        
        bool IsMZNull();
        
        bool IsNoiseNull();
        
        bool IsNoiseRegionsNull();
        
        bool IsNumberOfVerifiedIonsNull();
        
        bool IsOutlierAccuracyNull();
        
        bool IsOutlierBelowLimitOfDetectionNull();
        
        bool IsOutlierBelowLimitOfQuantitationNull();
        
        bool IsOutlierBlankConcentrationOutsideLimitNull();
        
        bool IsOutlierCapacityFactorNull();
        
        bool IsOutlierCCISTDResponseRatioNull();
        
        bool IsOutlierCCResponseRatioNull();
        
        bool IsOutlierCCRetentionTimeNull();
        
        bool IsOutlierFullWidthHalfMaximumNull();
        
        bool IsOutlierIntegrationQualityMetricNull();
        
        bool IsOutlierISTDResponseNull();
        
        bool IsOutlierISTDResponsePercentDeviationNull();
        
        bool IsOutlierLibraryMatchScoreNull();
        
        bool IsOutlierMassAccuracyNull();
        
        bool IsOutlierMassMatchScoreNull();
        
        bool IsOutlierMatrixSpikeGroupRecoveryNull();
        
        bool IsOutlierMatrixSpikeOutOfLimitsNull();
        
        bool IsOutlierMatrixSpikeOutsidePercentDeviationNull();
        
        bool IsOutlierMatrixSpikePercentRecoveryNull();
        
        bool IsOutlierNumberOfVerifiedIonsNull();
        
        bool IsOutlierOutOfCalibrationRangeNull();
        
        bool IsOutlierPlatesNull();
        
        bool IsOutlierPurityNull();
        
        bool IsOutlierQCLCSRecoveryOutOfLimitsNull();
        
        bool IsOutlierQCOutOfLimitsNull();
        
        bool IsOutlierQCOutsideRSDNull();
        
        bool IsOutlierQValueNull();
        
        bool IsOutlierRelativeRetentionTimeNull();
        
        bool IsOutlierResolutionFrontNull();
        
        bool IsOutlierResolutionRearNull();
        
        bool IsOutlierRetentionTimeNull();
        
        bool IsOutlierSampleAmountOutOfLimitsNull();
        
        bool IsOutlierSampleOutsideRSDNull();
        
        bool IsOutlierSaturationRecoveryNull();
        
        bool IsOutlierSignalToNoiseRatioBelowLimitNull();
        
        bool IsOutlierSurrogateOutOfLimitsNull();
        
        bool IsOutlierSurrogatePercentRecoveryNull();
        
        bool IsOutlierSymmetryNull();
        
        bool IsPlatesNull();
        
        bool IsPromoteHitNull();
        
        bool IsPurityNull();
        
        bool IsQValueComputedNull();
        
        bool IsQValueSortNull();
        
        bool IsReferenceLibraryMatchScoreNull();
        
        bool IsRelativeRetentionTimeNull();
        
        bool IsResolutionFrontNull();
        
        bool IsResolutionRearNull();
        
        bool IsResponseRatioNull();
        
        bool IsRetentionIndexNull();
        
        bool IsRetentionTimeNull();
        
        bool IsRetentionTimeDifferenceNull();
        
        bool IsRetentionTimeDifferenceKeyNull();
        
        bool IsRetentionTimeOriginalNull();
        
        bool IsSampleRSDNull();
        
        bool IsSaturationRecoveryRatioNull();
        
        bool IsSelectedGroupRetentionTimeNull();
        
        bool IsSelectedTargetRetentionTimeNull();
        
        bool IsSignalToNoiseRatioNull();
        
        bool IsSurrogatePercentRecoveryNull();
        
        bool IsSymmetryNull();
        
        bool IsTargetResponseNull();
        
        bool IsTargetResponseOriginalNull();
        
        bool IsUserCustomCalculationNull();
        
        bool IsUserCustomCalculation1Null();
        
        bool IsUserCustomCalculation2Null();
        
        bool IsUserCustomCalculation3Null();
        
        bool IsUserCustomCalculation4Null();
        
        bool IsWidthNull();
        
        /// <summary>
        /// The Set...Null methods start here, again one per data column in the same order, and put
        /// a column into the absent state. No method exists to undo this; giving the column a value
        /// again means assigning its property.
        /// </summary>
        void SetAccuracyNull();
        
        void SetAlternativePeakRTDiffNull();
        
        void SetAlternativeTargetHitNull();
        
        void SetAreaNull();
        
        void SetAreaCorrectionResponseNull();
        
        void SetBaselineDrawNull();
        
        void SetBaselineEndNull();
        
        void SetBaselineEndOriginalNull();
        
        void SetBaselineStandardDeviationNull();
        
        void SetBaselineStartNull();
        
        void SetBaselineStartOriginalNull();
        
        void SetCalculatedConcentrationNull();
        
        void SetCapacityFactorNull();
        
        void SetCCISTDResponseRatioNull();
        
        void SetCCResponseRatioNull();
        
        void SetEstimatedConcentrationNull();
        
        void SetFinalConcentrationNull();
        
        void SetFullWidthHalfMaximumNull();
        
        void SetGroupNumberNull();
        
        void SetHeightNull();
        
        void SetIntegrationEndTimeNull();
        
        void SetIntegrationEndTimeOriginalNull();
        
        void SetIntegrationMetricQualityFlagsNull();
        
        void SetIntegrationQualityMetricNull();
        
        void SetIntegrationStartTimeNull();
        
        void SetIntegrationStartTimeOriginalNull();
        
        void SetIonSpeciesNull();
        
        void SetISTDConcentrationRatioNull();
        
        void SetISTDResponsePercentDeviationNull();
        
        void SetISTDResponseRatioNull();
        
        void SetManuallyIntegratedNull();
        
        void SetMassAbundanceScoreNull();
        
        void SetMassAccuracyNull();
        
        void SetMassAccuracyScoreNull();
        
        void SetMassMatchScoreNull();
        
        void SetMassSpacingScoreNull();
        
        void SetMatrixSpikePercentDeviationNull();
        
        void SetMatrixSpikePercentRecoveryNull();
        
        void SetMZNull();
        
        void SetNoiseNull();
        
        void SetNoiseRegionsNull();
        
        void SetNumberOfVerifiedIonsNull();
        
        void SetOutlierAccuracyNull();
        
        void SetOutlierBelowLimitOfDetectionNull();
        
        void SetOutlierBelowLimitOfQuantitationNull();
        
        void SetOutlierBlankConcentrationOutsideLimitNull();
        
        void SetOutlierCapacityFactorNull();
        
        void SetOutlierCCISTDResponseRatioNull();
        
        void SetOutlierCCResponseRatioNull();
        
        void SetOutlierCCRetentionTimeNull();
        
        void SetOutlierFullWidthHalfMaximumNull();
        
        void SetOutlierIntegrationQualityMetricNull();
        
        void SetOutlierISTDResponseNull();
        
        void SetOutlierISTDResponsePercentDeviationNull();
        
        void SetOutlierLibraryMatchScoreNull();
        
        void SetOutlierMassAccuracyNull();
        
        void SetOutlierMassMatchScoreNull();
        
        void SetOutlierMatrixSpikeGroupRecoveryNull();
        
        void SetOutlierMatrixSpikeOutOfLimitsNull();
        
        void SetOutlierMatrixSpikeOutsidePercentDeviationNull();
        
        void SetOutlierMatrixSpikePercentRecoveryNull();
        
        void SetOutlierNumberOfVerifiedIonsNull();
        
        void SetOutlierOutOfCalibrationRangeNull();
        
        void SetOutlierPlatesNull();
        
        void SetOutlierPurityNull();
        
        void SetOutlierQCLCSRecoveryOutOfLimitsNull();
        
        void SetOutlierQCOutOfLimitsNull();
        
        void SetOutlierQCOutsideRSDNull();
        
        void SetOutlierQValueNull();
        
        void SetOutlierRelativeRetentionTimeNull();
        
        void SetOutlierResolutionFrontNull();
        
        void SetOutlierResolutionRearNull();
        
        void SetOutlierRetentionTimeNull();
        
        void SetOutlierSampleAmountOutOfLimitsNull();
        
        void SetOutlierSampleOutsideRSDNull();
        
        void SetOutlierSaturationRecoveryNull();
        
        void SetOutlierSignalToNoiseRatioBelowLimitNull();
        
        void SetOutlierSurrogateOutOfLimitsNull();
        
        void SetOutlierSurrogatePercentRecoveryNull();
        
        void SetOutlierSymmetryNull();
        
        void SetPlatesNull();
        
        void SetPromoteHitNull();
        
        void SetPurityNull();
        
        void SetQValueComputedNull();
        
        void SetQValueSortNull();
        
        void SetReferenceLibraryMatchScoreNull();
        
        void SetRelativeRetentionTimeNull();
        
        void SetResolutionFrontNull();
        
        void SetResolutionRearNull();
        
        void SetResponseRatioNull();
        
        void SetRetentionIndexNull();
        
        void SetRetentionTimeNull();
        
        void SetRetentionTimeDifferenceNull();
        
        void SetRetentionTimeDifferenceKeyNull();
        
        void SetRetentionTimeOriginalNull();
        
        void SetSampleRSDNull();
        
        void SetSaturationRecoveryRatioNull();
        
        void SetSelectedGroupRetentionTimeNull();
        
        void SetSelectedTargetRetentionTimeNull();
        
        void SetSignalToNoiseRatioNull();
        
        void SetSurrogatePercentRecoveryNull();
        
        void SetSymmetryNull();
        
        void SetTargetResponseNull();
        
        void SetTargetResponseOriginalNull();
        
        void SetUserCustomCalculationNull();
        
        void SetUserCustomCalculation1Null();
        
        void SetUserCustomCalculation2Null();
        
        void SetUserCustomCalculation3Null();
        
        void SetUserCustomCalculation4Null();
        
        void SetWidthNull();
        
        /// <summary>
        /// Untyped access by column name, returning object, for code that chooses columns at run
        /// time. The caller must cast the result to the matching property's type and handle the
        /// absent case on its own terms.
        /// </summary>
        object this[string columnName]
        {
            get;
            set;
        }
        
        /// <summary>
        /// Read-only link to the owning data set. Through it a row can reach the other tables and
        /// the Find methods keyed on this row's ID fields.
        /// </summary>
        IQuantDataSet QuantDataSet
        {
            get;
        }
        
        /// <summary>
        /// Returns the parent compound row as one object. Compare
        /// IQuantDataSet.FindTargetCompoundRow, which takes BatchID, SampleID and CompoundID
        /// explicitly.
        /// </summary>
        ITargetCompoundRow GetTargetCompoundRowParent();
        
        /// <summary>
        /// Returns an array of qualifier peak rows. IQuantDataSet.FindPeakQualifierRow reaches a
        /// single one directly, given batchID, sampleID, compoundID, a qualifierID and then peakID,
        /// in that order.
        /// </summary>
        IPeakQualifierRow[] GetQualifierPeakRows();
        
        /// <summary>
        /// Read-only and without an Is...Null or Set...Null pair, so unlike the columns above it
        /// can be neither cleared nor assigned through this interface.
        /// </summary>
        bool IsZeroPeaked
        {
            get;
        }
    }
}
