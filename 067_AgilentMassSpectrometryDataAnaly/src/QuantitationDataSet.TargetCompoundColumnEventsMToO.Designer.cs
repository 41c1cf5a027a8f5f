namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            
            public event System.Data.DataColumnChangeEventHandler MinimumAverageResponseFactorChanged {
                add {
                    this._MinimumAverageResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumAverageResponseFactorChanged, value)));
                    this._changedDelegateTable["MinimumAverageResponseFactor"] = this._MinimumAverageResponseFactorChanged;
                }
                remove {
                    this._MinimumAverageResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumAverageResponseFactorChanged, value)));
                    this._changedDelegateTable["MinimumAverageResponseFactor"] = this._MinimumAverageResponseFactorChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MinimumCCRelativeResponseFactorChanging {
                add {
                    this._MinimumCCRelativeResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumCCRelativeResponseFactorChanging, value)));
                    this._changingDelegateTable["MinimumCCRelativeResponseFactor"] = this._MinimumCCRelativeResponseFactorChanging;
                }
                remove {
                    this._MinimumCCRelativeResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumCCRelativeResponseFactorChanging, value)));
                    this._changingDelegateTable["MinimumCCRelativeResponseFactor"] = this._MinimumCCRelativeResponseFactorChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MinimumCCRelativeResponseFactorChanged {
                add {
                    this._MinimumCCRelativeResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumCCRelativeResponseFactorChanged, value)));
                    this._changedDelegateTable["MinimumCCRelativeResponseFactor"] = this._MinimumCCRelativeResponseFactorChanged;
                }
                remove {
                    this._MinimumCCRelativeResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumCCRelativeResponseFactorChanged, value)));
                    this._changedDelegateTable["MinimumCCRelativeResponseFactor"] = this._MinimumCCRelativeResponseFactorChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MinimumPercentPurityChanging {
                add {
                    this._MinimumPercentPurityChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumPercentPurityChanging, value)));
                    this._changingDelegateTable["MinimumPercentPurity"] = this._MinimumPercentPurityChanging;
                }
                remove {
                    this._MinimumPercentPurityChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumPercentPurityChanging, value)));
                    this._changingDelegateTable["MinimumPercentPurity"] = this._MinimumPercentPurityChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MinimumPercentPurityChanged {
                add {
                    this._MinimumPercentPurityChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumPercentPurityChanged, value)));
                    this._changedDelegateTable["MinimumPercentPurity"] = this._MinimumPercentPurityChanged;
                }
                remove {
                    this._MinimumPercentPurityChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumPercentPurityChanged, value)));
                    this._changedDelegateTable["MinimumPercentPurity"] = this._MinimumPercentPurityChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MinimumSignalToNoiseRatioChanging {
                add {
                    this._MinimumSignalToNoiseRatioChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumSignalToNoiseRatioChanging, value)));
                    this._changingDelegateTable["MinimumSignalToNoiseRatio"] = this._MinimumSignalToNoiseRatioChanging;
                }
                remove {
                    this._MinimumSignalToNoiseRatioChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumSignalToNoiseRatioChanging, value)));
                    this._changingDelegateTable["MinimumSignalToNoiseRatio"] = this._MinimumSignalToNoiseRatioChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MinimumSignalToNoiseRatioChanged {
                add {
                    this._MinimumSignalToNoiseRatioChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumSignalToNoiseRatioChanged, value)));
                    this._changedDelegateTable["MinimumSignalToNoiseRatio"] = this._MinimumSignalToNoiseRatioChanged;
                }
                remove {
                    this._MinimumSignalToNoiseRatioChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumSignalToNoiseRatioChanged, value)));
                    this._changedDelegateTable["MinimumSignalToNoiseRatio"] = this._MinimumSignalToNoiseRatioChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MolecularFormulaChanging {
                add {
                    this._MolecularFormulaChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MolecularFormulaChanging, value)));
                    this._changingDelegateTable["MolecularFormula"] = this._MolecularFormulaChanging;
                }
                remove {
                    this._MolecularFormulaChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MolecularFormulaChanging, value)));
                    this._changingDelegateTable["MolecularFormula"] = this._MolecularFormulaChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MolecularFormulaChanged {
                add {
                    this._MolecularFormulaChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MolecularFormulaChanged, value)));
                    this._changedDelegateTable["MolecularFormula"] = this._MolecularFormulaChanged;
                }
                remove {
                    this._MolecularFormulaChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MolecularFormulaChanged, value)));
                    this._changedDelegateTable["MolecularFormula"] = this._MolecularFormulaChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MultiplierChanging {
                add {
                    this._MultiplierChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MultiplierChanging, value)));
                    this._changingDelegateTable["Multiplier"] = this._MultiplierChanging;
                }
                remove {
                    this._MultiplierChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MultiplierChanging, value)));
                    this._changingDelegateTable["Multiplier"] = this._MultiplierChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MultiplierChanged {
                add {
                    this._MultiplierChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MultiplierChanged, value)));
                    this._changedDelegateTable["Multiplier"] = this._MultiplierChanged;
                }
                remove {
                    this._MultiplierChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MultiplierChanged, value)));
                    this._changedDelegateTable["Multiplier"] = this._MultiplierChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZChanging {
                add {
                    this._MZChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZChanging, value)));
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
                remove {
                    this._MZChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZChanging, value)));
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    this._MZChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZChanged, value)));
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
                remove {
                    this._MZChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZChanged, value)));
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZAdditionalChanging {
                add {
                    this._MZAdditionalChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZAdditionalChanging, value)));
                    this._changingDelegateTable["MZAdditional"] = this._MZAdditionalChanging;
                }
                remove {
                    this._MZAdditionalChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZAdditionalChanging, value)));
                    this._changingDelegateTable["MZAdditional"] = this._MZAdditionalChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZAdditionalChanged {
                add {
                    this._MZAdditionalChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZAdditionalChanged, value)));
                    this._changedDelegateTable["MZAdditional"] = this._MZAdditionalChanged;
                }
                remove {
                    this._MZAdditionalChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZAdditionalChanged, value)));
                    this._changedDelegateTable["MZAdditional"] = this._MZAdditionalChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanging {
                add {
                    this._MZExtractionWindowFilterLeftChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZExtractionWindowFilterLeftChanging, value)));
                    this._changingDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanging;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZExtractionWindowFilterLeftChanging, value)));
                    this._changingDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanged {
                add {
                    this._MZExtractionWindowFilterLeftChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZExtractionWindowFilterLeftChanged, value)));
                    this._changedDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanged;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZExtractionWindowFilterLeftChanged, value)));
                    this._changedDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanging {
                add {
                    this._MZExtractionWindowFilterRightChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZExtractionWindowFilterRightChanging, value)));
                    this._changingDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanging;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZExtractionWindowFilterRightChanging, value)));
                    this._changingDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanged {
                add {
                    this._MZExtractionWindowFilterRightChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZExtractionWindowFilterRightChanged, value)));
                    this._changedDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanged;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZExtractionWindowFilterRightChanged, value)));
                    this._changedDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanging {
                add {
                    this._MZExtractionWindowUnitsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZExtractionWindowUnitsChanging, value)));
                    this._changingDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanging;
                }
                remove {
                    this._MZExtractionWindowUnitsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZExtractionWindowUnitsChanging, value)));
                    this._changingDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanged {
                add {
                    this._MZExtractionWindowUnitsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZExtractionWindowUnitsChanged, value)));
                    this._changedDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanged;
                }
                remove {
                    this._MZExtractionWindowUnitsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZExtractionWindowUnitsChanged, value)));
                    this._changedDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZScanRangeHighChanging {
                add {
                    this._MZScanRangeHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZScanRangeHighChanging, value)));
                    this._changingDelegateTable["MZScanRangeHigh"] = this._MZScanRangeHighChanging;
                }
                remove {
                    this._MZScanRangeHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZScanRangeHighChanging, value)));
                    this._changingDelegateTable["MZScanRangeHigh"] = this._MZScanRangeHighChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZScanRangeHighChanged {
                add {
                    this._MZScanRangeHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZScanRangeHighChanged, value)));
                    this._changedDelegateTable["MZScanRangeHigh"] = this._MZScanRangeHighChanged;
                }
                remove {
                    this._MZScanRangeHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZScanRangeHighChanged, value)));
                    this._changedDelegateTable["MZScanRangeHigh"] = this._MZScanRangeHighChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZScanRangeLowChanging {
                add {
                    this._MZScanRangeLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZScanRangeLowChanging, value)));
                    this._changingDelegateTable["MZScanRangeLow"] = this._MZScanRangeLowChanging;
                }
                remove {
                    this._MZScanRangeLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZScanRangeLowChanging, value)));
                    this._changingDelegateTable["MZScanRangeLow"] = this._MZScanRangeLowChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler MZScanRangeLowChanged {
                add {
                    this._MZScanRangeLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MZScanRangeLowChanged, value)));
                    this._changedDelegateTable["MZScanRangeLow"] = this._MZScanRangeLowChanged;
                }
                remove {
                    this._MZScanRangeLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MZScanRangeLowChanged, value)));
                    this._changedDelegateTable["MZScanRangeLow"] = this._MZScanRangeLowChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NeutralLossGainChanging {
                add {
                    this._NeutralLossGainChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NeutralLossGainChanging, value)));
                    this._changingDelegateTable["NeutralLossGain"] = this._NeutralLossGainChanging;
                }
                remove {
                    this._NeutralLossGainChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NeutralLossGainChanging, value)));
                    this._changingDelegateTable["NeutralLossGain"] = this._NeutralLossGainChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NeutralLossGainChanged {
                add {
                    this._NeutralLossGainChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NeutralLossGainChanged, value)));
                    this._changedDelegateTable["NeutralLossGain"] = this._NeutralLossGainChanged;
                }
                remove {
                    this._NeutralLossGainChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NeutralLossGainChanged, value)));
                    this._changedDelegateTable["NeutralLossGain"] = this._NeutralLossGainChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseAlgorithmTypeChanging {
                add {
                    this._NoiseAlgorithmTypeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseAlgorithmTypeChanging, value)));
                    this._changingDelegateTable["NoiseAlgorithmType"] = this._NoiseAlgorithmTypeChanging;
                }
                remove {
                    this._NoiseAlgorithmTypeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseAlgorithmTypeChanging, value)));
                    this._changingDelegateTable["NoiseAlgorithmType"] = this._NoiseAlgorithmTypeChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseAlgorithmTypeChanged {
                add {
                    this._NoiseAlgorithmTypeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseAlgorithmTypeChanged, value)));
                    this._changedDelegateTable["NoiseAlgorithmType"] = this._NoiseAlgorithmTypeChanged;
                }
                remove {
                    this._NoiseAlgorithmTypeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseAlgorithmTypeChanged, value)));
                    this._changedDelegateTable["NoiseAlgorithmType"] = this._NoiseAlgorithmTypeChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseOfRawSignalChanging {
                add {
                    this._NoiseOfRawSignalChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseOfRawSignalChanging, value)));
                    this._changingDelegateTable["NoiseOfRawSignal"] = this._NoiseOfRawSignalChanging;
                }
                remove {
                    this._NoiseOfRawSignalChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseOfRawSignalChanging, value)));
                    this._changingDelegateTable["NoiseOfRawSignal"] = this._NoiseOfRawSignalChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseOfRawSignalChanged {
                add {
                    this._NoiseOfRawSignalChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseOfRawSignalChanged, value)));
                    this._changedDelegateTable["NoiseOfRawSignal"] = this._NoiseOfRawSignalChanged;
                }
                remove {
                    this._NoiseOfRawSignalChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseOfRawSignalChanged, value)));
                    this._changedDelegateTable["NoiseOfRawSignal"] = this._NoiseOfRawSignalChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseReferenceChanging {
                add {
                    this._NoiseReferenceChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseReferenceChanging, value)));
                    this._changingDelegateTable["NoiseReference"] = this._NoiseReferenceChanging;
                }
                remove {
                    this._NoiseReferenceChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseReferenceChanging, value)));
                    this._changingDelegateTable["NoiseReference"] = this._NoiseReferenceChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseReferenceChanged {
                add {
                    this._NoiseReferenceChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseReferenceChanged, value)));
                    this._changedDelegateTable["NoiseReference"] = this._NoiseReferenceChanged;
                }
                remove {
                    this._NoiseReferenceChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseReferenceChanged, value)));
                    this._changedDelegateTable["NoiseReference"] = this._NoiseReferenceChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseRegionsChanging {
                add {
                    this._NoiseRegionsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseRegionsChanging, value)));
                    this._changingDelegateTable["NoiseRegions"] = this._NoiseRegionsChanging;
                }
                remove {
                    this._NoiseRegionsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseRegionsChanging, value)));
                    this._changingDelegateTable["NoiseRegions"] = this._NoiseRegionsChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseRegionsChanged {
                add {
                    this._NoiseRegionsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseRegionsChanged, value)));
                    this._changedDelegateTable["NoiseRegions"] = this._NoiseRegionsChanged;
                }
                remove {
                    this._NoiseRegionsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseRegionsChanged, value)));
                    this._changedDelegateTable["NoiseRegions"] = this._NoiseRegionsChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseStandardDeviationMultiplierChanging {
                add {
                    this._NoiseStandardDeviationMultiplierChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseStandardDeviationMultiplierChanging, value)));
                    this._changingDelegateTable["NoiseStandardDeviationMultiplier"] = this._NoiseStandardDeviationMultiplierChanging;
                }
                remove {
                    this._NoiseStandardDeviationMultiplierChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseStandardDeviationMultiplierChanging, value)));
                    this._changingDelegateTable["NoiseStandardDeviationMultiplier"] = this._NoiseStandardDeviationMultiplierChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NoiseStandardDeviationMultiplierChanged {
                add {
                    this._NoiseStandardDeviationMultiplierChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NoiseStandardDeviationMultiplierChanged, value)));
                    this._changedDelegateTable["NoiseStandardDeviationMultiplier"] = this._NoiseStandardDeviationMultiplierChanged;
                }
                remove {
                    this._NoiseStandardDeviationMultiplierChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NoiseStandardDeviationMultiplierChanged, value)));
                    this._changedDelegateTable["NoiseStandardDeviationMultiplier"] = this._NoiseStandardDeviationMultiplierChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NonReferenceWindowOverrideChanging {
                add {
                    this._NonReferenceWindowOverrideChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NonReferenceWindowOverrideChanging, value)));
                    this._changingDelegateTable["NonReferenceWindowOverride"] = this._NonReferenceWindowOverrideChanging;
                }
                remove {
                    this._NonReferenceWindowOverrideChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NonReferenceWindowOverrideChanging, value)));
                    this._changingDelegateTable["NonReferenceWindowOverride"] = this._NonReferenceWindowOverrideChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NonReferenceWindowOverrideChanged {
                add {
                    this._NonReferenceWindowOverrideChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NonReferenceWindowOverrideChanged, value)));
                    this._changedDelegateTable["NonReferenceWindowOverride"] = this._NonReferenceWindowOverrideChanged;
                }
                remove {
                    this._NonReferenceWindowOverrideChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NonReferenceWindowOverrideChanged, value)));
                    this._changedDelegateTable["NonReferenceWindowOverride"] = this._NonReferenceWindowOverrideChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NumberOfVerifiedIonsLimitChanging {
                add {
                    this._NumberOfVerifiedIonsLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NumberOfVerifiedIonsLimitChanging, value)));
                    this._changingDelegateTable["NumberOfVerifiedIonsLimit"] = this._NumberOfVerifiedIonsLimitChanging;
                }
                remove {
                    this._NumberOfVerifiedIonsLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NumberOfVerifiedIonsLimitChanging, value)));
                    this._changingDelegateTable["NumberOfVerifiedIonsLimit"] = this._NumberOfVerifiedIonsLimitChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler NumberOfVerifiedIonsLimitChanged {
                add {
                    this._NumberOfVerifiedIonsLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._NumberOfVerifiedIonsLimitChanged, value)));
                    this._changedDelegateTable["NumberOfVerifiedIonsLimit"] = this._NumberOfVerifiedIonsLimitChanged;
                }
                remove {
                    this._NumberOfVerifiedIonsLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._NumberOfVerifiedIonsLimitChanged, value)));
                    this._changedDelegateTable["NumberOfVerifiedIonsLimit"] = this._NumberOfVerifiedIonsLimitChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierAlternativePeakChanging {
                add {
                    this._OutlierAlternativePeakChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierAlternativePeakChanging, value)));
                    this._changingDelegateTable["OutlierAlternativePeak"] = this._OutlierAlternativePeakChanging;
                }
                remove {
                    this._OutlierAlternativePeakChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierAlternativePeakChanging, value)));
                    this._changingDelegateTable["OutlierAlternativePeak"] = this._OutlierAlternativePeakChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierAlternativePeakChanged {
                add {
                    this._OutlierAlternativePeakChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierAlternativePeakChanged, value)));
                    this._changedDelegateTable["OutlierAlternativePeak"] = this._OutlierAlternativePeakChanged;
                }
                remove {
                    this._OutlierAlternativePeakChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierAlternativePeakChanged, value)));
                    this._changedDelegateTable["OutlierAlternativePeak"] = this._OutlierAlternativePeakChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierAverageResponseFactorChanging {
                add {
                    this._OutlierAverageResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierAverageResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierAverageResponseFactor"] = this._OutlierAverageResponseFactorChanging;
                }
                remove {
                    this._OutlierAverageResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierAverageResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierAverageResponseFactor"] = this._OutlierAverageResponseFactorChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierAverageResponseFactorChanged {
                add {
                    this._OutlierAverageResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierAverageResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierAverageResponseFactor"] = this._OutlierAverageResponseFactorChanged;
                }
                remove {
                    this._OutlierAverageResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierAverageResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierAverageResponseFactor"] = this._OutlierAverageResponseFactorChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierAverageResponseFactorRSDChanging {
                add {
                    this._OutlierAverageResponseFactorRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierAverageResponseFactorRSDChanging, value)));
                    this._changingDelegateTable["OutlierAverageResponseFactorRSD"] = this._OutlierAverageResponseFactorRSDChanging;
                }
                remove {
                    this._OutlierAverageResponseFactorRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierAverageResponseFactorRSDChanging, value)));
                    this._changingDelegateTable["OutlierAverageResponseFactorRSD"] = this._OutlierAverageResponseFactorRSDChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierAverageResponseFactorRSDChanged {
                add {
                    this._OutlierAverageResponseFactorRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierAverageResponseFactorRSDChanged, value)));
                    this._changedDelegateTable["OutlierAverageResponseFactorRSD"] = this._OutlierAverageResponseFactorRSDChanged;
                }
                remove {
                    this._OutlierAverageResponseFactorRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierAverageResponseFactorRSDChanged, value)));
                    this._changedDelegateTable["OutlierAverageResponseFactorRSD"] = this._OutlierAverageResponseFactorRSDChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierBlankResponseOutsideLimitChanging {
                add {
                    this._OutlierBlankResponseOutsideLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierBlankResponseOutsideLimitChanging, value)));
                    this._changingDelegateTable["OutlierBlankResponseOutsideLimit"] = this._OutlierBlankResponseOutsideLimitChanging;
                }
                remove {
                    this._OutlierBlankResponseOutsideLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierBlankResponseOutsideLimitChanging, value)));
                    this._changingDelegateTable["OutlierBlankResponseOutsideLimit"] = this._OutlierBlankResponseOutsideLimitChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierBlankResponseOutsideLimitChanged {
                add {
                    this._OutlierBlankResponseOutsideLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierBlankResponseOutsideLimitChanged, value)));
                    this._changedDelegateTable["OutlierBlankResponseOutsideLimit"] = this._OutlierBlankResponseOutsideLimitChanged;
                }
                remove {
                    this._OutlierBlankResponseOutsideLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierBlankResponseOutsideLimitChanged, value)));
                    this._changedDelegateTable["OutlierBlankResponseOutsideLimit"] = this._OutlierBlankResponseOutsideLimitChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierCCAverageResponseFactorChanging {
                add {
                    this._OutlierCCAverageResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCCAverageResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierCCAverageResponseFactor"] = this._OutlierCCAverageResponseFactorChanging;
                }
                remove {
                    this._OutlierCCAverageResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCCAverageResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierCCAverageResponseFactor"] = this._OutlierCCAverageResponseFactorChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierCCAverageResponseFactorChanged {
                add {
                    this._OutlierCCAverageResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCCAverageResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierCCAverageResponseFactor"] = this._OutlierCCAverageResponseFactorChanged;
                }
                remove {
                    this._OutlierCCAverageResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCCAverageResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierCCAverageResponseFactor"] = this._OutlierCCAverageResponseFactorChanged;
                }
            }

            public event System.Data.DataColumnChangeEventHandler OutlierCCRelativeResponseFactorChanging
            {
                add
                {
                    this._OutlierCCRelativeResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCCRelativeResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierCCRelativeResponseFactor"] = this._OutlierCCRelativeResponseFactorChanging;
                }
                remove
                {
                    this._OutlierCCRelativeResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCCRelativeResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierCCRelativeResponseFactor"] = this._OutlierCCRelativeResponseFactorChanging;
                }
            }

            public event System.Data.DataColumnChangeEventHandler OutlierCCRelativeResponseFactorChanged
            {
                add
                {
                    this._OutlierCCRelativeResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCCRelativeResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierCCRelativeResponseFactor"] = this._OutlierCCRelativeResponseFactorChanged;
                }
                remove
                {
                    this._OutlierCCRelativeResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCCRelativeResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierCCRelativeResponseFactor"] = this._OutlierCCRelativeResponseFactorChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierCurveFitRChanging {
                add {
                    this._OutlierCurveFitRChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCurveFitRChanging, value)));
                    this._changingDelegateTable["OutlierCurveFitR"] = this._OutlierCurveFitRChanging;
                }
                remove {
                    this._OutlierCurveFitRChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCurveFitRChanging, value)));
                    this._changingDelegateTable["OutlierCurveFitR"] = this._OutlierCurveFitRChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierCurveFitRChanged {
                add {
                    this._OutlierCurveFitRChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCurveFitRChanged, value)));
                    this._changedDelegateTable["OutlierCurveFitR"] = this._OutlierCurveFitRChanged;
                }
                remove {
                    this._OutlierCurveFitRChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCurveFitRChanged, value)));
                    this._changedDelegateTable["OutlierCurveFitR"] = this._OutlierCurveFitRChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierCustomCalculationChanging {
                add {
                    this._OutlierCustomCalculationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCustomCalculationChanging, value)));
                    this._changingDelegateTable["OutlierCustomCalculation"] = this._OutlierCustomCalculationChanging;
                }
                remove {
                    this._OutlierCustomCalculationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCustomCalculationChanging, value)));
                    this._changingDelegateTable["OutlierCustomCalculation"] = this._OutlierCustomCalculationChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierCustomCalculationChanged {
                add {
                    this._OutlierCustomCalculationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCustomCalculationChanged, value)));
                    this._changedDelegateTable["OutlierCustomCalculation"] = this._OutlierCustomCalculationChanged;
                }
                remove {
                    this._OutlierCustomCalculationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCustomCalculationChanged, value)));
                    this._changedDelegateTable["OutlierCustomCalculation"] = this._OutlierCustomCalculationChanged;
                }
            }

            public event System.Data.DataColumnChangeEventHandler OutlierMethodDetectionLimitChanging
            {
                add
                {
                    this._OutlierMethodDetectionLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMethodDetectionLimitChanging, value)));
                    this._changingDelegateTable["OutlierMethodDetectionLimit"] = this._OutlierMethodDetectionLimitChanging;
                }
                remove
                {
                    this._OutlierMethodDetectionLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMethodDetectionLimitChanging, value)));
                    this._changingDelegateTable["OutlierMethodDetectionLimit"] = this._OutlierMethodDetectionLimitChanging;
                }
            }

            public event System.Data.DataColumnChangeEventHandler OutlierMethodDetectionLimitChanged
            {
                add
                {
                    this._OutlierMethodDetectionLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMethodDetectionLimitChanged, value)));
                    this._changedDelegateTable["OutlierMethodDetectionLimit"] = this._OutlierMethodDetectionLimitChanged;
                }
                remove
                {
                    this._OutlierMethodDetectionLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMethodDetectionLimitChanged, value)));
                    this._changedDelegateTable["OutlierMethodDetectionLimit"] = this._OutlierMethodDetectionLimitChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierMinimumCurveFitR2Changing {
                add {
                    this._OutlierMinimumCurveFitR2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMinimumCurveFitR2Changing, value)));
                    this._changingDelegateTable["OutlierMinimumCurveFitR2"] = this._OutlierMinimumCurveFitR2Changing;
                }
                remove {
                    this._OutlierMinimumCurveFitR2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMinimumCurveFitR2Changing, value)));
                    this._changingDelegateTable["OutlierMinimumCurveFitR2"] = this._OutlierMinimumCurveFitR2Changing;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierMinimumCurveFitR2Changed {
                add {
                    this._OutlierMinimumCurveFitR2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMinimumCurveFitR2Changed, value)));
                    this._changedDelegateTable["OutlierMinimumCurveFitR2"] = this._OutlierMinimumCurveFitR2Changed;
                }
                remove {
                    this._OutlierMinimumCurveFitR2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMinimumCurveFitR2Changed, value)));
                    this._changedDelegateTable["OutlierMinimumCurveFitR2"] = this._OutlierMinimumCurveFitR2Changed;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierPeakNotFoundChanging {
                add {
                    this._OutlierPeakNotFoundChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierPeakNotFoundChanging, value)));
                    this._changingDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanging;
                }
                remove {
                    this._OutlierPeakNotFoundChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierPeakNotFoundChanging, value)));
                    this._changingDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierPeakNotFoundChanged {
                add {
                    this._OutlierPeakNotFoundChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierPeakNotFoundChanged, value)));
                    this._changedDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanged;
                }
                remove {
                    this._OutlierPeakNotFoundChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierPeakNotFoundChanged, value)));
                    this._changedDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanged;
                }
            }

            public event System.Data.DataColumnChangeEventHandler OutlierRelativeResponseFactorChanging
            {
                add
                {
                    this._OutlierRelativeResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRelativeResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierRelativeResponseFactor"] = this._OutlierRelativeResponseFactorChanging;
                }
                remove
                {
                    this._OutlierRelativeResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRelativeResponseFactorChanging, value)));
                    this._changingDelegateTable["OutlierRelativeResponseFactor"] = this._OutlierRelativeResponseFactorChanging;
                }
            }

            public event System.Data.DataColumnChangeEventHandler OutlierRelativeResponseFactorChanged
            {
                add
                {
                    this._OutlierRelativeResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRelativeResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierRelativeResponseFactor"] = this._OutlierRelativeResponseFactorChanged;
                }
                remove
                {
                    this._OutlierRelativeResponseFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRelativeResponseFactorChanged, value)));
                    this._changedDelegateTable["OutlierRelativeResponseFactor"] = this._OutlierRelativeResponseFactorChanged;
                }
            }

            public event System.Data.DataColumnChangeEventHandler OutlierRelativeStandardErrorChanging
            {
                add
                {
                    this._OutlierRelativeStandardErrorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRelativeStandardErrorChanging, value)));
                    this._changingDelegateTable["OutlierRelativeStandardError"] = this._OutlierRelativeStandardErrorChanging;
                }
                remove
                {
                    this._OutlierRelativeStandardErrorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRelativeStandardErrorChanging, value)));
                    this._changingDelegateTable["OutlierRelativeStandardError"] = this._OutlierRelativeStandardErrorChanging;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierRelativeStandardErrorChanged {
                add {
                    this._OutlierRelativeStandardErrorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRelativeStandardErrorChanged, value)));
                    this._changedDelegateTable["OutlierRelativeStandardError"] = this._OutlierRelativeStandardErrorChanged;
                }
                remove {
                    this._OutlierRelativeStandardErrorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRelativeStandardErrorChanged, value)));
                    this._changedDelegateTable["OutlierRelativeStandardError"] = this._OutlierRelativeStandardErrorChanged;
                }
            }
            
            public event System.Data.DataColumnChangeEventHandler OutlierResponseCheckBelowLimitChanging {
                add {
                    this._OutlierResponseCheckBelowLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierResponseCheckBelowLimitChanging, value)));
                    this._changingDelegateTable["OutlierResponseCheckBelowLimit"] = this._OutlierResponseCheckBelowLimitChanging;
                }
                remove {
                    this._OutlierResponseCheckBelowLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierResponseCheckBelowLimitChanging, value)));
                    this._changingDelegateTable["OutlierResponseCheckBelowLimit"] = this._OutlierResponseCheckBelowLimitChanging;
                }
            }
        }
    }
}

#pragma warning restore 1591
