#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {

        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {

            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumNoiseRangeMultiplierChanging;

            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumNoiseRangeMultiplierChanged;

            private global::System.Data.DataColumnChangeEventHandler _MinimumAssignedNoiseChanging;

            private global::System.Data.DataColumnChangeEventHandler _MinimumAssignedNoiseChanged;

            private global::System.Data.DataColumnChangeEventHandler _NonReferenceWindowPercentOrMinutesOverrideChanging;

            private global::System.Data.DataColumnChangeEventHandler _NonReferenceWindowPercentOrMinutesOverrideChanged;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceWindowPercentOrMinutesOverrideChanging;

            private global::System.Data.DataColumnChangeEventHandler _ReferenceWindowPercentOrMinutesOverrideChanged;

            private global::System.Data.DataColumnChangeEventHandler _SpectrumExtractionOverrideCollisionEnergyChanging;

            private global::System.Data.DataColumnChangeEventHandler _SpectrumExtractionOverrideCollisionEnergyChanged;

            private global::System.Data.DataColumnChangeEventHandler _VerifiedIonTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _VerifiedIonTypeChanged;

            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumNoiseRangeMultiplierChanging {
                add {
                    this._FullWidthHalfMaximumNoiseRangeMultiplierChanging += value;
                    this._changingDelegateTable["FullWidthHalfMaximumNoiseRangeMultiplier"] = this._FullWidthHalfMaximumNoiseRangeMultiplierChanging;
                }
                remove {
                    this._FullWidthHalfMaximumNoiseRangeMultiplierChanging -= value;
                    this._changingDelegateTable["FullWidthHalfMaximumNoiseRangeMultiplier"] = this._FullWidthHalfMaximumNoiseRangeMultiplierChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumNoiseRangeMultiplierChanged {
                add {
                    this._FullWidthHalfMaximumNoiseRangeMultiplierChanged += value;
                    this._changedDelegateTable["FullWidthHalfMaximumNoiseRangeMultiplier"] = this._FullWidthHalfMaximumNoiseRangeMultiplierChanged;
                }
                remove {
                    this._FullWidthHalfMaximumNoiseRangeMultiplierChanged -= value;
                    this._changedDelegateTable["FullWidthHalfMaximumNoiseRangeMultiplier"] = this._FullWidthHalfMaximumNoiseRangeMultiplierChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MinimumAssignedNoiseChanging {
                add {
                    this._MinimumAssignedNoiseChanging += value;
                    this._changingDelegateTable["MinimumAssignedNoise"] = this._MinimumAssignedNoiseChanging;
                }
                remove {
                    this._MinimumAssignedNoiseChanging -= value;
                    this._changingDelegateTable["MinimumAssignedNoise"] = this._MinimumAssignedNoiseChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MinimumAssignedNoiseChanged {
                add {
                    this._MinimumAssignedNoiseChanged += value;
                    this._changedDelegateTable["MinimumAssignedNoise"] = this._MinimumAssignedNoiseChanged;
                }
                remove {
                    this._MinimumAssignedNoiseChanged -= value;
                    this._changedDelegateTable["MinimumAssignedNoise"] = this._MinimumAssignedNoiseChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NonReferenceWindowPercentOrMinutesOverrideChanging {
                add {
                    this._NonReferenceWindowPercentOrMinutesOverrideChanging += value;
                    this._changingDelegateTable["NonReferenceWindowPercentOrMinutesOverride"] = this._NonReferenceWindowPercentOrMinutesOverrideChanging;
                }
                remove {
                    this._NonReferenceWindowPercentOrMinutesOverrideChanging -= value;
                    this._changingDelegateTable["NonReferenceWindowPercentOrMinutesOverride"] = this._NonReferenceWindowPercentOrMinutesOverrideChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NonReferenceWindowPercentOrMinutesOverrideChanged {
                add {
                    this._NonReferenceWindowPercentOrMinutesOverrideChanged += value;
                    this._changedDelegateTable["NonReferenceWindowPercentOrMinutesOverride"] = this._NonReferenceWindowPercentOrMinutesOverrideChanged;
                }
                remove {
                    this._NonReferenceWindowPercentOrMinutesOverrideChanged -= value;
                    this._changedDelegateTable["NonReferenceWindowPercentOrMinutesOverride"] = this._NonReferenceWindowPercentOrMinutesOverrideChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceWindowPercentOrMinutesOverrideChanging {
                add {
                    this._ReferenceWindowPercentOrMinutesOverrideChanging += value;
                    this._changingDelegateTable["ReferenceWindowPercentOrMinutesOverride"] = this._ReferenceWindowPercentOrMinutesOverrideChanging;
                }
                remove {
                    this._ReferenceWindowPercentOrMinutesOverrideChanging -= value;
                    this._changingDelegateTable["ReferenceWindowPercentOrMinutesOverride"] = this._ReferenceWindowPercentOrMinutesOverrideChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ReferenceWindowPercentOrMinutesOverrideChanged {
                add {
                    this._ReferenceWindowPercentOrMinutesOverrideChanged += value;
                    this._changedDelegateTable["ReferenceWindowPercentOrMinutesOverride"] = this._ReferenceWindowPercentOrMinutesOverrideChanged;
                }
                remove {
                    this._ReferenceWindowPercentOrMinutesOverrideChanged -= value;
                    this._changedDelegateTable["ReferenceWindowPercentOrMinutesOverride"] = this._ReferenceWindowPercentOrMinutesOverrideChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SpectrumExtractionOverrideCollisionEnergyChanging {
                add {
                    this._SpectrumExtractionOverrideCollisionEnergyChanging += value;
                    this._changingDelegateTable["SpectrumExtractionOverrideCollisionEnergy"] = this._SpectrumExtractionOverrideCollisionEnergyChanging;
                }
                remove {
                    this._SpectrumExtractionOverrideCollisionEnergyChanging -= value;
                    this._changingDelegateTable["SpectrumExtractionOverrideCollisionEnergy"] = this._SpectrumExtractionOverrideCollisionEnergyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SpectrumExtractionOverrideCollisionEnergyChanged {
                add {
                    this._SpectrumExtractionOverrideCollisionEnergyChanged += value;
                    this._changedDelegateTable["SpectrumExtractionOverrideCollisionEnergy"] = this._SpectrumExtractionOverrideCollisionEnergyChanged;
                }
                remove {
                    this._SpectrumExtractionOverrideCollisionEnergyChanged -= value;
                    this._changedDelegateTable["SpectrumExtractionOverrideCollisionEnergy"] = this._SpectrumExtractionOverrideCollisionEnergyChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler VerifiedIonTypeChanging {
                add {
                    this._VerifiedIonTypeChanging += value;
                    this._changingDelegateTable["VerifiedIonType"] = this._VerifiedIonTypeChanging;
                }
                remove {
                    this._VerifiedIonTypeChanging -= value;
                    this._changingDelegateTable["VerifiedIonType"] = this._VerifiedIonTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler VerifiedIonTypeChanged {
                add {
                    this._VerifiedIonTypeChanged += value;
                    this._changedDelegateTable["VerifiedIonType"] = this._VerifiedIonTypeChanged;
                }
                remove {
                    this._VerifiedIonTypeChanged -= value;
                    this._changedDelegateTable["VerifiedIonType"] = this._VerifiedIonTypeChanged;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CollisionEnergyDeltaColumn {
                get {
                    return this.columnCollisionEnergyDelta;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ColumnVoidTimeColumn {
                get {
                    return this.columnColumnVoidTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundApprovedColumn {
                get {
                    return this.columnCompoundApproved;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundGroupColumn {
                get {
                    return this.columnCompoundGroup;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundMathColumn {
                get {
                    return this.columnCompoundMath;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundNameColumn {
                get {
                    return this.columnCompoundName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundTypeColumn {
                get {
                    return this.columnCompoundType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ConcentrationUnitsColumn {
                get {
                    return this.columnConcentrationUnits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitColumn {
                get {
                    return this.columnCurveFit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitFormulaColumn {
                get {
                    return this.columnCurveFitFormula;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitLimitHighColumn {
                get {
                    return this.columnCurveFitLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitLimitLowColumn {
                get {
                    return this.columnCurveFitLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitMinimumRColumn {
                get {
                    return this.columnCurveFitMinimumR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitMinimumR2Column {
                get {
                    return this.columnCurveFitMinimumR2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitOriginColumn {
                get {
                    return this.columnCurveFitOrigin;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitRColumn {
                get {
                    return this.columnCurveFitR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitR2Column {
                get {
                    return this.columnCurveFitR2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitStatusColumn {
                get {
                    return this.columnCurveFitStatus;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CurveFitWeightColumn {
                get {
                    return this.columnCurveFitWeight;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DilutionHighestConcentrationColumn {
                get {
                    return this.columnDilutionHighestConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DilutionPatternColumn {
                get {
                    return this.columnDilutionPattern;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DynamicTargetCompoundIDColumn {
                get {
                    return this.columnDynamicTargetCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DynamicTargetRankColumn {
                get {
                    return this.columnDynamicTargetRank;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ExpectedConcentrationColumn {
                get {
                    return this.columnExpectedConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FragmentorVoltageColumn {
                get {
                    return this.columnFragmentorVoltage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FragmentorVoltageDeltaColumn {
                get {
                    return this.columnFragmentorVoltageDelta;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FullWidthHalfMaximumLimitHighColumn {
                get {
                    return this.columnFullWidthHalfMaximumLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FullWidthHalfMaximumLimitLowColumn {
                get {
                    return this.columnFullWidthHalfMaximumLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FullWidthHalfMaximumNoiseRangeMultiplierColumn {
                get {
                    return this.columnFullWidthHalfMaximumNoiseRangeMultiplier;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GraphicPeakChromatogramColumn {
                get {
                    return this.columnGraphicPeakChromatogram;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GraphicPeakQualifiersColumn {
                get {
                    return this.columnGraphicPeakQualifiers;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GraphicPeakSpectrumColumn {
                get {
                    return this.columnGraphicPeakSpectrum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GraphicTargetCompoundCalibrationColumn {
                get {
                    return this.columnGraphicTargetCompoundCalibration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationParametersColumn {
                get {
                    return this.columnIntegrationParameters;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegrationParametersModifiedColumn {
                get {
                    return this.columnIntegrationParametersModified;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IntegratorColumn {
                get {
                    return this.columnIntegrator;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IonPolarityColumn {
                get {
                    return this.columnIonPolarity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IonSourceColumn {
                get {
                    return this.columnIonSource;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDCompoundIDColumn {
                get {
                    return this.columnISTDCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDConcentrationColumn {
                get {
                    return this.columnISTDConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDFlagColumn {
                get {
                    return this.columnISTDFlag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDResponseLimitHighColumn {
                get {
                    return this.columnISTDResponseLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDResponseLimitLowColumn {
                get {
                    return this.columnISTDResponseLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDResponseMaximumPercentDeviationColumn {
                get {
                    return this.columnISTDResponseMaximumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDResponseMinimumPercentDeviationColumn {
                get {
                    return this.columnISTDResponseMinimumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn KEGGIDColumn {
                get {
                    return this.columnKEGGID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LeftRetentionTimeDeltaColumn {
                get {
                    return this.columnLeftRetentionTimeDelta;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LibraryMatchScoreColumn {
                get {
                    return this.columnLibraryMatchScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LibraryMatchScoreMinimumColumn {
                get {
                    return this.columnLibraryMatchScoreMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LibraryRetentionIndexColumn {
                get {
                    return this.columnLibraryRetentionIndex;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LibraryRetentionTimeColumn {
                get {
                    return this.columnLibraryRetentionTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LimitOfDetectionColumn {
                get {
                    return this.columnLimitOfDetection;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LimitOfQuantitationColumn {
                get {
                    return this.columnLimitOfQuantitation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LinearResponseRangeMaxColumn {
                get {
                    return this.columnLinearResponseRangeMax;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LinearResponseRangeMinColumn {
                get {
                    return this.columnLinearResponseRangeMin;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MassAccuracyLimitColumn {
                get {
                    return this.columnMassAccuracyLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MassMatchScoreMinimumColumn {
                get {
                    return this.columnMassMatchScoreMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixAConcentrationLimitHighColumn {
                get {
                    return this.columnMatrixAConcentrationLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixAConcentrationLimitLowColumn {
                get {
                    return this.columnMatrixAConcentrationLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixBConcentrationLimitHighColumn {
                get {
                    return this.columnMatrixBConcentrationLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixBConcentrationLimitLowColumn {
                get {
                    return this.columnMatrixBConcentrationLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeBConcentrationColumn {
                get {
                    return this.columnMatrixSpikeBConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeBPercentRecoveryMaximumColumn {
                get {
                    return this.columnMatrixSpikeBPercentRecoveryMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeBPercentRecoveryMinimumColumn {
                get {
                    return this.columnMatrixSpikeBPercentRecoveryMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeConcentrationColumn {
                get {
                    return this.columnMatrixSpikeConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeMaximumPercentDeviationColumn {
                get {
                    return this.columnMatrixSpikeMaximumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeBMaximumPercentDeviationColumn {
                get {
                    return this.columnMatrixSpikeBMaximumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryMaximumColumn {
                get {
                    return this.columnMatrixSpikePercentRecoveryMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryMinimumColumn {
                get {
                    return this.columnMatrixSpikePercentRecoveryMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixTypeOverrideColumn {
                get {
                    return this.columnMatrixTypeOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MaximumAverageResponseFactorRSDColumn {
                get {
                    return this.columnMaximumAverageResponseFactorRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MaximumBlankConcentrationColumn {
                get {
                    return this.columnMaximumBlankConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MaximumBlankResponseColumn {
                get {
                    return this.columnMaximumBlankResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MaximumCCResponseFactorDeviationColumn {
                get {
                    return this.columnMaximumCCResponseFactorDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MaximumNumberOfHitsColumn {
                get {
                    return this.columnMaximumNumberOfHits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MaximumPercentResidualColumn {
                get {
                    return this.columnMaximumPercentResidual;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MethodDetectionLimitColumn {
                get {
                    return this.columnMethodDetectionLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MinimumAssignedNoiseColumn {
                get {
                    return this.columnMinimumAssignedNoise;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MinimumAverageResponseFactorColumn {
                get {
                    return this.columnMinimumAverageResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MinimumCCRelativeResponseFactorColumn {
                get {
                    return this.columnMinimumCCRelativeResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MinimumPercentPurityColumn {
                get {
                    return this.columnMinimumPercentPurity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MinimumSignalToNoiseRatioColumn {
                get {
                    return this.columnMinimumSignalToNoiseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MolecularFormulaColumn {
                get {
                    return this.columnMolecularFormula;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MultiplierColumn {
                get {
                    return this.columnMultiplier;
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
            public global::System.Data.DataColumn MZAdditionalColumn {
                get {
                    return this.columnMZAdditional;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MZExtractionWindowFilterLeftColumn {
                get {
                    return this.columnMZExtractionWindowFilterLeft;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MZExtractionWindowFilterRightColumn {
                get {
                    return this.columnMZExtractionWindowFilterRight;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MZExtractionWindowUnitsColumn {
                get {
                    return this.columnMZExtractionWindowUnits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MZScanRangeHighColumn {
                get {
                    return this.columnMZScanRangeHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MZScanRangeLowColumn {
                get {
                    return this.columnMZScanRangeLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NeutralLossGainColumn {
                get {
                    return this.columnNeutralLossGain;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoiseAlgorithmTypeColumn {
                get {
                    return this.columnNoiseAlgorithmType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoiseOfRawSignalColumn {
                get {
                    return this.columnNoiseOfRawSignal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoiseReferenceColumn {
                get {
                    return this.columnNoiseReference;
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
            public global::System.Data.DataColumn NoiseStandardDeviationMultiplierColumn {
                get {
                    return this.columnNoiseStandardDeviationMultiplier;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NonReferenceWindowOverrideColumn {
                get {
                    return this.columnNonReferenceWindowOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NonReferenceWindowPercentOrMinutesOverrideColumn {
                get {
                    return this.columnNonReferenceWindowPercentOrMinutesOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NumberOfVerifiedIonsLimitColumn {
                get {
                    return this.columnNumberOfVerifiedIonsLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierAlternativePeakColumn {
                get {
                    return this.columnOutlierAlternativePeak;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierAverageResponseFactorColumn {
                get {
                    return this.columnOutlierAverageResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierAverageResponseFactorRSDColumn {
                get {
                    return this.columnOutlierAverageResponseFactorRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierBlankResponseOutsideLimitColumn {
                get {
                    return this.columnOutlierBlankResponseOutsideLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCCAverageResponseFactorColumn {
                get {
                    return this.columnOutlierCCAverageResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCCRelativeResponseFactorColumn {
                get {
                    return this.columnOutlierCCRelativeResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCurveFitRColumn {
                get {
                    return this.columnOutlierCurveFitR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCustomCalculationColumn {
                get {
                    return this.columnOutlierCustomCalculation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMethodDetectionLimitColumn {
                get {
                    return this.columnOutlierMethodDetectionLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierMinimumCurveFitR2Column {
                get {
                    return this.columnOutlierMinimumCurveFitR2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierPeakNotFoundColumn {
                get {
                    return this.columnOutlierPeakNotFound;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierRelativeResponseFactorColumn {
                get {
                    return this.columnOutlierRelativeResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierRelativeStandardErrorColumn {
                get {
                    return this.columnOutlierRelativeStandardError;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierResponseCheckBelowLimitColumn {
                get {
                    return this.columnOutlierResponseCheckBelowLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierResponseFactorColumn {
                get {
                    return this.columnOutlierResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PeakFilterThresholdColumn {
                get {
                    return this.columnPeakFilterThreshold;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PeakFilterThresholdValueColumn {
                get {
                    return this.columnPeakFilterThresholdValue;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PeakSelectionCriterionColumn {
                get {
                    return this.columnPeakSelectionCriterion;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PlatesCalculationTypeColumn {
                get {
                    return this.columnPlatesCalculationType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PlatesLimitColumn {
                get {
                    return this.columnPlatesLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PrimaryHitPeakIDColumn {
                get {
                    return this.columnPrimaryHitPeakID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QCLCSMaximumRecoveryAColumn {
                get {
                    return this.columnQCLCSMaximumRecoveryA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QCLCSMaximumRecoveryBColumn {
                get {
                    return this.columnQCLCSMaximumRecoveryB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QCLCSMinimumRecoveryAColumn {
                get {
                    return this.columnQCLCSMinimumRecoveryA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QCLCSMinimumRecoveryBColumn {
                get {
                    return this.columnQCLCSMinimumRecoveryB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QCMaximumDeviationColumn {
                get {
                    return this.columnQCMaximumDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QCMaximumPercentRSDColumn {
                get {
                    return this.columnQCMaximumPercentRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QualifierRatioMethodColumn {
                get {
                    return this.columnQualifierRatioMethod;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QuantitateByHeightColumn {
                get {
                    return this.columnQuantitateByHeight;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QuantitationMessageColumn {
                get {
                    return this.columnQuantitationMessage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QValueMinimumColumn {
                get {
                    return this.columnQValueMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReferenceMSPathNameColumn {
                get {
                    return this.columnReferenceMSPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReferenceWindowOverrideColumn {
                get {
                    return this.columnReferenceWindowOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReferenceWindowPercentOrMinutesOverrideColumn {
                get {
                    return this.columnReferenceWindowPercentOrMinutesOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RelativeISTDMultiplierColumn {
                get {
                    return this.columnRelativeISTDMultiplier;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RelativeResponseFactorMaximumPercentDeviationColumn {
                get {
                    return this.columnRelativeResponseFactorMaximumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RelativeRetentionTimeMaximumPercentDeviationColumn {
                get {
                    return this.columnRelativeRetentionTimeMaximumPercentDeviation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RelativeStandardErrorColumn {
                get {
                    return this.columnRelativeStandardError;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RelativeStandardErrorMaximumColumn {
                get {
                    return this.columnRelativeStandardErrorMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResolutionCalculationTypeColumn {
                get {
                    return this.columnResolutionCalculationType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResolutionLimitColumn {
                get {
                    return this.columnResolutionLimit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResponseCheckMinimumColumn {
                get {
                    return this.columnResponseCheckMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResponseFactorMaximumPercentDeviationColumn {
                get {
                    return this.columnResponseFactorMaximumPercentDeviation;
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
            public global::System.Data.DataColumn RetentionTimeDeltaUnitsColumn {
                get {
                    return this.columnRetentionTimeDeltaUnits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeWindowColumn {
                get {
                    return this.columnRetentionTimeWindow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeWindowCCColumn {
                get {
                    return this.columnRetentionTimeWindowCC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeWindowUnitsColumn {
                get {
                    return this.columnRetentionTimeWindowUnits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RightRetentionTimeDeltaColumn {
                get {
                    return this.columnRightRetentionTimeDelta;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RxUnlabeledIsotopicDilutionColumn {
                get {
                    return this.columnRxUnlabeledIsotopicDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RyLabeledIsotopicDilutionColumn {
                get {
                    return this.columnRyLabeledIsotopicDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleAmountLimitHighColumn {
                get {
                    return this.columnSampleAmountLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleAmountLimitLowColumn {
                get {
                    return this.columnSampleAmountLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleMaximumPercentRSDColumn {
                get {
                    return this.columnSampleMaximumPercentRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ScanTypeColumn {
                get {
                    return this.columnScanType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SelectedMZColumn {
                get {
                    return this.columnSelectedMZ;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SignalInstanceColumn {
                get {
                    return this.columnSignalInstance;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SignalNameColumn {
                get {
                    return this.columnSignalName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SignalRetentionTimeOffsetColumn {
                get {
                    return this.columnSignalRetentionTimeOffset;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SignalToNoiseMultiplierColumn {
                get {
                    return this.columnSignalToNoiseMultiplier;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SignalTypeColumn {
                get {
                    return this.columnSignalType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SmoothingColumn {
                get {
                    return this.columnSmoothing;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SmoothingFunctionWidthColumn {
                get {
                    return this.columnSmoothingFunctionWidth;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SmoothingGaussianWidthColumn {
                get {
                    return this.columnSmoothingGaussianWidth;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpeciesColumn {
                get {
                    return this.columnSpecies;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpectrumBaselineThresholdColumn {
                get {
                    return this.columnSpectrumBaselineThreshold;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpectrumExtractionOverrideColumn {
                get {
                    return this.columnSpectrumExtractionOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpectrumExtractionOverrideCollisionEnergyColumn {
                get {
                    return this.columnSpectrumExtractionOverrideCollisionEnergy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpectrumScanInclusionColumn {
                get {
                    return this.columnSpectrumScanInclusion;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpectrumPeakHeightPercentThresholdColumn {
                get {
                    return this.columnSpectrumPeakHeightPercentThreshold;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpectrumPercentSaturationThresholdColumn {
                get {
                    return this.columnSpectrumPercentSaturationThreshold;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SpectrumQuantifierQualifierOnlyColumn {
                get {
                    return this.columnSpectrumQuantifierQualifierOnly;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SublistColumn {
                get {
                    return this.columnSublist;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SurrogateConcentrationColumn {
                get {
                    return this.columnSurrogateConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SurrogateConcentrationLimitHighColumn {
                get {
                    return this.columnSurrogateConcentrationLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SurrogateConcentrationLimitLowColumn {
                get {
                    return this.columnSurrogateConcentrationLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SurrogatePercentRecoveryMaximumColumn {
                get {
                    return this.columnSurrogatePercentRecoveryMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SurrogatePercentRecoveryMinimumColumn {
                get {
                    return this.columnSurrogatePercentRecoveryMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SymmetryCalculationTypeColumn {
                get {
                    return this.columnSymmetryCalculationType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SymmetryLimitHighColumn {
                get {
                    return this.columnSymmetryLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SymmetryLimitLowColumn {
                get {
                    return this.columnSymmetryLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TargetCompoundIDStatusColumn {
                get {
                    return this.columnTargetCompoundIDStatus;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ThresholdNumberOfPeaksColumn {
                get {
                    return this.columnThresholdNumberOfPeaks;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TimeReferenceFlagColumn {
                get {
                    return this.columnTimeReferenceFlag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TimeSegmentColumn {
                get {
                    return this.columnTimeSegment;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TransitionColumn {
                get {
                    return this.columnTransition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TriggeredTransitionsColumn {
                get {
                    return this.columnTriggeredTransitions;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UncertaintyRelativeOrAbsoluteColumn {
                get {
                    return this.columnUncertaintyRelativeOrAbsolute;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserAnnotationColumn {
                get {
                    return this.columnUserAnnotation;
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
            public global::System.Data.DataColumn UserCustomCalculationLimitHighColumn {
                get {
                    return this.columnUserCustomCalculationLimitHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserCustomCalculationLimitLowColumn {
                get {
                    return this.columnUserCustomCalculationLimitLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefinedColumn {
                get {
                    return this.columnUserDefined;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined1Column {
                get {
                    return this.columnUserDefined1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined2Column {
                get {
                    return this.columnUserDefined2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined3Column {
                get {
                    return this.columnUserDefined3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined4Column {
                get {
                    return this.columnUserDefined4;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined5Column {
                get {
                    return this.columnUserDefined5;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined6Column {
                get {
                    return this.columnUserDefined6;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined7Column {
                get {
                    return this.columnUserDefined7;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined8Column {
                get {
                    return this.columnUserDefined8;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefined9Column {
                get {
                    return this.columnUserDefined9;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UserDefinedTargetCompoundIDColumn {
                get {
                    return this.columnUserDefinedTargetCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn VerifiedIonTypeColumn {
                get {
                    return this.columnVerifiedIonType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WavelengthExtractionRangeHighColumn {
                get {
                    return this.columnWavelengthExtractionRangeHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WavelengthExtractionRangeLowColumn {
                get {
                    return this.columnWavelengthExtractionRangeLow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WavelengthReferenceRangeHighColumn {
                get {
                    return this.columnWavelengthReferenceRangeHigh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WavelengthReferenceRangeLowColumn {
                get {
                    return this.columnWavelengthReferenceRangeLow;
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
            public TargetCompoundRow this[int index] {
                get {
                    return ((TargetCompoundRow)(this.Rows[index]));
                }
            }

            public event TargetCompoundRowChangeEventHandler TargetCompoundRowChanging;

            public event TargetCompoundRowChangeEventHandler TargetCompoundRowChanged;

            public event TargetCompoundRowChangeEventHandler TargetCompoundRowDeleting;

            public event TargetCompoundRowChangeEventHandler TargetCompoundRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddTargetCompoundRow(TargetCompoundRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow FindByBatchIDSampleIDCompoundID(short batchID, short sampleID, short compoundID) {
                return ((TargetCompoundRow)(this.Rows.Find(new object[] {
                            batchID,
                            sampleID,
                            compoundID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                TargetCompoundDataTable cln = ((TargetCompoundDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TargetCompoundDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow NewTargetCompoundRow() {
                return ((TargetCompoundRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TargetCompoundRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(TargetCompoundRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TargetCompoundRowChanged != null)) {
                    this.TargetCompoundRowChanged(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TargetCompoundRowChanging != null)) {
                    this.TargetCompoundRowChanging(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TargetCompoundRowDeleted != null)) {
                    this.TargetCompoundRowDeleted(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TargetCompoundRowDeleting != null)) {
                    this.TargetCompoundRowDeleting(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveTargetCompoundRow(TargetCompoundRow row) {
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
                attribute2.FixedValue = "TargetCompoundDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                xs.Add(ds.GetSchemaSerializable());
                return type;
            }
        }

        public partial class TargetCompoundRow : global::System.Data.DataRow, ITargetCompoundRow {

            private TargetCompoundDataTable tableTargetCompound;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal TargetCompoundRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTargetCompound = ((TargetCompoundDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short BatchID {
                get {
                    return ((short)(this[this.tableTargetCompound.BatchIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short SampleID {
                get {
                    return ((short)(this[this.tableTargetCompound.SampleIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableTargetCompound.CompoundIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.CompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AccuracyLimitMultiplierLOQ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccuracyLimitMultiplierLOQ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AccuracyMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccuracyMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AgilentID {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.AgilentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgilentID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AgilentIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AlternativePeakCriteria {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.AlternativePeakCriteriaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AlternativePeakCriteria\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AlternativePeakCriteriaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short AlternativePeakID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.AlternativePeakIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AlternativePeakID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AlternativePeakIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AreaCorrectionFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AreaCorrectionFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AreaCorrectionFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AreaCorrectionSelectedMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AreaCorrectionSelectedMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionSelectedMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AreaCorrectionSelectedMZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AreaCorrectionMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AreaCorrectionMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AreaCorrectionMZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AverageRelativeRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageRelativeRetentionTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AverageResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double AverageResponseFactorRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageResponseFactorRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageResponseFactorRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageResponseFactorRSDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BlankResponseOffset {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.BlankResponseOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BlankResponseOffset\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.BlankResponseOffsetColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CalibrationRangeFilter {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CalibrationRangeFilterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationRangeFilter\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CalibrationRangeFilterColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short CalibrationReferenceCompoundID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.CalibrationReferenceCompoundIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationReferenceCompoundID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CalibrationReferenceCompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CapacityFactorLimit {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CapacityFactorLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CapacityFactorLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CapacityFactorLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CASNumber {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CASNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CASNumber\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CASNumberColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CCISTDResponseRatioLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCISTDResponseRatioLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CCISTDResponseRatioLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCISTDResponseRatioLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CCResponseRatioLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCResponseRatioLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCResponseRatioLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCResponseRatioLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CCResponseRatioLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCResponseRatioLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCResponseRatioLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCResponseRatioLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CellAcceleratorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CellAcceleratorVoltageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CellAcceleratorVoltage\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CellAcceleratorVoltageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CoelutionScoreLimit {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CoelutionScoreLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CoelutionScoreLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CoelutionScoreLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CollisionEnergy {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CollisionEnergyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CollisionEnergyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CollisionEnergyDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CollisionEnergyDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergyDelta\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CollisionEnergyDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ColumnVoidTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ColumnVoidTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ColumnVoidTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ColumnVoidTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool CompoundApproved {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.CompoundApprovedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundApproved\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundApprovedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompoundGroup {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundGroup\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundGroupColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompoundMath {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundMathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundMath\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundMathColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompoundName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompoundType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ConcentrationUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ConcentrationUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConcentrationUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ConcentrationUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CurveFit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CurveFitFormula {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitFormulaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitFormula\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitFormulaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CurveFitLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CurveFitLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CurveFitMinimumR {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitMinimumRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitMinimumR\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitMinimumRColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CurveFitMinimumR2 {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitMinimumR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitMinimumR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitMinimumR2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CurveFitOrigin {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitOriginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitOrigin\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitOriginColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CurveFitR {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitR\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitRColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CurveFitR2 {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitR2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CurveFitStatus {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitStatus\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitStatusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CurveFitWeight {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitWeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitWeight\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitWeightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double DilutionHighestConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.DilutionHighestConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DilutionHighestConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.DilutionHighestConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DilutionPattern {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.DilutionPatternColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DilutionPattern\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.DilutionPatternColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short DynamicTargetCompoundID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.DynamicTargetCompoundIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DynamicTargetCompoundID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.DynamicTargetCompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short DynamicTargetRank {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.DynamicTargetRankColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DynamicTargetRank\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.DynamicTargetRankColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ExpectedConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ExpectedConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ExpectedConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FragmentorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.FragmentorVoltageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FragmentorVoltageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FragmentorVoltageDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.FragmentorVoltageDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltageDelta\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FragmentorVoltageDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FullWidthHalfMaximumLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FullWidthHalfMaximumLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short FullWidthHalfMaximumNoiseRangeMultiplier {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.FullWidthHalfMaximumNoiseRangeMultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumNoiseRangeMultiplier\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.FullWidthHalfMaximumNoiseRangeMultiplierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GraphicPeakChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.GraphicPeakChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakChromatogram\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.GraphicPeakChromatogramColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GraphicPeakQualifiers {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.GraphicPeakQualifiersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakQualifiers\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.GraphicPeakQualifiersColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GraphicPeakSpectrum {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.GraphicPeakSpectrumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakSpectrum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.GraphicPeakSpectrumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GraphicTargetCompoundCalibration {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicTargetCompoundCalibration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short ID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IntegrationParameters {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IntegrationParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IntegrationParametersColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IntegrationParametersModified {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.IntegrationParametersModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParametersModified\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IntegrationParametersModifiedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Integrator {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IntegratorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Integrator\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IntegratorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IonPolarity {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IonPolarityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonPolarity\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IonPolarityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IonSource {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.IonSourceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonSource\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.IonSourceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short ISTDCompoundID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.ISTDCompoundIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDCompoundID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDCompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ISTDFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.ISTDFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDFlagColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDResponseLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDResponseLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDResponseLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDResponseLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDResponseLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDResponseLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDResponseMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDResponseMinimumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ISTDResponseMinimumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseMinimumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ISTDResponseMinimumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string KEGGID {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.KEGGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KEGGID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.KEGGIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LeftRetentionTimeDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LeftRetentionTimeDelta\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LibraryMatchScore {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LibraryMatchScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LibraryMatchScore\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LibraryMatchScoreColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LibraryMatchScoreMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LibraryMatchScoreMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LibraryMatchScoreMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LibraryMatchScoreMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LibraryRetentionIndex {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LibraryRetentionIndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LibraryRetentionIndex\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LibraryRetentionIndexColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LibraryRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LibraryRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LibraryRetentionTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LibraryRetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LimitOfDetection {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LimitOfDetectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LimitOfDetection\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LimitOfDetectionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LimitOfQuantitation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LimitOfQuantitationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LimitOfQuantitation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LimitOfQuantitationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LinearResponseRangeMax {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LinearResponseRangeMaxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinearResponseRangeMax\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LinearResponseRangeMaxColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LinearResponseRangeMin {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.LinearResponseRangeMinColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinearResponseRangeMin\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.LinearResponseRangeMinColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassAccuracyLimit {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MassAccuracyLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracyLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MassAccuracyLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassMatchScoreMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MassMatchScoreMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassMatchScoreMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MassMatchScoreMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixAConcentrationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixAConcentrationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixBConcentrationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixBConcentrationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikeBConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeBConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeBConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeBConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikeBPercentRecoveryMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeBPercentRecoveryMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeBPercentRecoveryMaximum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeBPercentRecoveryMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikeBPercentRecoveryMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeBPercentRecoveryMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeBPercentRecoveryMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeBPercentRecoveryMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikeConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikeMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikeBMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikeBMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeBMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikeBMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikePercentRecoveryMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMaximum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikePercentRecoveryMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MatrixTypeOverride {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.MatrixTypeOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixTypeOverride\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MatrixTypeOverrideColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MaximumAverageResponseFactorRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumAverageResponseFactorRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumAverageResponseFactorRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumAverageResponseFactorRSDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MaximumBlankConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumBlankConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumBlankConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumBlankConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MaximumBlankResponse {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumBlankResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumBlankResponse\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumBlankResponseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MaximumCCResponseFactorDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumCCResponseFactorDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int MaximumNumberOfHits {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.MaximumNumberOfHitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumNumberOfHits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumNumberOfHitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MaximumPercentResidual {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MaximumPercentResidualColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumPercentResidual\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MaximumPercentResidualColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MethodDetectionLimit {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MethodDetectionLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MethodDetectionLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MethodDetectionLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MinimumAssignedNoise {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MinimumAssignedNoiseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumAssignedNoise\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MinimumAssignedNoiseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MinimumAverageResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MinimumAverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumAverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MinimumAverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MinimumCCRelativeResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumCCRelativeResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MinimumPercentPurity {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MinimumPercentPurityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumPercentPurity\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MinimumPercentPurityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MinimumSignalToNoiseRatio {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumSignalToNoiseRatio\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MolecularFormula {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.MolecularFormulaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MolecularFormula\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MolecularFormulaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Multiplier {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Multiplier\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MultiplierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MZAdditional {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.MZAdditionalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZAdditional\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZAdditionalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZExtractionWindowFilterLeft {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZExtractionWindowFilterRight {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MZExtractionWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.MZExtractionWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZExtractionWindowUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZScanRangeHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZScanRangeHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZScanRangeHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZScanRangeHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZScanRangeLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.MZScanRangeLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZScanRangeLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.MZScanRangeLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double NeutralLossGain {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.NeutralLossGainColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NeutralLossGain\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NeutralLossGainColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoiseAlgorithmType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.NoiseAlgorithmTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseAlgorithmType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NoiseAlgorithmTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double NoiseOfRawSignal {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.NoiseOfRawSignalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseOfRawSignal\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NoiseOfRawSignalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoiseReference {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.NoiseReferenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseReference\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NoiseReferenceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoiseRegions {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.NoiseRegionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseRegions\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NoiseRegionsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double NoiseStandardDeviationMultiplier {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseStandardDeviationMultiplier\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double NonReferenceWindowOverride {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.NonReferenceWindowOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NonReferenceWindowOverride\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NonReferenceWindowOverrideColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NonReferenceWindowPercentOrMinutesOverride {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.NonReferenceWindowPercentOrMinutesOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NonReferenceWindowPercentOrMinutesOverride\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NonReferenceWindowPercentOrMinutesOverrideColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short NumberOfVerifiedIonsLimit {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.NumberOfVerifiedIonsLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberOfVerifiedIonsLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.NumberOfVerifiedIonsLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierAlternativePeak {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierAlternativePeakColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAlternativePeak\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierAlternativePeakColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierAverageResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierAverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierAverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierAverageResponseFactorRSD {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierAverageResponseFactorRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAverageResponseFactorRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierAverageResponseFactorRSDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierBlankResponseOutsideLimit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierBlankResponseOutsideLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBlankResponseOutsideLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierBlankResponseOutsideLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCCAverageResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierCCAverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCAverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierCCAverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCCRelativeResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCRelativeResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCurveFitR {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierCurveFitRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCurveFitR\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierCurveFitRColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCustomCalculation {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCustomCalculation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierCustomCalculationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierMethodDetectionLimit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierMethodDetectionLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMethodDetectionLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierMethodDetectionLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierMinimumCurveFitR2 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMinimumCurveFitR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierPeakNotFound {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierPeakNotFoundColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierPeakNotFound\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierPeakNotFoundColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierRelativeResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRelativeResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierRelativeStandardError {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierRelativeStandardErrorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRelativeStandardError\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierRelativeStandardErrorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierResponseCheckBelowLimit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResponseCheckBelowLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PeakFilterThreshold {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.PeakFilterThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakFilterThresholdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double PeakFilterThresholdValue {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.PeakFilterThresholdValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakFilterThresholdValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PeakSelectionCriterion {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.PeakSelectionCriterionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakSelectionCriterion\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakSelectionCriterionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PlatesCalculationType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.PlatesCalculationTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlatesCalculationType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PlatesCalculationTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int PlatesLimit {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.PlatesLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlatesLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PlatesLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short PrimaryHitPeakID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.PrimaryHitPeakIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrimaryHitPeakID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PrimaryHitPeakIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QCLCSMaximumRecoveryA {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCLCSMaximumRecoveryAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCLCSMaximumRecoveryA\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCLCSMaximumRecoveryAColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QCLCSMaximumRecoveryB {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCLCSMaximumRecoveryBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCLCSMaximumRecoveryB\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCLCSMaximumRecoveryBColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QCLCSMinimumRecoveryA {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCLCSMinimumRecoveryAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCLCSMinimumRecoveryA\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCLCSMinimumRecoveryAColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QCLCSMinimumRecoveryB {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCLCSMinimumRecoveryBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCLCSMinimumRecoveryB\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCLCSMinimumRecoveryBColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QCMaximumDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCMaximumDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMaximumDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCMaximumDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QCMaximumPercentRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCMaximumPercentRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMaximumPercentRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCMaximumPercentRSDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int QualifierRatioMethod {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.QualifierRatioMethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRatioMethod\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QualifierRatioMethodColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool QuantitateByHeight {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.QuantitateByHeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitateByHeight\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QuantitateByHeightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QuantitationMessageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int QValueMinimum {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.QValueMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QValueMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QValueMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ReferenceMSPathName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ReferenceMSPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceMSPathName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ReferenceMSPathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ReferenceWindowOverride {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ReferenceWindowOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceWindowOverride\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ReferenceWindowOverrideColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ReferenceWindowPercentOrMinutesOverride {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ReferenceWindowPercentOrMinutesOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceWindowPercentOrMinutesOverride\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ReferenceWindowPercentOrMinutesOverrideColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RelativeISTDMultiplier {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeISTDMultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeISTDMultiplier\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeISTDMultiplierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RelativeResponseFactorMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeResponseFactorMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RelativeRetentionTimeMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeRetentionTimeMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RelativeStandardError {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeStandardErrorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeStandardError\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeStandardErrorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RelativeStandardErrorMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeStandardErrorMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeStandardErrorMaximum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeStandardErrorMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ResolutionCalculationType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ResolutionCalculationTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResolutionCalculationType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResolutionCalculationTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ResolutionLimit {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ResolutionLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResolutionLimit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResolutionLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ResponseCheckMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ResponseCheckMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseCheckMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResponseCheckMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ResponseFactorMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseFactorMaximumPercentDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RetentionIndex {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionIndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionIndex\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionIndexColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RetentionTimeDeltaUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDeltaUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RetentionTimeWindow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeWindowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RetentionTimeWindowCC {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeWindowCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindowCC\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowCCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RetentionTimeWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindowUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RightRetentionTimeDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RightRetentionTimeDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RightRetentionTimeDelta\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RightRetentionTimeDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RxUnlabeledIsotopicDilution {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RxUnlabeledIsotopicDilution\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RyLabeledIsotopicDilution {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RyLabeledIsotopicDilution\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SampleAmountLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleAmountLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleAmountLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SampleAmountLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleAmountLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleAmountLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SampleMaximumPercentRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleMaximumPercentRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleMaximumPercentRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleMaximumPercentRSDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ScanType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ScanTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScanType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ScanTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SelectedMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SelectedMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SelectedMZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SignalInstance {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.SignalInstanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalInstance\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalInstanceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SignalName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SignalNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SignalRetentionTimeOffset {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SignalRetentionTimeOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalRetentionTimeOffset\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalRetentionTimeOffsetColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SignalToNoiseMultiplier {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SignalToNoiseMultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalToNoiseMultiplier\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalToNoiseMultiplierColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SignalType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SignalTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Smoothing {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SmoothingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Smoothing\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SmoothingFunctionWidth {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.SmoothingFunctionWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SmoothingFunctionWidth\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingFunctionWidthColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SmoothingGaussianWidth {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SmoothingGaussianWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SmoothingGaussianWidth\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingGaussianWidthColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Species {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SpeciesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Species\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpeciesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SpectrumBaselineThreshold {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SpectrumBaselineThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpectrumBaselineThreshold\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpectrumBaselineThresholdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SpectrumExtractionOverride {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SpectrumExtractionOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpectrumExtractionOverride\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpectrumExtractionOverrideColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SpectrumExtractionOverrideCollisionEnergy {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SpectrumExtractionOverrideCollisionEnergyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpectrumExtractionOverrideCollisionEnergy\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpectrumExtractionOverrideCollisionEnergyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SpectrumScanInclusion {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SpectrumScanInclusionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpectrumScanInclusion\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpectrumScanInclusionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SpectrumPeakHeightPercentThreshold {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SpectrumPeakHeightPercentThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpectrumPeakHeightPercentThreshold\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpectrumPeakHeightPercentThresholdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SpectrumPercentSaturationThreshold {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SpectrumPercentSaturationThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpectrumPercentSaturationThreshold\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpectrumPercentSaturationThresholdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool SpectrumQuantifierQualifierOnly {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.SpectrumQuantifierQualifierOnlyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpectrumQuantifierQualifierOnly\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpectrumQuantifierQualifierOnlyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool Sublist {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.SublistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sublist\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SublistColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SurrogateConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentration\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SurrogateConcentrationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SurrogateConcentrationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SurrogatePercentRecoveryMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMaximum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SurrogatePercentRecoveryMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMinimum\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SymmetryCalculationType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SymmetryCalculationTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SymmetryCalculationType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SymmetryCalculationTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SymmetryLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SymmetryLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SymmetryLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SymmetryLimitHighColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SymmetryLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SymmetryLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SymmetryLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SymmetryLimitLowColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TargetCompoundIDStatus {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.TargetCompoundIDStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetCompoundIDStatus\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TargetCompoundIDStatusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ThresholdNumberOfPeaks {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool TimeReferenceFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.TimeReferenceFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeReferenceFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TimeReferenceFlagColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int TimeSegment {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.TimeSegmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeSegment\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TimeSegmentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Transition {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.TransitionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TransitionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TriggeredTransitions {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.TriggeredTransitionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TriggeredTransitions\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TriggeredTransitionsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UncertaintyRelativeOrAbsolute {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UncertaintyRelativeOrAbsolute\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLibraryRetentionIndexNull() {
                this[this.tableTargetCompound.LibraryRetentionIndexColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLibraryRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.LibraryRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLibraryRetentionTimeNull() {
                this[this.tableTargetCompound.LibraryRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLimitOfDetectionNull() {
                return this.IsNull(this.tableTargetCompound.LimitOfDetectionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLimitOfDetectionNull() {
                this[this.tableTargetCompound.LimitOfDetectionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLimitOfQuantitationNull() {
                return this.IsNull(this.tableTargetCompound.LimitOfQuantitationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLimitOfQuantitationNull() {
                this[this.tableTargetCompound.LimitOfQuantitationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLinearResponseRangeMaxNull() {
                return this.IsNull(this.tableTargetCompound.LinearResponseRangeMaxColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLinearResponseRangeMaxNull() {
                this[this.tableTargetCompound.LinearResponseRangeMaxColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLinearResponseRangeMinNull() {
                return this.IsNull(this.tableTargetCompound.LinearResponseRangeMinColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLinearResponseRangeMinNull() {
                this[this.tableTargetCompound.LinearResponseRangeMinColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassAccuracyLimitNull() {
                return this.IsNull(this.tableTargetCompound.MassAccuracyLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassAccuracyLimitNull() {
                this[this.tableTargetCompound.MassAccuracyLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassMatchScoreMinimumNull() {
                return this.IsNull(this.tableTargetCompound.MassMatchScoreMinimumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassMatchScoreMinimumNull() {
                this[this.tableTargetCompound.MassMatchScoreMinimumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixAConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.MatrixAConcentrationLimitHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixAConcentrationLimitHighNull() {
                this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixAConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.MatrixAConcentrationLimitLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixAConcentrationLimitLowNull() {
                this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixBConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.MatrixBConcentrationLimitHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixBConcentrationLimitHighNull() {
                this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixBConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.MatrixBConcentrationLimitLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixBConcentrationLimitLowNull() {
                this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeBConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeBConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeBConcentrationNull() {
                this[this.tableTargetCompound.MatrixSpikeBConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeBPercentRecoveryMaximumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeBPercentRecoveryMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeBPercentRecoveryMaximumNull() {
                this[this.tableTargetCompound.MatrixSpikeBPercentRecoveryMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeBPercentRecoveryMinimumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeBPercentRecoveryMinimumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeBPercentRecoveryMinimumNull() {
                this[this.tableTargetCompound.MatrixSpikeBPercentRecoveryMinimumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeConcentrationNull() {
                this[this.tableTargetCompound.MatrixSpikeConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeBMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeBMaximumPercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeBMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.MatrixSpikeBMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikePercentRecoveryMaximumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikePercentRecoveryMaximumNull() {
                this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikePercentRecoveryMinimumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikePercentRecoveryMinimumNull() {
                this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixTypeOverrideNull() {
                return this.IsNull(this.tableTargetCompound.MatrixTypeOverrideColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixTypeOverrideNull() {
                this[this.tableTargetCompound.MatrixTypeOverrideColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMaximumAverageResponseFactorRSDNull() {
                return this.IsNull(this.tableTargetCompound.MaximumAverageResponseFactorRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMaximumAverageResponseFactorRSDNull() {
                this[this.tableTargetCompound.MaximumAverageResponseFactorRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMaximumBlankConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.MaximumBlankConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMaximumBlankConcentrationNull() {
                this[this.tableTargetCompound.MaximumBlankConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMaximumBlankResponseNull() {
                return this.IsNull(this.tableTargetCompound.MaximumBlankResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMaximumBlankResponseNull() {
                this[this.tableTargetCompound.MaximumBlankResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMaximumCCResponseFactorDeviationNull() {
                return this.IsNull(this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMaximumCCResponseFactorDeviationNull() {
                this[this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMaximumNumberOfHitsNull() {
                return this.IsNull(this.tableTargetCompound.MaximumNumberOfHitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMaximumNumberOfHitsNull() {
                this[this.tableTargetCompound.MaximumNumberOfHitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMaximumPercentResidualNull() {
                return this.IsNull(this.tableTargetCompound.MaximumPercentResidualColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMaximumPercentResidualNull() {
                this[this.tableTargetCompound.MaximumPercentResidualColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMethodDetectionLimitNull() {
                return this.IsNull(this.tableTargetCompound.MethodDetectionLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMethodDetectionLimitNull() {
                this[this.tableTargetCompound.MethodDetectionLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMinimumAssignedNoiseNull() {
                return this.IsNull(this.tableTargetCompound.MinimumAssignedNoiseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMinimumAssignedNoiseNull() {
                this[this.tableTargetCompound.MinimumAssignedNoiseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMinimumAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.MinimumAverageResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMinimumAverageResponseFactorNull() {
                this[this.tableTargetCompound.MinimumAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMinimumCCRelativeResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMinimumCCRelativeResponseFactorNull() {
                this[this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMinimumPercentPurityNull() {
                return this.IsNull(this.tableTargetCompound.MinimumPercentPurityColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMinimumPercentPurityNull() {
                this[this.tableTargetCompound.MinimumPercentPurityColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMinimumSignalToNoiseRatioNull() {
                return this.IsNull(this.tableTargetCompound.MinimumSignalToNoiseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMinimumSignalToNoiseRatioNull() {
                this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMolecularFormulaNull() {
                return this.IsNull(this.tableTargetCompound.MolecularFormulaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMolecularFormulaNull() {
                this[this.tableTargetCompound.MolecularFormulaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.MultiplierColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMultiplierNull() {
                this[this.tableTargetCompound.MultiplierColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZNull() {
                return this.IsNull(this.tableTargetCompound.MZColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZNull() {
                this[this.tableTargetCompound.MZColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZAdditionalNull() {
                return this.IsNull(this.tableTargetCompound.MZAdditionalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZAdditionalNull() {
                this[this.tableTargetCompound.MZAdditionalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZExtractionWindowFilterLeftNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowFilterLeftColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZExtractionWindowFilterLeftNull() {
                this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZExtractionWindowFilterRightNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowFilterRightColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZExtractionWindowFilterRightNull() {
                this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZExtractionWindowUnitsNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowUnitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZExtractionWindowUnitsNull() {
                this[this.tableTargetCompound.MZExtractionWindowUnitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZScanRangeHighNull() {
                return this.IsNull(this.tableTargetCompound.MZScanRangeHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZScanRangeHighNull() {
                this[this.tableTargetCompound.MZScanRangeHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZScanRangeLowNull() {
                return this.IsNull(this.tableTargetCompound.MZScanRangeLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZScanRangeLowNull() {
                this[this.tableTargetCompound.MZScanRangeLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNeutralLossGainNull() {
                return this.IsNull(this.tableTargetCompound.NeutralLossGainColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNeutralLossGainNull() {
                this[this.tableTargetCompound.NeutralLossGainColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseAlgorithmTypeNull() {
                return this.IsNull(this.tableTargetCompound.NoiseAlgorithmTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseAlgorithmTypeNull() {
                this[this.tableTargetCompound.NoiseAlgorithmTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseOfRawSignalNull() {
                return this.IsNull(this.tableTargetCompound.NoiseOfRawSignalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseOfRawSignalNull() {
                this[this.tableTargetCompound.NoiseOfRawSignalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseReferenceNull() {
                return this.IsNull(this.tableTargetCompound.NoiseReferenceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseReferenceNull() {
                this[this.tableTargetCompound.NoiseReferenceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseRegionsNull() {
                return this.IsNull(this.tableTargetCompound.NoiseRegionsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseRegionsNull() {
                this[this.tableTargetCompound.NoiseRegionsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseStandardDeviationMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseStandardDeviationMultiplierNull() {
                this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNonReferenceWindowOverrideNull() {
                return this.IsNull(this.tableTargetCompound.NonReferenceWindowOverrideColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNonReferenceWindowOverrideNull() {
                this[this.tableTargetCompound.NonReferenceWindowOverrideColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNonReferenceWindowPercentOrMinutesOverrideNull() {
                return this.IsNull(this.tableTargetCompound.NonReferenceWindowPercentOrMinutesOverrideColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNonReferenceWindowPercentOrMinutesOverrideNull() {
                this[this.tableTargetCompound.NonReferenceWindowPercentOrMinutesOverrideColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNumberOfVerifiedIonsLimitNull() {
                return this.IsNull(this.tableTargetCompound.NumberOfVerifiedIonsLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNumberOfVerifiedIonsLimitNull() {
                this[this.tableTargetCompound.NumberOfVerifiedIonsLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierAlternativePeakNull() {
                return this.IsNull(this.tableTargetCompound.OutlierAlternativePeakColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierAlternativePeakNull() {
                this[this.tableTargetCompound.OutlierAlternativePeakColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierAverageResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierAverageResponseFactorNull() {
                this[this.tableTargetCompound.OutlierAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierAverageResponseFactorRSDNull() {
                return this.IsNull(this.tableTargetCompound.OutlierAverageResponseFactorRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierAverageResponseFactorRSDNull() {
                this[this.tableTargetCompound.OutlierAverageResponseFactorRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierBlankResponseOutsideLimitNull() {
                return this.IsNull(this.tableTargetCompound.OutlierBlankResponseOutsideLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierBlankResponseOutsideLimitNull() {
                this[this.tableTargetCompound.OutlierBlankResponseOutsideLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCCAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCCAverageResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCCAverageResponseFactorNull() {
                this[this.tableTargetCompound.OutlierCCAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCCRelativeResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCCRelativeResponseFactorNull() {
                this[this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCurveFitRNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCurveFitRColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCurveFitRNull() {
                this[this.tableTargetCompound.OutlierCurveFitRColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCustomCalculationNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCustomCalculationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCustomCalculationNull() {
                this[this.tableTargetCompound.OutlierCustomCalculationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMethodDetectionLimitNull() {
                return this.IsNull(this.tableTargetCompound.OutlierMethodDetectionLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMethodDetectionLimitNull() {
                this[this.tableTargetCompound.OutlierMethodDetectionLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierMinimumCurveFitR2Null() {
                return this.IsNull(this.tableTargetCompound.OutlierMinimumCurveFitR2Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierMinimumCurveFitR2Null() {
                this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierPeakNotFoundNull() {
                return this.IsNull(this.tableTargetCompound.OutlierPeakNotFoundColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierPeakNotFoundNull() {
                this[this.tableTargetCompound.OutlierPeakNotFoundColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierRelativeResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierRelativeResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierRelativeResponseFactorNull() {
                this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierRelativeStandardErrorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierRelativeStandardErrorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierRelativeStandardErrorNull() {
                this[this.tableTargetCompound.OutlierRelativeStandardErrorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierResponseCheckBelowLimitNull() {
                return this.IsNull(this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierResponseCheckBelowLimitNull() {
                this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierResponseFactorNull() {
                this[this.tableTargetCompound.OutlierResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPeakFilterThresholdNull() {
                return this.IsNull(this.tableTargetCompound.PeakFilterThresholdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPeakFilterThresholdNull() {
                this[this.tableTargetCompound.PeakFilterThresholdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPeakFilterThresholdValueNull() {
                return this.IsNull(this.tableTargetCompound.PeakFilterThresholdValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPeakFilterThresholdValueNull() {
                this[this.tableTargetCompound.PeakFilterThresholdValueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPeakSelectionCriterionNull() {
                return this.IsNull(this.tableTargetCompound.PeakSelectionCriterionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPeakSelectionCriterionNull() {
                this[this.tableTargetCompound.PeakSelectionCriterionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPlatesCalculationTypeNull() {
                return this.IsNull(this.tableTargetCompound.PlatesCalculationTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPlatesCalculationTypeNull() {
                this[this.tableTargetCompound.PlatesCalculationTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPlatesLimitNull() {
                return this.IsNull(this.tableTargetCompound.PlatesLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPlatesLimitNull() {
                this[this.tableTargetCompound.PlatesLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPrimaryHitPeakIDNull() {
                return this.IsNull(this.tableTargetCompound.PrimaryHitPeakIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPrimaryHitPeakIDNull() {
                this[this.tableTargetCompound.PrimaryHitPeakIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQCLCSMaximumRecoveryANull() {
                return this.IsNull(this.tableTargetCompound.QCLCSMaximumRecoveryAColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQCLCSMaximumRecoveryANull() {
                this[this.tableTargetCompound.QCLCSMaximumRecoveryAColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQCLCSMaximumRecoveryBNull() {
                return this.IsNull(this.tableTargetCompound.QCLCSMaximumRecoveryBColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQCLCSMaximumRecoveryBNull() {
                this[this.tableTargetCompound.QCLCSMaximumRecoveryBColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQCLCSMinimumRecoveryANull() {
                return this.IsNull(this.tableTargetCompound.QCLCSMinimumRecoveryAColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQCLCSMinimumRecoveryANull() {
                this[this.tableTargetCompound.QCLCSMinimumRecoveryAColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQCLCSMinimumRecoveryBNull() {
                return this.IsNull(this.tableTargetCompound.QCLCSMinimumRecoveryBColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQCLCSMinimumRecoveryBNull() {
                this[this.tableTargetCompound.QCLCSMinimumRecoveryBColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQCMaximumDeviationNull() {
                return this.IsNull(this.tableTargetCompound.QCMaximumDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQCMaximumDeviationNull() {
                this[this.tableTargetCompound.QCMaximumDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQCMaximumPercentRSDNull() {
                return this.IsNull(this.tableTargetCompound.QCMaximumPercentRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQCMaximumPercentRSDNull() {
                this[this.tableTargetCompound.QCMaximumPercentRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQualifierRatioMethodNull() {
                return this.IsNull(this.tableTargetCompound.QualifierRatioMethodColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQualifierRatioMethodNull() {
                this[this.tableTargetCompound.QualifierRatioMethodColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQuantitateByHeightNull() {
                return this.IsNull(this.tableTargetCompound.QuantitateByHeightColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQuantitateByHeightNull() {
                this[this.tableTargetCompound.QuantitateByHeightColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableTargetCompound.QuantitationMessageColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQuantitationMessageNull() {
                this[this.tableTargetCompound.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQValueMinimumNull() {
                return this.IsNull(this.tableTargetCompound.QValueMinimumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQValueMinimumNull() {
                this[this.tableTargetCompound.QValueMinimumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsReferenceMSPathNameNull() {
                return this.IsNull(this.tableTargetCompound.ReferenceMSPathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetReferenceMSPathNameNull() {
                this[this.tableTargetCompound.ReferenceMSPathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsReferenceWindowOverrideNull() {
                return this.IsNull(this.tableTargetCompound.ReferenceWindowOverrideColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetReferenceWindowOverrideNull() {
                this[this.tableTargetCompound.ReferenceWindowOverrideColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsReferenceWindowPercentOrMinutesOverrideNull() {
                return this.IsNull(this.tableTargetCompound.ReferenceWindowPercentOrMinutesOverrideColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetReferenceWindowPercentOrMinutesOverrideNull() {
                this[this.tableTargetCompound.ReferenceWindowPercentOrMinutesOverrideColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRelativeISTDMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.RelativeISTDMultiplierColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRelativeISTDMultiplierNull() {
                this[this.tableTargetCompound.RelativeISTDMultiplierColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRelativeResponseFactorMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRelativeResponseFactorMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRelativeRetentionTimeMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRelativeRetentionTimeMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRelativeStandardErrorNull() {
                return this.IsNull(this.tableTargetCompound.RelativeStandardErrorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRelativeStandardErrorNull() {
                this[this.tableTargetCompound.RelativeStandardErrorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRelativeStandardErrorMaximumNull() {
                return this.IsNull(this.tableTargetCompound.RelativeStandardErrorMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRelativeStandardErrorMaximumNull() {
                this[this.tableTargetCompound.RelativeStandardErrorMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResolutionCalculationTypeNull() {
                return this.IsNull(this.tableTargetCompound.ResolutionCalculationTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResolutionCalculationTypeNull() {
                this[this.tableTargetCompound.ResolutionCalculationTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResolutionLimitNull() {
                return this.IsNull(this.tableTargetCompound.ResolutionLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResolutionLimitNull() {
                this[this.tableTargetCompound.ResolutionLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResponseCheckMinimumNull() {
                return this.IsNull(this.tableTargetCompound.ResponseCheckMinimumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResponseCheckMinimumNull() {
                this[this.tableTargetCompound.ResponseCheckMinimumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResponseFactorMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResponseFactorMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionIndexNull() {
                return this.IsNull(this.tableTargetCompound.RetentionIndexColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionIndexNull() {
                this[this.tableTargetCompound.RetentionIndexColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeNull() {
                this[this.tableTargetCompound.RetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeDeltaUnitsNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeDeltaUnitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeDeltaUnitsNull() {
                this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeWindowNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeWindowNull() {
                this[this.tableTargetCompound.RetentionTimeWindowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeWindowCCNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowCCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeWindowCCNull() {
                this[this.tableTargetCompound.RetentionTimeWindowCCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeWindowUnitsNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowUnitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeWindowUnitsNull() {
                this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRightRetentionTimeDeltaNull() {
                return this.IsNull(this.tableTargetCompound.RightRetentionTimeDeltaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRightRetentionTimeDeltaNull() {
                this[this.tableTargetCompound.RightRetentionTimeDeltaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRxUnlabeledIsotopicDilutionNull() {
                return this.IsNull(this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRxUnlabeledIsotopicDilutionNull() {
                this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRyLabeledIsotopicDilutionNull() {
                return this.IsNull(this.tableTargetCompound.RyLabeledIsotopicDilutionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRyLabeledIsotopicDilutionNull() {
                this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleAmountLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SampleAmountLimitHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleAmountLimitHighNull() {
                this[this.tableTargetCompound.SampleAmountLimitHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleAmountLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SampleAmountLimitLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleAmountLimitLowNull() {
                this[this.tableTargetCompound.SampleAmountLimitLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleMaximumPercentRSDNull() {
                return this.IsNull(this.tableTargetCompound.SampleMaximumPercentRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleMaximumPercentRSDNull() {
                this[this.tableTargetCompound.SampleMaximumPercentRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsScanTypeNull() {
                return this.IsNull(this.tableTargetCompound.ScanTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetScanTypeNull() {
                this[this.tableTargetCompound.ScanTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSelectedMZNull() {
                return this.IsNull(this.tableTargetCompound.SelectedMZColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSelectedMZNull() {
                this[this.tableTargetCompound.SelectedMZColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSignalInstanceNull() {
                return this.IsNull(this.tableTargetCompound.SignalInstanceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSignalInstanceNull() {
                this[this.tableTargetCompound.SignalInstanceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSignalNameNull() {
                return this.IsNull(this.tableTargetCompound.SignalNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSignalNameNull() {
                this[this.tableTargetCompound.SignalNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSignalRetentionTimeOffsetNull() {
                return this.IsNull(this.tableTargetCompound.SignalRetentionTimeOffsetColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSignalRetentionTimeOffsetNull() {
                this[this.tableTargetCompound.SignalRetentionTimeOffsetColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSignalToNoiseMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.SignalToNoiseMultiplierColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSignalToNoiseMultiplierNull() {
                this[this.tableTargetCompound.SignalToNoiseMultiplierColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSignalTypeNull() {
                return this.IsNull(this.tableTargetCompound.SignalTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSignalTypeNull() {
                this[this.tableTargetCompound.SignalTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSmoothingNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSmoothingNull() {
                this[this.tableTargetCompound.SmoothingColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSmoothingFunctionWidthNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingFunctionWidthColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSmoothingFunctionWidthNull() {
                this[this.tableTargetCompound.SmoothingFunctionWidthColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSmoothingGaussianWidthNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingGaussianWidthColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSmoothingGaussianWidthNull() {
                this[this.tableTargetCompound.SmoothingGaussianWidthColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpeciesNull() {
                return this.IsNull(this.tableTargetCompound.SpeciesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpeciesNull() {
                this[this.tableTargetCompound.SpeciesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpectrumBaselineThresholdNull() {
                return this.IsNull(this.tableTargetCompound.SpectrumBaselineThresholdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpectrumBaselineThresholdNull() {
                this[this.tableTargetCompound.SpectrumBaselineThresholdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpectrumExtractionOverrideNull() {
                return this.IsNull(this.tableTargetCompound.SpectrumExtractionOverrideColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpectrumExtractionOverrideNull() {
                this[this.tableTargetCompound.SpectrumExtractionOverrideColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpectrumExtractionOverrideCollisionEnergyNull() {
                return this.IsNull(this.tableTargetCompound.SpectrumExtractionOverrideCollisionEnergyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpectrumExtractionOverrideCollisionEnergyNull() {
                this[this.tableTargetCompound.SpectrumExtractionOverrideCollisionEnergyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpectrumScanInclusionNull() {
                return this.IsNull(this.tableTargetCompound.SpectrumScanInclusionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpectrumScanInclusionNull() {
                this[this.tableTargetCompound.SpectrumScanInclusionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpectrumPeakHeightPercentThresholdNull() {
                return this.IsNull(this.tableTargetCompound.SpectrumPeakHeightPercentThresholdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpectrumPeakHeightPercentThresholdNull() {
                this[this.tableTargetCompound.SpectrumPeakHeightPercentThresholdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpectrumPercentSaturationThresholdNull() {
                return this.IsNull(this.tableTargetCompound.SpectrumPercentSaturationThresholdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpectrumPercentSaturationThresholdNull() {
                this[this.tableTargetCompound.SpectrumPercentSaturationThresholdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSpectrumQuantifierQualifierOnlyNull() {
                return this.IsNull(this.tableTargetCompound.SpectrumQuantifierQualifierOnlyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSpectrumQuantifierQualifierOnlyNull() {
                this[this.tableTargetCompound.SpectrumQuantifierQualifierOnlyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSublistNull() {
                return this.IsNull(this.tableTargetCompound.SublistColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSublistNull() {
                this[this.tableTargetCompound.SublistColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSurrogateConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSurrogateConcentrationNull() {
                this[this.tableTargetCompound.SurrogateConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSurrogateConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationLimitHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSurrogateConcentrationLimitHighNull() {
                this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSurrogateConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationLimitLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSurrogateConcentrationLimitLowNull() {
                this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSurrogatePercentRecoveryMaximumNull() {
                return this.IsNull(this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSurrogatePercentRecoveryMaximumNull() {
                this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSurrogatePercentRecoveryMinimumNull() {
                return this.IsNull(this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSurrogatePercentRecoveryMinimumNull() {
                this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSymmetryCalculationTypeNull() {
                return this.IsNull(this.tableTargetCompound.SymmetryCalculationTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSymmetryCalculationTypeNull() {
                this[this.tableTargetCompound.SymmetryCalculationTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSymmetryLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SymmetryLimitHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSymmetryLimitHighNull() {
                this[this.tableTargetCompound.SymmetryLimitHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSymmetryLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SymmetryLimitLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSymmetryLimitLowNull() {
                this[this.tableTargetCompound.SymmetryLimitLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTargetCompoundIDStatusNull() {
                return this.IsNull(this.tableTargetCompound.TargetCompoundIDStatusColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTargetCompoundIDStatusNull() {
                this[this.tableTargetCompound.TargetCompoundIDStatusColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsThresholdNumberOfPeaksNull() {
                return this.IsNull(this.tableTargetCompound.ThresholdNumberOfPeaksColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetThresholdNumberOfPeaksNull() {
                this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTimeReferenceFlagNull() {
                return this.IsNull(this.tableTargetCompound.TimeReferenceFlagColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTimeReferenceFlagNull() {
                this[this.tableTargetCompound.TimeReferenceFlagColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTimeSegmentNull() {
                return this.IsNull(this.tableTargetCompound.TimeSegmentColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTimeSegmentNull() {
                this[this.tableTargetCompound.TimeSegmentColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTransitionNull() {
                return this.IsNull(this.tableTargetCompound.TransitionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTransitionNull() {
                this[this.tableTargetCompound.TransitionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTriggeredTransitionsNull() {
                return this.IsNull(this.tableTargetCompound.TriggeredTransitionsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTriggeredTransitionsNull() {
                this[this.tableTargetCompound.TriggeredTransitionsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUncertaintyRelativeOrAbsoluteNull() {
                return this.IsNull(this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUncertaintyRelativeOrAbsoluteNull() {
                this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserAnnotationNull() {
                return this.IsNull(this.tableTargetCompound.UserAnnotationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserAnnotationNull() {
                this[this.tableTargetCompound.UserAnnotationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tableTargetCompound.UserCustomCalculationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculationNull() {
                this[this.tableTargetCompound.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.UserCustomCalculationLimitHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculationLimitHighNull() {
                this[this.tableTargetCompound.UserCustomCalculationLimitHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.UserCustomCalculationLimitLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculationLimitLowNull() {
                this[this.tableTargetCompound.UserCustomCalculationLimitLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableTargetCompound.UserDefinedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefinedNull() {
                this[this.tableTargetCompound.UserDefinedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined1Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined1Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined1Null() {
                this[this.tableTargetCompound.UserDefined1Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined2Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined2Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined2Null() {
                this[this.tableTargetCompound.UserDefined2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined3Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined3Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined3Null() {
                this[this.tableTargetCompound.UserDefined3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined4Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined4Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined4Null() {
                this[this.tableTargetCompound.UserDefined4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined5Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined5Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined5Null() {
                this[this.tableTargetCompound.UserDefined5Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined6Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined6Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined6Null() {
                this[this.tableTargetCompound.UserDefined6Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined7Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined7Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined7Null() {
                this[this.tableTargetCompound.UserDefined7Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined8Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined8Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined8Null() {
                this[this.tableTargetCompound.UserDefined8Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined9Null() {
                return this.IsNull(this.tableTargetCompound.UserDefined9Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined9Null() {
                this[this.tableTargetCompound.UserDefined9Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefinedTargetCompoundIDNull() {
                return this.IsNull(this.tableTargetCompound.UserDefinedTargetCompoundIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefinedTargetCompoundIDNull() {
                this[this.tableTargetCompound.UserDefinedTargetCompoundIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsVerifiedIonTypeNull() {
                return this.IsNull(this.tableTargetCompound.VerifiedIonTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetVerifiedIonTypeNull() {
                this[this.tableTargetCompound.VerifiedIonTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWavelengthExtractionRangeHighNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthExtractionRangeHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWavelengthExtractionRangeHighNull() {
                this[this.tableTargetCompound.WavelengthExtractionRangeHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWavelengthExtractionRangeLowNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthExtractionRangeLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWavelengthExtractionRangeLowNull() {
                this[this.tableTargetCompound.WavelengthExtractionRangeLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWavelengthReferenceRangeHighNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthReferenceRangeHighColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWavelengthReferenceRangeHighNull() {
                this[this.tableTargetCompound.WavelengthReferenceRangeHighColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsWavelengthReferenceRangeLowNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthReferenceRangeLowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetWavelengthReferenceRangeLowNull() {
                this[this.tableTargetCompound.WavelengthReferenceRangeLowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetQualifierRow[] GetTargetQualifierRows() {
                if ((this.Table.ChildRelations["FK_TargetCompound_TargetQualifier"] == null)) {
                    return new TargetQualifierRow[0];
                }
                else {
                    return ((TargetQualifierRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_TargetQualifier"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakRow[] GetPeakRowsByFK_TargetCompound_Peak() {
                if ((this.Table.ChildRelations["FK_TargetCompound_Peak"] == null)) {
                    return new PeakRow[0];
                }
                else {
                    return ((PeakRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Peak"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public CalibrationRow[] GetCalibrationRows() {
                if ((this.Table.ChildRelations["FK_TargetCompound_Calibration"] == null)) {
                    return new CalibrationRow[0];
                }
                else {
                    return ((CalibrationRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Calibration"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow[] GetTargetCompoundRows() {
                if ((this.Table.ChildRelations["TargetCompound_ISTDCompoundID"] == null)) {
                    return new TargetCompoundRow[0];
                }
                else {
                    return ((TargetCompoundRow[])(base.GetChildRows(this.Table.ChildRelations["TargetCompound_ISTDCompoundID"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void TargetCompoundRowChangeEventHandler(object sender, TargetCompoundRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class TargetCompoundRowChangeEvent : global::System.EventArgs {

            private TargetCompoundRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRowChangeEvent(TargetCompoundRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow Row {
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
