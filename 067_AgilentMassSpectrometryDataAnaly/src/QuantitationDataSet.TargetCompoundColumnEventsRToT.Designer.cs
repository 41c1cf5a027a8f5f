namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowUnitsChanged {
                add {
                    _RetentionTimeWindowUnitsChanged += value;
                    _changedDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanged;
                }
                remove {
                    _RetentionTimeWindowUnitsChanged -= value;
                    _changedDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RightRetentionTimeDeltaChanging {
                add {
                    _RightRetentionTimeDeltaChanging += value;
                    _changingDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanging;
                }
                remove {
                    _RightRetentionTimeDeltaChanging -= value;
                    _changingDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RightRetentionTimeDeltaChanged {
                add {
                    _RightRetentionTimeDeltaChanged += value;
                    _changedDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanged;
                }
                remove {
                    _RightRetentionTimeDeltaChanged -= value;
                    _changedDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RxUnlabeledIsotopicDilutionChanging {
                add {
                    _RxUnlabeledIsotopicDilutionChanging += value;
                    _changingDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanging;
                }
                remove {
                    _RxUnlabeledIsotopicDilutionChanging -= value;
                    _changingDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RxUnlabeledIsotopicDilutionChanged {
                add {
                    _RxUnlabeledIsotopicDilutionChanged += value;
                    _changedDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanged;
                }
                remove {
                    _RxUnlabeledIsotopicDilutionChanged -= value;
                    _changedDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RyLabeledIsotopicDilutionChanging {
                add {
                    _RyLabeledIsotopicDilutionChanging += value;
                    _changingDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanging;
                }
                remove {
                    _RyLabeledIsotopicDilutionChanging -= value;
                    _changingDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RyLabeledIsotopicDilutionChanged {
                add {
                    _RyLabeledIsotopicDilutionChanged += value;
                    _changedDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanged;
                }
                remove {
                    _RyLabeledIsotopicDilutionChanged -= value;
                    _changedDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitHighChanging {
                add {
                    _SampleAmountLimitHighChanging += value;
                    _changingDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanging;
                }
                remove {
                    _SampleAmountLimitHighChanging -= value;
                    _changingDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitHighChanged {
                add {
                    _SampleAmountLimitHighChanged += value;
                    _changedDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanged;
                }
                remove {
                    _SampleAmountLimitHighChanged -= value;
                    _changedDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitLowChanging {
                add {
                    _SampleAmountLimitLowChanging += value;
                    _changingDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanging;
                }
                remove {
                    _SampleAmountLimitLowChanging -= value;
                    _changingDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitLowChanged {
                add {
                    _SampleAmountLimitLowChanged += value;
                    _changedDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanged;
                }
                remove {
                    _SampleAmountLimitLowChanged -= value;
                    _changedDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleMaximumPercentRSDChanging {
                add {
                    _SampleMaximumPercentRSDChanging += value;
                    _changingDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanging;
                }
                remove {
                    _SampleMaximumPercentRSDChanging -= value;
                    _changingDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleMaximumPercentRSDChanged {
                add {
                    _SampleMaximumPercentRSDChanged += value;
                    _changedDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanged;
                }
                remove {
                    _SampleMaximumPercentRSDChanged -= value;
                    _changedDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanging {
                add {
                    _ScanTypeChanging += value;
                    _changingDelegateTable["ScanType"] = _ScanTypeChanging;
                }
                remove {
                    _ScanTypeChanging -= value;
                    _changingDelegateTable["ScanType"] = _ScanTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanged {
                add {
                    _ScanTypeChanged += value;
                    _changedDelegateTable["ScanType"] = _ScanTypeChanged;
                }
                remove {
                    _ScanTypeChanged -= value;
                    _changedDelegateTable["ScanType"] = _ScanTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanging {
                add {
                    _SelectedMZChanging += value;
                    _changingDelegateTable["SelectedMZ"] = _SelectedMZChanging;
                }
                remove {
                    _SelectedMZChanging -= value;
                    _changingDelegateTable["SelectedMZ"] = _SelectedMZChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanged {
                add {
                    _SelectedMZChanged += value;
                    _changedDelegateTable["SelectedMZ"] = _SelectedMZChanged;
                }
                remove {
                    _SelectedMZChanged -= value;
                    _changedDelegateTable["SelectedMZ"] = _SelectedMZChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalInstanceChanging {
                add {
                    _SignalInstanceChanging += value;
                    _changingDelegateTable["SignalInstance"] = _SignalInstanceChanging;
                }
                remove {
                    _SignalInstanceChanging -= value;
                    _changingDelegateTable["SignalInstance"] = _SignalInstanceChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalInstanceChanged {
                add {
                    _SignalInstanceChanged += value;
                    _changedDelegateTable["SignalInstance"] = _SignalInstanceChanged;
                }
                remove {
                    _SignalInstanceChanged -= value;
                    _changedDelegateTable["SignalInstance"] = _SignalInstanceChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalNameChanging {
                add {
                    _SignalNameChanging += value;
                    _changingDelegateTable["SignalName"] = _SignalNameChanging;
                }
                remove {
                    _SignalNameChanging -= value;
                    _changingDelegateTable["SignalName"] = _SignalNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalNameChanged {
                add {
                    _SignalNameChanged += value;
                    _changedDelegateTable["SignalName"] = _SignalNameChanged;
                }
                remove {
                    _SignalNameChanged -= value;
                    _changedDelegateTable["SignalName"] = _SignalNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalRetentionTimeOffsetChanging {
                add {
                    _SignalRetentionTimeOffsetChanging += value;
                    _changingDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanging;
                }
                remove {
                    _SignalRetentionTimeOffsetChanging -= value;
                    _changingDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalRetentionTimeOffsetChanged {
                add {
                    _SignalRetentionTimeOffsetChanged += value;
                    _changedDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanged;
                }
                remove {
                    _SignalRetentionTimeOffsetChanged -= value;
                    _changedDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseMultiplierChanging {
                add {
                    _SignalToNoiseMultiplierChanging += value;
                    _changingDelegateTable["SignalToNoiseMultiplier"] = _SignalToNoiseMultiplierChanging;
                }
                remove {
                    _SignalToNoiseMultiplierChanging -= value;
                    _changingDelegateTable["SignalToNoiseMultiplier"] = _SignalToNoiseMultiplierChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseMultiplierChanged {
                add {
                    _SignalToNoiseMultiplierChanged += value;
                    _changedDelegateTable["SignalToNoiseMultiplier"] = _SignalToNoiseMultiplierChanged;
                }
                remove {
                    _SignalToNoiseMultiplierChanged -= value;
                    _changedDelegateTable["SignalToNoiseMultiplier"] = _SignalToNoiseMultiplierChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalTypeChanging {
                add {
                    _SignalTypeChanging += value;
                    _changingDelegateTable["SignalType"] = _SignalTypeChanging;
                }
                remove {
                    _SignalTypeChanging -= value;
                    _changingDelegateTable["SignalType"] = _SignalTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalTypeChanged {
                add {
                    _SignalTypeChanged += value;
                    _changedDelegateTable["SignalType"] = _SignalTypeChanged;
                }
                remove {
                    _SignalTypeChanged -= value;
                    _changedDelegateTable["SignalType"] = _SignalTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingChanging {
                add {
                    _SmoothingChanging += value;
                    _changingDelegateTable["Smoothing"] = _SmoothingChanging;
                }
                remove {
                    _SmoothingChanging -= value;
                    _changingDelegateTable["Smoothing"] = _SmoothingChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingChanged {
                add {
                    _SmoothingChanged += value;
                    _changedDelegateTable["Smoothing"] = _SmoothingChanged;
                }
                remove {
                    _SmoothingChanged -= value;
                    _changedDelegateTable["Smoothing"] = _SmoothingChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingFunctionWidthChanging {
                add {
                    _SmoothingFunctionWidthChanging += value;
                    _changingDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanging;
                }
                remove {
                    _SmoothingFunctionWidthChanging -= value;
                    _changingDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingFunctionWidthChanged {
                add {
                    _SmoothingFunctionWidthChanged += value;
                    _changedDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanged;
                }
                remove {
                    _SmoothingFunctionWidthChanged -= value;
                    _changedDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingGaussianWidthChanging {
                add {
                    _SmoothingGaussianWidthChanging += value;
                    _changingDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanging;
                }
                remove {
                    _SmoothingGaussianWidthChanging -= value;
                    _changingDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SmoothingGaussianWidthChanged {
                add {
                    _SmoothingGaussianWidthChanged += value;
                    _changedDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanged;
                }
                remove {
                    _SmoothingGaussianWidthChanged -= value;
                    _changedDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpeciesChanging {
                add {
                    _SpeciesChanging += value;
                    _changingDelegateTable["Species"] = _SpeciesChanging;
                }
                remove {
                    _SpeciesChanging -= value;
                    _changingDelegateTable["Species"] = _SpeciesChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpeciesChanged {
                add {
                    _SpeciesChanged += value;
                    _changedDelegateTable["Species"] = _SpeciesChanged;
                }
                remove {
                    _SpeciesChanged -= value;
                    _changedDelegateTable["Species"] = _SpeciesChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumBaselineThresholdChanging {
                add {
                    _SpectrumBaselineThresholdChanging += value;
                    _changingDelegateTable["SpectrumBaselineThreshold"] = _SpectrumBaselineThresholdChanging;
                }
                remove {
                    _SpectrumBaselineThresholdChanging -= value;
                    _changingDelegateTable["SpectrumBaselineThreshold"] = _SpectrumBaselineThresholdChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumBaselineThresholdChanged {
                add {
                    _SpectrumBaselineThresholdChanged += value;
                    _changedDelegateTable["SpectrumBaselineThreshold"] = _SpectrumBaselineThresholdChanged;
                }
                remove {
                    _SpectrumBaselineThresholdChanged -= value;
                    _changedDelegateTable["SpectrumBaselineThreshold"] = _SpectrumBaselineThresholdChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumExtractionOverrideChanging {
                add {
                    _SpectrumExtractionOverrideChanging += value;
                    _changingDelegateTable["SpectrumExtractionOverride"] = _SpectrumExtractionOverrideChanging;
                }
                remove {
                    _SpectrumExtractionOverrideChanging -= value;
                    _changingDelegateTable["SpectrumExtractionOverride"] = _SpectrumExtractionOverrideChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumExtractionOverrideChanged {
                add {
                    _SpectrumExtractionOverrideChanged += value;
                    _changedDelegateTable["SpectrumExtractionOverride"] = _SpectrumExtractionOverrideChanged;
                }
                remove {
                    _SpectrumExtractionOverrideChanged -= value;
                    _changedDelegateTable["SpectrumExtractionOverride"] = _SpectrumExtractionOverrideChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumScanInclusionChanging {
                add {
                    _SpectrumScanInclusionChanging += value;
                    _changingDelegateTable["SpectrumScanInclusion"] = _SpectrumScanInclusionChanging;
                }
                remove {
                    _SpectrumScanInclusionChanging -= value;
                    _changingDelegateTable["SpectrumScanInclusion"] = _SpectrumScanInclusionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumScanInclusionChanged {
                add {
                    _SpectrumScanInclusionChanged += value;
                    _changedDelegateTable["SpectrumScanInclusion"] = _SpectrumScanInclusionChanged;
                }
                remove {
                    _SpectrumScanInclusionChanged -= value;
                    _changedDelegateTable["SpectrumScanInclusion"] = _SpectrumScanInclusionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumPeakHeightPercentThresholdChanging {
                add {
                    _SpectrumPeakHeightPercentThresholdChanging += value;
                    _changingDelegateTable["SpectrumPeakHeightPercentThreshold"] = _SpectrumPeakHeightPercentThresholdChanging;
                }
                remove {
                    _SpectrumPeakHeightPercentThresholdChanging -= value;
                    _changingDelegateTable["SpectrumPeakHeightPercentThreshold"] = _SpectrumPeakHeightPercentThresholdChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumPeakHeightPercentThresholdChanged {
                add {
                    _SpectrumPeakHeightPercentThresholdChanged += value;
                    _changedDelegateTable["SpectrumPeakHeightPercentThreshold"] = _SpectrumPeakHeightPercentThresholdChanged;
                }
                remove {
                    _SpectrumPeakHeightPercentThresholdChanged -= value;
                    _changedDelegateTable["SpectrumPeakHeightPercentThreshold"] = _SpectrumPeakHeightPercentThresholdChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumPercentSaturationThresholdChanging {
                add {
                    _SpectrumPercentSaturationThresholdChanging += value;
                    _changingDelegateTable["SpectrumPercentSaturationThreshold"] = _SpectrumPercentSaturationThresholdChanging;
                }
                remove {
                    _SpectrumPercentSaturationThresholdChanging -= value;
                    _changingDelegateTable["SpectrumPercentSaturationThreshold"] = _SpectrumPercentSaturationThresholdChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumPercentSaturationThresholdChanged {
                add {
                    _SpectrumPercentSaturationThresholdChanged += value;
                    _changedDelegateTable["SpectrumPercentSaturationThreshold"] = _SpectrumPercentSaturationThresholdChanged;
                }
                remove {
                    _SpectrumPercentSaturationThresholdChanged -= value;
                    _changedDelegateTable["SpectrumPercentSaturationThreshold"] = _SpectrumPercentSaturationThresholdChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumQuantifierQualifierOnlyChanging {
                add {
                    _SpectrumQuantifierQualifierOnlyChanging += value;
                    _changingDelegateTable["SpectrumQuantifierQualifierOnly"] = _SpectrumQuantifierQualifierOnlyChanging;
                }
                remove {
                    _SpectrumQuantifierQualifierOnlyChanging -= value;
                    _changingDelegateTable["SpectrumQuantifierQualifierOnly"] = _SpectrumQuantifierQualifierOnlyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SpectrumQuantifierQualifierOnlyChanged {
                add {
                    _SpectrumQuantifierQualifierOnlyChanged += value;
                    _changedDelegateTable["SpectrumQuantifierQualifierOnly"] = _SpectrumQuantifierQualifierOnlyChanged;
                }
                remove {
                    _SpectrumQuantifierQualifierOnlyChanged -= value;
                    _changedDelegateTable["SpectrumQuantifierQualifierOnly"] = _SpectrumQuantifierQualifierOnlyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SublistChanging {
                add {
                    _SublistChanging += value;
                    _changingDelegateTable["Sublist"] = _SublistChanging;
                }
                remove {
                    _SublistChanging -= value;
                    _changingDelegateTable["Sublist"] = _SublistChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SublistChanged {
                add {
                    _SublistChanged += value;
                    _changedDelegateTable["Sublist"] = _SublistChanged;
                }
                remove {
                    _SublistChanged -= value;
                    _changedDelegateTable["Sublist"] = _SublistChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationChanging {
                add {
                    _SurrogateConcentrationChanging += value;
                    _changingDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanging;
                }
                remove {
                    _SurrogateConcentrationChanging -= value;
                    _changingDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationChanged {
                add {
                    _SurrogateConcentrationChanged += value;
                    _changedDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanged;
                }
                remove {
                    _SurrogateConcentrationChanged -= value;
                    _changedDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitHighChanging {
                add {
                    _SurrogateConcentrationLimitHighChanging += value;
                    _changingDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanging;
                }
                remove {
                    _SurrogateConcentrationLimitHighChanging -= value;
                    _changingDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitHighChanged {
                add {
                    _SurrogateConcentrationLimitHighChanged += value;
                    _changedDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanged;
                }
                remove {
                    _SurrogateConcentrationLimitHighChanged -= value;
                    _changedDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitLowChanging {
                add {
                    _SurrogateConcentrationLimitLowChanging += value;
                    _changingDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanging;
                }
                remove {
                    _SurrogateConcentrationLimitLowChanging -= value;
                    _changingDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitLowChanged {
                add {
                    _SurrogateConcentrationLimitLowChanged += value;
                    _changedDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanged;
                }
                remove {
                    _SurrogateConcentrationLimitLowChanged -= value;
                    _changedDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMaximumChanging {
                add {
                    _SurrogatePercentRecoveryMaximumChanging += value;
                    _changingDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanging;
                }
                remove {
                    _SurrogatePercentRecoveryMaximumChanging -= value;
                    _changingDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMaximumChanged {
                add {
                    _SurrogatePercentRecoveryMaximumChanged += value;
                    _changedDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanged;
                }
                remove {
                    _SurrogatePercentRecoveryMaximumChanged -= value;
                    _changedDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMinimumChanging {
                add {
                    _SurrogatePercentRecoveryMinimumChanging += value;
                    _changingDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanging;
                }
                remove {
                    _SurrogatePercentRecoveryMinimumChanging -= value;
                    _changingDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMinimumChanged {
                add {
                    _SurrogatePercentRecoveryMinimumChanged += value;
                    _changedDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanged;
                }
                remove {
                    _SurrogatePercentRecoveryMinimumChanged -= value;
                    _changedDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryCalculationTypeChanging {
                add {
                    _SymmetryCalculationTypeChanging += value;
                    _changingDelegateTable["SymmetryCalculationType"] = _SymmetryCalculationTypeChanging;
                }
                remove {
                    _SymmetryCalculationTypeChanging -= value;
                    _changingDelegateTable["SymmetryCalculationType"] = _SymmetryCalculationTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryCalculationTypeChanged {
                add {
                    _SymmetryCalculationTypeChanged += value;
                    _changedDelegateTable["SymmetryCalculationType"] = _SymmetryCalculationTypeChanged;
                }
                remove {
                    _SymmetryCalculationTypeChanged -= value;
                    _changedDelegateTable["SymmetryCalculationType"] = _SymmetryCalculationTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitHighChanging {
                add {
                    _SymmetryLimitHighChanging += value;
                    _changingDelegateTable["SymmetryLimitHigh"] = _SymmetryLimitHighChanging;
                }
                remove {
                    _SymmetryLimitHighChanging -= value;
                    _changingDelegateTable["SymmetryLimitHigh"] = _SymmetryLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitHighChanged {
                add {
                    _SymmetryLimitHighChanged += value;
                    _changedDelegateTable["SymmetryLimitHigh"] = _SymmetryLimitHighChanged;
                }
                remove {
                    _SymmetryLimitHighChanged -= value;
                    _changedDelegateTable["SymmetryLimitHigh"] = _SymmetryLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitLowChanging {
                add {
                    _SymmetryLimitLowChanging += value;
                    _changingDelegateTable["SymmetryLimitLow"] = _SymmetryLimitLowChanging;
                }
                remove {
                    _SymmetryLimitLowChanging -= value;
                    _changingDelegateTable["SymmetryLimitLow"] = _SymmetryLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitLowChanged {
                add {
                    _SymmetryLimitLowChanged += value;
                    _changedDelegateTable["SymmetryLimitLow"] = _SymmetryLimitLowChanged;
                }
                remove {
                    _SymmetryLimitLowChanged -= value;
                    _changedDelegateTable["SymmetryLimitLow"] = _SymmetryLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetCompoundIDStatusChanging {
                add {
                    _TargetCompoundIDStatusChanging += value;
                    _changingDelegateTable["TargetCompoundIDStatus"] = _TargetCompoundIDStatusChanging;
                }
                remove {
                    _TargetCompoundIDStatusChanging -= value;
                    _changingDelegateTable["TargetCompoundIDStatus"] = _TargetCompoundIDStatusChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetCompoundIDStatusChanged {
                add {
                    _TargetCompoundIDStatusChanged += value;
                    _changedDelegateTable["TargetCompoundIDStatus"] = _TargetCompoundIDStatusChanged;
                }
                remove {
                    _TargetCompoundIDStatusChanged -= value;
                    _changedDelegateTable["TargetCompoundIDStatus"] = _TargetCompoundIDStatusChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanging {
                add {
                    _ThresholdNumberOfPeaksChanging += value;
                    _changingDelegateTable["ThresholdNumberOfPeaks"] = _ThresholdNumberOfPeaksChanging;
                }
                remove {
                    _ThresholdNumberOfPeaksChanging -= value;
                    _changingDelegateTable["ThresholdNumberOfPeaks"] = _ThresholdNumberOfPeaksChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanged {
                add {
                    _ThresholdNumberOfPeaksChanged += value;
                    _changedDelegateTable["ThresholdNumberOfPeaks"] = _ThresholdNumberOfPeaksChanged;
                }
                remove {
                    _ThresholdNumberOfPeaksChanged -= value;
                    _changedDelegateTable["ThresholdNumberOfPeaks"] = _ThresholdNumberOfPeaksChanged;
                }
            }
        }
    }
}
