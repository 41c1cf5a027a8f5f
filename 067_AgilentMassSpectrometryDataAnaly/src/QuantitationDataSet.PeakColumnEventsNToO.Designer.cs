namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PeakDataTable : global::System.Data.TypedTableBase<PeakRow> {
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseChanging {
                add {
                    _NoiseChanging += value;
                    _changingDelegateTable["Noise"] = _NoiseChanging;
                }
                remove {
                    _NoiseChanging -= value;
                    _changingDelegateTable["Noise"] = _NoiseChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseChanged {
                add {
                    _NoiseChanged += value;
                    _changedDelegateTable["Noise"] = _NoiseChanged;
                }
                remove {
                    _NoiseChanged -= value;
                    _changedDelegateTable["Noise"] = _NoiseChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseRegionsChanging {
                add {
                    _NoiseRegionsChanging += value;
                    _changingDelegateTable["NoiseRegions"] = _NoiseRegionsChanging;
                }
                remove {
                    _NoiseRegionsChanging -= value;
                    _changingDelegateTable["NoiseRegions"] = _NoiseRegionsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseRegionsChanged {
                add {
                    _NoiseRegionsChanged += value;
                    _changedDelegateTable["NoiseRegions"] = _NoiseRegionsChanged;
                }
                remove {
                    _NoiseRegionsChanged -= value;
                    _changedDelegateTable["NoiseRegions"] = _NoiseRegionsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NumberOfVerifiedIonsChanging {
                add {
                    _NumberOfVerifiedIonsChanging += value;
                    _changingDelegateTable["NumberOfVerifiedIons"] = _NumberOfVerifiedIonsChanging;
                }
                remove {
                    _NumberOfVerifiedIonsChanging -= value;
                    _changingDelegateTable["NumberOfVerifiedIons"] = _NumberOfVerifiedIonsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NumberOfVerifiedIonsChanged {
                add {
                    _NumberOfVerifiedIonsChanged += value;
                    _changedDelegateTable["NumberOfVerifiedIons"] = _NumberOfVerifiedIonsChanged;
                }
                remove {
                    _NumberOfVerifiedIonsChanged -= value;
                    _changedDelegateTable["NumberOfVerifiedIons"] = _NumberOfVerifiedIonsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierAccuracyChanging {
                add {
                    _OutlierAccuracyChanging += value;
                    _changingDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanging;
                }
                remove {
                    _OutlierAccuracyChanging -= value;
                    _changingDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierAccuracyChanged {
                add {
                    _OutlierAccuracyChanged += value;
                    _changedDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanged;
                }
                remove {
                    _OutlierAccuracyChanged -= value;
                    _changedDelegateTable["OutlierAccuracy"] = _OutlierAccuracyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfDetectionChanging {
                add {
                    _OutlierBelowLimitOfDetectionChanging += value;
                    _changingDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanging;
                }
                remove {
                    _OutlierBelowLimitOfDetectionChanging -= value;
                    _changingDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfDetectionChanged {
                add {
                    _OutlierBelowLimitOfDetectionChanged += value;
                    _changedDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanged;
                }
                remove {
                    _OutlierBelowLimitOfDetectionChanged -= value;
                    _changedDelegateTable["OutlierBelowLimitOfDetection"] = _OutlierBelowLimitOfDetectionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfQuantitationChanging {
                add {
                    _OutlierBelowLimitOfQuantitationChanging += value;
                    _changingDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanging;
                }
                remove {
                    _OutlierBelowLimitOfQuantitationChanging -= value;
                    _changingDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBelowLimitOfQuantitationChanged {
                add {
                    _OutlierBelowLimitOfQuantitationChanged += value;
                    _changedDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanged;
                }
                remove {
                    _OutlierBelowLimitOfQuantitationChanged -= value;
                    _changedDelegateTable["OutlierBelowLimitOfQuantitation"] = _OutlierBelowLimitOfQuantitationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBlankConcentrationOutsideLimitChanging {
                add {
                    _OutlierBlankConcentrationOutsideLimitChanging += value;
                    _changingDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanging;
                }
                remove {
                    _OutlierBlankConcentrationOutsideLimitChanging -= value;
                    _changingDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierBlankConcentrationOutsideLimitChanged {
                add {
                    _OutlierBlankConcentrationOutsideLimitChanged += value;
                    _changedDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanged;
                }
                remove {
                    _OutlierBlankConcentrationOutsideLimitChanged -= value;
                    _changedDelegateTable["OutlierBlankConcentrationOutsideLimit"] = _OutlierBlankConcentrationOutsideLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCapacityFactorChanging {
                add {
                    _OutlierCapacityFactorChanging += value;
                    _changingDelegateTable["OutlierCapacityFactor"] = _OutlierCapacityFactorChanging;
                }
                remove {
                    _OutlierCapacityFactorChanging -= value;
                    _changingDelegateTable["OutlierCapacityFactor"] = _OutlierCapacityFactorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCapacityFactorChanged {
                add {
                    _OutlierCapacityFactorChanged += value;
                    _changedDelegateTable["OutlierCapacityFactor"] = _OutlierCapacityFactorChanged;
                }
                remove {
                    _OutlierCapacityFactorChanged -= value;
                    _changedDelegateTable["OutlierCapacityFactor"] = _OutlierCapacityFactorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCISTDResponseRatioChanging {
                add {
                    _OutlierCCISTDResponseRatioChanging += value;
                    _changingDelegateTable["OutlierCCISTDResponseRatio"] = _OutlierCCISTDResponseRatioChanging;
                }
                remove {
                    _OutlierCCISTDResponseRatioChanging -= value;
                    _changingDelegateTable["OutlierCCISTDResponseRatio"] = _OutlierCCISTDResponseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCISTDResponseRatioChanged {
                add {
                    _OutlierCCISTDResponseRatioChanged += value;
                    _changedDelegateTable["OutlierCCISTDResponseRatio"] = _OutlierCCISTDResponseRatioChanged;
                }
                remove {
                    _OutlierCCISTDResponseRatioChanged -= value;
                    _changedDelegateTable["OutlierCCISTDResponseRatio"] = _OutlierCCISTDResponseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCResponseRatioChanging {
                add {
                    _OutlierCCResponseRatioChanging += value;
                    _changingDelegateTable["OutlierCCResponseRatio"] = _OutlierCCResponseRatioChanging;
                }
                remove {
                    _OutlierCCResponseRatioChanging -= value;
                    _changingDelegateTable["OutlierCCResponseRatio"] = _OutlierCCResponseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCResponseRatioChanged {
                add {
                    _OutlierCCResponseRatioChanged += value;
                    _changedDelegateTable["OutlierCCResponseRatio"] = _OutlierCCResponseRatioChanged;
                }
                remove {
                    _OutlierCCResponseRatioChanged -= value;
                    _changedDelegateTable["OutlierCCResponseRatio"] = _OutlierCCResponseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCRetentionTimeChanging {
                add {
                    _OutlierCCRetentionTimeChanging += value;
                    _changingDelegateTable["OutlierCCRetentionTime"] = _OutlierCCRetentionTimeChanging;
                }
                remove {
                    _OutlierCCRetentionTimeChanging -= value;
                    _changingDelegateTable["OutlierCCRetentionTime"] = _OutlierCCRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCRetentionTimeChanged {
                add {
                    _OutlierCCRetentionTimeChanged += value;
                    _changedDelegateTable["OutlierCCRetentionTime"] = _OutlierCCRetentionTimeChanged;
                }
                remove {
                    _OutlierCCRetentionTimeChanged -= value;
                    _changedDelegateTable["OutlierCCRetentionTime"] = _OutlierCCRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierFullWidthHalfMaximumChanging {
                add {
                    _OutlierFullWidthHalfMaximumChanging += value;
                    _changingDelegateTable["OutlierFullWidthHalfMaximum"] = _OutlierFullWidthHalfMaximumChanging;
                }
                remove {
                    _OutlierFullWidthHalfMaximumChanging -= value;
                    _changingDelegateTable["OutlierFullWidthHalfMaximum"] = _OutlierFullWidthHalfMaximumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierFullWidthHalfMaximumChanged {
                add {
                    _OutlierFullWidthHalfMaximumChanged += value;
                    _changedDelegateTable["OutlierFullWidthHalfMaximum"] = _OutlierFullWidthHalfMaximumChanged;
                }
                remove {
                    _OutlierFullWidthHalfMaximumChanged -= value;
                    _changedDelegateTable["OutlierFullWidthHalfMaximum"] = _OutlierFullWidthHalfMaximumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierIntegrationQualityMetricChanging {
                add {
                    _OutlierIntegrationQualityMetricChanging += value;
                    _changingDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanging;
                }
                remove {
                    _OutlierIntegrationQualityMetricChanging -= value;
                    _changingDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierIntegrationQualityMetricChanged {
                add {
                    _OutlierIntegrationQualityMetricChanged += value;
                    _changedDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanged;
                }
                remove {
                    _OutlierIntegrationQualityMetricChanged -= value;
                    _changedDelegateTable["OutlierIntegrationQualityMetric"] = _OutlierIntegrationQualityMetricChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDResponseChanging {
                add {
                    _OutlierISTDResponseChanging += value;
                    _changingDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanging;
                }
                remove {
                    _OutlierISTDResponseChanging -= value;
                    _changingDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDResponseChanged {
                add {
                    _OutlierISTDResponseChanged += value;
                    _changedDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanged;
                }
                remove {
                    _OutlierISTDResponseChanged -= value;
                    _changedDelegateTable["OutlierISTDResponse"] = _OutlierISTDResponseChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDResponsePercentDeviationChanging {
                add {
                    _OutlierISTDResponsePercentDeviationChanging += value;
                    _changingDelegateTable["OutlierISTDResponsePercentDeviation"] = _OutlierISTDResponsePercentDeviationChanging;
                }
                remove {
                    _OutlierISTDResponsePercentDeviationChanging -= value;
                    _changingDelegateTable["OutlierISTDResponsePercentDeviation"] = _OutlierISTDResponsePercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDResponsePercentDeviationChanged {
                add {
                    _OutlierISTDResponsePercentDeviationChanged += value;
                    _changedDelegateTable["OutlierISTDResponsePercentDeviation"] = _OutlierISTDResponsePercentDeviationChanged;
                }
                remove {
                    _OutlierISTDResponsePercentDeviationChanged -= value;
                    _changedDelegateTable["OutlierISTDResponsePercentDeviation"] = _OutlierISTDResponsePercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierLibraryMatchScoreChanging {
                add {
                    _OutlierLibraryMatchScoreChanging += value;
                    _changingDelegateTable["OutlierLibraryMatchScore"] = _OutlierLibraryMatchScoreChanging;
                }
                remove {
                    _OutlierLibraryMatchScoreChanging -= value;
                    _changingDelegateTable["OutlierLibraryMatchScore"] = _OutlierLibraryMatchScoreChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierLibraryMatchScoreChanged {
                add {
                    _OutlierLibraryMatchScoreChanged += value;
                    _changedDelegateTable["OutlierLibraryMatchScore"] = _OutlierLibraryMatchScoreChanged;
                }
                remove {
                    _OutlierLibraryMatchScoreChanged -= value;
                    _changedDelegateTable["OutlierLibraryMatchScore"] = _OutlierLibraryMatchScoreChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMassAccuracyChanging {
                add {
                    _OutlierMassAccuracyChanging += value;
                    _changingDelegateTable["OutlierMassAccuracy"] = _OutlierMassAccuracyChanging;
                }
                remove {
                    _OutlierMassAccuracyChanging -= value;
                    _changingDelegateTable["OutlierMassAccuracy"] = _OutlierMassAccuracyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMassAccuracyChanged {
                add {
                    _OutlierMassAccuracyChanged += value;
                    _changedDelegateTable["OutlierMassAccuracy"] = _OutlierMassAccuracyChanged;
                }
                remove {
                    _OutlierMassAccuracyChanged -= value;
                    _changedDelegateTable["OutlierMassAccuracy"] = _OutlierMassAccuracyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMassMatchScoreChanging {
                add {
                    _OutlierMassMatchScoreChanging += value;
                    _changingDelegateTable["OutlierMassMatchScore"] = _OutlierMassMatchScoreChanging;
                }
                remove {
                    _OutlierMassMatchScoreChanging -= value;
                    _changingDelegateTable["OutlierMassMatchScore"] = _OutlierMassMatchScoreChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMassMatchScoreChanged {
                add {
                    _OutlierMassMatchScoreChanged += value;
                    _changedDelegateTable["OutlierMassMatchScore"] = _OutlierMassMatchScoreChanged;
                }
                remove {
                    _OutlierMassMatchScoreChanged -= value;
                    _changedDelegateTable["OutlierMassMatchScore"] = _OutlierMassMatchScoreChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeGroupRecoveryChanging {
                add {
                    _OutlierMatrixSpikeGroupRecoveryChanging += value;
                    _changingDelegateTable["OutlierMatrixSpikeGroupRecovery"] = _OutlierMatrixSpikeGroupRecoveryChanging;
                }
                remove {
                    _OutlierMatrixSpikeGroupRecoveryChanging -= value;
                    _changingDelegateTable["OutlierMatrixSpikeGroupRecovery"] = _OutlierMatrixSpikeGroupRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeGroupRecoveryChanged {
                add {
                    _OutlierMatrixSpikeGroupRecoveryChanged += value;
                    _changedDelegateTable["OutlierMatrixSpikeGroupRecovery"] = _OutlierMatrixSpikeGroupRecoveryChanged;
                }
                remove {
                    _OutlierMatrixSpikeGroupRecoveryChanged -= value;
                    _changedDelegateTable["OutlierMatrixSpikeGroupRecovery"] = _OutlierMatrixSpikeGroupRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutOfLimitsChanging {
                add {
                    _OutlierMatrixSpikeOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanging;
                }
                remove {
                    _OutlierMatrixSpikeOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutOfLimitsChanged {
                add {
                    _OutlierMatrixSpikeOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanged;
                }
                remove {
                    _OutlierMatrixSpikeOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierMatrixSpikeOutOfLimits"] = _OutlierMatrixSpikeOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutsidePercentDeviationChanging {
                add {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanging += value;
                    _changingDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanging;
                }
                remove {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanging -= value;
                    _changingDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikeOutsidePercentDeviationChanged {
                add {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanged += value;
                    _changedDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanged;
                }
                remove {
                    _OutlierMatrixSpikeOutsidePercentDeviationChanged -= value;
                    _changedDelegateTable["OutlierMatrixSpikeOutsidePercentDeviation"] = _OutlierMatrixSpikeOutsidePercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikePercentRecoveryChanging {
                add {
                    _OutlierMatrixSpikePercentRecoveryChanging += value;
                    _changingDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanging;
                }
                remove {
                    _OutlierMatrixSpikePercentRecoveryChanging -= value;
                    _changingDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierMatrixSpikePercentRecoveryChanged {
                add {
                    _OutlierMatrixSpikePercentRecoveryChanged += value;
                    _changedDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanged;
                }
                remove {
                    _OutlierMatrixSpikePercentRecoveryChanged -= value;
                    _changedDelegateTable["OutlierMatrixSpikePercentRecovery"] = _OutlierMatrixSpikePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierNumberOfVerifiedIonsChanging {
                add {
                    _OutlierNumberOfVerifiedIonsChanging += value;
                    _changingDelegateTable["OutlierNumberOfVerifiedIons"] = _OutlierNumberOfVerifiedIonsChanging;
                }
                remove {
                    _OutlierNumberOfVerifiedIonsChanging -= value;
                    _changingDelegateTable["OutlierNumberOfVerifiedIons"] = _OutlierNumberOfVerifiedIonsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierNumberOfVerifiedIonsChanged {
                add {
                    _OutlierNumberOfVerifiedIonsChanged += value;
                    _changedDelegateTable["OutlierNumberOfVerifiedIons"] = _OutlierNumberOfVerifiedIonsChanged;
                }
                remove {
                    _OutlierNumberOfVerifiedIonsChanged -= value;
                    _changedDelegateTable["OutlierNumberOfVerifiedIons"] = _OutlierNumberOfVerifiedIonsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierOutOfCalibrationRangeChanging {
                add {
                    _OutlierOutOfCalibrationRangeChanging += value;
                    _changingDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanging;
                }
                remove {
                    _OutlierOutOfCalibrationRangeChanging -= value;
                    _changingDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierOutOfCalibrationRangeChanged {
                add {
                    _OutlierOutOfCalibrationRangeChanged += value;
                    _changedDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanged;
                }
                remove {
                    _OutlierOutOfCalibrationRangeChanged -= value;
                    _changedDelegateTable["OutlierOutOfCalibrationRange"] = _OutlierOutOfCalibrationRangeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierPlatesChanging {
                add {
                    _OutlierPlatesChanging += value;
                    _changingDelegateTable["OutlierPlates"] = _OutlierPlatesChanging;
                }
                remove {
                    _OutlierPlatesChanging -= value;
                    _changingDelegateTable["OutlierPlates"] = _OutlierPlatesChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierPlatesChanged {
                add {
                    _OutlierPlatesChanged += value;
                    _changedDelegateTable["OutlierPlates"] = _OutlierPlatesChanged;
                }
                remove {
                    _OutlierPlatesChanged -= value;
                    _changedDelegateTable["OutlierPlates"] = _OutlierPlatesChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierPurityChanging {
                add {
                    _OutlierPurityChanging += value;
                    _changingDelegateTable["OutlierPurity"] = _OutlierPurityChanging;
                }
                remove {
                    _OutlierPurityChanging -= value;
                    _changingDelegateTable["OutlierPurity"] = _OutlierPurityChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierPurityChanged {
                add {
                    _OutlierPurityChanged += value;
                    _changedDelegateTable["OutlierPurity"] = _OutlierPurityChanged;
                }
                remove {
                    _OutlierPurityChanged -= value;
                    _changedDelegateTable["OutlierPurity"] = _OutlierPurityChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLCSRecoveryOutOfLimitsChanging {
                add {
                    _OutlierQCLCSRecoveryOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierQCLCSRecoveryOutOfLimits"] = _OutlierQCLCSRecoveryOutOfLimitsChanging;
                }
                remove {
                    _OutlierQCLCSRecoveryOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierQCLCSRecoveryOutOfLimits"] = _OutlierQCLCSRecoveryOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLCSRecoveryOutOfLimitsChanged {
                add {
                    _OutlierQCLCSRecoveryOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierQCLCSRecoveryOutOfLimits"] = _OutlierQCLCSRecoveryOutOfLimitsChanged;
                }
                remove {
                    _OutlierQCLCSRecoveryOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierQCLCSRecoveryOutOfLimits"] = _OutlierQCLCSRecoveryOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutOfLimitsChanging {
                add {
                    _OutlierQCOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanging;
                }
                remove {
                    _OutlierQCOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutOfLimitsChanged {
                add {
                    _OutlierQCOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanged;
                }
                remove {
                    _OutlierQCOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierQCOutOfLimits"] = _OutlierQCOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutsideRSDChanging {
                add {
                    _OutlierQCOutsideRSDChanging += value;
                    _changingDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanging;
                }
                remove {
                    _OutlierQCOutsideRSDChanging -= value;
                    _changingDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutsideRSDChanged {
                add {
                    _OutlierQCOutsideRSDChanged += value;
                    _changedDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanged;
                }
                remove {
                    _OutlierQCOutsideRSDChanged -= value;
                    _changedDelegateTable["OutlierQCOutsideRSD"] = _OutlierQCOutsideRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQValueChanging {
                add {
                    _OutlierQValueChanging += value;
                    _changingDelegateTable["OutlierQValue"] = _OutlierQValueChanging;
                }
                remove {
                    _OutlierQValueChanging -= value;
                    _changingDelegateTable["OutlierQValue"] = _OutlierQValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQValueChanged {
                add {
                    _OutlierQValueChanged += value;
                    _changedDelegateTable["OutlierQValue"] = _OutlierQValueChanged;
                }
                remove {
                    _OutlierQValueChanged -= value;
                    _changedDelegateTable["OutlierQValue"] = _OutlierQValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeRetentionTimeChanging {
                add {
                    _OutlierRelativeRetentionTimeChanging += value;
                    _changingDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanging;
                }
                remove {
                    _OutlierRelativeRetentionTimeChanging -= value;
                    _changingDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeRetentionTimeChanged {
                add {
                    _OutlierRelativeRetentionTimeChanged += value;
                    _changedDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanged;
                }
                remove {
                    _OutlierRelativeRetentionTimeChanged -= value;
                    _changedDelegateTable["OutlierRelativeRetentionTime"] = _OutlierRelativeRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResolutionFrontChanging {
                add {
                    _OutlierResolutionFrontChanging += value;
                    _changingDelegateTable["OutlierResolutionFront"] = _OutlierResolutionFrontChanging;
                }
                remove {
                    _OutlierResolutionFrontChanging -= value;
                    _changingDelegateTable["OutlierResolutionFront"] = _OutlierResolutionFrontChanging;
                }
            }
        }
    }
}
#pragma warning restore 1591
