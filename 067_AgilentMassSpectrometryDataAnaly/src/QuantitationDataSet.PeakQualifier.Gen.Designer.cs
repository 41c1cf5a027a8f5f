#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {

        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PeakQualifierDataTable : global::System.Data.TypedTableBase<PeakQualifierRow> {

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SaturationRecoveryRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _SaturationRecoveryRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanging;

            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;

            private global::System.Data.DataColumnChangeEventHandler _AreaChanging;

            private global::System.Data.DataColumnChangeEventHandler _AreaChanged;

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

            private global::System.Data.DataColumnChangeEventHandler _CoelutionScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _CoelutionScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanged;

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

            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanging;

            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanged;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyChanging;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZChanged;

            private global::System.Data.DataColumnChangeEventHandler _NoiseChanging;

            private global::System.Data.DataColumnChangeEventHandler _NoiseChanged;

            private global::System.Data.DataColumnChangeEventHandler _NoiseRegionsChanging;

            private global::System.Data.DataColumnChangeEventHandler _NoiseRegionsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierCoelutionScoreChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierCoelutionScoreChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierFullWidthHalfMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierFullWidthHalfMaximumChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierIntegrationQualityMetricChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierIntegrationQualityMetricChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierMassAccuracyChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierMassAccuracyChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierOutOfLimitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierOutOfLimitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierResolutionFrontChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierResolutionFrontChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierResolutionRearChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierResolutionRearChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierSignalToNoiseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierSignalToNoiseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierSymmetryChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierSymmetryChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSaturationRecoveryChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierSaturationRecoveryChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierResponseRatioChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierResponseRatioChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierResponseRatioOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierResponseRatioOriginalChanged;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionFrontChanging;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionFrontChanged;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionRearChanging;

            private global::System.Data.DataColumnChangeEventHandler _ResolutionRearChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeOriginalChanging;

            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeOriginalChanged;

            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnCompoundID;

            private global::System.Data.DataColumn columnQualifierID;

            private global::System.Data.DataColumn columnPeakID;

            private global::System.Data.DataColumn columnSaturationRecoveryRatio;

            private global::System.Data.DataColumn columnSignalToNoiseRatio;

            private global::System.Data.DataColumn columnSymmetry;

            private global::System.Data.DataColumn columnUserCustomCalculation;

            private global::System.Data.DataColumn columnArea;

            private global::System.Data.DataColumn columnBaselineEnd;

            private global::System.Data.DataColumn columnBaselineEndOriginal;

            private global::System.Data.DataColumn columnBaselineStandardDeviation;

            private global::System.Data.DataColumn columnBaselineStart;

            private global::System.Data.DataColumn columnBaselineStartOriginal;

            private global::System.Data.DataColumn columnCoelutionScore;

            private global::System.Data.DataColumn columnFullWidthHalfMaximum;

            private global::System.Data.DataColumn columnHeight;

            private global::System.Data.DataColumn columnIntegrationEndTime;

            private global::System.Data.DataColumn columnIntegrationEndTimeOriginal;

            private global::System.Data.DataColumn columnIntegrationMetricQualityFlags;

            private global::System.Data.DataColumn columnIntegrationQualityMetric;

            private global::System.Data.DataColumn columnIntegrationStartTime;

            private global::System.Data.DataColumn columnIntegrationStartTimeOriginal;

            private global::System.Data.DataColumn columnManuallyIntegrated;

            private global::System.Data.DataColumn columnMassAccuracy;

            private global::System.Data.DataColumn columnMZ;

            private global::System.Data.DataColumn columnNoise;

            private global::System.Data.DataColumn columnNoiseRegions;

            private global::System.Data.DataColumn columnOutlierQualifierCoelutionScore;

            private global::System.Data.DataColumn columnOutlierQualifierFullWidthHalfMaximum;

            private global::System.Data.DataColumn columnOutlierQualifierIntegrationQualityMetric;

            private global::System.Data.DataColumn columnOutlierQualifierMassAccuracy;

            private global::System.Data.DataColumn columnOutlierQualifierOutOfLimits;

            private global::System.Data.DataColumn columnOutlierQualifierResolutionFront;

            private global::System.Data.DataColumn columnOutlierQualifierResolutionRear;

            private global::System.Data.DataColumn columnOutlierQualifierSignalToNoiseRatio;

            private global::System.Data.DataColumn columnOutlierQualifierSymmetry;

            private global::System.Data.DataColumn columnOutlierSaturationRecovery;

            private global::System.Data.DataColumn columnQualifierResponseRatio;

            private global::System.Data.DataColumn columnQualifierResponseRatioOriginal;

            private global::System.Data.DataColumn columnResolutionFront;

            private global::System.Data.DataColumn columnResolutionRear;

            private global::System.Data.DataColumn columnRetentionTime;

            private global::System.Data.DataColumn columnRetentionTimeOriginal;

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

            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanging {
                add {
                    this._QualifierIDChanging += value;
                    this._changingDelegateTable["QualifierID"] = this._QualifierIDChanging;
                }
                remove {
                    this._QualifierIDChanging -= value;
                    this._changingDelegateTable["QualifierID"] = this._QualifierIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanged {
                add {
                    this._QualifierIDChanged += value;
                    this._changedDelegateTable["QualifierID"] = this._QualifierIDChanged;
                }
                remove {
                    this._QualifierIDChanged -= value;
                    this._changedDelegateTable["QualifierID"] = this._QualifierIDChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler SaturationRecoveryRatioChanging {
                add {
                    this._SaturationRecoveryRatioChanging += value;
                    this._changingDelegateTable["SaturationRecoveryRatio"] = this._SaturationRecoveryRatioChanging;
                }
                remove {
                    this._SaturationRecoveryRatioChanging -= value;
                    this._changingDelegateTable["SaturationRecoveryRatio"] = this._SaturationRecoveryRatioChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SaturationRecoveryRatioChanged {
                add {
                    this._SaturationRecoveryRatioChanged += value;
                    this._changedDelegateTable["SaturationRecoveryRatio"] = this._SaturationRecoveryRatioChanged;
                }
                remove {
                    this._SaturationRecoveryRatioChanged -= value;
                    this._changedDelegateTable["SaturationRecoveryRatio"] = this._SaturationRecoveryRatioChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanging {
                add {
                    this._SignalToNoiseRatioChanging += value;
                    this._changingDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanging;
                }
                remove {
                    this._SignalToNoiseRatioChanging -= value;
                    this._changingDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanged {
                add {
                    this._SignalToNoiseRatioChanged += value;
                    this._changedDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanged;
                }
                remove {
                    this._SignalToNoiseRatioChanged -= value;
                    this._changedDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanging {
                add {
                    this._SymmetryChanging += value;
                    this._changingDelegateTable["Symmetry"] = this._SymmetryChanging;
                }
                remove {
                    this._SymmetryChanging -= value;
                    this._changingDelegateTable["Symmetry"] = this._SymmetryChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanged {
                add {
                    this._SymmetryChanged += value;
                    this._changedDelegateTable["Symmetry"] = this._SymmetryChanged;
                }
                remove {
                    this._SymmetryChanged -= value;
                    this._changedDelegateTable["Symmetry"] = this._SymmetryChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanging {
                add {
                    this._UserCustomCalculationChanging += value;
                    this._changingDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanging;
                }
                remove {
                    this._UserCustomCalculationChanging -= value;
                    this._changingDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanged {
                add {
                    this._UserCustomCalculationChanged += value;
                    this._changedDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanged;
                }
                remove {
                    this._UserCustomCalculationChanged -= value;
                    this._changedDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaChanging {
                add {
                    this._AreaChanging += value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
                remove {
                    this._AreaChanging -= value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaChanged {
                add {
                    this._AreaChanged += value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
                remove {
                    this._AreaChanged -= value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanging {
                add {
                    this._BaselineEndChanging += value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
                remove {
                    this._BaselineEndChanging -= value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanged {
                add {
                    this._BaselineEndChanged += value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
                remove {
                    this._BaselineEndChanged -= value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineEndOriginalChanging {
                add {
                    this._BaselineEndOriginalChanging += value;
                    this._changingDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanging;
                }
                remove {
                    this._BaselineEndOriginalChanging -= value;
                    this._changingDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineEndOriginalChanged {
                add {
                    this._BaselineEndOriginalChanged += value;
                    this._changedDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanged;
                }
                remove {
                    this._BaselineEndOriginalChanged -= value;
                    this._changedDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanging {
                add {
                    this._BaselineStandardDeviationChanging += value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
                remove {
                    this._BaselineStandardDeviationChanging -= value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanged {
                add {
                    this._BaselineStandardDeviationChanged += value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
                remove {
                    this._BaselineStandardDeviationChanged -= value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanging {
                add {
                    this._BaselineStartChanging += value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
                remove {
                    this._BaselineStartChanging -= value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanged {
                add {
                    this._BaselineStartChanged += value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
                remove {
                    this._BaselineStartChanged -= value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineStartOriginalChanging {
                add {
                    this._BaselineStartOriginalChanging += value;
                    this._changingDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanging;
                }
                remove {
                    this._BaselineStartOriginalChanging -= value;
                    this._changingDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BaselineStartOriginalChanged {
                add {
                    this._BaselineStartOriginalChanged += value;
                    this._changedDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanged;
                }
                remove {
                    this._BaselineStartOriginalChanged -= value;
                    this._changedDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CoelutionScoreChanging {
                add {
                    this._CoelutionScoreChanging += value;
                    this._changingDelegateTable["CoelutionScore"] = this._CoelutionScoreChanging;
                }
                remove {
                    this._CoelutionScoreChanging -= value;
                    this._changingDelegateTable["CoelutionScore"] = this._CoelutionScoreChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CoelutionScoreChanged {
                add {
                    this._CoelutionScoreChanged += value;
                    this._changedDelegateTable["CoelutionScore"] = this._CoelutionScoreChanged;
                }
                remove {
                    this._CoelutionScoreChanged -= value;
                    this._changedDelegateTable["CoelutionScore"] = this._CoelutionScoreChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanging {
                add {
                    this._FullWidthHalfMaximumChanging += value;
                    this._changingDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanging;
                }
                remove {
                    this._FullWidthHalfMaximumChanging -= value;
                    this._changingDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanged {
                add {
                    this._FullWidthHalfMaximumChanged += value;
                    this._changedDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanged;
                }
                remove {
                    this._FullWidthHalfMaximumChanged -= value;
                    this._changedDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler HeightChanging {
                add {
                    this._HeightChanging += value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
                remove {
                    this._HeightChanging -= value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler HeightChanged {
                add {
                    this._HeightChanged += value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
                remove {
                    this._HeightChanged -= value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanging {
                add {
                    this._IntegrationEndTimeChanging += value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
                remove {
                    this._IntegrationEndTimeChanging -= value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanged {
                add {
                    this._IntegrationEndTimeChanged += value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
                remove {
                    this._IntegrationEndTimeChanged -= value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeOriginalChanging {
                add {
                    this._IntegrationEndTimeOriginalChanging += value;
                    this._changingDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanging;
                }
                remove {
                    this._IntegrationEndTimeOriginalChanging -= value;
                    this._changingDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeOriginalChanged {
                add {
                    this._IntegrationEndTimeOriginalChanged += value;
                    this._changedDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanged;
                }
                remove {
                    this._IntegrationEndTimeOriginalChanged -= value;
                    this._changedDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanging {
                add {
                    this._IntegrationMetricQualityFlagsChanging += value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
                remove {
                    this._IntegrationMetricQualityFlagsChanging -= value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanged {
                add {
                    this._IntegrationMetricQualityFlagsChanged += value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
                remove {
                    this._IntegrationMetricQualityFlagsChanged -= value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanging {
                add {
                    this._IntegrationQualityMetricChanging += value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
                remove {
                    this._IntegrationQualityMetricChanging -= value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanged {
                add {
                    this._IntegrationQualityMetricChanged += value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
                remove {
                    this._IntegrationQualityMetricChanged -= value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanging {
                add {
                    this._IntegrationStartTimeChanging += value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
                remove {
                    this._IntegrationStartTimeChanging -= value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanged {
                add {
                    this._IntegrationStartTimeChanged += value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
                remove {
                    this._IntegrationStartTimeChanged -= value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeOriginalChanging {
                add {
                    this._IntegrationStartTimeOriginalChanging += value;
                    this._changingDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanging;
                }
                remove {
                    this._IntegrationStartTimeOriginalChanging -= value;
                    this._changingDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeOriginalChanged {
                add {
                    this._IntegrationStartTimeOriginalChanged += value;
                    this._changedDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanged;
                }
                remove {
                    this._IntegrationStartTimeOriginalChanged -= value;
                    this._changedDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanging {
                add {
                    this._ManuallyIntegratedChanging += value;
                    this._changingDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanging;
                }
                remove {
                    this._ManuallyIntegratedChanging -= value;
                    this._changingDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanged {
                add {
                    this._ManuallyIntegratedChanged += value;
                    this._changedDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanged;
                }
                remove {
                    this._ManuallyIntegratedChanged -= value;
                    this._changedDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyChanging {
                add {
                    this._MassAccuracyChanging += value;
                    this._changingDelegateTable["MassAccuracy"] = this._MassAccuracyChanging;
                }
                remove {
                    this._MassAccuracyChanging -= value;
                    this._changingDelegateTable["MassAccuracy"] = this._MassAccuracyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyChanged {
                add {
                    this._MassAccuracyChanged += value;
                    this._changedDelegateTable["MassAccuracy"] = this._MassAccuracyChanged;
                }
                remove {
                    this._MassAccuracyChanged -= value;
                    this._changedDelegateTable["MassAccuracy"] = this._MassAccuracyChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZChanging {
                add {
                    this._MZChanging += value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
                remove {
                    this._MZChanging -= value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    this._MZChanged += value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
                remove {
                    this._MZChanged -= value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseChanging {
                add {
                    this._NoiseChanging += value;
                    this._changingDelegateTable["Noise"] = this._NoiseChanging;
                }
                remove {
                    this._NoiseChanging -= value;
                    this._changingDelegateTable["Noise"] = this._NoiseChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseChanged {
                add {
                    this._NoiseChanged += value;
                    this._changedDelegateTable["Noise"] = this._NoiseChanged;
                }
                remove {
                    this._NoiseChanged -= value;
                    this._changedDelegateTable["Noise"] = this._NoiseChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseRegionsChanging {
                add {
                    this._NoiseRegionsChanging += value;
                    this._changingDelegateTable["NoiseRegions"] = this._NoiseRegionsChanging;
                }
                remove {
                    this._NoiseRegionsChanging -= value;
                    this._changingDelegateTable["NoiseRegions"] = this._NoiseRegionsChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseRegionsChanged {
                add {
                    this._NoiseRegionsChanged += value;
                    this._changedDelegateTable["NoiseRegions"] = this._NoiseRegionsChanged;
                }
                remove {
                    this._NoiseRegionsChanged -= value;
                    this._changedDelegateTable["NoiseRegions"] = this._NoiseRegionsChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierCoelutionScoreChanging {
                add {
                    this._OutlierQualifierCoelutionScoreChanging += value;
                    this._changingDelegateTable["OutlierQualifierCoelutionScore"] = this._OutlierQualifierCoelutionScoreChanging;
                }
                remove {
                    this._OutlierQualifierCoelutionScoreChanging -= value;
                    this._changingDelegateTable["OutlierQualifierCoelutionScore"] = this._OutlierQualifierCoelutionScoreChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierCoelutionScoreChanged {
                add {
                    this._OutlierQualifierCoelutionScoreChanged += value;
                    this._changedDelegateTable["OutlierQualifierCoelutionScore"] = this._OutlierQualifierCoelutionScoreChanged;
                }
                remove {
                    this._OutlierQualifierCoelutionScoreChanged -= value;
                    this._changedDelegateTable["OutlierQualifierCoelutionScore"] = this._OutlierQualifierCoelutionScoreChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierFullWidthHalfMaximumChanging {
                add {
                    this._OutlierQualifierFullWidthHalfMaximumChanging += value;
                    this._changingDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanging;
                }
                remove {
                    this._OutlierQualifierFullWidthHalfMaximumChanging -= value;
                    this._changingDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierFullWidthHalfMaximumChanged {
                add {
                    this._OutlierQualifierFullWidthHalfMaximumChanged += value;
                    this._changedDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanged;
                }
                remove {
                    this._OutlierQualifierFullWidthHalfMaximumChanged -= value;
                    this._changedDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierIntegrationQualityMetricChanging {
                add {
                    this._OutlierQualifierIntegrationQualityMetricChanging += value;
                    this._changingDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanging;
                }
                remove {
                    this._OutlierQualifierIntegrationQualityMetricChanging -= value;
                    this._changingDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierIntegrationQualityMetricChanged {
                add {
                    this._OutlierQualifierIntegrationQualityMetricChanged += value;
                    this._changedDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanged;
                }
                remove {
                    this._OutlierQualifierIntegrationQualityMetricChanged -= value;
                    this._changedDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierMassAccuracyChanging {
                add {
                    this._OutlierQualifierMassAccuracyChanging += value;
                    this._changingDelegateTable["OutlierQualifierMassAccuracy"] = this._OutlierQualifierMassAccuracyChanging;
                }
                remove {
                    this._OutlierQualifierMassAccuracyChanging -= value;
                    this._changingDelegateTable["OutlierQualifierMassAccuracy"] = this._OutlierQualifierMassAccuracyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierMassAccuracyChanged {
                add {
                    this._OutlierQualifierMassAccuracyChanged += value;
                    this._changedDelegateTable["OutlierQualifierMassAccuracy"] = this._OutlierQualifierMassAccuracyChanged;
                }
                remove {
                    this._OutlierQualifierMassAccuracyChanged -= value;
                    this._changedDelegateTable["OutlierQualifierMassAccuracy"] = this._OutlierQualifierMassAccuracyChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierOutOfLimitsChanging {
                add {
                    this._OutlierQualifierOutOfLimitsChanging += value;
                    this._changingDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanging;
                }
                remove {
                    this._OutlierQualifierOutOfLimitsChanging -= value;
                    this._changingDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierOutOfLimitsChanged {
                add {
                    this._OutlierQualifierOutOfLimitsChanged += value;
                    this._changedDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanged;
                }
                remove {
                    this._OutlierQualifierOutOfLimitsChanged -= value;
                    this._changedDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierResolutionFrontChanging {
                add {
                    this._OutlierQualifierResolutionFrontChanging += value;
                    this._changingDelegateTable["OutlierQualifierResolutionFront"] = this._OutlierQualifierResolutionFrontChanging;
                }
                remove {
                    this._OutlierQualifierResolutionFrontChanging -= value;
                    this._changingDelegateTable["OutlierQualifierResolutionFront"] = this._OutlierQualifierResolutionFrontChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierResolutionFrontChanged {
                add {
                    this._OutlierQualifierResolutionFrontChanged += value;
                    this._changedDelegateTable["OutlierQualifierResolutionFront"] = this._OutlierQualifierResolutionFrontChanged;
                }
                remove {
                    this._OutlierQualifierResolutionFrontChanged -= value;
                    this._changedDelegateTable["OutlierQualifierResolutionFront"] = this._OutlierQualifierResolutionFrontChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierResolutionRearChanging {
                add {
                    this._OutlierQualifierResolutionRearChanging += value;
                    this._changingDelegateTable["OutlierQualifierResolutionRear"] = this._OutlierQualifierResolutionRearChanging;
                }
                remove {
                    this._OutlierQualifierResolutionRearChanging -= value;
                    this._changingDelegateTable["OutlierQualifierResolutionRear"] = this._OutlierQualifierResolutionRearChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierResolutionRearChanged {
                add {
                    this._OutlierQualifierResolutionRearChanged += value;
                    this._changedDelegateTable["OutlierQualifierResolutionRear"] = this._OutlierQualifierResolutionRearChanged;
                }
                remove {
                    this._OutlierQualifierResolutionRearChanged -= value;
                    this._changedDelegateTable["OutlierQualifierResolutionRear"] = this._OutlierQualifierResolutionRearChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierSignalToNoiseRatioChanging {
                add {
                    this._OutlierQualifierSignalToNoiseRatioChanging += value;
                    this._changingDelegateTable["OutlierQualifierSignalToNoiseRatio"] = this._OutlierQualifierSignalToNoiseRatioChanging;
                }
                remove {
                    this._OutlierQualifierSignalToNoiseRatioChanging -= value;
                    this._changingDelegateTable["OutlierQualifierSignalToNoiseRatio"] = this._OutlierQualifierSignalToNoiseRatioChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierSignalToNoiseRatioChanged {
                add {
                    this._OutlierQualifierSignalToNoiseRatioChanged += value;
                    this._changedDelegateTable["OutlierQualifierSignalToNoiseRatio"] = this._OutlierQualifierSignalToNoiseRatioChanged;
                }
                remove {
                    this._OutlierQualifierSignalToNoiseRatioChanged -= value;
                    this._changedDelegateTable["OutlierQualifierSignalToNoiseRatio"] = this._OutlierQualifierSignalToNoiseRatioChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierSymmetryChanging {
                add {
                    this._OutlierQualifierSymmetryChanging += value;
                    this._changingDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanging;
                }
                remove {
                    this._OutlierQualifierSymmetryChanging -= value;
                    this._changingDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierSymmetryChanged {
                add {
                    this._OutlierQualifierSymmetryChanged += value;
                    this._changedDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanged;
                }
                remove {
                    this._OutlierQualifierSymmetryChanged -= value;
                    this._changedDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierSaturationRecoveryChanging {
                add {
                    this._OutlierSaturationRecoveryChanging += value;
                    this._changingDelegateTable["OutlierSaturationRecovery"] = this._OutlierSaturationRecoveryChanging;
                }
                remove {
                    this._OutlierSaturationRecoveryChanging -= value;
                    this._changingDelegateTable["OutlierSaturationRecovery"] = this._OutlierSaturationRecoveryChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierSaturationRecoveryChanged {
                add {
                    this._OutlierSaturationRecoveryChanged += value;
                    this._changedDelegateTable["OutlierSaturationRecovery"] = this._OutlierSaturationRecoveryChanged;
                }
                remove {
                    this._OutlierSaturationRecoveryChanged -= value;
                    this._changedDelegateTable["OutlierSaturationRecovery"] = this._OutlierSaturationRecoveryChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierResponseRatioChanging {
                add {
                    this._QualifierResponseRatioChanging += value;
                    this._changingDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanging;
                }
                remove {
                    this._QualifierResponseRatioChanging -= value;
                    this._changingDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierResponseRatioChanged {
                add {
                    this._QualifierResponseRatioChanged += value;
                    this._changedDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanged;
                }
                remove {
                    this._QualifierResponseRatioChanged -= value;
                    this._changedDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierResponseRatioOriginalChanging {
                add {
                    this._QualifierResponseRatioOriginalChanging += value;
                    this._changingDelegateTable["QualifierResponseRatioOriginal"] = this._QualifierResponseRatioOriginalChanging;
                }
                remove {
                    this._QualifierResponseRatioOriginalChanging -= value;
                    this._changingDelegateTable["QualifierResponseRatioOriginal"] = this._QualifierResponseRatioOriginalChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierResponseRatioOriginalChanged {
                add {
                    this._QualifierResponseRatioOriginalChanged += value;
                    this._changedDelegateTable["QualifierResponseRatioOriginal"] = this._QualifierResponseRatioOriginalChanged;
                }
                remove {
                    this._QualifierResponseRatioOriginalChanged -= value;
                    this._changedDelegateTable["QualifierResponseRatioOriginal"] = this._QualifierResponseRatioOriginalChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ResolutionFrontChanging {
                add {
                    this._ResolutionFrontChanging += value;
                    this._changingDelegateTable["ResolutionFront"] = this._ResolutionFrontChanging;
                }
                remove {
                    this._ResolutionFrontChanging -= value;
                    this._changingDelegateTable["ResolutionFront"] = this._ResolutionFrontChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ResolutionFrontChanged {
                add {
                    this._ResolutionFrontChanged += value;
                    this._changedDelegateTable["ResolutionFront"] = this._ResolutionFrontChanged;
                }
                remove {
                    this._ResolutionFrontChanged -= value;
                    this._changedDelegateTable["ResolutionFront"] = this._ResolutionFrontChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ResolutionRearChanging {
                add {
                    this._ResolutionRearChanging += value;
                    this._changingDelegateTable["ResolutionRear"] = this._ResolutionRearChanging;
                }
                remove {
                    this._ResolutionRearChanging -= value;
                    this._changingDelegateTable["ResolutionRear"] = this._ResolutionRearChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ResolutionRearChanged {
                add {
                    this._ResolutionRearChanged += value;
                    this._changedDelegateTable["ResolutionRear"] = this._ResolutionRearChanged;
                }
                remove {
                    this._ResolutionRearChanged -= value;
                    this._changedDelegateTable["ResolutionRear"] = this._ResolutionRearChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeOriginalChanging {
                add {
                    this._RetentionTimeOriginalChanging += value;
                    this._changingDelegateTable["RetentionTimeOriginal"] = this._RetentionTimeOriginalChanging;
                }
                remove {
                    this._RetentionTimeOriginalChanging -= value;
                    this._changingDelegateTable["RetentionTimeOriginal"] = this._RetentionTimeOriginalChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeOriginalChanged {
                add {
                    this._RetentionTimeOriginalChanged += value;
                    this._changedDelegateTable["RetentionTimeOriginal"] = this._RetentionTimeOriginalChanged;
                }
                remove {
                    this._RetentionTimeOriginalChanged -= value;
                    this._changedDelegateTable["RetentionTimeOriginal"] = this._RetentionTimeOriginalChanged;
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
            public PeakQualifierDataTable() {
                this.TableName = "PeakQualifier";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PeakQualifierDataTable(global::System.Data.DataTable table) {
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
            protected PeakQualifierDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn QualifierIDColumn {
                get {
                    return this.columnQualifierID;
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
            public global::System.Data.DataColumn SaturationRecoveryRatioColumn {
                get {
                    return this.columnSaturationRecoveryRatio;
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
            public global::System.Data.DataColumn SymmetryColumn {
                get {
                    return this.columnSymmetry;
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
            public global::System.Data.DataColumn AreaColumn {
                get {
                    return this.columnArea;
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
            public global::System.Data.DataColumn CoelutionScoreColumn {
                get {
                    return this.columnCoelutionScore;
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
            public global::System.Data.DataColumn ManuallyIntegratedColumn {
                get {
                    return this.columnManuallyIntegrated;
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
            public global::System.Data.DataColumn OutlierQualifierCoelutionScoreColumn {
                get {
                    return this.columnOutlierQualifierCoelutionScore;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierFullWidthHalfMaximumColumn {
                get {
                    return this.columnOutlierQualifierFullWidthHalfMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierIntegrationQualityMetricColumn {
                get {
                    return this.columnOutlierQualifierIntegrationQualityMetric;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierMassAccuracyColumn {
                get {
                    return this.columnOutlierQualifierMassAccuracy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierOutOfLimitsColumn {
                get {
                    return this.columnOutlierQualifierOutOfLimits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierResolutionFrontColumn {
                get {
                    return this.columnOutlierQualifierResolutionFront;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierResolutionRearColumn {
                get {
                    return this.columnOutlierQualifierResolutionRear;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierSignalToNoiseRatioColumn {
                get {
                    return this.columnOutlierQualifierSignalToNoiseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierSymmetryColumn {
                get {
                    return this.columnOutlierQualifierSymmetry;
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
            public global::System.Data.DataColumn QualifierResponseRatioColumn {
                get {
                    return this.columnQualifierResponseRatio;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QualifierResponseRatioOriginalColumn {
                get {
                    return this.columnQualifierResponseRatioOriginal;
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
            public global::System.Data.DataColumn RetentionTimeColumn {
                get {
                    return this.columnRetentionTime;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakQualifierRow this[int index] {
                get {
                    return ((PeakQualifierRow)(this.Rows[index]));
                }
            }

            public event PeakQualifierRowChangeEventHandler PeakQualifierRowChanging;

            public event PeakQualifierRowChangeEventHandler PeakQualifierRowChanged;

            public event PeakQualifierRowChangeEventHandler PeakQualifierRowDeleting;

            public event PeakQualifierRowChangeEventHandler PeakQualifierRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddPeakQualifierRow(PeakQualifierRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakQualifierRow FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(short batchID, short sampleID, short compoundID, short qualifierID, short peakID) {
                return ((PeakQualifierRow)(this.Rows.Find(new object[] {
                            batchID,
                            sampleID,
                            compoundID,
                            qualifierID,
                            peakID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PeakQualifierDataTable cln = ((PeakQualifierDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PeakQualifierDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnSaturationRecoveryRatio = base.Columns["SaturationRecoveryRatio"];
                this.columnSignalToNoiseRatio = base.Columns["SignalToNoiseRatio"];
                this.columnSymmetry = base.Columns["Symmetry"];
                this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
                this.columnArea = base.Columns["Area"];
                this.columnBaselineEnd = base.Columns["BaselineEnd"];
                this.columnBaselineEndOriginal = base.Columns["BaselineEndOriginal"];
                this.columnBaselineStandardDeviation = base.Columns["BaselineStandardDeviation"];
                this.columnBaselineStart = base.Columns["BaselineStart"];
                this.columnBaselineStartOriginal = base.Columns["BaselineStartOriginal"];
                this.columnCoelutionScore = base.Columns["CoelutionScore"];
                this.columnFullWidthHalfMaximum = base.Columns["FullWidthHalfMaximum"];
                this.columnHeight = base.Columns["Height"];
                this.columnIntegrationEndTime = base.Columns["IntegrationEndTime"];
                this.columnIntegrationEndTimeOriginal = base.Columns["IntegrationEndTimeOriginal"];
                this.columnIntegrationMetricQualityFlags = base.Columns["IntegrationMetricQualityFlags"];
                this.columnIntegrationQualityMetric = base.Columns["IntegrationQualityMetric"];
                this.columnIntegrationStartTime = base.Columns["IntegrationStartTime"];
                this.columnIntegrationStartTimeOriginal = base.Columns["IntegrationStartTimeOriginal"];
                this.columnManuallyIntegrated = base.Columns["ManuallyIntegrated"];
                this.columnMassAccuracy = base.Columns["MassAccuracy"];
                this.columnMZ = base.Columns["MZ"];
                this.columnNoise = base.Columns["Noise"];
                this.columnNoiseRegions = base.Columns["NoiseRegions"];
                this.columnOutlierQualifierCoelutionScore = base.Columns["OutlierQualifierCoelutionScore"];
                this.columnOutlierQualifierFullWidthHalfMaximum = base.Columns["OutlierQualifierFullWidthHalfMaximum"];
                this.columnOutlierQualifierIntegrationQualityMetric = base.Columns["OutlierQualifierIntegrationQualityMetric"];
                this.columnOutlierQualifierMassAccuracy = base.Columns["OutlierQualifierMassAccuracy"];
                this.columnOutlierQualifierOutOfLimits = base.Columns["OutlierQualifierOutOfLimits"];
                this.columnOutlierQualifierResolutionFront = base.Columns["OutlierQualifierResolutionFront"];
                this.columnOutlierQualifierResolutionRear = base.Columns["OutlierQualifierResolutionRear"];
                this.columnOutlierQualifierSignalToNoiseRatio = base.Columns["OutlierQualifierSignalToNoiseRatio"];
                this.columnOutlierQualifierSymmetry = base.Columns["OutlierQualifierSymmetry"];
                this.columnOutlierSaturationRecovery = base.Columns["OutlierSaturationRecovery"];
                this.columnQualifierResponseRatio = base.Columns["QualifierResponseRatio"];
                this.columnQualifierResponseRatioOriginal = base.Columns["QualifierResponseRatioOriginal"];
                this.columnResolutionFront = base.Columns["ResolutionFront"];
                this.columnResolutionRear = base.Columns["ResolutionRear"];
                this.columnRetentionTime = base.Columns["RetentionTime"];
                this.columnRetentionTimeOriginal = base.Columns["RetentionTimeOriginal"];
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
                this.columnQualifierID = new global::System.Data.DataColumn("QualifierID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnSaturationRecoveryRatio = new global::System.Data.DataColumn("SaturationRecoveryRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaturationRecoveryRatio);
                this.columnSignalToNoiseRatio = new global::System.Data.DataColumn("SignalToNoiseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalToNoiseRatio);
                this.columnSymmetry = new global::System.Data.DataColumn("Symmetry", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymmetry);
                this.columnUserCustomCalculation = new global::System.Data.DataColumn("UserCustomCalculation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation);
                this.columnArea = new global::System.Data.DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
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
                this.columnCoelutionScore = new global::System.Data.DataColumn("CoelutionScore", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCoelutionScore);
                this.columnFullWidthHalfMaximum = new global::System.Data.DataColumn("FullWidthHalfMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullWidthHalfMaximum);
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
                this.columnManuallyIntegrated = new global::System.Data.DataColumn("ManuallyIntegrated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated);
                this.columnMassAccuracy = new global::System.Data.DataColumn("MassAccuracy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassAccuracy);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnNoise = new global::System.Data.DataColumn("Noise", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoise);
                this.columnNoiseRegions = new global::System.Data.DataColumn("NoiseRegions", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseRegions);
                this.columnOutlierQualifierCoelutionScore = new global::System.Data.DataColumn("OutlierQualifierCoelutionScore", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierCoelutionScore);
                this.columnOutlierQualifierFullWidthHalfMaximum = new global::System.Data.DataColumn("OutlierQualifierFullWidthHalfMaximum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierFullWidthHalfMaximum);
                this.columnOutlierQualifierIntegrationQualityMetric = new global::System.Data.DataColumn("OutlierQualifierIntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierIntegrationQualityMetric);
                this.columnOutlierQualifierMassAccuracy = new global::System.Data.DataColumn("OutlierQualifierMassAccuracy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierMassAccuracy);
                this.columnOutlierQualifierOutOfLimits = new global::System.Data.DataColumn("OutlierQualifierOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierOutOfLimits);
                this.columnOutlierQualifierResolutionFront = new global::System.Data.DataColumn("OutlierQualifierResolutionFront", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierResolutionFront);
                this.columnOutlierQualifierResolutionRear = new global::System.Data.DataColumn("OutlierQualifierResolutionRear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierResolutionRear);
                this.columnOutlierQualifierSignalToNoiseRatio = new global::System.Data.DataColumn("OutlierQualifierSignalToNoiseRatio", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierSignalToNoiseRatio);
                this.columnOutlierQualifierSymmetry = new global::System.Data.DataColumn("OutlierQualifierSymmetry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierSymmetry);
                this.columnOutlierSaturationRecovery = new global::System.Data.DataColumn("OutlierSaturationRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSaturationRecovery);
                this.columnQualifierResponseRatio = new global::System.Data.DataColumn("QualifierResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierResponseRatio);
                this.columnQualifierResponseRatioOriginal = new global::System.Data.DataColumn("QualifierResponseRatioOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierResponseRatioOriginal);
                this.columnResolutionFront = new global::System.Data.DataColumn("ResolutionFront", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResolutionFront);
                this.columnResolutionRear = new global::System.Data.DataColumn("ResolutionRear", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResolutionRear);
                this.columnRetentionTime = new global::System.Data.DataColumn("RetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime);
                this.columnRetentionTimeOriginal = new global::System.Data.DataColumn("RetentionTimeOriginal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeOriginal);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnQualifierID,
                                this.columnPeakID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakQualifierRow NewPeakQualifierRow() {
                return ((PeakQualifierRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PeakQualifierRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PeakQualifierRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PeakQualifierRowChanged != null)) {
                    this.PeakQualifierRowChanged(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PeakQualifierRowChanging != null)) {
                    this.PeakQualifierRowChanging(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PeakQualifierRowDeleted != null)) {
                    this.PeakQualifierRowDeleted(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PeakQualifierRowDeleting != null)) {
                    this.PeakQualifierRowDeleting(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemovePeakQualifierRow(PeakQualifierRow row) {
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
                attribute2.FixedValue = "PeakQualifierDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                xs.Add(ds.GetSchemaSerializable());
                return type;
            }
        }

        public partial class PeakQualifierRow : global::System.Data.DataRow, IPeakQualifierRow {

            private PeakQualifierDataTable tablePeakQualifier;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PeakQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePeakQualifier = ((PeakQualifierDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short BatchID {
                get {
                    return ((short)(this[this.tablePeakQualifier.BatchIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short SampleID {
                get {
                    return ((short)(this[this.tablePeakQualifier.SampleIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short CompoundID {
                get {
                    return ((short)(this[this.tablePeakQualifier.CompoundIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.CompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short QualifierID {
                get {
                    return ((short)(this[this.tablePeakQualifier.QualifierIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.QualifierIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short PeakID {
                get {
                    return ((short)(this[this.tablePeakQualifier.PeakIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.PeakIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SaturationRecoveryRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.SaturationRecoveryRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SaturationRecoveryRatio\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.SaturationRecoveryRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SignalToNoiseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.SignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalToNoiseRatio\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.SignalToNoiseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Symmetry {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.SymmetryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Symmetry\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.SymmetryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculation {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.UserCustomCalculationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Area {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.AreaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineEnd {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEnd\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineEndColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineEndOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineEndOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEndOriginal\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineEndOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineStandardDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineStandardDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStandardDeviation\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineStandardDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineStart {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStart\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineStartColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double BaselineStartOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineStartOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStartOriginal\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineStartOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CoelutionScore {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.CoelutionScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CoelutionScore\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.CoelutionScoreColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FullWidthHalfMaximum {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.FullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximum\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.FullWidthHalfMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.HeightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationEndTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationEndTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationEndTimeOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationEndTimeOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTimeOriginal\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationEndTimeOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IntegrationMetricQualityFlags {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationMetricQualityFlags\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.IntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationQualityMetric\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationQualityMetricColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationStartTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationStartTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double IntegrationStartTimeOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationStartTimeOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTimeOriginal\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationStartTimeOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool ManuallyIntegrated {
                get {
                    try {
                        return ((bool)(this[this.tablePeakQualifier.ManuallyIntegratedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.ManuallyIntegratedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassAccuracy {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.MassAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracy\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.MassAccuracyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.MZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Noise {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.NoiseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Noise\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.NoiseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoiseRegions {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.NoiseRegionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseRegions\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.NoiseRegionsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierCoelutionScore {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierCoelutionScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierCoelutionScore\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierCoelutionScoreColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierFullWidthHalfMaximum {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierFullWidthHalfMaximum\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierIntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierIntegrationQualityMetric\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierMassAccuracy {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierMassAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierMassAccuracy\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierMassAccuracyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierOutOfLimits\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierResolutionFront {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierResolutionFrontColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierResolutionFront\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierResolutionFrontColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierResolutionRear {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierResolutionRearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierResolutionRear\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierResolutionRearColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierSignalToNoiseRatio {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierSignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierSignalToNoiseRatio\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierSignalToNoiseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierQualifierSymmetry {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierSymmetryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierSymmetry\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierSymmetryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierSaturationRecovery {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierSaturationRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSaturationRecovery\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierSaturationRecoveryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QualifierResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.QualifierResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponseRatio\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.QualifierResponseRatioColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QualifierResponseRatioOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.QualifierResponseRatioOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponseRatioOriginal\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.QualifierResponseRatioOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ResolutionFront {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.ResolutionFrontColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResolutionFront\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.ResolutionFrontColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ResolutionRear {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.ResolutionRearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResolutionRear\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.ResolutionRearColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.RetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RetentionTimeOriginal {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.RetentionTimeOriginalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeOriginal\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.RetentionTimeOriginalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSaturationRecoveryRatioNull() {
                return this.IsNull(this.tablePeakQualifier.SaturationRecoveryRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSaturationRecoveryRatioNull() {
                this[this.tablePeakQualifier.SaturationRecoveryRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSignalToNoiseRatioNull() {
                return this.IsNull(this.tablePeakQualifier.SignalToNoiseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSignalToNoiseRatioNull() {
                this[this.tablePeakQualifier.SignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSymmetryNull() {
                return this.IsNull(this.tablePeakQualifier.SymmetryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSymmetryNull() {
                this[this.tablePeakQualifier.SymmetryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tablePeakQualifier.UserCustomCalculationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserCustomCalculationNull() {
                this[this.tablePeakQualifier.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAreaNull() {
                return this.IsNull(this.tablePeakQualifier.AreaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAreaNull() {
                this[this.tablePeakQualifier.AreaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineEndNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineEndColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineEndNull() {
                this[this.tablePeakQualifier.BaselineEndColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineEndOriginalNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineEndOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineEndOriginalNull() {
                this[this.tablePeakQualifier.BaselineEndOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineStandardDeviationNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineStandardDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineStandardDeviationNull() {
                this[this.tablePeakQualifier.BaselineStandardDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineStartNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineStartColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineStartNull() {
                this[this.tablePeakQualifier.BaselineStartColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBaselineStartOriginalNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineStartOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBaselineStartOriginalNull() {
                this[this.tablePeakQualifier.BaselineStartOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCoelutionScoreNull() {
                return this.IsNull(this.tablePeakQualifier.CoelutionScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCoelutionScoreNull() {
                this[this.tablePeakQualifier.CoelutionScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeakQualifier.FullWidthHalfMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetFullWidthHalfMaximumNull() {
                this[this.tablePeakQualifier.FullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsHeightNull() {
                return this.IsNull(this.tablePeakQualifier.HeightColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetHeightNull() {
                this[this.tablePeakQualifier.HeightColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationEndTimeNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationEndTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationEndTimeNull() {
                this[this.tablePeakQualifier.IntegrationEndTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationEndTimeOriginalNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationEndTimeOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationEndTimeOriginalNull() {
                this[this.tablePeakQualifier.IntegrationEndTimeOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationMetricQualityFlagsNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationMetricQualityFlagsNull() {
                this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationQualityMetricColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationQualityMetricNull() {
                this[this.tablePeakQualifier.IntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationStartTimeNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationStartTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationStartTimeNull() {
                this[this.tablePeakQualifier.IntegrationStartTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationStartTimeOriginalNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationStartTimeOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationStartTimeOriginalNull() {
                this[this.tablePeakQualifier.IntegrationStartTimeOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsManuallyIntegratedNull() {
                return this.IsNull(this.tablePeakQualifier.ManuallyIntegratedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetManuallyIntegratedNull() {
                this[this.tablePeakQualifier.ManuallyIntegratedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassAccuracyNull() {
                return this.IsNull(this.tablePeakQualifier.MassAccuracyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassAccuracyNull() {
                this[this.tablePeakQualifier.MassAccuracyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZNull() {
                return this.IsNull(this.tablePeakQualifier.MZColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZNull() {
                this[this.tablePeakQualifier.MZColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseNull() {
                return this.IsNull(this.tablePeakQualifier.NoiseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseNull() {
                this[this.tablePeakQualifier.NoiseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNoiseRegionsNull() {
                return this.IsNull(this.tablePeakQualifier.NoiseRegionsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNoiseRegionsNull() {
                this[this.tablePeakQualifier.NoiseRegionsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierCoelutionScoreNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierCoelutionScoreColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierCoelutionScoreNull() {
                this[this.tablePeakQualifier.OutlierQualifierCoelutionScoreColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierFullWidthHalfMaximumNull() {
                this[this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierIntegrationQualityMetricNull() {
                this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierMassAccuracyNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierMassAccuracyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierMassAccuracyNull() {
                this[this.tablePeakQualifier.OutlierQualifierMassAccuracyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierOutOfLimitsNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierOutOfLimitsNull() {
                this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierResolutionFrontNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierResolutionFrontColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierResolutionFrontNull() {
                this[this.tablePeakQualifier.OutlierQualifierResolutionFrontColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierResolutionRearNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierResolutionRearColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierResolutionRearNull() {
                this[this.tablePeakQualifier.OutlierQualifierResolutionRearColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierSignalToNoiseRatioNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierSignalToNoiseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierSignalToNoiseRatioNull() {
                this[this.tablePeakQualifier.OutlierQualifierSignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierQualifierSymmetryNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierSymmetryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierQualifierSymmetryNull() {
                this[this.tablePeakQualifier.OutlierQualifierSymmetryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierSaturationRecoveryNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierSaturationRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierSaturationRecoveryNull() {
                this[this.tablePeakQualifier.OutlierSaturationRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQualifierResponseRatioNull() {
                return this.IsNull(this.tablePeakQualifier.QualifierResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQualifierResponseRatioNull() {
                this[this.tablePeakQualifier.QualifierResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQualifierResponseRatioOriginalNull() {
                return this.IsNull(this.tablePeakQualifier.QualifierResponseRatioOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQualifierResponseRatioOriginalNull() {
                this[this.tablePeakQualifier.QualifierResponseRatioOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResolutionFrontNull() {
                return this.IsNull(this.tablePeakQualifier.ResolutionFrontColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResolutionFrontNull() {
                this[this.tablePeakQualifier.ResolutionFrontColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsResolutionRearNull() {
                return this.IsNull(this.tablePeakQualifier.ResolutionRearColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetResolutionRearNull() {
                this[this.tablePeakQualifier.ResolutionRearColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tablePeakQualifier.RetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeNull() {
                this[this.tablePeakQualifier.RetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRetentionTimeOriginalNull() {
                return this.IsNull(this.tablePeakQualifier.RetentionTimeOriginalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRetentionTimeOriginalNull() {
                this[this.tablePeakQualifier.RetentionTimeOriginalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetQualifierRow TargetQualifierRowParent {
                get {
                    return ((TargetQualifierRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakRow PeakRowParent {
                get {
                    return ((PeakRow)(this.GetParentRow(this.Table.ParentRelations["FK_Peak_PeakQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Peak_PeakQualifier"]);
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PeakQualifierRowChangeEventHandler(object sender, PeakQualifierRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class PeakQualifierRowChangeEvent : global::System.EventArgs {

            private PeakQualifierRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakQualifierRowChangeEvent(PeakQualifierRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakQualifierRow Row {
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
