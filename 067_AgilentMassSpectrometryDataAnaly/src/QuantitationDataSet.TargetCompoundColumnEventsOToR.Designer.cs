namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseCheckBelowLimitChanged {
                add {
                    this._OutlierResponseCheckBelowLimitChanged += value;
                    this._changedDelegateTable["OutlierResponseCheckBelowLimit"] = this._OutlierResponseCheckBelowLimitChanged;
                }
                remove {
                    this._OutlierResponseCheckBelowLimitChanged -= value;
                    this._changedDelegateTable["OutlierResponseCheckBelowLimit"] = this._OutlierResponseCheckBelowLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseFactorChanging {
                add {
                    this._OutlierResponseFactorChanging += value;
                    this._changingDelegateTable["OutlierResponseFactor"] = this._OutlierResponseFactorChanging;
                }
                remove {
                    this._OutlierResponseFactorChanging -= value;
                    this._changingDelegateTable["OutlierResponseFactor"] = this._OutlierResponseFactorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseFactorChanged {
                add {
                    this._OutlierResponseFactorChanged += value;
                    this._changedDelegateTable["OutlierResponseFactor"] = this._OutlierResponseFactorChanged;
                }
                remove {
                    this._OutlierResponseFactorChanged -= value;
                    this._changedDelegateTable["OutlierResponseFactor"] = this._OutlierResponseFactorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanging {
                add {
                    this._PeakFilterThresholdChanging += value;
                    this._changingDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanging;
                }
                remove {
                    this._PeakFilterThresholdChanging -= value;
                    this._changingDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanged {
                add {
                    this._PeakFilterThresholdChanged += value;
                    this._changedDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanged;
                }
                remove {
                    this._PeakFilterThresholdChanged -= value;
                    this._changedDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanging {
                add {
                    this._PeakFilterThresholdValueChanging += value;
                    this._changingDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanging;
                }
                remove {
                    this._PeakFilterThresholdValueChanging -= value;
                    this._changingDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanged {
                add {
                    this._PeakFilterThresholdValueChanged += value;
                    this._changedDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanged;
                }
                remove {
                    this._PeakFilterThresholdValueChanged -= value;
                    this._changedDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakSelectionCriterionChanging {
                add {
                    this._PeakSelectionCriterionChanging += value;
                    this._changingDelegateTable["PeakSelectionCriterion"] = this._PeakSelectionCriterionChanging;
                }
                remove {
                    this._PeakSelectionCriterionChanging -= value;
                    this._changingDelegateTable["PeakSelectionCriterion"] = this._PeakSelectionCriterionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakSelectionCriterionChanged {
                add {
                    this._PeakSelectionCriterionChanged += value;
                    this._changedDelegateTable["PeakSelectionCriterion"] = this._PeakSelectionCriterionChanged;
                }
                remove {
                    this._PeakSelectionCriterionChanged -= value;
                    this._changedDelegateTable["PeakSelectionCriterion"] = this._PeakSelectionCriterionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatesCalculationTypeChanging {
                add {
                    this._PlatesCalculationTypeChanging += value;
                    this._changingDelegateTable["PlatesCalculationType"] = this._PlatesCalculationTypeChanging;
                }
                remove {
                    this._PlatesCalculationTypeChanging -= value;
                    this._changingDelegateTable["PlatesCalculationType"] = this._PlatesCalculationTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatesCalculationTypeChanged {
                add {
                    this._PlatesCalculationTypeChanged += value;
                    this._changedDelegateTable["PlatesCalculationType"] = this._PlatesCalculationTypeChanged;
                }
                remove {
                    this._PlatesCalculationTypeChanged -= value;
                    this._changedDelegateTable["PlatesCalculationType"] = this._PlatesCalculationTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatesLimitChanging {
                add {
                    this._PlatesLimitChanging += value;
                    this._changingDelegateTable["PlatesLimit"] = this._PlatesLimitChanging;
                }
                remove {
                    this._PlatesLimitChanging -= value;
                    this._changingDelegateTable["PlatesLimit"] = this._PlatesLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatesLimitChanged {
                add {
                    this._PlatesLimitChanged += value;
                    this._changedDelegateTable["PlatesLimit"] = this._PlatesLimitChanged;
                }
                remove {
                    this._PlatesLimitChanged -= value;
                    this._changedDelegateTable["PlatesLimit"] = this._PlatesLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PrimaryHitPeakIDChanging {
                add {
                    this._PrimaryHitPeakIDChanging += value;
                    this._changingDelegateTable["PrimaryHitPeakID"] = this._PrimaryHitPeakIDChanging;
                }
                remove {
                    this._PrimaryHitPeakIDChanging -= value;
                    this._changingDelegateTable["PrimaryHitPeakID"] = this._PrimaryHitPeakIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PrimaryHitPeakIDChanged {
                add {
                    this._PrimaryHitPeakIDChanged += value;
                    this._changedDelegateTable["PrimaryHitPeakID"] = this._PrimaryHitPeakIDChanged;
                }
                remove {
                    this._PrimaryHitPeakIDChanged -= value;
                    this._changedDelegateTable["PrimaryHitPeakID"] = this._PrimaryHitPeakIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMaximumRecoveryAChanging {
                add {
                    this._QCLCSMaximumRecoveryAChanging += value;
                    this._changingDelegateTable["QCLCSMaximumRecoveryA"] = this._QCLCSMaximumRecoveryAChanging;
                }
                remove {
                    this._QCLCSMaximumRecoveryAChanging -= value;
                    this._changingDelegateTable["QCLCSMaximumRecoveryA"] = this._QCLCSMaximumRecoveryAChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMaximumRecoveryAChanged {
                add {
                    this._QCLCSMaximumRecoveryAChanged += value;
                    this._changedDelegateTable["QCLCSMaximumRecoveryA"] = this._QCLCSMaximumRecoveryAChanged;
                }
                remove {
                    this._QCLCSMaximumRecoveryAChanged -= value;
                    this._changedDelegateTable["QCLCSMaximumRecoveryA"] = this._QCLCSMaximumRecoveryAChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMaximumRecoveryBChanging {
                add {
                    this._QCLCSMaximumRecoveryBChanging += value;
                    this._changingDelegateTable["QCLCSMaximumRecoveryB"] = this._QCLCSMaximumRecoveryBChanging;
                }
                remove {
                    this._QCLCSMaximumRecoveryBChanging -= value;
                    this._changingDelegateTable["QCLCSMaximumRecoveryB"] = this._QCLCSMaximumRecoveryBChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMaximumRecoveryBChanged {
                add {
                    this._QCLCSMaximumRecoveryBChanged += value;
                    this._changedDelegateTable["QCLCSMaximumRecoveryB"] = this._QCLCSMaximumRecoveryBChanged;
                }
                remove {
                    this._QCLCSMaximumRecoveryBChanged -= value;
                    this._changedDelegateTable["QCLCSMaximumRecoveryB"] = this._QCLCSMaximumRecoveryBChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMinimumRecoveryAChanging {
                add {
                    this._QCLCSMinimumRecoveryAChanging += value;
                    this._changingDelegateTable["QCLCSMinimumRecoveryA"] = this._QCLCSMinimumRecoveryAChanging;
                }
                remove {
                    this._QCLCSMinimumRecoveryAChanging -= value;
                    this._changingDelegateTable["QCLCSMinimumRecoveryA"] = this._QCLCSMinimumRecoveryAChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMinimumRecoveryAChanged {
                add {
                    this._QCLCSMinimumRecoveryAChanged += value;
                    this._changedDelegateTable["QCLCSMinimumRecoveryA"] = this._QCLCSMinimumRecoveryAChanged;
                }
                remove {
                    this._QCLCSMinimumRecoveryAChanged -= value;
                    this._changedDelegateTable["QCLCSMinimumRecoveryA"] = this._QCLCSMinimumRecoveryAChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMinimumRecoveryBChanging {
                add {
                    this._QCLCSMinimumRecoveryBChanging += value;
                    this._changingDelegateTable["QCLCSMinimumRecoveryB"] = this._QCLCSMinimumRecoveryBChanging;
                }
                remove {
                    this._QCLCSMinimumRecoveryBChanging -= value;
                    this._changingDelegateTable["QCLCSMinimumRecoveryB"] = this._QCLCSMinimumRecoveryBChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCLCSMinimumRecoveryBChanged {
                add {
                    this._QCLCSMinimumRecoveryBChanged += value;
                    this._changedDelegateTable["QCLCSMinimumRecoveryB"] = this._QCLCSMinimumRecoveryBChanged;
                }
                remove {
                    this._QCLCSMinimumRecoveryBChanged -= value;
                    this._changedDelegateTable["QCLCSMinimumRecoveryB"] = this._QCLCSMinimumRecoveryBChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumDeviationChanging {
                add {
                    this._QCMaximumDeviationChanging += value;
                    this._changingDelegateTable["QCMaximumDeviation"] = this._QCMaximumDeviationChanging;
                }
                remove {
                    this._QCMaximumDeviationChanging -= value;
                    this._changingDelegateTable["QCMaximumDeviation"] = this._QCMaximumDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumDeviationChanged {
                add {
                    this._QCMaximumDeviationChanged += value;
                    this._changedDelegateTable["QCMaximumDeviation"] = this._QCMaximumDeviationChanged;
                }
                remove {
                    this._QCMaximumDeviationChanged -= value;
                    this._changedDelegateTable["QCMaximumDeviation"] = this._QCMaximumDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumPercentRSDChanging {
                add {
                    this._QCMaximumPercentRSDChanging += value;
                    this._changingDelegateTable["QCMaximumPercentRSD"] = this._QCMaximumPercentRSDChanging;
                }
                remove {
                    this._QCMaximumPercentRSDChanging -= value;
                    this._changingDelegateTable["QCMaximumPercentRSD"] = this._QCMaximumPercentRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCMaximumPercentRSDChanged {
                add {
                    this._QCMaximumPercentRSDChanged += value;
                    this._changedDelegateTable["QCMaximumPercentRSD"] = this._QCMaximumPercentRSDChanged;
                }
                remove {
                    this._QCMaximumPercentRSDChanged -= value;
                    this._changedDelegateTable["QCMaximumPercentRSD"] = this._QCMaximumPercentRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierRatioMethodChanging {
                add {
                    this._QualifierRatioMethodChanging += value;
                    this._changingDelegateTable["QualifierRatioMethod"] = this._QualifierRatioMethodChanging;
                }
                remove {
                    this._QualifierRatioMethodChanging -= value;
                    this._changingDelegateTable["QualifierRatioMethod"] = this._QualifierRatioMethodChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierRatioMethodChanged {
                add {
                    this._QualifierRatioMethodChanged += value;
                    this._changedDelegateTable["QualifierRatioMethod"] = this._QualifierRatioMethodChanged;
                }
                remove {
                    this._QualifierRatioMethodChanged -= value;
                    this._changedDelegateTable["QualifierRatioMethod"] = this._QualifierRatioMethodChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitateByHeightChanging {
                add {
                    this._QuantitateByHeightChanging += value;
                    this._changingDelegateTable["QuantitateByHeight"] = this._QuantitateByHeightChanging;
                }
                remove {
                    this._QuantitateByHeightChanging -= value;
                    this._changingDelegateTable["QuantitateByHeight"] = this._QuantitateByHeightChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitateByHeightChanged {
                add {
                    this._QuantitateByHeightChanged += value;
                    this._changedDelegateTable["QuantitateByHeight"] = this._QuantitateByHeightChanged;
                }
                remove {
                    this._QuantitateByHeightChanged -= value;
                    this._changedDelegateTable["QuantitateByHeight"] = this._QuantitateByHeightChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanging {
                add {
                    this._QuantitationMessageChanging += value;
                    this._changingDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanging;
                }
                remove {
                    this._QuantitationMessageChanging -= value;
                    this._changingDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanged {
                add {
                    this._QuantitationMessageChanged += value;
                    this._changedDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanged;
                }
                remove {
                    this._QuantitationMessageChanged -= value;
                    this._changedDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueMinimumChanging {
                add {
                    this._QValueMinimumChanging += value;
                    this._changingDelegateTable["QValueMinimum"] = this._QValueMinimumChanging;
                }
                remove {
                    this._QValueMinimumChanging -= value;
                    this._changingDelegateTable["QValueMinimum"] = this._QValueMinimumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueMinimumChanged {
                add {
                    this._QValueMinimumChanged += value;
                    this._changedDelegateTable["QValueMinimum"] = this._QValueMinimumChanged;
                }
                remove {
                    this._QValueMinimumChanged -= value;
                    this._changedDelegateTable["QValueMinimum"] = this._QValueMinimumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceMSPathNameChanging {
                add {
                    this._ReferenceMSPathNameChanging += value;
                    this._changingDelegateTable["ReferenceMSPathName"] = this._ReferenceMSPathNameChanging;
                }
                remove {
                    this._ReferenceMSPathNameChanging -= value;
                    this._changingDelegateTable["ReferenceMSPathName"] = this._ReferenceMSPathNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceMSPathNameChanged {
                add {
                    this._ReferenceMSPathNameChanged += value;
                    this._changedDelegateTable["ReferenceMSPathName"] = this._ReferenceMSPathNameChanged;
                }
                remove {
                    this._ReferenceMSPathNameChanged -= value;
                    this._changedDelegateTable["ReferenceMSPathName"] = this._ReferenceMSPathNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceWindowOverrideChanging {
                add {
                    this._ReferenceWindowOverrideChanging += value;
                    this._changingDelegateTable["ReferenceWindowOverride"] = this._ReferenceWindowOverrideChanging;
                }
                remove {
                    this._ReferenceWindowOverrideChanging -= value;
                    this._changingDelegateTable["ReferenceWindowOverride"] = this._ReferenceWindowOverrideChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceWindowOverrideChanged {
                add {
                    this._ReferenceWindowOverrideChanged += value;
                    this._changedDelegateTable["ReferenceWindowOverride"] = this._ReferenceWindowOverrideChanged;
                }
                remove {
                    this._ReferenceWindowOverrideChanged -= value;
                    this._changedDelegateTable["ReferenceWindowOverride"] = this._ReferenceWindowOverrideChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeISTDMultiplierChanging {
                add {
                    this._RelativeISTDMultiplierChanging += value;
                    this._changingDelegateTable["RelativeISTDMultiplier"] = this._RelativeISTDMultiplierChanging;
                }
                remove {
                    this._RelativeISTDMultiplierChanging -= value;
                    this._changingDelegateTable["RelativeISTDMultiplier"] = this._RelativeISTDMultiplierChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeISTDMultiplierChanged {
                add {
                    this._RelativeISTDMultiplierChanged += value;
                    this._changedDelegateTable["RelativeISTDMultiplier"] = this._RelativeISTDMultiplierChanged;
                }
                remove {
                    this._RelativeISTDMultiplierChanged -= value;
                    this._changedDelegateTable["RelativeISTDMultiplier"] = this._RelativeISTDMultiplierChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseFactorMaximumPercentDeviationChanging {
                add {
                    this._RelativeResponseFactorMaximumPercentDeviationChanging += value;
                    this._changingDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = this._RelativeResponseFactorMaximumPercentDeviationChanging;
                }
                remove {
                    this._RelativeResponseFactorMaximumPercentDeviationChanging -= value;
                    this._changingDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = this._RelativeResponseFactorMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseFactorMaximumPercentDeviationChanged {
                add {
                    this._RelativeResponseFactorMaximumPercentDeviationChanged += value;
                    this._changedDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = this._RelativeResponseFactorMaximumPercentDeviationChanged;
                }
                remove {
                    this._RelativeResponseFactorMaximumPercentDeviationChanged -= value;
                    this._changedDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = this._RelativeResponseFactorMaximumPercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeMaximumPercentDeviationChanging {
                add {
                    this._RelativeRetentionTimeMaximumPercentDeviationChanging += value;
                    this._changingDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = this._RelativeRetentionTimeMaximumPercentDeviationChanging;
                }
                remove {
                    this._RelativeRetentionTimeMaximumPercentDeviationChanging -= value;
                    this._changingDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = this._RelativeRetentionTimeMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeMaximumPercentDeviationChanged {
                add {
                    this._RelativeRetentionTimeMaximumPercentDeviationChanged += value;
                    this._changedDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = this._RelativeRetentionTimeMaximumPercentDeviationChanged;
                }
                remove {
                    this._RelativeRetentionTimeMaximumPercentDeviationChanged -= value;
                    this._changedDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = this._RelativeRetentionTimeMaximumPercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeStandardErrorChanging {
                add {
                    this._RelativeStandardErrorChanging += value;
                    this._changingDelegateTable["RelativeStandardError"] = this._RelativeStandardErrorChanging;
                }
                remove {
                    this._RelativeStandardErrorChanging -= value;
                    this._changingDelegateTable["RelativeStandardError"] = this._RelativeStandardErrorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeStandardErrorChanged {
                add {
                    this._RelativeStandardErrorChanged += value;
                    this._changedDelegateTable["RelativeStandardError"] = this._RelativeStandardErrorChanged;
                }
                remove {
                    this._RelativeStandardErrorChanged -= value;
                    this._changedDelegateTable["RelativeStandardError"] = this._RelativeStandardErrorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeStandardErrorMaximumChanging {
                add {
                    this._RelativeStandardErrorMaximumChanging += value;
                    this._changingDelegateTable["RelativeStandardErrorMaximum"] = this._RelativeStandardErrorMaximumChanging;
                }
                remove {
                    this._RelativeStandardErrorMaximumChanging -= value;
                    this._changingDelegateTable["RelativeStandardErrorMaximum"] = this._RelativeStandardErrorMaximumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeStandardErrorMaximumChanged {
                add {
                    this._RelativeStandardErrorMaximumChanged += value;
                    this._changedDelegateTable["RelativeStandardErrorMaximum"] = this._RelativeStandardErrorMaximumChanged;
                }
                remove {
                    this._RelativeStandardErrorMaximumChanged -= value;
                    this._changedDelegateTable["RelativeStandardErrorMaximum"] = this._RelativeStandardErrorMaximumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionCalculationTypeChanging {
                add {
                    this._ResolutionCalculationTypeChanging += value;
                    this._changingDelegateTable["ResolutionCalculationType"] = this._ResolutionCalculationTypeChanging;
                }
                remove {
                    this._ResolutionCalculationTypeChanging -= value;
                    this._changingDelegateTable["ResolutionCalculationType"] = this._ResolutionCalculationTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionCalculationTypeChanged {
                add {
                    this._ResolutionCalculationTypeChanged += value;
                    this._changedDelegateTable["ResolutionCalculationType"] = this._ResolutionCalculationTypeChanged;
                }
                remove {
                    this._ResolutionCalculationTypeChanged -= value;
                    this._changedDelegateTable["ResolutionCalculationType"] = this._ResolutionCalculationTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionLimitChanging {
                add {
                    this._ResolutionLimitChanging += value;
                    this._changingDelegateTable["ResolutionLimit"] = this._ResolutionLimitChanging;
                }
                remove {
                    this._ResolutionLimitChanging -= value;
                    this._changingDelegateTable["ResolutionLimit"] = this._ResolutionLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResolutionLimitChanged {
                add {
                    this._ResolutionLimitChanged += value;
                    this._changedDelegateTable["ResolutionLimit"] = this._ResolutionLimitChanged;
                }
                remove {
                    this._ResolutionLimitChanged -= value;
                    this._changedDelegateTable["ResolutionLimit"] = this._ResolutionLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseCheckMinimumChanging {
                add {
                    this._ResponseCheckMinimumChanging += value;
                    this._changingDelegateTable["ResponseCheckMinimum"] = this._ResponseCheckMinimumChanging;
                }
                remove {
                    this._ResponseCheckMinimumChanging -= value;
                    this._changingDelegateTable["ResponseCheckMinimum"] = this._ResponseCheckMinimumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseCheckMinimumChanged {
                add {
                    this._ResponseCheckMinimumChanged += value;
                    this._changedDelegateTable["ResponseCheckMinimum"] = this._ResponseCheckMinimumChanged;
                }
                remove {
                    this._ResponseCheckMinimumChanged -= value;
                    this._changedDelegateTable["ResponseCheckMinimum"] = this._ResponseCheckMinimumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseFactorMaximumPercentDeviationChanging {
                add {
                    this._ResponseFactorMaximumPercentDeviationChanging += value;
                    this._changingDelegateTable["ResponseFactorMaximumPercentDeviation"] = this._ResponseFactorMaximumPercentDeviationChanging;
                }
                remove {
                    this._ResponseFactorMaximumPercentDeviationChanging -= value;
                    this._changingDelegateTable["ResponseFactorMaximumPercentDeviation"] = this._ResponseFactorMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseFactorMaximumPercentDeviationChanged {
                add {
                    this._ResponseFactorMaximumPercentDeviationChanged += value;
                    this._changedDelegateTable["ResponseFactorMaximumPercentDeviation"] = this._ResponseFactorMaximumPercentDeviationChanged;
                }
                remove {
                    this._ResponseFactorMaximumPercentDeviationChanged -= value;
                    this._changedDelegateTable["ResponseFactorMaximumPercentDeviation"] = this._ResponseFactorMaximumPercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionIndexChanging {
                add {
                    this._RetentionIndexChanging += value;
                    this._changingDelegateTable["RetentionIndex"] = this._RetentionIndexChanging;
                }
                remove {
                    this._RetentionIndexChanging -= value;
                    this._changingDelegateTable["RetentionIndex"] = this._RetentionIndexChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionIndexChanged {
                add {
                    this._RetentionIndexChanged += value;
                    this._changedDelegateTable["RetentionIndex"] = this._RetentionIndexChanged;
                }
                remove {
                    this._RetentionIndexChanged -= value;
                    this._changedDelegateTable["RetentionIndex"] = this._RetentionIndexChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanging {
                add {
                    this._RetentionTimeChanging += value;
                    this._changingDelegateTable["RetentionTime"] = this._RetentionTimeChanging;
                }
                remove {
                    this._RetentionTimeChanging -= value;
                    this._changingDelegateTable["RetentionTime"] = this._RetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanged {
                add {
                    this._RetentionTimeChanged += value;
                    this._changedDelegateTable["RetentionTime"] = this._RetentionTimeChanged;
                }
                remove {
                    this._RetentionTimeChanged -= value;
                    this._changedDelegateTable["RetentionTime"] = this._RetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDeltaUnitsChanging {
                add {
                    this._RetentionTimeDeltaUnitsChanging += value;
                    this._changingDelegateTable["RetentionTimeDeltaUnits"] = this._RetentionTimeDeltaUnitsChanging;
                }
                remove {
                    this._RetentionTimeDeltaUnitsChanging -= value;
                    this._changingDelegateTable["RetentionTimeDeltaUnits"] = this._RetentionTimeDeltaUnitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDeltaUnitsChanged {
                add {
                    this._RetentionTimeDeltaUnitsChanged += value;
                    this._changedDelegateTable["RetentionTimeDeltaUnits"] = this._RetentionTimeDeltaUnitsChanged;
                }
                remove {
                    this._RetentionTimeDeltaUnitsChanged -= value;
                    this._changedDelegateTable["RetentionTimeDeltaUnits"] = this._RetentionTimeDeltaUnitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowChanging {
                add {
                    this._RetentionTimeWindowChanging += value;
                    this._changingDelegateTable["RetentionTimeWindow"] = this._RetentionTimeWindowChanging;
                }
                remove {
                    this._RetentionTimeWindowChanging -= value;
                    this._changingDelegateTable["RetentionTimeWindow"] = this._RetentionTimeWindowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowChanged {
                add {
                    this._RetentionTimeWindowChanged += value;
                    this._changedDelegateTable["RetentionTimeWindow"] = this._RetentionTimeWindowChanged;
                }
                remove {
                    this._RetentionTimeWindowChanged -= value;
                    this._changedDelegateTable["RetentionTimeWindow"] = this._RetentionTimeWindowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowCCChanging {
                add {
                    this._RetentionTimeWindowCCChanging += value;
                    this._changingDelegateTable["RetentionTimeWindowCC"] = this._RetentionTimeWindowCCChanging;
                }
                remove {
                    this._RetentionTimeWindowCCChanging -= value;
                    this._changingDelegateTable["RetentionTimeWindowCC"] = this._RetentionTimeWindowCCChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowCCChanged {
                add {
                    this._RetentionTimeWindowCCChanged += value;
                    this._changedDelegateTable["RetentionTimeWindowCC"] = this._RetentionTimeWindowCCChanged;
                }
                remove {
                    this._RetentionTimeWindowCCChanged -= value;
                    this._changedDelegateTable["RetentionTimeWindowCC"] = this._RetentionTimeWindowCCChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowUnitsChanging {
                add {
                    this._RetentionTimeWindowUnitsChanging += value;
                    this._changingDelegateTable["RetentionTimeWindowUnits"] = this._RetentionTimeWindowUnitsChanging;
                }
                remove {
                    this._RetentionTimeWindowUnitsChanging -= value;
                    this._changingDelegateTable["RetentionTimeWindowUnits"] = this._RetentionTimeWindowUnitsChanging;
                }
            }
        }
    }
}

#pragma warning restore 1591
