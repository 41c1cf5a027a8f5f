#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        
        public partial class PeakDataTable : global::System.Data.TypedTableBase<QuantitationDataSet.PeakRow> {
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResolutionFrontChanged {
                add {
                    _OutlierResolutionFrontChanged += value;
                    _changedDelegateTable["OutlierResolutionFront"] = _OutlierResolutionFrontChanged;
                }
                remove {
                    _OutlierResolutionFrontChanged -= value;
                    _changedDelegateTable["OutlierResolutionFront"] = _OutlierResolutionFrontChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResolutionRearChanging {
                add {
                    _OutlierResolutionRearChanging += value;
                    _changingDelegateTable["OutlierResolutionRear"] = _OutlierResolutionRearChanging;
                }
                remove {
                    _OutlierResolutionRearChanging -= value;
                    _changingDelegateTable["OutlierResolutionRear"] = _OutlierResolutionRearChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResolutionRearChanged {
                add {
                    _OutlierResolutionRearChanged += value;
                    _changedDelegateTable["OutlierResolutionRear"] = _OutlierResolutionRearChanged;
                }
                remove {
                    _OutlierResolutionRearChanged -= value;
                    _changedDelegateTable["OutlierResolutionRear"] = _OutlierResolutionRearChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRetentionTimeChanging {
                add {
                    _OutlierRetentionTimeChanging += value;
                    _changingDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanging;
                }
                remove {
                    _OutlierRetentionTimeChanging -= value;
                    _changingDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRetentionTimeChanged {
                add {
                    _OutlierRetentionTimeChanged += value;
                    _changedDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanged;
                }
                remove {
                    _OutlierRetentionTimeChanged -= value;
                    _changedDelegateTable["OutlierRetentionTime"] = _OutlierRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleAmountOutOfLimitsChanging {
                add {
                    _OutlierSampleAmountOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanging;
                }
                remove {
                    _OutlierSampleAmountOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleAmountOutOfLimitsChanged {
                add {
                    _OutlierSampleAmountOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanged;
                }
                remove {
                    _OutlierSampleAmountOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierSampleAmountOutOfLimits"] = _OutlierSampleAmountOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleOutsideRSDChanging {
                add {
                    _OutlierSampleOutsideRSDChanging += value;
                    _changingDelegateTable["OutlierSampleOutsideRSD"] = _OutlierSampleOutsideRSDChanging;
                }
                remove {
                    _OutlierSampleOutsideRSDChanging -= value;
                    _changingDelegateTable["OutlierSampleOutsideRSD"] = _OutlierSampleOutsideRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleOutsideRSDChanged {
                add {
                    _OutlierSampleOutsideRSDChanged += value;
                    _changedDelegateTable["OutlierSampleOutsideRSD"] = _OutlierSampleOutsideRSDChanged;
                }
                remove {
                    _OutlierSampleOutsideRSDChanged -= value;
                    _changedDelegateTable["OutlierSampleOutsideRSD"] = _OutlierSampleOutsideRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSaturationRecoveryChanging {
                add {
                    _OutlierSaturationRecoveryChanging += value;
                    _changingDelegateTable["OutlierSaturationRecovery"] = _OutlierSaturationRecoveryChanging;
                }
                remove {
                    _OutlierSaturationRecoveryChanging -= value;
                    _changingDelegateTable["OutlierSaturationRecovery"] = _OutlierSaturationRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSaturationRecoveryChanged {
                add {
                    _OutlierSaturationRecoveryChanged += value;
                    _changedDelegateTable["OutlierSaturationRecovery"] = _OutlierSaturationRecoveryChanged;
                }
                remove {
                    _OutlierSaturationRecoveryChanged -= value;
                    _changedDelegateTable["OutlierSaturationRecovery"] = _OutlierSaturationRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSignalToNoiseRatioBelowLimitChanging {
                add {
                    _OutlierSignalToNoiseRatioBelowLimitChanging += value;
                    _changingDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanging;
                }
                remove {
                    _OutlierSignalToNoiseRatioBelowLimitChanging -= value;
                    _changingDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSignalToNoiseRatioBelowLimitChanged {
                add {
                    _OutlierSignalToNoiseRatioBelowLimitChanged += value;
                    _changedDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanged;
                }
                remove {
                    _OutlierSignalToNoiseRatioBelowLimitChanged -= value;
                    _changedDelegateTable["OutlierSignalToNoiseRatioBelowLimit"] = _OutlierSignalToNoiseRatioBelowLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogateOutOfLimitsChanging {
                add {
                    _OutlierSurrogateOutOfLimitsChanging += value;
                    _changingDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanging;
                }
                remove {
                    _OutlierSurrogateOutOfLimitsChanging -= value;
                    _changingDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogateOutOfLimitsChanged {
                add {
                    _OutlierSurrogateOutOfLimitsChanged += value;
                    _changedDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanged;
                }
                remove {
                    _OutlierSurrogateOutOfLimitsChanged -= value;
                    _changedDelegateTable["OutlierSurrogateOutOfLimits"] = _OutlierSurrogateOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogatePercentRecoveryChanging {
                add {
                    _OutlierSurrogatePercentRecoveryChanging += value;
                    _changingDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanging;
                }
                remove {
                    _OutlierSurrogatePercentRecoveryChanging -= value;
                    _changingDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogatePercentRecoveryChanged {
                add {
                    _OutlierSurrogatePercentRecoveryChanged += value;
                    _changedDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanged;
                }
                remove {
                    _OutlierSurrogatePercentRecoveryChanged -= value;
                    _changedDelegateTable["OutlierSurrogatePercentRecovery"] = _OutlierSurrogatePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSymmetryChanging {
                add {
                    _OutlierSymmetryChanging += value;
                    _changingDelegateTable["OutlierSymmetry"] = _OutlierSymmetryChanging;
                }
                remove {
                    _OutlierSymmetryChanging -= value;
                    _changingDelegateTable["OutlierSymmetry"] = _OutlierSymmetryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSymmetryChanged {
                add {
                    _OutlierSymmetryChanged += value;
                    _changedDelegateTable["OutlierSymmetry"] = _OutlierSymmetryChanged;
                }
                remove {
                    _OutlierSymmetryChanged -= value;
                    _changedDelegateTable["OutlierSymmetry"] = _OutlierSymmetryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatesChanging {
                add {
                    _PlatesChanging += value;
                    _changingDelegateTable["Plates"] = _PlatesChanging;
                }
                remove {
                    _PlatesChanging -= value;
                    _changingDelegateTable["Plates"] = _PlatesChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatesChanged {
                add {
                    _PlatesChanged += value;
                    _changedDelegateTable["Plates"] = _PlatesChanged;
                }
                remove {
                    _PlatesChanged -= value;
                    _changedDelegateTable["Plates"] = _PlatesChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PurityChanging {
                add {
                    _PurityChanging += value;
                    _changingDelegateTable["Purity"] = _PurityChanging;
                }
                remove {
                    _PurityChanging -= value;
                    _changingDelegateTable["Purity"] = _PurityChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PurityChanged {
                add {
                    _PurityChanged += value;
                    _changedDelegateTable["Purity"] = _PurityChanged;
                }
                remove {
                    _PurityChanged -= value;
                    _changedDelegateTable["Purity"] = _PurityChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueComputedChanging {
                add {
                    _QValueComputedChanging += value;
                    _changingDelegateTable["QValueComputed"] = _QValueComputedChanging;
                }
                remove {
                    _QValueComputedChanging -= value;
                    _changingDelegateTable["QValueComputed"] = _QValueComputedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueComputedChanged {
                add {
                    _QValueComputedChanged += value;
                    _changedDelegateTable["QValueComputed"] = _QValueComputedChanged;
                }
                remove {
                    _QValueComputedChanged -= value;
                    _changedDelegateTable["QValueComputed"] = _QValueComputedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueSortChanging {
                add {
                    _QValueSortChanging += value;
                    _changingDelegateTable["QValueSort"] = _QValueSortChanging;
                }
                remove {
                    _QValueSortChanging -= value;
                    _changingDelegateTable["QValueSort"] = _QValueSortChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueSortChanged {
                add {
                    _QValueSortChanged += value;
                    _changedDelegateTable["QValueSort"] = _QValueSortChanged;
                }
                remove {
                    _QValueSortChanged -= value;
                    _changedDelegateTable["QValueSort"] = _QValueSortChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceLibraryMatchScoreChanging {
                add {
                    _ReferenceLibraryMatchScoreChanging += value;
                    _changingDelegateTable["ReferenceLibraryMatchScore"] = _ReferenceLibraryMatchScoreChanging;
                }
                remove {
                    _ReferenceLibraryMatchScoreChanging -= value;
                    _changingDelegateTable["ReferenceLibraryMatchScore"] = _ReferenceLibraryMatchScoreChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceLibraryMatchScoreChanged {
                add {
                    _ReferenceLibraryMatchScoreChanged += value;
                    _changedDelegateTable["ReferenceLibraryMatchScore"] = _ReferenceLibraryMatchScoreChanged;
                }
                remove {
                    _ReferenceLibraryMatchScoreChanged -= value;
                    _changedDelegateTable["ReferenceLibraryMatchScore"] = _ReferenceLibraryMatchScoreChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeChanging {
                add {
                    _RelativeRetentionTimeChanging += value;
                    _changingDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanging;
                }
                remove {
                    _RelativeRetentionTimeChanging -= value;
                    _changingDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeChanged {
                add {
                    _RelativeRetentionTimeChanged += value;
                    _changedDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanged;
                }
                remove {
                    _RelativeRetentionTimeChanged -= value;
                    _changedDelegateTable["RelativeRetentionTime"] = _RelativeRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionFrontChanging {
                add {
                    _ResolutionFrontChanging += value;
                    _changingDelegateTable["ResolutionFront"] = _ResolutionFrontChanging;
                }
                remove {
                    _ResolutionFrontChanging -= value;
                    _changingDelegateTable["ResolutionFront"] = _ResolutionFrontChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionFrontChanged {
                add {
                    _ResolutionFrontChanged += value;
                    _changedDelegateTable["ResolutionFront"] = _ResolutionFrontChanged;
                }
                remove {
                    _ResolutionFrontChanged -= value;
                    _changedDelegateTable["ResolutionFront"] = _ResolutionFrontChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionRearChanging {
                add {
                    _ResolutionRearChanging += value;
                    _changingDelegateTable["ResolutionRear"] = _ResolutionRearChanging;
                }
                remove {
                    _ResolutionRearChanging -= value;
                    _changingDelegateTable["ResolutionRear"] = _ResolutionRearChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionRearChanged {
                add {
                    _ResolutionRearChanged += value;
                    _changedDelegateTable["ResolutionRear"] = _ResolutionRearChanged;
                }
                remove {
                    _ResolutionRearChanged -= value;
                    _changedDelegateTable["ResolutionRear"] = _ResolutionRearChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseRatioChanging {
                add {
                    _ResponseRatioChanging += value;
                    _changingDelegateTable["ResponseRatio"] = _ResponseRatioChanging;
                }
                remove {
                    _ResponseRatioChanging -= value;
                    _changingDelegateTable["ResponseRatio"] = _ResponseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseRatioChanged {
                add {
                    _ResponseRatioChanged += value;
                    _changedDelegateTable["ResponseRatio"] = _ResponseRatioChanged;
                }
                remove {
                    _ResponseRatioChanged -= value;
                    _changedDelegateTable["ResponseRatio"] = _ResponseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionIndexChanging {
                add {
                    _RetentionIndexChanging += value;
                    _changingDelegateTable["RetentionIndex"] = _RetentionIndexChanging;
                }
                remove {
                    _RetentionIndexChanging -= value;
                    _changingDelegateTable["RetentionIndex"] = _RetentionIndexChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionIndexChanged {
                add {
                    _RetentionIndexChanged += value;
                    _changedDelegateTable["RetentionIndex"] = _RetentionIndexChanged;
                }
                remove {
                    _RetentionIndexChanged -= value;
                    _changedDelegateTable["RetentionIndex"] = _RetentionIndexChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanging {
                add {
                    _RetentionTimeChanging += value;
                    _changingDelegateTable["RetentionTime"] = _RetentionTimeChanging;
                }
                remove {
                    _RetentionTimeChanging -= value;
                    _changingDelegateTable["RetentionTime"] = _RetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanged {
                add {
                    _RetentionTimeChanged += value;
                    _changedDelegateTable["RetentionTime"] = _RetentionTimeChanged;
                }
                remove {
                    _RetentionTimeChanged -= value;
                    _changedDelegateTable["RetentionTime"] = _RetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceChanging {
                add {
                    _RetentionTimeDifferenceChanging += value;
                    _changingDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanging;
                }
                remove {
                    _RetentionTimeDifferenceChanging -= value;
                    _changingDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceChanged {
                add {
                    _RetentionTimeDifferenceChanged += value;
                    _changedDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanged;
                }
                remove {
                    _RetentionTimeDifferenceChanged -= value;
                    _changedDelegateTable["RetentionTimeDifference"] = _RetentionTimeDifferenceChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceKeyChanging {
                add {
                    _RetentionTimeDifferenceKeyChanging += value;
                    _changingDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanging;
                }
                remove {
                    _RetentionTimeDifferenceKeyChanging -= value;
                    _changingDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceKeyChanged {
                add {
                    _RetentionTimeDifferenceKeyChanged += value;
                    _changedDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanged;
                }
                remove {
                    _RetentionTimeDifferenceKeyChanged -= value;
                    _changedDelegateTable["RetentionTimeDifferenceKey"] = _RetentionTimeDifferenceKeyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeOriginalChanging {
                add {
                    _RetentionTimeOriginalChanging += value;
                    _changingDelegateTable["RetentionTimeOriginal"] = _RetentionTimeOriginalChanging;
                }
                remove {
                    _RetentionTimeOriginalChanging -= value;
                    _changingDelegateTable["RetentionTimeOriginal"] = _RetentionTimeOriginalChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeOriginalChanged {
                add {
                    _RetentionTimeOriginalChanged += value;
                    _changedDelegateTable["RetentionTimeOriginal"] = _RetentionTimeOriginalChanged;
                }
                remove {
                    _RetentionTimeOriginalChanged -= value;
                    _changedDelegateTable["RetentionTimeOriginal"] = _RetentionTimeOriginalChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleRSDChanging {
                add {
                    _SampleRSDChanging += value;
                    _changingDelegateTable["SampleRSD"] = _SampleRSDChanging;
                }
                remove {
                    _SampleRSDChanging -= value;
                    _changingDelegateTable["SampleRSD"] = _SampleRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleRSDChanged {
                add {
                    _SampleRSDChanged += value;
                    _changedDelegateTable["SampleRSD"] = _SampleRSDChanged;
                }
                remove {
                    _SampleRSDChanged -= value;
                    _changedDelegateTable["SampleRSD"] = _SampleRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SaturationRecoveryRatioChanging {
                add {
                    _SaturationRecoveryRatioChanging += value;
                    _changingDelegateTable["SaturationRecoveryRatio"] = _SaturationRecoveryRatioChanging;
                }
                remove {
                    _SaturationRecoveryRatioChanging -= value;
                    _changingDelegateTable["SaturationRecoveryRatio"] = _SaturationRecoveryRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SaturationRecoveryRatioChanged {
                add {
                    _SaturationRecoveryRatioChanged += value;
                    _changedDelegateTable["SaturationRecoveryRatio"] = _SaturationRecoveryRatioChanged;
                }
                remove {
                    _SaturationRecoveryRatioChanged -= value;
                    _changedDelegateTable["SaturationRecoveryRatio"] = _SaturationRecoveryRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedGroupRetentionTimeChanging {
                add {
                    _SelectedGroupRetentionTimeChanging += value;
                    _changingDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanging;
                }
                remove {
                    _SelectedGroupRetentionTimeChanging -= value;
                    _changingDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedGroupRetentionTimeChanged {
                add {
                    _SelectedGroupRetentionTimeChanged += value;
                    _changedDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanged;
                }
                remove {
                    _SelectedGroupRetentionTimeChanged -= value;
                    _changedDelegateTable["SelectedGroupRetentionTime"] = _SelectedGroupRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedTargetRetentionTimeChanging {
                add {
                    _SelectedTargetRetentionTimeChanging += value;
                    _changingDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanging;
                }
                remove {
                    _SelectedTargetRetentionTimeChanging -= value;
                    _changingDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedTargetRetentionTimeChanged {
                add {
                    _SelectedTargetRetentionTimeChanged += value;
                    _changedDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanged;
                }
                remove {
                    _SelectedTargetRetentionTimeChanged -= value;
                    _changedDelegateTable["SelectedTargetRetentionTime"] = _SelectedTargetRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanging {
                add {
                    _SignalToNoiseRatioChanging += value;
                    _changingDelegateTable["SignalToNoiseRatio"] = _SignalToNoiseRatioChanging;
                }
                remove {
                    _SignalToNoiseRatioChanging -= value;
                    _changingDelegateTable["SignalToNoiseRatio"] = _SignalToNoiseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanged {
                add {
                    _SignalToNoiseRatioChanged += value;
                    _changedDelegateTable["SignalToNoiseRatio"] = _SignalToNoiseRatioChanged;
                }
                remove {
                    _SignalToNoiseRatioChanged -= value;
                    _changedDelegateTable["SignalToNoiseRatio"] = _SignalToNoiseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryChanging {
                add {
                    _SurrogatePercentRecoveryChanging += value;
                    _changingDelegateTable["SurrogatePercentRecovery"] = _SurrogatePercentRecoveryChanging;
                }
                remove {
                    _SurrogatePercentRecoveryChanging -= value;
                    _changingDelegateTable["SurrogatePercentRecovery"] = _SurrogatePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryChanged {
                add {
                    _SurrogatePercentRecoveryChanged += value;
                    _changedDelegateTable["SurrogatePercentRecovery"] = _SurrogatePercentRecoveryChanged;
                }
                remove {
                    _SurrogatePercentRecoveryChanged -= value;
                    _changedDelegateTable["SurrogatePercentRecovery"] = _SurrogatePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanging {
                add {
                    _SymmetryChanging += value;
                    _changingDelegateTable["Symmetry"] = _SymmetryChanging;
                }
                remove {
                    _SymmetryChanging -= value;
                    _changingDelegateTable["Symmetry"] = _SymmetryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanged {
                add {
                    _SymmetryChanged += value;
                    _changedDelegateTable["Symmetry"] = _SymmetryChanged;
                }
                remove {
                    _SymmetryChanged -= value;
                    _changedDelegateTable["Symmetry"] = _SymmetryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetResponseChanging {
                add {
                    _TargetResponseChanging += value;
                    _changingDelegateTable["TargetResponse"] = _TargetResponseChanging;
                }
                remove {
                    _TargetResponseChanging -= value;
                    _changingDelegateTable["TargetResponse"] = _TargetResponseChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetResponseChanged {
                add {
                    _TargetResponseChanged += value;
                    _changedDelegateTable["TargetResponse"] = _TargetResponseChanged;
                }
                remove {
                    _TargetResponseChanged -= value;
                    _changedDelegateTable["TargetResponse"] = _TargetResponseChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetResponseOriginalChanging {
                add {
                    _TargetResponseOriginalChanging += value;
                    _changingDelegateTable["TargetResponseOriginal"] = _TargetResponseOriginalChanging;
                }
                remove {
                    _TargetResponseOriginalChanging -= value;
                    _changingDelegateTable["TargetResponseOriginal"] = _TargetResponseOriginalChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetResponseOriginalChanged {
                add {
                    _TargetResponseOriginalChanged += value;
                    _changedDelegateTable["TargetResponseOriginal"] = _TargetResponseOriginalChanged;
                }
                remove {
                    _TargetResponseOriginalChanged -= value;
                    _changedDelegateTable["TargetResponseOriginal"] = _TargetResponseOriginalChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanging {
                add {
                    _UserCustomCalculationChanging += value;
                    _changingDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanging;
                }
                remove {
                    _UserCustomCalculationChanging -= value;
                    _changingDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanged {
                add {
                    _UserCustomCalculationChanged += value;
                    _changedDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanged;
                }
                remove {
                    _UserCustomCalculationChanged -= value;
                    _changedDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation1Changing {
                add {
                    _UserCustomCalculation1Changing += value;
                    _changingDelegateTable["UserCustomCalculation1"] = _UserCustomCalculation1Changing;
                }
                remove {
                    _UserCustomCalculation1Changing -= value;
                    _changingDelegateTable["UserCustomCalculation1"] = _UserCustomCalculation1Changing;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation1Changed {
                add {
                    _UserCustomCalculation1Changed += value;
                    _changedDelegateTable["UserCustomCalculation1"] = _UserCustomCalculation1Changed;
                }
                remove {
                    _UserCustomCalculation1Changed -= value;
                    _changedDelegateTable["UserCustomCalculation1"] = _UserCustomCalculation1Changed;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation2Changing {
                add {
                    _UserCustomCalculation2Changing += value;
                    _changingDelegateTable["UserCustomCalculation2"] = _UserCustomCalculation2Changing;
                }
                remove {
                    _UserCustomCalculation2Changing -= value;
                    _changingDelegateTable["UserCustomCalculation2"] = _UserCustomCalculation2Changing;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation2Changed {
                add {
                    _UserCustomCalculation2Changed += value;
                    _changedDelegateTable["UserCustomCalculation2"] = _UserCustomCalculation2Changed;
                }
                remove {
                    _UserCustomCalculation2Changed -= value;
                    _changedDelegateTable["UserCustomCalculation2"] = _UserCustomCalculation2Changed;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculation3Changing {
                add {
                    _UserCustomCalculation3Changing += value;
                    _changingDelegateTable["UserCustomCalculation3"] = _UserCustomCalculation3Changing;
                }
                remove {
                    _UserCustomCalculation3Changing -= value;
                    _changingDelegateTable["UserCustomCalculation3"] = _UserCustomCalculation3Changing;
                }
            }
        }
    }
}

#pragma warning restore 1591
