#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {

        public partial class PeakDataTable : global::System.Data.TypedTableBase<PeakRow> {

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _MassMatchScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _MassMatchScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _MassSpacingScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _MassSpacingScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZChanged;

            private global::System.Data.DataColumnChangeEventHandler _NoiseChanging;

            private global::System.Data.DataColumnChangeEventHandler _NoiseChanged;

            private global::System.Data.DataColumnChangeEventHandler _NoiseRegionsChanging;

            private global::System.Data.DataColumnChangeEventHandler _NoiseRegionsChanged;

            private global::System.Data.DataColumnChangeEventHandler _NumberOfVerifiedIonsChanging;

            private global::System.Data.DataColumnChangeEventHandler _NumberOfVerifiedIonsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierAccuracyChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierAccuracyChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfDetectionChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfDetectionChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfQuantitationChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfQuantitationChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBlankConcentrationOutsideLimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierBlankConcentrationOutsideLimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCapacityFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCapacityFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCISTDResponseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCISTDResponseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCResponseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCResponseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierFullWidthHalfMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierFullWidthHalfMaximumChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierIntegrationQualityMetricChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierIntegrationQualityMetricChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponseChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponsePercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponsePercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierLibraryMatchScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierLibraryMatchScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMassAccuracyChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMassAccuracyChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMassMatchScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMassMatchScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeGroupRecoveryChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeGroupRecoveryChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutOfLimitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutOfLimitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutsidePercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutsidePercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikePercentRecoveryChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikePercentRecoveryChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierNumberOfVerifiedIonsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierNumberOfVerifiedIonsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierOutOfCalibrationRangeChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierOutOfCalibrationRangeChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierPlatesChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierPlatesChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierPurityChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierPurityChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLCSRecoveryOutOfLimitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCLCSRecoveryOutOfLimitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutOfLimitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutOfLimitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutsideRSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutsideRSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResolutionFrontChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResolutionFrontChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResolutionRearChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierResolutionRearChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleAmountOutOfLimitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleAmountOutOfLimitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleOutsideRSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleOutsideRSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSaturationRecoveryChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSaturationRecoveryChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSignalToNoiseRatioBelowLimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSignalToNoiseRatioBelowLimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogateOutOfLimitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogateOutOfLimitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogatePercentRecoveryChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogatePercentRecoveryChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSymmetryChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSymmetryChanged;

            private global::System.Data.DataColumnChangeEventHandler _PlatesChanging;

            private global::System.Data.DataColumnChangeEventHandler _PlatesChanged;

            private global::System.Data.DataColumnChangeEventHandler _PromoteHitChanging;

            private global::System.Data.DataColumnChangeEventHandler _PromoteHitChanged;

            private global::System.Data.DataColumnChangeEventHandler _PurityChanging;

            private global::System.Data.DataColumnChangeEventHandler _PurityChanged;

            private global::System.Data.DataColumnChangeEventHandler _QValueComputedChanging;

            private global::System.Data.DataColumnChangeEventHandler _QValueComputedChanged;

            private global::System.Data.DataColumnChangeEventHandler _QValueSortChanging;

            private global::System.Data.DataColumnChangeEventHandler _QValueSortChanged;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceLibraryMatchScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceLibraryMatchScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionFrontChanging;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionFrontChanged;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionRearChanging;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionRearChanged;

            private global::System.Data.DataColumnChangeEventHandler _ResponseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _ResponseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionIndexChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionIndexChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceKeyChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceKeyChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeOriginalChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleRSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleRSDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SaturationRecoveryRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _SaturationRecoveryRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _SelectedGroupRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SelectedGroupRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SelectedTargetRetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SelectedTargetRetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryChanging;

            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryChanged;

            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanging;

            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanged;

            private global::System.Data.DataColumnChangeEventHandler _TargetResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _TargetResponseChanged;

            private global::System.Data.DataColumnChangeEventHandler _TargetResponseOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _TargetResponseOriginalChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation1Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation1Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation2Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation2Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation3Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation3Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation4Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculation4Changed;

            private global::System.Data.DataColumnChangeEventHandler _WidthChanging;

            private global::System.Data.DataColumnChangeEventHandler _WidthChanged;

            private global::System.Data.DataColumnChangeEventHandler _AccuracyChanging;

            private global::System.Data.DataColumnChangeEventHandler _AccuracyChanged;

            private global::System.Data.DataColumnChangeEventHandler _AlternativePeakRTDiffChanging;

            private global::System.Data.DataColumnChangeEventHandler _AlternativePeakRTDiffChanged;

            private global::System.Data.DataColumnChangeEventHandler _AlternativeTargetHitChanging;

            private global::System.Data.DataColumnChangeEventHandler _AlternativeTargetHitChanged;

            private global::System.Data.DataColumnChangeEventHandler _AreaChanging;

            private global::System.Data.DataColumnChangeEventHandler _AreaChanged;

            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionResponseChanged;

            private global::System.Data.DataColumnChangeEventHandler _BaselineDrawChanging;

            private global::System.Data.DataColumnChangeEventHandler _BaselineDrawChanged;

            private global::System.Data.DataColumnChangeEventHandler _BaselineEndChanging;

            private global::System.Data.DataColumnChangeEventHandler _BaselineEndChanged;

            private global::System.Data.DataColumnChangeEventHandler _BaselineEndOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _BaselineEndOriginalChanged;

            private global::System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _BaselineStartChanging;

            private global::System.Data.DataColumnChangeEventHandler _BaselineStartChanged;

            private global::System.Data.DataColumnChangeEventHandler _BaselineStartOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _BaselineStartOriginalChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalculatedConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalculatedConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _CapacityFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _CapacityFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _CCResponseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _CCResponseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _EstimatedConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _EstimatedConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _FinalConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _FinalConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanged;

            private global::System.Data.DataColumnChangeEventHandler _GroupNumberChanging;

            private global::System.Data.DataColumnChangeEventHandler _GroupNumberChanged;

            private global::System.Data.DataColumnChangeEventHandler _HeightChanging;

            private global::System.Data.DataColumnChangeEventHandler _HeightChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeOriginalChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeOriginalChanged;

            private global::System.Data.DataColumnChangeEventHandler _IonSpeciesChanging;

            private global::System.Data.DataColumnChangeEventHandler _IonSpeciesChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponsePercentDeviationChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponsePercentDeviationChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanging;

            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanged;

            private global::System.Data.DataColumnChangeEventHandler _MassAbundanceScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _MassAbundanceScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyChanging;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyChanged;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyScoreChanged;

            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnCompoundID;

            private global::System.Data.DataColumn columnPeakID;

            private global::System.Data.DataColumn columnMassMatchScore;

            private global::System.Data.DataColumn columnMassSpacingScore;

            private global::System.Data.DataColumn columnMatrixSpikePercentDeviation;

            private global::System.Data.DataColumn columnMatrixSpikePercentRecovery;

            private global::System.Data.DataColumn columnMZ;

            private global::System.Data.DataColumn columnNoise;

            private global::System.Data.DataColumn columnNoiseRegions;

            private global::System.Data.DataColumn columnNumberOfVerifiedIons;

            private global::System.Data.DataColumn columnOutlierAccuracy;

            private global::System.Data.DataColumn columnOutlierBelowLimitOfDetection;

            private global::System.Data.DataColumn columnOutlierBelowLimitOfQuantitation;

            private global::System.Data.DataColumn columnOutlierBlankConcentrationOutsideLimit;

            private global::System.Data.DataColumn columnOutlierCapacityFactor;

            private global::System.Data.DataColumn columnOutlierCCISTDResponseRatio;

            private global::System.Data.DataColumn columnOutlierCCResponseRatio;

            private global::System.Data.DataColumn columnOutlierCCRetentionTime;

            private global::System.Data.DataColumn columnOutlierFullWidthHalfMaximum;

            private global::System.Data.DataColumn columnOutlierIntegrationQualityMetric;

            private global::System.Data.DataColumn columnOutlierISTDResponse;

            private global::System.Data.DataColumn columnOutlierISTDResponsePercentDeviation;

            private global::System.Data.DataColumn columnOutlierLibraryMatchScore;

            private global::System.Data.DataColumn columnOutlierMassAccuracy;

            private global::System.Data.DataColumn columnOutlierMassMatchScore;

            private global::System.Data.DataColumn columnOutlierMatrixSpikeGroupRecovery;

            private global::System.Data.DataColumn columnOutlierMatrixSpikeOutOfLimits;

            private global::System.Data.DataColumn columnOutlierMatrixSpikeOutsidePercentDeviation;

            private global::System.Data.DataColumn columnOutlierMatrixSpikePercentRecovery;

            private global::System.Data.DataColumn columnOutlierNumberOfVerifiedIons;

            private global::System.Data.DataColumn columnOutlierOutOfCalibrationRange;

            private global::System.Data.DataColumn columnOutlierPlates;

            private global::System.Data.DataColumn columnOutlierPurity;

            private global::System.Data.DataColumn columnOutlierQCLCSRecoveryOutOfLimits;

            private global::System.Data.DataColumn columnOutlierQCOutOfLimits;

            private global::System.Data.DataColumn columnOutlierQCOutsideRSD;

            private global::System.Data.DataColumn columnOutlierQValue;

            private global::System.Data.DataColumn columnOutlierRelativeRetentionTime;

            private global::System.Data.DataColumn columnOutlierResolutionFront;

            private global::System.Data.DataColumn columnOutlierResolutionRear;

            private global::System.Data.DataColumn columnOutlierRetentionTime;

            private global::System.Data.DataColumn columnOutlierSampleAmountOutOfLimits;

            private global::System.Data.DataColumn columnOutlierSampleOutsideRSD;

            private global::System.Data.DataColumn columnOutlierSaturationRecovery;

            private global::System.Data.DataColumn columnOutlierSignalToNoiseRatioBelowLimit;

            private global::System.Data.DataColumn columnOutlierSurrogateOutOfLimits;

            private global::System.Data.DataColumn columnOutlierSurrogatePercentRecovery;

            private global::System.Data.DataColumn columnOutlierSymmetry;

            private global::System.Data.DataColumn columnPlates;

            private global::System.Data.DataColumn columnPromoteHit;

            private global::System.Data.DataColumn columnPurity;

            private global::System.Data.DataColumn columnQValueComputed;

            private global::System.Data.DataColumn columnQValueSort;

            private global::System.Data.DataColumn columnReferenceLibraryMatchScore;

            private global::System.Data.DataColumn columnRelativeRetentionTime;

            private global::System.Data.DataColumn columnResolutionFront;

            private global::System.Data.DataColumn columnResolutionRear;

            private global::System.Data.DataColumn columnResponseRatio;

            private global::System.Data.DataColumn columnRetentionIndex;

            private global::System.Data.DataColumn columnRetentionTime;

            private global::System.Data.DataColumn columnRetentionTimeDifference;

            private global::System.Data.DataColumn columnRetentionTimeDifferenceKey;

            private global::System.Data.DataColumn columnRetentionTimeOriginal;

            private global::System.Data.DataColumn columnSampleRSD;

            private global::System.Data.DataColumn columnSaturationRecoveryRatio;

            private global::System.Data.DataColumn columnSelectedGroupRetentionTime;

            private global::System.Data.DataColumn columnSelectedTargetRetentionTime;

            private global::System.Data.DataColumn columnSignalToNoiseRatio;

            private global::System.Data.DataColumn columnSurrogatePercentRecovery;

            private global::System.Data.DataColumn columnSymmetry;

            private global::System.Data.DataColumn columnTargetResponse;

            private global::System.Data.DataColumn columnTargetResponseOriginal;

            private global::System.Data.DataColumn columnUserCustomCalculation;

            private global::System.Data.DataColumn columnUserCustomCalculation1;

            private global::System.Data.DataColumn columnUserCustomCalculation2;

            private global::System.Data.DataColumn columnUserCustomCalculation3;

            private global::System.Data.DataColumn columnUserCustomCalculation4;

            private global::System.Data.DataColumn columnWidth;

            private global::System.Data.DataColumn columnAccuracy;

            private global::System.Data.DataColumn columnAlternativePeakRTDiff;

            private global::System.Data.DataColumn columnAlternativeTargetHit;

            private global::System.Data.DataColumn columnArea;

            private global::System.Data.DataColumn columnAreaCorrectionResponse;

            private global::System.Data.DataColumn columnBaselineDraw;

            private global::System.Data.DataColumn columnBaselineEnd;

            private global::System.Data.DataColumn columnBaselineEndOriginal;

            private global::System.Data.DataColumn columnBaselineStandardDeviation;

            private global::System.Data.DataColumn columnBaselineStart;

            private global::System.Data.DataColumn columnBaselineStartOriginal;

            private global::System.Data.DataColumn columnCalculatedConcentration;

            private global::System.Data.DataColumn columnCapacityFactor;

            private global::System.Data.DataColumn columnCCISTDResponseRatio;

            private global::System.Data.DataColumn columnCCResponseRatio;

            private global::System.Data.DataColumn columnEstimatedConcentration;

            private global::System.Data.DataColumn columnFinalConcentration;

            private global::System.Data.DataColumn columnFullWidthHalfMaximum;

            private global::System.Data.DataColumn columnGroupNumber;

            private global::System.Data.DataColumn columnHeight;

            private global::System.Data.DataColumn columnIntegrationEndTime;

            private global::System.Data.DataColumn columnIntegrationEndTimeOriginal;

            private global::System.Data.DataColumn columnIntegrationMetricQualityFlags;

            private global::System.Data.DataColumn columnIntegrationQualityMetric;

            private global::System.Data.DataColumn columnIntegrationStartTime;

            private global::System.Data.DataColumn columnIntegrationStartTimeOriginal;

            private global::System.Data.DataColumn columnIonSpecies;

            private global::System.Data.DataColumn columnISTDConcentrationRatio;

            private global::System.Data.DataColumn columnISTDResponsePercentDeviation;

            private global::System.Data.DataColumn columnISTDResponseRatio;

            private global::System.Data.DataColumn columnManuallyIntegrated;

            private global::System.Data.DataColumn columnMassAbundanceScore;

            private global::System.Data.DataColumn columnMassAccuracy;

            private global::System.Data.DataColumn columnMassAccuracyScore;

            public bool ColumnEventsDisabled {
                get { return m_columnEventsDisabled; }
                set { m_columnEventsDisabled = value; }
            }

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging += value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging -= value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged += value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove {
                    this._BatchIDChanged -= value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging += value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove {
                    this._SampleIDChanging -= value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged += value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove {
                    this._SampleIDChanged -= value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    this._CompoundIDChanging += value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
                remove {
                    this._CompoundIDChanging -= value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    this._CompoundIDChanged += value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
                remove {
                    this._CompoundIDChanged -= value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PeakIDChanging {
                add {
                    this._PeakIDChanging += value;
                    this._changingDelegateTable["PeakID"] = this._PeakIDChanging;
                }
                remove {
                    this._PeakIDChanging -= value;
                    this._changingDelegateTable["PeakID"] = this._PeakIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PeakIDChanged {
                add {
                    this._PeakIDChanged += value;
                    this._changedDelegateTable["PeakID"] = this._PeakIDChanged;
                }
                remove {
                    this._PeakIDChanged -= value;
                    this._changedDelegateTable["PeakID"] = this._PeakIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PromoteHitChanging {
                add {
                    this._PromoteHitChanging += value;
                    this._changingDelegateTable["PromoteHit"] = this._PromoteHitChanging;
                }
                remove {
                    this._PromoteHitChanging -= value;
                    this._changingDelegateTable["PromoteHit"] = this._PromoteHitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PromoteHitChanged {
                add {
                    this._PromoteHitChanged += value;
                    this._changedDelegateTable["PromoteHit"] = this._PromoteHitChanged;
                }
                remove {
                    this._PromoteHitChanged -= value;
                    this._changedDelegateTable["PromoteHit"] = this._PromoteHitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation3Changed {
                add {
                    this._UserCustomCalculation3Changed += value;
                    this._changedDelegateTable["UserCustomCalculation3"] = this._UserCustomCalculation3Changed;
                }
                remove {
                    this._UserCustomCalculation3Changed -= value;
                    this._changedDelegateTable["UserCustomCalculation3"] = this._UserCustomCalculation3Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation4Changing {
                add {
                    this._UserCustomCalculation4Changing += value;
                    this._changingDelegateTable["UserCustomCalculation4"] = this._UserCustomCalculation4Changing;
                }
                remove {
                    this._UserCustomCalculation4Changing -= value;
                    this._changingDelegateTable["UserCustomCalculation4"] = this._UserCustomCalculation4Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation4Changed {
                add {
                    this._UserCustomCalculation4Changed += value;
                    this._changedDelegateTable["UserCustomCalculation4"] = this._UserCustomCalculation4Changed;
                }
                remove {
                    this._UserCustomCalculation4Changed -= value;
                    this._changedDelegateTable["UserCustomCalculation4"] = this._UserCustomCalculation4Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler WidthChanging {
                add {
                    this._WidthChanging += value;
                    this._changingDelegateTable["Width"] = this._WidthChanging;
                }
                remove {
                    this._WidthChanging -= value;
                    this._changingDelegateTable["Width"] = this._WidthChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler WidthChanged {
                add {
                    this._WidthChanged += value;
                    this._changedDelegateTable["Width"] = this._WidthChanged;
                }
                remove {
                    this._WidthChanged -= value;
                    this._changedDelegateTable["Width"] = this._WidthChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyChanging {
                add {
                    this._AccuracyChanging += value;
                    this._changingDelegateTable["Accuracy"] = this._AccuracyChanging;
                }
                remove {
                    this._AccuracyChanging -= value;
                    this._changingDelegateTable["Accuracy"] = this._AccuracyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyChanged {
                add {
                    this._AccuracyChanged += value;
                    this._changedDelegateTable["Accuracy"] = this._AccuracyChanged;
                }
                remove {
                    this._AccuracyChanged -= value;
                    this._changedDelegateTable["Accuracy"] = this._AccuracyChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonSpeciesChanging {
                add {
                    this._IonSpeciesChanging += value;
                    this._changingDelegateTable["IonSpecies"] = this._IonSpeciesChanging;
                }
                remove {
                    this._IonSpeciesChanging -= value;
                    this._changingDelegateTable["IonSpecies"] = this._IonSpeciesChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonSpeciesChanged {
                add {
                    this._IonSpeciesChanged += value;
                    this._changedDelegateTable["IonSpecies"] = this._IonSpeciesChanged;
                }
                remove {
                    this._IonSpeciesChanged -= value;
                    this._changedDelegateTable["IonSpecies"] = this._IonSpeciesChanged;
                }
            }

            private void BeginInit() {
                base.BeginInit();
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler d = this._changingDelegateTable[e.Column.ColumnName];
                    if ((d != null)) {
                        d(this, e);
                    }
                }
            }

            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler d = this._changedDelegateTable[e.Column.ColumnName];
                    if ((d != null)) {
                        d(this, e);
                    }
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakDataTable() {
                this.TableName = "Peak";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PeakDataTable(global::System.Data.DataTable table) {
                this.BeginInit();
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected PeakDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    return this.columnBatchID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PeakIDColumn {
                get {
                    return this.columnPeakID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MassMatchScoreColumn {
                get {
                    return this.columnMassMatchScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MassSpacingScoreColumn {
                get {
                    return this.columnMassSpacingScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikePercentDeviationColumn {
                get {
                    return this.columnMatrixSpikePercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryColumn {
                get {
                    return this.columnMatrixSpikePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoiseColumn {
                get {
                    return this.columnNoise;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoiseRegionsColumn {
                get {
                    return this.columnNoiseRegions;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NumberOfVerifiedIonsColumn {
                get {
                    return this.columnNumberOfVerifiedIons;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierAccuracyColumn {
                get {
                    return this.columnOutlierAccuracy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierBelowLimitOfDetectionColumn {
                get {
                    return this.columnOutlierBelowLimitOfDetection;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierBelowLimitOfQuantitationColumn {
                get {
                    return this.columnOutlierBelowLimitOfQuantitation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierBlankConcentrationOutsideLimitColumn {
                get {
                    return this.columnOutlierBlankConcentrationOutsideLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCapacityFactorColumn {
                get {
                    return this.columnOutlierCapacityFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCCISTDResponseRatioColumn {
                get {
                    return this.columnOutlierCCISTDResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCCResponseRatioColumn {
                get {
                    return this.columnOutlierCCResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCCRetentionTimeColumn {
                get {
                    return this.columnOutlierCCRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierFullWidthHalfMaximumColumn {
                get {
                    return this.columnOutlierFullWidthHalfMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierIntegrationQualityMetricColumn {
                get {
                    return this.columnOutlierIntegrationQualityMetric;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierISTDResponseColumn {
                get {
                    return this.columnOutlierISTDResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierISTDResponsePercentDeviationColumn {
                get {
                    return this.columnOutlierISTDResponsePercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierLibraryMatchScoreColumn {
                get {
                    return this.columnOutlierLibraryMatchScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMassAccuracyColumn {
                get {
                    return this.columnOutlierMassAccuracy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMassMatchScoreColumn {
                get {
                    return this.columnOutlierMassMatchScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMatrixSpikeGroupRecoveryColumn {
                get {
                    return this.columnOutlierMatrixSpikeGroupRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMatrixSpikeOutOfLimitsColumn {
                get {
                    return this.columnOutlierMatrixSpikeOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMatrixSpikeOutsidePercentDeviationColumn {
                get {
                    return this.columnOutlierMatrixSpikeOutsidePercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMatrixSpikePercentRecoveryColumn {
                get {
                    return this.columnOutlierMatrixSpikePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierNumberOfVerifiedIonsColumn {
                get {
                    return this.columnOutlierNumberOfVerifiedIons;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierOutOfCalibrationRangeColumn {
                get {
                    return this.columnOutlierOutOfCalibrationRange;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierPlatesColumn {
                get {
                    return this.columnOutlierPlates;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierPurityColumn {
                get {
                    return this.columnOutlierPurity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQCLCSRecoveryOutOfLimitsColumn {
                get {
                    return this.columnOutlierQCLCSRecoveryOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQCOutOfLimitsColumn {
                get {
                    return this.columnOutlierQCOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQCOutsideRSDColumn {
                get {
                    return this.columnOutlierQCOutsideRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQValueColumn {
                get {
                    return this.columnOutlierQValue;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierRelativeRetentionTimeColumn {
                get {
                    return this.columnOutlierRelativeRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierResolutionFrontColumn {
                get {
                    return this.columnOutlierResolutionFront;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierResolutionRearColumn {
                get {
                    return this.columnOutlierResolutionRear;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierRetentionTimeColumn {
                get {
                    return this.columnOutlierRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierSampleAmountOutOfLimitsColumn {
                get {
                    return this.columnOutlierSampleAmountOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierSampleOutsideRSDColumn {
                get {
                    return this.columnOutlierSampleOutsideRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierSaturationRecoveryColumn {
                get {
                    return this.columnOutlierSaturationRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierSignalToNoiseRatioBelowLimitColumn {
                get {
                    return this.columnOutlierSignalToNoiseRatioBelowLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierSurrogateOutOfLimitsColumn {
                get {
                    return this.columnOutlierSurrogateOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierSurrogatePercentRecoveryColumn {
                get {
                    return this.columnOutlierSurrogatePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierSymmetryColumn {
                get {
                    return this.columnOutlierSymmetry;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PlatesColumn {
                get {
                    return this.columnPlates;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PromoteHitColumn {
                get {
                    return this.columnPromoteHit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PurityColumn {
                get {
                    return this.columnPurity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QValueComputedColumn {
                get {
                    return this.columnQValueComputed;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QValueSortColumn {
                get {
                    return this.columnQValueSort;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReferenceLibraryMatchScoreColumn {
                get {
                    return this.columnReferenceLibraryMatchScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RelativeRetentionTimeColumn {
                get {
                    return this.columnRelativeRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResolutionFrontColumn {
                get {
                    return this.columnResolutionFront;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResolutionRearColumn {
                get {
                    return this.columnResolutionRear;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResponseRatioColumn {
                get {
                    return this.columnResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionIndexColumn {
                get {
                    return this.columnRetentionIndex;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeColumn {
                get {
                    return this.columnRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeDifferenceColumn {
                get {
                    return this.columnRetentionTimeDifference;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeDifferenceKeyColumn {
                get {
                    return this.columnRetentionTimeDifferenceKey;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeOriginalColumn {
                get {
                    return this.columnRetentionTimeOriginal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleRSDColumn {
                get {
                    return this.columnSampleRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SaturationRecoveryRatioColumn {
                get {
                    return this.columnSaturationRecoveryRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SelectedGroupRetentionTimeColumn {
                get {
                    return this.columnSelectedGroupRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SelectedTargetRetentionTimeColumn {
                get {
                    return this.columnSelectedTargetRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SignalToNoiseRatioColumn {
                get {
                    return this.columnSignalToNoiseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SurrogatePercentRecoveryColumn {
                get {
                    return this.columnSurrogatePercentRecovery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SymmetryColumn {
                get {
                    return this.columnSymmetry;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TargetResponseColumn {
                get {
                    return this.columnTargetResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TargetResponseOriginalColumn {
                get {
                    return this.columnTargetResponseOriginal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserCustomCalculationColumn {
                get {
                    return this.columnUserCustomCalculation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserCustomCalculation1Column {
                get {
                    return this.columnUserCustomCalculation1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserCustomCalculation2Column {
                get {
                    return this.columnUserCustomCalculation2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserCustomCalculation3Column {
                get {
                    return this.columnUserCustomCalculation3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserCustomCalculation4Column {
                get {
                    return this.columnUserCustomCalculation4;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WidthColumn {
                get {
                    return this.columnWidth;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AccuracyColumn {
                get {
                    return this.columnAccuracy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AlternativePeakRTDiffColumn {
                get {
                    return this.columnAlternativePeakRTDiff;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AlternativeTargetHitColumn {
                get {
                    return this.columnAlternativeTargetHit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AreaColumn {
                get {
                    return this.columnArea;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AreaCorrectionResponseColumn {
                get {
                    return this.columnAreaCorrectionResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BaselineDrawColumn {
                get {
                    return this.columnBaselineDraw;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BaselineEndColumn {
                get {
                    return this.columnBaselineEnd;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BaselineEndOriginalColumn {
                get {
                    return this.columnBaselineEndOriginal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BaselineStandardDeviationColumn {
                get {
                    return this.columnBaselineStandardDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BaselineStartColumn {
                get {
                    return this.columnBaselineStart;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BaselineStartOriginalColumn {
                get {
                    return this.columnBaselineStartOriginal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CalculatedConcentrationColumn {
                get {
                    return this.columnCalculatedConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CapacityFactorColumn {
                get {
                    return this.columnCapacityFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CCISTDResponseRatioColumn {
                get {
                    return this.columnCCISTDResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CCResponseRatioColumn {
                get {
                    return this.columnCCResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EstimatedConcentrationColumn {
                get {
                    return this.columnEstimatedConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FinalConcentrationColumn {
                get {
                    return this.columnFinalConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FullWidthHalfMaximumColumn {
                get {
                    return this.columnFullWidthHalfMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GroupNumberColumn {
                get {
                    return this.columnGroupNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationEndTimeColumn {
                get {
                    return this.columnIntegrationEndTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationEndTimeOriginalColumn {
                get {
                    return this.columnIntegrationEndTimeOriginal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationMetricQualityFlagsColumn {
                get {
                    return this.columnIntegrationMetricQualityFlags;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationQualityMetricColumn {
                get {
                    return this.columnIntegrationQualityMetric;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationStartTimeColumn {
                get {
                    return this.columnIntegrationStartTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationStartTimeOriginalColumn {
                get {
                    return this.columnIntegrationStartTimeOriginal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IonSpeciesColumn {
                get {
                    return this.columnIonSpecies;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDConcentrationRatioColumn {
                get {
                    return this.columnISTDConcentrationRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDResponsePercentDeviationColumn {
                get {
                    return this.columnISTDResponsePercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDResponseRatioColumn {
                get {
                    return this.columnISTDResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ManuallyIntegratedColumn {
                get {
                    return this.columnManuallyIntegrated;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MassAbundanceScoreColumn {
                get {
                    return this.columnMassAbundanceScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MassAccuracyColumn {
                get {
                    return this.columnMassAccuracy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MassAccuracyScoreColumn {
                get {
                    return this.columnMassAccuracyScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakRow this[int index] {
                get {
                    return ((PeakRow)(this.Rows[index]));
                }
            }

            public event PeakRowChangeEventHandler PeakRowChanging;

            public event PeakRowChangeEventHandler PeakRowChanged;

            public event PeakRowChangeEventHandler PeakRowDeleting;

            public event PeakRowChangeEventHandler PeakRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddPeakRow(PeakRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakRow FindByBatchIDSampleIDCompoundIDPeakID(short batchID, short sampleID, short compoundID, short peakID) {
                return ((PeakRow)(this.Rows.Find(new object[] {
                            batchID,
                            sampleID,
                            compoundID,
                            peakID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PeakDataTable cln = ((PeakDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PeakDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnMassMatchScore = base.Columns["MassMatchScore"];
                this.columnMassSpacingScore = base.Columns["MassSpacingScore"];
                this.columnMatrixSpikePercentDeviation = base.Columns["MatrixSpikePercentDeviation"];
                this.columnMatrixSpikePercentRecovery = base.Columns["MatrixSpikePercentRecovery"];
                this.columnMZ = base.Columns["MZ"];
                this.columnNoise = base.Columns["Noise"];
                this.columnNoiseRegions = base.Columns["NoiseRegions"];
                this.columnNumberOfVerifiedIons = base.Columns["NumberOfVerifiedIons"];
                this.columnOutlierAccuracy = base.Columns["OutlierAccuracy"];
                this.columnOutlierBelowLimitOfDetection = base.Columns["OutlierBelowLimitOfDetection"];
                this.columnOutlierBelowLimitOfQuantitation = base.Columns["OutlierBelowLimitOfQuantitation"];
                this.columnOutlierBlankConcentrationOutsideLimit = base.Columns["OutlierBlankConcentrationOutsideLimit"];
                this.columnOutlierCapacityFactor = base.Columns["OutlierCapacityFactor"];
                this.columnOutlierCCISTDResponseRatio = base.Columns["OutlierCCISTDResponseRatio"];
                this.columnOutlierCCResponseRatio = base.Columns["OutlierCCResponseRatio"];
                this.columnOutlierCCRetentionTime = base.Columns["OutlierCCRetentionTime"];
                this.columnOutlierFullWidthHalfMaximum = base.Columns["OutlierFullWidthHalfMaximum"];
                this.columnOutlierIntegrationQualityMetric = base.Columns["OutlierIntegrationQualityMetric"];
                this.columnOutlierISTDResponse = base.Columns["OutlierISTDResponse"];
                this.columnOutlierISTDResponsePercentDeviation = base.Columns["OutlierISTDResponsePercentDeviation"];
                this.columnOutlierLibraryMatchScore = base.Columns["OutlierLibraryMatchScore"];
                this.columnOutlierMassAccuracy = base.Columns["OutlierMassAccuracy"];
                this.columnOutlierMassMatchScore = base.Columns["OutlierMassMatchScore"];
                this.columnOutlierMatrixSpikeGroupRecovery = base.Columns["OutlierMatrixSpikeGroupRecovery"];
                this.columnOutlierMatrixSpikeOutOfLimits = base.Columns["OutlierMatrixSpikeOutOfLimits"];
                this.columnOutlierMatrixSpikeOutsidePercentDeviation = base.Columns["OutlierMatrixSpikeOutsidePercentDeviation"];
                this.columnOutlierMatrixSpikePercentRecovery = base.Columns["OutlierMatrixSpikePercentRecovery"];
                this.columnOutlierNumberOfVerifiedIons = base.Columns["OutlierNumberOfVerifiedIons"];
                this.columnOutlierOutOfCalibrationRange = base.Columns["OutlierOutOfCalibrationRange"];
                this.columnOutlierPlates = base.Columns["OutlierPlates"];
                this.columnOutlierPurity = base.Columns["OutlierPurity"];
                this.columnOutlierQCLCSRecoveryOutOfLimits = base.Columns["OutlierQCLCSRecoveryOutOfLimits"];
                this.columnOutlierQCOutOfLimits = base.Columns["OutlierQCOutOfLimits"];
                this.columnOutlierQCOutsideRSD = base.Columns["OutlierQCOutsideRSD"];
                this.columnOutlierQValue = base.Columns["OutlierQValue"];
                this.columnOutlierRelativeRetentionTime = base.Columns["OutlierRelativeRetentionTime"];
                this.columnOutlierResolutionFront = base.Columns["OutlierResolutionFront"];
                this.columnOutlierResolutionRear = base.Columns["OutlierResolutionRear"];
                this.columnOutlierRetentionTime = base.Columns["OutlierRetentionTime"];
                this.columnOutlierSampleAmountOutOfLimits = base.Columns["OutlierSampleAmountOutOfLimits"];
                this.columnOutlierSampleOutsideRSD = base.Columns["OutlierSampleOutsideRSD"];
                this.columnOutlierSaturationRecovery = base.Columns["OutlierSaturationRecovery"];
                this.columnOutlierSignalToNoiseRatioBelowLimit = base.Columns["OutlierSignalToNoiseRatioBelowLimit"];
                this.columnOutlierSurrogateOutOfLimits = base.Columns["OutlierSurrogateOutOfLimits"];
                this.columnOutlierSurrogatePercentRecovery = base.Columns["OutlierSurrogatePercentRecovery"];
                this.columnOutlierSymmetry = base.Columns["OutlierSymmetry"];
                this.columnPlates = base.Columns["Plates"];
                this.columnPromoteHit = base.Columns["PromoteHit"];
                this.columnPurity = base.Columns["Purity"];
                this.columnQValueComputed = base.Columns["QValueComputed"];
                this.columnQValueSort = base.Columns["QValueSort"];
                this.columnReferenceLibraryMatchScore = base.Columns["ReferenceLibraryMatchScore"];
                this.columnRelativeRetentionTime = base.Columns["RelativeRetentionTime"];
                this.columnResolutionFront = base.Columns["ResolutionFront"];
                this.columnResolutionRear = base.Columns["ResolutionRear"];
                this.columnResponseRatio = base.Columns["ResponseRatio"];
                this.columnRetentionIndex = base.Columns["RetentionIndex"];
                this.columnRetentionTime = base.Columns["RetentionTime"];
                this.columnRetentionTimeDifference = base.Columns["RetentionTimeDifference"];
                this.columnRetentionTimeDifferenceKey = base.Columns["RetentionTimeDifferenceKey"];
                this.columnRetentionTimeOriginal = base.Columns["RetentionTimeOriginal"];
                this.columnSampleRSD = base.Columns["SampleRSD"];
                this.columnSaturationRecoveryRatio = base.Columns["SaturationRecoveryRatio"];
                this.columnSelectedGroupRetentionTime = base.Columns["SelectedGroupRetentionTime"];
                this.columnSelectedTargetRetentionTime = base.Columns["SelectedTargetRetentionTime"];
                this.columnSignalToNoiseRatio = base.Columns["SignalToNoiseRatio"];
                this.columnSurrogatePercentRecovery = base.Columns["SurrogatePercentRecovery"];
                this.columnSymmetry = base.Columns["Symmetry"];
                this.columnTargetResponse = base.Columns["TargetResponse"];
                this.columnTargetResponseOriginal = base.Columns["TargetResponseOriginal"];
                this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
                this.columnUserCustomCalculation1 = base.Columns["UserCustomCalculation1"];
                this.columnUserCustomCalculation2 = base.Columns["UserCustomCalculation2"];
                this.columnUserCustomCalculation3 = base.Columns["UserCustomCalculation3"];
                this.columnUserCustomCalculation4 = base.Columns["UserCustomCalculation4"];
                this.columnWidth = base.Columns["Width"];
                this.columnAccuracy = base.Columns["Accuracy"];
                this.columnAlternativePeakRTDiff = base.Columns["AlternativePeakRTDiff"];
                this.columnAlternativeTargetHit = base.Columns["AlternativeTargetHit"];
                this.columnArea = base.Columns["Area"];
                this.columnAreaCorrectionResponse = base.Columns["AreaCorrectionResponse"];
                this.columnBaselineDraw = base.Columns["BaselineDraw"];
                this.columnBaselineEnd = base.Columns["BaselineEnd"];
                this.columnBaselineEndOriginal = base.Columns["BaselineEndOriginal"];
                this.columnBaselineStandardDeviation = base.Columns["BaselineStandardDeviation"];
                this.columnBaselineStart = base.Columns["BaselineStart"];
                this.columnBaselineStartOriginal = base.Columns["BaselineStartOriginal"];
                this.columnCalculatedConcentration = base.Columns["CalculatedConcentration"];
                this.columnCapacityFactor = base.Columns["CapacityFactor"];
                this.columnCCISTDResponseRatio = base.Columns["CCISTDResponseRatio"];
                this.columnCCResponseRatio = base.Columns["CCResponseRatio"];
                this.columnEstimatedConcentration = base.Columns["EstimatedConcentration"];
                this.columnFinalConcentration = base.Columns["FinalConcentration"];
                this.columnFullWidthHalfMaximum = base.Columns["FullWidthHalfMaximum"];
                this.columnGroupNumber = base.Columns["GroupNumber"];
                this.columnHeight = base.Columns["Height"];
                this.columnIntegrationEndTime = base.Columns["IntegrationEndTime"];
                this.columnIntegrationEndTimeOriginal = base.Columns["IntegrationEndTimeOriginal"];
                this.columnIntegrationMetricQualityFlags = base.Columns["IntegrationMetricQualityFlags"];
                this.columnIntegrationQualityMetric = base.Columns["IntegrationQualityMetric"];
                this.columnIntegrationStartTime = base.Columns["IntegrationStartTime"];
                this.columnIntegrationStartTimeOriginal = base.Columns["IntegrationStartTimeOriginal"];
                this.columnIonSpecies = base.Columns["IonSpecies"];
                this.columnISTDConcentrationRatio = base.Columns["ISTDConcentrationRatio"];
                this.columnISTDResponsePercentDeviation = base.Columns["ISTDResponsePercentDeviation"];
                this.columnISTDResponseRatio = base.Columns["ISTDResponseRatio"];
                this.columnManuallyIntegrated = base.Columns["ManuallyIntegrated"];
                this.columnMassAbundanceScore = base.Columns["MassAbundanceScore"];
                this.columnMassAccuracy = base.Columns["MassAccuracy"];
                this.columnMassAccuracyScore = base.Columns["MassAccuracyScore"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnMassMatchScore = new global::System.Data.DataColumn("MassMatchScore", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassMatchScore);
                this.columnMassSpacingScore = new global::System.Data.DataColumn("MassSpacingScore", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassSpacingScore);
                this.columnMatrixSpikePercentDeviation = new global::System.Data.DataColumn("MatrixSpikePercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentDeviation);
                this.columnMatrixSpikePercentRecovery = new global::System.Data.DataColumn("MatrixSpikePercentRecovery", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentRecovery);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnNoise = new global::System.Data.DataColumn("Noise", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoise);
                this.columnNoiseRegions = new global::System.Data.DataColumn("NoiseRegions", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseRegions);
                this.columnNumberOfVerifiedIons = new global::System.Data.DataColumn("NumberOfVerifiedIons", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfVerifiedIons);
                this.columnOutlierAccuracy = new global::System.Data.DataColumn("OutlierAccuracy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierAccuracy);
                this.columnOutlierBelowLimitOfDetection = new global::System.Data.DataColumn("OutlierBelowLimitOfDetection", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBelowLimitOfDetection);
                this.columnOutlierBelowLimitOfQuantitation = new global::System.Data.DataColumn("OutlierBelowLimitOfQuantitation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBelowLimitOfQuantitation);
                this.columnOutlierBlankConcentrationOutsideLimit = new global::System.Data.DataColumn("OutlierBlankConcentrationOutsideLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBlankConcentrationOutsideLimit);
                this.columnOutlierCapacityFactor = new global::System.Data.DataColumn("OutlierCapacityFactor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCapacityFactor);
                this.columnOutlierCCISTDResponseRatio = new global::System.Data.DataColumn("OutlierCCISTDResponseRatio", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCISTDResponseRatio);
                this.columnOutlierCCResponseRatio = new global::System.Data.DataColumn("OutlierCCResponseRatio", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCResponseRatio);
                this.columnOutlierCCRetentionTime = new global::System.Data.DataColumn("OutlierCCRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCRetentionTime);
                this.columnOutlierFullWidthHalfMaximum = new global::System.Data.DataColumn("OutlierFullWidthHalfMaximum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierFullWidthHalfMaximum);
                this.columnOutlierIntegrationQualityMetric = new global::System.Data.DataColumn("OutlierIntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierIntegrationQualityMetric);
                this.columnOutlierISTDResponse = new global::System.Data.DataColumn("OutlierISTDResponse", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierISTDResponse);
                this.columnOutlierISTDResponsePercentDeviation = new global::System.Data.DataColumn("OutlierISTDResponsePercentDeviation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierISTDResponsePercentDeviation);
                this.columnOutlierLibraryMatchScore = new global::System.Data.DataColumn("OutlierLibraryMatchScore", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierLibraryMatchScore);
                this.columnOutlierMassAccuracy = new global::System.Data.DataColumn("OutlierMassAccuracy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMassAccuracy);
                this.columnOutlierMassMatchScore = new global::System.Data.DataColumn("OutlierMassMatchScore", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMassMatchScore);
                this.columnOutlierMatrixSpikeGroupRecovery = new global::System.Data.DataColumn("OutlierMatrixSpikeGroupRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeGroupRecovery);
                this.columnOutlierMatrixSpikeOutOfLimits = new global::System.Data.DataColumn("OutlierMatrixSpikeOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeOutOfLimits);
                this.columnOutlierMatrixSpikeOutsidePercentDeviation = new global::System.Data.DataColumn("OutlierMatrixSpikeOutsidePercentDeviation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeOutsidePercentDeviation);
                this.columnOutlierMatrixSpikePercentRecovery = new global::System.Data.DataColumn("OutlierMatrixSpikePercentRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikePercentRecovery);
                this.columnOutlierNumberOfVerifiedIons = new global::System.Data.DataColumn("OutlierNumberOfVerifiedIons", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierNumberOfVerifiedIons);
                this.columnOutlierOutOfCalibrationRange = new global::System.Data.DataColumn("OutlierOutOfCalibrationRange", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierOutOfCalibrationRange);
                this.columnOutlierPlates = new global::System.Data.DataColumn("OutlierPlates", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierPlates);
                this.columnOutlierPurity = new global::System.Data.DataColumn("OutlierPurity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierPurity);
                this.columnOutlierQCLCSRecoveryOutOfLimits = new global::System.Data.DataColumn("OutlierQCLCSRecoveryOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQCLCSRecoveryOutOfLimits);
                this.columnOutlierQCOutOfLimits = new global::System.Data.DataColumn("OutlierQCOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQCOutOfLimits);
                this.columnOutlierQCOutsideRSD = new global::System.Data.DataColumn("OutlierQCOutsideRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQCOutsideRSD);
                this.columnOutlierQValue = new global::System.Data.DataColumn("OutlierQValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQValue);
                this.columnOutlierRelativeRetentionTime = new global::System.Data.DataColumn("OutlierRelativeRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRelativeRetentionTime);
                this.columnOutlierResolutionFront = new global::System.Data.DataColumn("OutlierResolutionFront", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierResolutionFront);
                this.columnOutlierResolutionRear = new global::System.Data.DataColumn("OutlierResolutionRear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierResolutionRear);
                this.columnOutlierRetentionTime = new global::System.Data.DataColumn("OutlierRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRetentionTime);
                this.columnOutlierSampleAmountOutOfLimits = new global::System.Data.DataColumn("OutlierSampleAmountOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSampleAmountOutOfLimits);
                this.columnOutlierSampleOutsideRSD = new global::System.Data.DataColumn("OutlierSampleOutsideRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSampleOutsideRSD);
                this.columnOutlierSaturationRecovery = new global::System.Data.DataColumn("OutlierSaturationRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSaturationRecovery);
                this.columnOutlierSignalToNoiseRatioBelowLimit = new global::System.Data.DataColumn("OutlierSignalToNoiseRatioBelowLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSignalToNoiseRatioBelowLimit);
                this.columnOutlierSurrogateOutOfLimits = new global::System.Data.DataColumn("OutlierSurrogateOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSurrogateOutOfLimits);
                this.columnOutlierSurrogatePercentRecovery = new global::System.Data.DataColumn("OutlierSurrogatePercentRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSurrogatePercentRecovery);
                this.columnOutlierSymmetry = new global::System.Data.DataColumn("OutlierSymmetry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSymmetry);
                this.columnPlates = new global::System.Data.DataColumn("Plates", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlates);
                this.columnPromoteHit = new global::System.Data.DataColumn("PromoteHit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPromoteHit);
                this.columnPurity = new global::System.Data.DataColumn("Purity", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurity);
                this.columnQValueComputed = new global::System.Data.DataColumn("QValueComputed", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQValueComputed);
                this.columnQValueSort = new global::System.Data.DataColumn("QValueSort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQValueSort);
                this.columnReferenceLibraryMatchScore = new global::System.Data.DataColumn("ReferenceLibraryMatchScore", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReferenceLibraryMatchScore);
                this.columnRelativeRetentionTime = new global::System.Data.DataColumn("RelativeRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeRetentionTime);
                this.columnResolutionFront = new global::System.Data.DataColumn("ResolutionFront", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResolutionFront);
                this.columnResolutionRear = new global::System.Data.DataColumn("ResolutionRear", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResolutionRear);
                this.columnResponseRatio = new global::System.Data.DataColumn("ResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponseRatio);
                this.columnRetentionIndex = new global::System.Data.DataColumn("RetentionIndex", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionIndex);
                this.columnRetentionTime = new global::System.Data.DataColumn("RetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime);
                this.columnRetentionTimeDifference = new global::System.Data.DataColumn("RetentionTimeDifference", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeDifference);
                this.columnRetentionTimeDifferenceKey = new global::System.Data.DataColumn("RetentionTimeDifferenceKey", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeDifferenceKey);
                this.columnRetentionTimeOriginal = new global::System.Data.DataColumn("RetentionTimeOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeOriginal);
                this.columnSampleRSD = new global::System.Data.DataColumn("SampleRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleRSD);
                this.columnSaturationRecoveryRatio = new global::System.Data.DataColumn("SaturationRecoveryRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaturationRecoveryRatio);
                this.columnSelectedGroupRetentionTime = new global::System.Data.DataColumn("SelectedGroupRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedGroupRetentionTime);
                this.columnSelectedTargetRetentionTime = new global::System.Data.DataColumn("SelectedTargetRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedTargetRetentionTime);
                this.columnSignalToNoiseRatio = new global::System.Data.DataColumn("SignalToNoiseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalToNoiseRatio);
                this.columnSurrogatePercentRecovery = new global::System.Data.DataColumn("SurrogatePercentRecovery", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogatePercentRecovery);
                this.columnSymmetry = new global::System.Data.DataColumn("Symmetry", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymmetry);
                this.columnTargetResponse = new global::System.Data.DataColumn("TargetResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetResponse);
                this.columnTargetResponseOriginal = new global::System.Data.DataColumn("TargetResponseOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetResponseOriginal);
                this.columnUserCustomCalculation = new global::System.Data.DataColumn("UserCustomCalculation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation);
                this.columnUserCustomCalculation1 = new global::System.Data.DataColumn("UserCustomCalculation1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation1);
                this.columnUserCustomCalculation2 = new global::System.Data.DataColumn("UserCustomCalculation2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation2);
                this.columnUserCustomCalculation3 = new global::System.Data.DataColumn("UserCustomCalculation3", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation3);
                this.columnUserCustomCalculation4 = new global::System.Data.DataColumn("UserCustomCalculation4", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation4);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWidth);
                this.columnAccuracy = new global::System.Data.DataColumn("Accuracy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccuracy);
                this.columnAlternativePeakRTDiff = new global::System.Data.DataColumn("AlternativePeakRTDiff", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlternativePeakRTDiff);
                this.columnAlternativeTargetHit = new global::System.Data.DataColumn("AlternativeTargetHit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlternativeTargetHit);
                this.columnArea = new global::System.Data.DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
                this.columnAreaCorrectionResponse = new global::System.Data.DataColumn("AreaCorrectionResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaCorrectionResponse);
                this.columnBaselineDraw = new global::System.Data.DataColumn("BaselineDraw", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineDraw);
                this.columnBaselineEnd = new global::System.Data.DataColumn("BaselineEnd", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineEnd);
                this.columnBaselineEndOriginal = new global::System.Data.DataColumn("BaselineEndOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineEndOriginal);
                this.columnBaselineStandardDeviation = new global::System.Data.DataColumn("BaselineStandardDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStandardDeviation);
                this.columnBaselineStart = new global::System.Data.DataColumn("BaselineStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStart);
                this.columnBaselineStartOriginal = new global::System.Data.DataColumn("BaselineStartOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStartOriginal);
                this.columnCalculatedConcentration = new global::System.Data.DataColumn("CalculatedConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalculatedConcentration);
                this.columnCapacityFactor = new global::System.Data.DataColumn("CapacityFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacityFactor);
                this.columnCCISTDResponseRatio = new global::System.Data.DataColumn("CCISTDResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCISTDResponseRatio);
                this.columnCCResponseRatio = new global::System.Data.DataColumn("CCResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCResponseRatio);
                this.columnEstimatedConcentration = new global::System.Data.DataColumn("EstimatedConcentration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEstimatedConcentration);
                this.columnFinalConcentration = new global::System.Data.DataColumn("FinalConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinalConcentration);
                this.columnFullWidthHalfMaximum = new global::System.Data.DataColumn("FullWidthHalfMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullWidthHalfMaximum);
                this.columnGroupNumber = new global::System.Data.DataColumn("GroupNumber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupNumber);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnIntegrationEndTime = new global::System.Data.DataColumn("IntegrationEndTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationEndTime);
                this.columnIntegrationEndTimeOriginal = new global::System.Data.DataColumn("IntegrationEndTimeOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationEndTimeOriginal);
                this.columnIntegrationMetricQualityFlags = new global::System.Data.DataColumn("IntegrationMetricQualityFlags", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationMetricQualityFlags);
                this.columnIntegrationQualityMetric = new global::System.Data.DataColumn("IntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationQualityMetric);
                this.columnIntegrationStartTime = new global::System.Data.DataColumn("IntegrationStartTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationStartTime);
                this.columnIntegrationStartTimeOriginal = new global::System.Data.DataColumn("IntegrationStartTimeOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationStartTimeOriginal);
                this.columnIonSpecies = new global::System.Data.DataColumn("IonSpecies", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIonSpecies);
                this.columnISTDConcentrationRatio = new global::System.Data.DataColumn("ISTDConcentrationRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDConcentrationRatio);
                this.columnISTDResponsePercentDeviation = new global::System.Data.DataColumn("ISTDResponsePercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponsePercentDeviation);
                this.columnISTDResponseRatio = new global::System.Data.DataColumn("ISTDResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponseRatio);
                this.columnManuallyIntegrated = new global::System.Data.DataColumn("ManuallyIntegrated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated);
                this.columnMassAbundanceScore = new global::System.Data.DataColumn("MassAbundanceScore", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassAbundanceScore);
                this.columnMassAccuracy = new global::System.Data.DataColumn("MassAccuracy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassAccuracy);
                this.columnMassAccuracyScore = new global::System.Data.DataColumn("MassAccuracyScore", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassAccuracyScore);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnPeakID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakRow NewPeakRow() {
                return ((PeakRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PeakRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PeakRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PeakRowChanged != null)) {
                    this.PeakRowChanged(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PeakRowChanging != null)) {
                    this.PeakRowChanging(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PeakRowDeleted != null)) {
                    this.PeakRowDeleted(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PeakRowDeleting != null)) {
                    this.PeakRowDeleting(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemovePeakRow(PeakRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "PeakDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                xs.Add(ds.GetSchemaSerializable());
                return type;
            }
        }

        public partial class PeakRow : global::System.Data.DataRow, IPeakRow {

            private PeakDataTable tablePeak;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PeakRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePeak = ((PeakDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short BatchID {
                get {
                    return ((short)(this[this.tablePeak.BatchIDColumn]));
                }
                set {
                    this[this.tablePeak.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short SampleID {
                get {
                    return ((short)(this[this.tablePeak.SampleIDColumn]));
                }
                set {
                    this[this.tablePeak.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short CompoundID {
                get {
                    return ((short)(this[this.tablePeak.CompoundIDColumn]));
                }
                set {
                    this[this.tablePeak.CompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short PeakID {
                get {
                    return ((short)(this[this.tablePeak.PeakIDColumn]));
                }
                set {
                    this[this.tablePeak.PeakIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassMatchScore {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MassMatchScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassMatchScore\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MassMatchScoreColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassSpacingScore {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MassSpacingScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassSpacingScore\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MassSpacingScoreColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikePercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MatrixSpikePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MatrixSpikePercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikePercentRecovery {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MatrixSpikePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MatrixSpikePercentRecoveryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Noise {
                get {
                    try {
                        return ((double)(this[this.tablePeak.NoiseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Noise\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.NoiseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoiseRegions {
                get {
                    try {
                        return ((string)(this[this.tablePeak.NoiseRegionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseRegions\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.NoiseRegionsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short NumberOfVerifiedIons {
                get {
                    try {
                        return ((short)(this[this.tablePeak.NumberOfVerifiedIonsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberOfVerifiedIons\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.NumberOfVerifiedIonsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierAccuracy {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAccuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierAccuracyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierBelowLimitOfDetection {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBelowLimitOfDetectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfDetection\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBelowLimitOfDetectionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierBelowLimitOfQuantitation {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfQuantitation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierBlankConcentrationOutsideLimit {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBlankConcentrationOutsideLimit\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCapacityFactor {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierCapacityFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCapacityFactor\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierCapacityFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCCISTDResponseRatio {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierCCISTDResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCISTDResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierCCISTDResponseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCCResponseRatio {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierCCResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierCCResponseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCCRetentionTime {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierCCRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierCCRetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierFullWidthHalfMaximum {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierFullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierFullWidthHalfMaximum\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierFullWidthHalfMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SurrogatePercentRecovery {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SurrogatePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SurrogatePercentRecoveryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Symmetry {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SymmetryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Symmetry\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SymmetryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double TargetResponse {
                get {
                    try {
                        return ((double)(this[this.tablePeak.TargetResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.TargetResponseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double TargetResponseOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeak.TargetResponseOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetResponseOriginal\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.TargetResponseOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.UserCustomCalculationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculation1 {
                get {
                    try {
                        return ((double)(this[this.tablePeak.UserCustomCalculation1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation1\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.UserCustomCalculation1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculation2 {
                get {
                    try {
                        return ((double)(this[this.tablePeak.UserCustomCalculation2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation2\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.UserCustomCalculation2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculation3 {
                get {
                    try {
                        return ((double)(this[this.tablePeak.UserCustomCalculation3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation3\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.UserCustomCalculation3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculation4 {
                get {
                    try {
                        return ((double)(this[this.tablePeak.UserCustomCalculation4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation4\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.UserCustomCalculation4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Width {
                get {
                    try {
                        return ((double)(this[this.tablePeak.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.WidthColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Accuracy {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Accuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AccuracyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AlternativePeakRTDiff {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AlternativePeakRTDiffColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AlternativePeakRTDiff\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AlternativePeakRTDiffColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AlternativeTargetHit {
                get {
                    try {
                        return ((string)(this[this.tablePeak.AlternativeTargetHitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AlternativeTargetHit\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AlternativeTargetHitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Area {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AreaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AreaCorrectionResponse {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AreaCorrectionResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AreaCorrectionResponseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BaselineDraw {
                get {
                    try {
                        return ((string)(this[this.tablePeak.BaselineDrawColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineDraw\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineDrawColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineEnd {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEnd\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineEndColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineEndOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineEndOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEndOriginal\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineEndOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineStandardDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineStandardDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStandardDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineStandardDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineStart {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStart\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineStartColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineStartOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineStartOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStartOriginal\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineStartOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CalculatedConcentration {
                get {
                    try {
                        return ((double)(this[this.tablePeak.CalculatedConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalculatedConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.CalculatedConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CapacityFactor {
                get {
                    try {
                        return ((double)(this[this.tablePeak.CapacityFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CapacityFactor\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.CapacityFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CCISTDResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.CCISTDResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCISTDResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.CCISTDResponseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CCResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.CCResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.CCResponseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EstimatedConcentration {
                get {
                    try {
                        return ((string)(this[this.tablePeak.EstimatedConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EstimatedConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.EstimatedConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FinalConcentration {
                get {
                    try {
                        return ((double)(this[this.tablePeak.FinalConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FinalConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.FinalConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FullWidthHalfMaximum {
                get {
                    try {
                        return ((double)(this[this.tablePeak.FullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximum\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.FullWidthHalfMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int GroupNumber {
                get {
                    try {
                        return ((int)(this[this.tablePeak.GroupNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupNumber\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.GroupNumberColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tablePeak.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.HeightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationEndTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationEndTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationEndTimeOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationEndTimeOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTimeOriginal\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationEndTimeOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IntegrationMetricQualityFlags {
                get {
                    try {
                        return ((string)(this[this.tablePeak.IntegrationMetricQualityFlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationMetricQualityFlags\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationMetricQualityFlagsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeak.IntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationQualityMetric\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationQualityMetricColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationStartTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationStartTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationStartTimeOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationStartTimeOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTimeOriginal\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationStartTimeOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IonSpecies {
                get {
                    try {
                        return ((string)(this[this.tablePeak.IonSpeciesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonSpecies\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IonSpeciesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDConcentrationRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDConcentrationRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcentrationRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ISTDConcentrationRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDResponsePercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDResponsePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponsePercentDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ISTDResponsePercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ISTDResponseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ManuallyIntegrated {
                get {
                    try {
                        return ((bool)(this[this.tablePeak.ManuallyIntegratedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ManuallyIntegratedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassAbundanceScore {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MassAbundanceScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAbundanceScore\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MassAbundanceScoreColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassAccuracy {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MassAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MassAccuracyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassAccuracyScore {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MassAccuracyScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracyScore\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MassAccuracyScoreColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassMatchScoreNull() {
                return this.IsNull(this.tablePeak.MassMatchScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassMatchScoreNull() {
                this[this.tablePeak.MassMatchScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassSpacingScoreNull() {
                return this.IsNull(this.tablePeak.MassSpacingScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassSpacingScoreNull() {
                this[this.tablePeak.MassSpacingScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikePercentDeviationNull() {
                return this.IsNull(this.tablePeak.MatrixSpikePercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikePercentDeviationNull() {
                this[this.tablePeak.MatrixSpikePercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.MatrixSpikePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikePercentRecoveryNull() {
                this[this.tablePeak.MatrixSpikePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZNull() {
                return this.IsNull(this.tablePeak.MZColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZNull() {
                this[this.tablePeak.MZColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseNull() {
                return this.IsNull(this.tablePeak.NoiseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseNull() {
                this[this.tablePeak.NoiseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseRegionsNull() {
                return this.IsNull(this.tablePeak.NoiseRegionsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseRegionsNull() {
                this[this.tablePeak.NoiseRegionsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNumberOfVerifiedIonsNull() {
                return this.IsNull(this.tablePeak.NumberOfVerifiedIonsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNumberOfVerifiedIonsNull() {
                this[this.tablePeak.NumberOfVerifiedIonsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierAccuracyNull() {
                return this.IsNull(this.tablePeak.OutlierAccuracyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierAccuracyNull() {
                this[this.tablePeak.OutlierAccuracyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierBelowLimitOfDetectionNull() {
                return this.IsNull(this.tablePeak.OutlierBelowLimitOfDetectionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierBelowLimitOfDetectionNull() {
                this[this.tablePeak.OutlierBelowLimitOfDetectionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierBelowLimitOfQuantitationNull() {
                return this.IsNull(this.tablePeak.OutlierBelowLimitOfQuantitationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierBelowLimitOfQuantitationNull() {
                this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierBlankConcentrationOutsideLimitNull() {
                return this.IsNull(this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierBlankConcentrationOutsideLimitNull() {
                this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCapacityFactorNull() {
                return this.IsNull(this.tablePeak.OutlierCapacityFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCapacityFactorNull() {
                this[this.tablePeak.OutlierCapacityFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCCISTDResponseRatioNull() {
                return this.IsNull(this.tablePeak.OutlierCCISTDResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCCISTDResponseRatioNull() {
                this[this.tablePeak.OutlierCCISTDResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCCResponseRatioNull() {
                return this.IsNull(this.tablePeak.OutlierCCResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCCResponseRatioNull() {
                this[this.tablePeak.OutlierCCResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCCRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierCCRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCCRetentionTimeNull() {
                this[this.tablePeak.OutlierCCRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeak.OutlierFullWidthHalfMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierFullWidthHalfMaximumNull() {
                this[this.tablePeak.OutlierFullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeak.OutlierIntegrationQualityMetricColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierIntegrationQualityMetricNull() {
                this[this.tablePeak.OutlierIntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierISTDResponseNull() {
                return this.IsNull(this.tablePeak.OutlierISTDResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierISTDResponseNull() {
                this[this.tablePeak.OutlierISTDResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierISTDResponsePercentDeviationNull() {
                return this.IsNull(this.tablePeak.OutlierISTDResponsePercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierISTDResponsePercentDeviationNull() {
                this[this.tablePeak.OutlierISTDResponsePercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierLibraryMatchScoreNull() {
                return this.IsNull(this.tablePeak.OutlierLibraryMatchScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierLibraryMatchScoreNull() {
                this[this.tablePeak.OutlierLibraryMatchScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMassAccuracyNull() {
                return this.IsNull(this.tablePeak.OutlierMassAccuracyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMassAccuracyNull() {
                this[this.tablePeak.OutlierMassAccuracyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMassMatchScoreNull() {
                return this.IsNull(this.tablePeak.OutlierMassMatchScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMassMatchScoreNull() {
                this[this.tablePeak.OutlierMassMatchScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMatrixSpikeGroupRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeGroupRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMatrixSpikeGroupRecoveryNull() {
                this[this.tablePeak.OutlierMatrixSpikeGroupRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMatrixSpikeOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMatrixSpikeOutOfLimitsNull() {
                this[this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMatrixSpikeOutsidePercentDeviationNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMatrixSpikeOutsidePercentDeviationNull() {
                this[this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMatrixSpikePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMatrixSpikePercentRecoveryNull() {
                this[this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierNumberOfVerifiedIonsNull() {
                return this.IsNull(this.tablePeak.OutlierNumberOfVerifiedIonsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierNumberOfVerifiedIonsNull() {
                this[this.tablePeak.OutlierNumberOfVerifiedIonsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierOutOfCalibrationRangeNull() {
                return this.IsNull(this.tablePeak.OutlierOutOfCalibrationRangeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierOutOfCalibrationRangeNull() {
                this[this.tablePeak.OutlierOutOfCalibrationRangeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierPlatesNull() {
                return this.IsNull(this.tablePeak.OutlierPlatesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierPlatesNull() {
                this[this.tablePeak.OutlierPlatesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierPurityNull() {
                return this.IsNull(this.tablePeak.OutlierPurityColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierPurityNull() {
                this[this.tablePeak.OutlierPurityColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQCLCSRecoveryOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierQCLCSRecoveryOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQCLCSRecoveryOutOfLimitsNull() {
                this[this.tablePeak.OutlierQCLCSRecoveryOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQCOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierQCOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQCOutOfLimitsNull() {
                this[this.tablePeak.OutlierQCOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQCOutsideRSDNull() {
                return this.IsNull(this.tablePeak.OutlierQCOutsideRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQCOutsideRSDNull() {
                this[this.tablePeak.OutlierQCOutsideRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQValueNull() {
                return this.IsNull(this.tablePeak.OutlierQValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQValueNull() {
                this[this.tablePeak.OutlierQValueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierRelativeRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierRelativeRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierRelativeRetentionTimeNull() {
                this[this.tablePeak.OutlierRelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierResolutionFrontNull() {
                return this.IsNull(this.tablePeak.OutlierResolutionFrontColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierResolutionFrontNull() {
                this[this.tablePeak.OutlierResolutionFrontColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierResolutionRearNull() {
                return this.IsNull(this.tablePeak.OutlierResolutionRearColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierResolutionRearNull() {
                this[this.tablePeak.OutlierResolutionRearColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierRetentionTimeNull() {
                this[this.tablePeak.OutlierRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSampleAmountOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierSampleAmountOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSampleAmountOutOfLimitsNull() {
                this[this.tablePeak.OutlierSampleAmountOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSampleOutsideRSDNull() {
                return this.IsNull(this.tablePeak.OutlierSampleOutsideRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSampleOutsideRSDNull() {
                this[this.tablePeak.OutlierSampleOutsideRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSaturationRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierSaturationRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSaturationRecoveryNull() {
                this[this.tablePeak.OutlierSaturationRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSignalToNoiseRatioBelowLimitNull() {
                return this.IsNull(this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSignalToNoiseRatioBelowLimitNull() {
                this[this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSurrogateOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierSurrogateOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSurrogateOutOfLimitsNull() {
                this[this.tablePeak.OutlierSurrogateOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSurrogatePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierSurrogatePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSurrogatePercentRecoveryNull() {
                this[this.tablePeak.OutlierSurrogatePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSymmetryNull() {
                return this.IsNull(this.tablePeak.OutlierSymmetryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSymmetryNull() {
                this[this.tablePeak.OutlierSymmetryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPlatesNull() {
                return this.IsNull(this.tablePeak.PlatesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPlatesNull() {
                this[this.tablePeak.PlatesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPromoteHitNull() {
                return this.IsNull(this.tablePeak.PromoteHitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPromoteHitNull() {
                this[this.tablePeak.PromoteHitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPurityNull() {
                return this.IsNull(this.tablePeak.PurityColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPurityNull() {
                this[this.tablePeak.PurityColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQValueComputedNull() {
                return this.IsNull(this.tablePeak.QValueComputedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQValueComputedNull() {
                this[this.tablePeak.QValueComputedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQValueSortNull() {
                return this.IsNull(this.tablePeak.QValueSortColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQValueSortNull() {
                this[this.tablePeak.QValueSortColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsReferenceLibraryMatchScoreNull() {
                return this.IsNull(this.tablePeak.ReferenceLibraryMatchScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetReferenceLibraryMatchScoreNull() {
                this[this.tablePeak.ReferenceLibraryMatchScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRelativeRetentionTimeNull() {
                return this.IsNull(this.tablePeak.RelativeRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRelativeRetentionTimeNull() {
                this[this.tablePeak.RelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResolutionFrontNull() {
                return this.IsNull(this.tablePeak.ResolutionFrontColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResolutionFrontNull() {
                this[this.tablePeak.ResolutionFrontColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResolutionRearNull() {
                return this.IsNull(this.tablePeak.ResolutionRearColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResolutionRearNull() {
                this[this.tablePeak.ResolutionRearColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResponseRatioNull() {
                return this.IsNull(this.tablePeak.ResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResponseRatioNull() {
                this[this.tablePeak.ResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionIndexNull() {
                return this.IsNull(this.tablePeak.RetentionIndexColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionIndexNull() {
                this[this.tablePeak.RetentionIndexColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tablePeak.RetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeNull() {
                this[this.tablePeak.RetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeDifferenceNull() {
                return this.IsNull(this.tablePeak.RetentionTimeDifferenceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeDifferenceNull() {
                this[this.tablePeak.RetentionTimeDifferenceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeDifferenceKeyNull() {
                return this.IsNull(this.tablePeak.RetentionTimeDifferenceKeyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeDifferenceKeyNull() {
                this[this.tablePeak.RetentionTimeDifferenceKeyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeOriginalNull() {
                return this.IsNull(this.tablePeak.RetentionTimeOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeOriginalNull() {
                this[this.tablePeak.RetentionTimeOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleRSDNull() {
                return this.IsNull(this.tablePeak.SampleRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleRSDNull() {
                this[this.tablePeak.SampleRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSaturationRecoveryRatioNull() {
                return this.IsNull(this.tablePeak.SaturationRecoveryRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSaturationRecoveryRatioNull() {
                this[this.tablePeak.SaturationRecoveryRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSelectedGroupRetentionTimeNull() {
                return this.IsNull(this.tablePeak.SelectedGroupRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSelectedGroupRetentionTimeNull() {
                this[this.tablePeak.SelectedGroupRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSelectedTargetRetentionTimeNull() {
                return this.IsNull(this.tablePeak.SelectedTargetRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSelectedTargetRetentionTimeNull() {
                this[this.tablePeak.SelectedTargetRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSignalToNoiseRatioNull() {
                return this.IsNull(this.tablePeak.SignalToNoiseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSignalToNoiseRatioNull() {
                this[this.tablePeak.SignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSurrogatePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.SurrogatePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSurrogatePercentRecoveryNull() {
                this[this.tablePeak.SurrogatePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSymmetryNull() {
                return this.IsNull(this.tablePeak.SymmetryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSymmetryNull() {
                this[this.tablePeak.SymmetryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTargetResponseNull() {
                return this.IsNull(this.tablePeak.TargetResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTargetResponseNull() {
                this[this.tablePeak.TargetResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTargetResponseOriginalNull() {
                return this.IsNull(this.tablePeak.TargetResponseOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTargetResponseOriginalNull() {
                this[this.tablePeak.TargetResponseOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tablePeak.UserCustomCalculationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculationNull() {
                this[this.tablePeak.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculation1Null() {
                return this.IsNull(this.tablePeak.UserCustomCalculation1Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculation1Null() {
                this[this.tablePeak.UserCustomCalculation1Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculation2Null() {
                return this.IsNull(this.tablePeak.UserCustomCalculation2Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculation2Null() {
                this[this.tablePeak.UserCustomCalculation2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculation3Null() {
                return this.IsNull(this.tablePeak.UserCustomCalculation3Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculation3Null() {
                this[this.tablePeak.UserCustomCalculation3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculation4Null() {
                return this.IsNull(this.tablePeak.UserCustomCalculation4Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculation4Null() {
                this[this.tablePeak.UserCustomCalculation4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWidthNull() {
                return this.IsNull(this.tablePeak.WidthColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWidthNull() {
                this[this.tablePeak.WidthColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAccuracyNull() {
                return this.IsNull(this.tablePeak.AccuracyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAccuracyNull() {
                this[this.tablePeak.AccuracyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAlternativePeakRTDiffNull() {
                return this.IsNull(this.tablePeak.AlternativePeakRTDiffColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAlternativePeakRTDiffNull() {
                this[this.tablePeak.AlternativePeakRTDiffColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAlternativeTargetHitNull() {
                return this.IsNull(this.tablePeak.AlternativeTargetHitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAlternativeTargetHitNull() {
                this[this.tablePeak.AlternativeTargetHitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAreaNull() {
                return this.IsNull(this.tablePeak.AreaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAreaNull() {
                this[this.tablePeak.AreaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAreaCorrectionResponseNull() {
                return this.IsNull(this.tablePeak.AreaCorrectionResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAreaCorrectionResponseNull() {
                this[this.tablePeak.AreaCorrectionResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineDrawNull() {
                return this.IsNull(this.tablePeak.BaselineDrawColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineDrawNull() {
                this[this.tablePeak.BaselineDrawColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineEndNull() {
                return this.IsNull(this.tablePeak.BaselineEndColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineEndNull() {
                this[this.tablePeak.BaselineEndColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineEndOriginalNull() {
                return this.IsNull(this.tablePeak.BaselineEndOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineEndOriginalNull() {
                this[this.tablePeak.BaselineEndOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineStandardDeviationNull() {
                return this.IsNull(this.tablePeak.BaselineStandardDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineStandardDeviationNull() {
                this[this.tablePeak.BaselineStandardDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineStartNull() {
                return this.IsNull(this.tablePeak.BaselineStartColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineStartNull() {
                this[this.tablePeak.BaselineStartColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineStartOriginalNull() {
                return this.IsNull(this.tablePeak.BaselineStartOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineStartOriginalNull() {
                this[this.tablePeak.BaselineStartOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCalculatedConcentrationNull() {
                return this.IsNull(this.tablePeak.CalculatedConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCalculatedConcentrationNull() {
                this[this.tablePeak.CalculatedConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCapacityFactorNull() {
                return this.IsNull(this.tablePeak.CapacityFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCapacityFactorNull() {
                this[this.tablePeak.CapacityFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCCISTDResponseRatioNull() {
                return this.IsNull(this.tablePeak.CCISTDResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCCISTDResponseRatioNull() {
                this[this.tablePeak.CCISTDResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCCResponseRatioNull() {
                return this.IsNull(this.tablePeak.CCResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCCResponseRatioNull() {
                this[this.tablePeak.CCResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsEstimatedConcentrationNull() {
                return this.IsNull(this.tablePeak.EstimatedConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetEstimatedConcentrationNull() {
                this[this.tablePeak.EstimatedConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFinalConcentrationNull() {
                return this.IsNull(this.tablePeak.FinalConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetFinalConcentrationNull() {
                this[this.tablePeak.FinalConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeak.FullWidthHalfMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetFullWidthHalfMaximumNull() {
                this[this.tablePeak.FullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsGroupNumberNull() {
                return this.IsNull(this.tablePeak.GroupNumberColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetGroupNumberNull() {
                this[this.tablePeak.GroupNumberColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsHeightNull() {
                return this.IsNull(this.tablePeak.HeightColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetHeightNull() {
                this[this.tablePeak.HeightColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationEndTimeNull() {
                return this.IsNull(this.tablePeak.IntegrationEndTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationEndTimeNull() {
                this[this.tablePeak.IntegrationEndTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationEndTimeOriginalNull() {
                return this.IsNull(this.tablePeak.IntegrationEndTimeOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationEndTimeOriginalNull() {
                this[this.tablePeak.IntegrationEndTimeOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationMetricQualityFlagsNull() {
                return this.IsNull(this.tablePeak.IntegrationMetricQualityFlagsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationMetricQualityFlagsNull() {
                this[this.tablePeak.IntegrationMetricQualityFlagsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeak.IntegrationQualityMetricColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationQualityMetricNull() {
                this[this.tablePeak.IntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationStartTimeNull() {
                return this.IsNull(this.tablePeak.IntegrationStartTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationStartTimeNull() {
                this[this.tablePeak.IntegrationStartTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationStartTimeOriginalNull() {
                return this.IsNull(this.tablePeak.IntegrationStartTimeOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationStartTimeOriginalNull() {
                this[this.tablePeak.IntegrationStartTimeOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIonSpeciesNull() {
                return this.IsNull(this.tablePeak.IonSpeciesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIonSpeciesNull() {
                this[this.tablePeak.IonSpeciesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDConcentrationRatioNull() {
                return this.IsNull(this.tablePeak.ISTDConcentrationRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetISTDConcentrationRatioNull() {
                this[this.tablePeak.ISTDConcentrationRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDResponsePercentDeviationNull() {
                return this.IsNull(this.tablePeak.ISTDResponsePercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetISTDResponsePercentDeviationNull() {
                this[this.tablePeak.ISTDResponsePercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDResponseRatioNull() {
                return this.IsNull(this.tablePeak.ISTDResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetISTDResponseRatioNull() {
                this[this.tablePeak.ISTDResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsManuallyIntegratedNull() {
                return this.IsNull(this.tablePeak.ManuallyIntegratedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetManuallyIntegratedNull() {
                this[this.tablePeak.ManuallyIntegratedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassAbundanceScoreNull() {
                return this.IsNull(this.tablePeak.MassAbundanceScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassAbundanceScoreNull() {
                this[this.tablePeak.MassAbundanceScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassAccuracyNull() {
                return this.IsNull(this.tablePeak.MassAccuracyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassAccuracyNull() {
                this[this.tablePeak.MassAccuracyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassAccuracyScoreNull() {
                return this.IsNull(this.tablePeak.MassAccuracyScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassAccuracyScoreNull() {
                this[this.tablePeak.MassAccuracyScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Peak"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Peak"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakQualifierRow[] GetPeakQualifierRows() {
                if ((this.Table.ChildRelations["FK_Peak_PeakQualifier"] == null)) {
                    return new PeakQualifierRow[0];
                }
                else {
                    return ((PeakQualifierRow[])(base.GetChildRows(this.Table.ChildRelations["FK_Peak_PeakQualifier"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PeakRowChangeEventHandler(object sender, PeakRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class PeakRowChangeEvent : global::System.EventArgs {

            private PeakRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakRowChangeEvent(PeakRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
