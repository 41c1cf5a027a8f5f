#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {

        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TargetQualifierDataTable : global::System.Data.TypedTableBase<TargetQualifierRow> {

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

            private global::System.Data.DataColumnChangeEventHandler _AreaSumChanging;

            private global::System.Data.DataColumnChangeEventHandler _AreaSumChanged;

            private global::System.Data.DataColumnChangeEventHandler _CellAcceleratorVoltageChanging;

            private global::System.Data.DataColumnChangeEventHandler _CellAcceleratorVoltageChanged;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanging;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanged;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanging;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanged;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanging;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanged;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanging;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifierChromatogramChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifierChromatogramChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersModifiedChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersModifiedChanged;

            private global::System.Data.DataColumnChangeEventHandler _IonPolarityChanging;

            private global::System.Data.DataColumnChangeEventHandler _IonPolarityChanged;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyLimitChanging;

            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyLimitChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierPeakNotFoundChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierPeakNotFoundChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMaximumChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMinimumChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMinimumChanged;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseChanged;

            private global::System.Data.DataColumnChangeEventHandler _ScanTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _ScanTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanging;

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanged;

            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanging;

            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanged;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanging;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanged;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyChanging;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;

            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnCompoundID;

            private global::System.Data.DataColumn columnQualifierID;

            private global::System.Data.DataColumn columnAreaSum;

            private global::System.Data.DataColumn columnCellAcceleratorVoltage;

            private global::System.Data.DataColumn columnCollisionEnergy;

            private global::System.Data.DataColumn columnCollisionEnergyDelta;

            private global::System.Data.DataColumn columnFragmentorVoltage;

            private global::System.Data.DataColumn columnFragmentorVoltageDelta;

            private global::System.Data.DataColumn columnGraphicPeakQualifierChromatogram;

            private global::System.Data.DataColumn columnIntegrationParameters;

            private global::System.Data.DataColumn columnIntegrationParametersModified;

            private global::System.Data.DataColumn columnIonPolarity;

            private global::System.Data.DataColumn columnMassAccuracyLimit;

            private global::System.Data.DataColumn columnMZ;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterLeft;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterRight;

            private global::System.Data.DataColumn columnMZExtractionWindowUnits;

            private global::System.Data.DataColumn columnOutlierPeakNotFound;

            private global::System.Data.DataColumn columnPeakFilterThreshold;

            private global::System.Data.DataColumn columnPeakFilterThresholdValue;

            private global::System.Data.DataColumn columnQualifierName;

            private global::System.Data.DataColumn columnQualifierRangeMaximum;

            private global::System.Data.DataColumn columnQualifierRangeMinimum;

            private global::System.Data.DataColumn columnQuantitationMessage;

            private global::System.Data.DataColumn columnRelativeResponse;

            private global::System.Data.DataColumn columnScanType;

            private global::System.Data.DataColumn columnSelectedMZ;

            private global::System.Data.DataColumn columnThresholdNumberOfPeaks;

            private global::System.Data.DataColumn columnTransition;

            private global::System.Data.DataColumn columnUncertainty;

            private global::System.Data.DataColumn columnUserDefined;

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

            public event global::System.Data.DataColumnChangeEventHandler AreaSumChanging {
                add {
                    this._AreaSumChanging += value;
                    this._changingDelegateTable["AreaSum"] = this._AreaSumChanging;
                }
                remove {
                    this._AreaSumChanging -= value;
                    this._changingDelegateTable["AreaSum"] = this._AreaSumChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaSumChanged {
                add {
                    this._AreaSumChanged += value;
                    this._changedDelegateTable["AreaSum"] = this._AreaSumChanged;
                }
                remove {
                    this._AreaSumChanged -= value;
                    this._changedDelegateTable["AreaSum"] = this._AreaSumChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CellAcceleratorVoltageChanging {
                add {
                    this._CellAcceleratorVoltageChanging += value;
                    this._changingDelegateTable["CellAcceleratorVoltage"] = this._CellAcceleratorVoltageChanging;
                }
                remove {
                    this._CellAcceleratorVoltageChanging -= value;
                    this._changingDelegateTable["CellAcceleratorVoltage"] = this._CellAcceleratorVoltageChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CellAcceleratorVoltageChanged {
                add {
                    this._CellAcceleratorVoltageChanged += value;
                    this._changedDelegateTable["CellAcceleratorVoltage"] = this._CellAcceleratorVoltageChanged;
                }
                remove {
                    this._CellAcceleratorVoltageChanged -= value;
                    this._changedDelegateTable["CellAcceleratorVoltage"] = this._CellAcceleratorVoltageChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanging {
                add {
                    this._CollisionEnergyChanging += value;
                    this._changingDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanging;
                }
                remove {
                    this._CollisionEnergyChanging -= value;
                    this._changingDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanged {
                add {
                    this._CollisionEnergyChanged += value;
                    this._changedDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanged;
                }
                remove {
                    this._CollisionEnergyChanged -= value;
                    this._changedDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyDeltaChanging {
                add {
                    this._CollisionEnergyDeltaChanging += value;
                    this._changingDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanging;
                }
                remove {
                    this._CollisionEnergyDeltaChanging -= value;
                    this._changingDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyDeltaChanged {
                add {
                    this._CollisionEnergyDeltaChanged += value;
                    this._changedDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanged;
                }
                remove {
                    this._CollisionEnergyDeltaChanged -= value;
                    this._changedDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanging {
                add {
                    this._FragmentorVoltageChanging += value;
                    this._changingDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanging;
                }
                remove {
                    this._FragmentorVoltageChanging -= value;
                    this._changingDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanged {
                add {
                    this._FragmentorVoltageChanged += value;
                    this._changedDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanged;
                }
                remove {
                    this._FragmentorVoltageChanged -= value;
                    this._changedDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageDeltaChanging {
                add {
                    this._FragmentorVoltageDeltaChanging += value;
                    this._changingDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanging;
                }
                remove {
                    this._FragmentorVoltageDeltaChanging -= value;
                    this._changingDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageDeltaChanged {
                add {
                    this._FragmentorVoltageDeltaChanged += value;
                    this._changedDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanged;
                }
                remove {
                    this._FragmentorVoltageDeltaChanged -= value;
                    this._changedDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifierChromatogramChanging {
                add {
                    this._GraphicPeakQualifierChromatogramChanging += value;
                    this._changingDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanging;
                }
                remove {
                    this._GraphicPeakQualifierChromatogramChanging -= value;
                    this._changingDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifierChromatogramChanged {
                add {
                    this._GraphicPeakQualifierChromatogramChanged += value;
                    this._changedDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanged;
                }
                remove {
                    this._GraphicPeakQualifierChromatogramChanged -= value;
                    this._changedDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanging {
                add {
                    this._IntegrationParametersChanging += value;
                    this._changingDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanging;
                }
                remove {
                    this._IntegrationParametersChanging -= value;
                    this._changingDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanged {
                add {
                    this._IntegrationParametersChanged += value;
                    this._changedDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanged;
                }
                remove {
                    this._IntegrationParametersChanged -= value;
                    this._changedDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersModifiedChanging {
                add {
                    this._IntegrationParametersModifiedChanging += value;
                    this._changingDelegateTable["IntegrationParametersModified"] = this._IntegrationParametersModifiedChanging;
                }
                remove {
                    this._IntegrationParametersModifiedChanging -= value;
                    this._changingDelegateTable["IntegrationParametersModified"] = this._IntegrationParametersModifiedChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersModifiedChanged {
                add {
                    this._IntegrationParametersModifiedChanged += value;
                    this._changedDelegateTable["IntegrationParametersModified"] = this._IntegrationParametersModifiedChanged;
                }
                remove {
                    this._IntegrationParametersModifiedChanged -= value;
                    this._changedDelegateTable["IntegrationParametersModified"] = this._IntegrationParametersModifiedChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonPolarityChanging {
                add {
                    this._IonPolarityChanging += value;
                    this._changingDelegateTable["IonPolarity"] = this._IonPolarityChanging;
                }
                remove {
                    this._IonPolarityChanging -= value;
                    this._changingDelegateTable["IonPolarity"] = this._IonPolarityChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonPolarityChanged {
                add {
                    this._IonPolarityChanged += value;
                    this._changedDelegateTable["IonPolarity"] = this._IonPolarityChanged;
                }
                remove {
                    this._IonPolarityChanged -= value;
                    this._changedDelegateTable["IonPolarity"] = this._IonPolarityChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyLimitChanging {
                add {
                    this._MassAccuracyLimitChanging += value;
                    this._changingDelegateTable["MassAccuracyLimit"] = this._MassAccuracyLimitChanging;
                }
                remove {
                    this._MassAccuracyLimitChanging -= value;
                    this._changingDelegateTable["MassAccuracyLimit"] = this._MassAccuracyLimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyLimitChanged {
                add {
                    this._MassAccuracyLimitChanged += value;
                    this._changedDelegateTable["MassAccuracyLimit"] = this._MassAccuracyLimitChanged;
                }
                remove {
                    this._MassAccuracyLimitChanged -= value;
                    this._changedDelegateTable["MassAccuracyLimit"] = this._MassAccuracyLimitChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanging {
                add {
                    this._MZExtractionWindowFilterLeftChanging += value;
                    this._changingDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanging;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanging -= value;
                    this._changingDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanged {
                add {
                    this._MZExtractionWindowFilterLeftChanged += value;
                    this._changedDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanged;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanged -= value;
                    this._changedDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanging {
                add {
                    this._MZExtractionWindowFilterRightChanging += value;
                    this._changingDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanging;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanging -= value;
                    this._changingDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanged {
                add {
                    this._MZExtractionWindowFilterRightChanged += value;
                    this._changedDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanged;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanged -= value;
                    this._changedDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanging {
                add {
                    this._MZExtractionWindowUnitsChanging += value;
                    this._changingDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanging;
                }
                remove {
                    this._MZExtractionWindowUnitsChanging -= value;
                    this._changingDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanged {
                add {
                    this._MZExtractionWindowUnitsChanged += value;
                    this._changedDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanged;
                }
                remove {
                    this._MZExtractionWindowUnitsChanged -= value;
                    this._changedDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierPeakNotFoundChanging {
                add {
                    this._OutlierPeakNotFoundChanging += value;
                    this._changingDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanging;
                }
                remove {
                    this._OutlierPeakNotFoundChanging -= value;
                    this._changingDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierPeakNotFoundChanged {
                add {
                    this._OutlierPeakNotFoundChanged += value;
                    this._changedDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanged;
                }
                remove {
                    this._OutlierPeakNotFoundChanged -= value;
                    this._changedDelegateTable["OutlierPeakNotFound"] = this._OutlierPeakNotFoundChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler QualifierNameChanging {
                add {
                    this._QualifierNameChanging += value;
                    this._changingDelegateTable["QualifierName"] = this._QualifierNameChanging;
                }
                remove {
                    this._QualifierNameChanging -= value;
                    this._changingDelegateTable["QualifierName"] = this._QualifierNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierNameChanged {
                add {
                    this._QualifierNameChanged += value;
                    this._changedDelegateTable["QualifierName"] = this._QualifierNameChanged;
                }
                remove {
                    this._QualifierNameChanged -= value;
                    this._changedDelegateTable["QualifierName"] = this._QualifierNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMaximumChanging {
                add {
                    this._QualifierRangeMaximumChanging += value;
                    this._changingDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanging;
                }
                remove {
                    this._QualifierRangeMaximumChanging -= value;
                    this._changingDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMaximumChanged {
                add {
                    this._QualifierRangeMaximumChanged += value;
                    this._changedDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanged;
                }
                remove {
                    this._QualifierRangeMaximumChanged -= value;
                    this._changedDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMinimumChanging {
                add {
                    this._QualifierRangeMinimumChanging += value;
                    this._changingDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanging;
                }
                remove {
                    this._QualifierRangeMinimumChanging -= value;
                    this._changingDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMinimumChanged {
                add {
                    this._QualifierRangeMinimumChanged += value;
                    this._changedDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanged;
                }
                remove {
                    this._QualifierRangeMinimumChanged -= value;
                    this._changedDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseChanging {
                add {
                    this._RelativeResponseChanging += value;
                    this._changingDelegateTable["RelativeResponse"] = this._RelativeResponseChanging;
                }
                remove {
                    this._RelativeResponseChanging -= value;
                    this._changingDelegateTable["RelativeResponse"] = this._RelativeResponseChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseChanged {
                add {
                    this._RelativeResponseChanged += value;
                    this._changedDelegateTable["RelativeResponse"] = this._RelativeResponseChanged;
                }
                remove {
                    this._RelativeResponseChanged -= value;
                    this._changedDelegateTable["RelativeResponse"] = this._RelativeResponseChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanging {
                add {
                    this._ScanTypeChanging += value;
                    this._changingDelegateTable["ScanType"] = this._ScanTypeChanging;
                }
                remove {
                    this._ScanTypeChanging -= value;
                    this._changingDelegateTable["ScanType"] = this._ScanTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanged {
                add {
                    this._ScanTypeChanged += value;
                    this._changedDelegateTable["ScanType"] = this._ScanTypeChanged;
                }
                remove {
                    this._ScanTypeChanged -= value;
                    this._changedDelegateTable["ScanType"] = this._ScanTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanging {
                add {
                    this._SelectedMZChanging += value;
                    this._changingDelegateTable["SelectedMZ"] = this._SelectedMZChanging;
                }
                remove {
                    this._SelectedMZChanging -= value;
                    this._changingDelegateTable["SelectedMZ"] = this._SelectedMZChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanged {
                add {
                    this._SelectedMZChanged += value;
                    this._changedDelegateTable["SelectedMZ"] = this._SelectedMZChanged;
                }
                remove {
                    this._SelectedMZChanged -= value;
                    this._changedDelegateTable["SelectedMZ"] = this._SelectedMZChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanging {
                add {
                    this._ThresholdNumberOfPeaksChanging += value;
                    this._changingDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanging;
                }
                remove {
                    this._ThresholdNumberOfPeaksChanging -= value;
                    this._changingDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanged {
                add {
                    this._ThresholdNumberOfPeaksChanged += value;
                    this._changedDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanged;
                }
                remove {
                    this._ThresholdNumberOfPeaksChanged -= value;
                    this._changedDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TransitionChanging {
                add {
                    this._TransitionChanging += value;
                    this._changingDelegateTable["Transition"] = this._TransitionChanging;
                }
                remove {
                    this._TransitionChanging -= value;
                    this._changingDelegateTable["Transition"] = this._TransitionChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TransitionChanged {
                add {
                    this._TransitionChanged += value;
                    this._changedDelegateTable["Transition"] = this._TransitionChanged;
                }
                remove {
                    this._TransitionChanged -= value;
                    this._changedDelegateTable["Transition"] = this._TransitionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UncertaintyChanging {
                add {
                    this._UncertaintyChanging += value;
                    this._changingDelegateTable["Uncertainty"] = this._UncertaintyChanging;
                }
                remove {
                    this._UncertaintyChanging -= value;
                    this._changingDelegateTable["Uncertainty"] = this._UncertaintyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UncertaintyChanged {
                add {
                    this._UncertaintyChanged += value;
                    this._changedDelegateTable["Uncertainty"] = this._UncertaintyChanged;
                }
                remove {
                    this._UncertaintyChanged -= value;
                    this._changedDelegateTable["Uncertainty"] = this._UncertaintyChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanging {
                add {
                    this._UserDefinedChanging += value;
                    this._changingDelegateTable["UserDefined"] = this._UserDefinedChanging;
                }
                remove {
                    this._UserDefinedChanging -= value;
                    this._changingDelegateTable["UserDefined"] = this._UserDefinedChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanged {
                add {
                    this._UserDefinedChanged += value;
                    this._changedDelegateTable["UserDefined"] = this._UserDefinedChanged;
                }
                remove {
                    this._UserDefinedChanged -= value;
                    this._changedDelegateTable["UserDefined"] = this._UserDefinedChanged;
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
            public TargetQualifierDataTable() {
                this.TableName = "TargetQualifier";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal TargetQualifierDataTable(global::System.Data.DataTable table) {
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
            protected TargetQualifierDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AreaSumColumn {
                get {
                    return this.columnAreaSum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CellAcceleratorVoltageColumn {
                get {
                    return this.columnCellAcceleratorVoltage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CollisionEnergyColumn {
                get {
                    return this.columnCollisionEnergy;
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
            public global::System.Data.DataColumn GraphicPeakQualifierChromatogramColumn {
                get {
                    return this.columnGraphicPeakQualifierChromatogram;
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
            public global::System.Data.DataColumn IonPolarityColumn {
                get {
                    return this.columnIonPolarity;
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
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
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
            public global::System.Data.DataColumn OutlierPeakNotFoundColumn {
                get {
                    return this.columnOutlierPeakNotFound;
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
            public global::System.Data.DataColumn QualifierNameColumn {
                get {
                    return this.columnQualifierName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QualifierRangeMaximumColumn {
                get {
                    return this.columnQualifierRangeMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn QualifierRangeMinimumColumn {
                get {
                    return this.columnQualifierRangeMinimum;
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
            public global::System.Data.DataColumn RelativeResponseColumn {
                get {
                    return this.columnRelativeResponse;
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
            public global::System.Data.DataColumn ThresholdNumberOfPeaksColumn {
                get {
                    return this.columnThresholdNumberOfPeaks;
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
            public global::System.Data.DataColumn UncertaintyColumn {
                get {
                    return this.columnUncertainty;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetQualifierRow this[int index] {
                get {
                    return ((TargetQualifierRow)(this.Rows[index]));
                }
            }

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowChanging;

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowChanged;

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowDeleting;

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddTargetQualifierRow(TargetQualifierRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetQualifierRow FindByBatchIDSampleIDCompoundIDQualifierID(short batchID, short sampleID, short compoundID, short qualifierID) {
                return ((TargetQualifierRow)(this.Rows.Find(new object[] {
                            batchID,
                            sampleID,
                            compoundID,
                            qualifierID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                TargetQualifierDataTable cln = ((TargetQualifierDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TargetQualifierDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnAreaSum = base.Columns["AreaSum"];
                this.columnCellAcceleratorVoltage = base.Columns["CellAcceleratorVoltage"];
                this.columnCollisionEnergy = base.Columns["CollisionEnergy"];
                this.columnCollisionEnergyDelta = base.Columns["CollisionEnergyDelta"];
                this.columnFragmentorVoltage = base.Columns["FragmentorVoltage"];
                this.columnFragmentorVoltageDelta = base.Columns["FragmentorVoltageDelta"];
                this.columnGraphicPeakQualifierChromatogram = base.Columns["GraphicPeakQualifierChromatogram"];
                this.columnIntegrationParameters = base.Columns["IntegrationParameters"];
                this.columnIntegrationParametersModified = base.Columns["IntegrationParametersModified"];
                this.columnIonPolarity = base.Columns["IonPolarity"];
                this.columnMassAccuracyLimit = base.Columns["MassAccuracyLimit"];
                this.columnMZ = base.Columns["MZ"];
                this.columnMZExtractionWindowFilterLeft = base.Columns["MZExtractionWindowFilterLeft"];
                this.columnMZExtractionWindowFilterRight = base.Columns["MZExtractionWindowFilterRight"];
                this.columnMZExtractionWindowUnits = base.Columns["MZExtractionWindowUnits"];
                this.columnOutlierPeakNotFound = base.Columns["OutlierPeakNotFound"];
                this.columnPeakFilterThreshold = base.Columns["PeakFilterThreshold"];
                this.columnPeakFilterThresholdValue = base.Columns["PeakFilterThresholdValue"];
                this.columnQualifierName = base.Columns["QualifierName"];
                this.columnQualifierRangeMaximum = base.Columns["QualifierRangeMaximum"];
                this.columnQualifierRangeMinimum = base.Columns["QualifierRangeMinimum"];
                this.columnQuantitationMessage = base.Columns["QuantitationMessage"];
                this.columnRelativeResponse = base.Columns["RelativeResponse"];
                this.columnScanType = base.Columns["ScanType"];
                this.columnSelectedMZ = base.Columns["SelectedMZ"];
                this.columnThresholdNumberOfPeaks = base.Columns["ThresholdNumberOfPeaks"];
                this.columnTransition = base.Columns["Transition"];
                this.columnUncertainty = base.Columns["Uncertainty"];
                this.columnUserDefined = base.Columns["UserDefined"];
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
                this.columnAreaSum = new global::System.Data.DataColumn("AreaSum", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaSum);
                this.columnCellAcceleratorVoltage = new global::System.Data.DataColumn("CellAcceleratorVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCellAcceleratorVoltage);
                this.columnCollisionEnergy = new global::System.Data.DataColumn("CollisionEnergy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollisionEnergy);
                this.columnCollisionEnergyDelta = new global::System.Data.DataColumn("CollisionEnergyDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollisionEnergyDelta);
                this.columnFragmentorVoltage = new global::System.Data.DataColumn("FragmentorVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFragmentorVoltage);
                this.columnFragmentorVoltageDelta = new global::System.Data.DataColumn("FragmentorVoltageDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFragmentorVoltageDelta);
                this.columnGraphicPeakQualifierChromatogram = new global::System.Data.DataColumn("GraphicPeakQualifierChromatogram", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakQualifierChromatogram);
                this.columnIntegrationParameters = new global::System.Data.DataColumn("IntegrationParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParameters);
                this.columnIntegrationParametersModified = new global::System.Data.DataColumn("IntegrationParametersModified", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParametersModified);
                this.columnIonPolarity = new global::System.Data.DataColumn("IonPolarity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIonPolarity);
                this.columnMassAccuracyLimit = new global::System.Data.DataColumn("MassAccuracyLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassAccuracyLimit);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnMZExtractionWindowFilterLeft = new global::System.Data.DataColumn("MZExtractionWindowFilterLeft", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterLeft);
                this.columnMZExtractionWindowFilterRight = new global::System.Data.DataColumn("MZExtractionWindowFilterRight", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterRight);
                this.columnMZExtractionWindowUnits = new global::System.Data.DataColumn("MZExtractionWindowUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowUnits);
                this.columnOutlierPeakNotFound = new global::System.Data.DataColumn("OutlierPeakNotFound", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierPeakNotFound);
                this.columnPeakFilterThreshold = new global::System.Data.DataColumn("PeakFilterThreshold", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThreshold);
                this.columnPeakFilterThresholdValue = new global::System.Data.DataColumn("PeakFilterThresholdValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThresholdValue);
                this.columnQualifierName = new global::System.Data.DataColumn("QualifierName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierName);
                this.columnQualifierRangeMaximum = new global::System.Data.DataColumn("QualifierRangeMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierRangeMaximum);
                this.columnQualifierRangeMinimum = new global::System.Data.DataColumn("QualifierRangeMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierRangeMinimum);
                this.columnQuantitationMessage = new global::System.Data.DataColumn("QuantitationMessage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantitationMessage);
                this.columnRelativeResponse = new global::System.Data.DataColumn("RelativeResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeResponse);
                this.columnScanType = new global::System.Data.DataColumn("ScanType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScanType);
                this.columnSelectedMZ = new global::System.Data.DataColumn("SelectedMZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedMZ);
                this.columnThresholdNumberOfPeaks = new global::System.Data.DataColumn("ThresholdNumberOfPeaks", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnThresholdNumberOfPeaks);
                this.columnTransition = new global::System.Data.DataColumn("Transition", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransition);
                this.columnUncertainty = new global::System.Data.DataColumn("Uncertainty", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUncertainty);
                this.columnUserDefined = new global::System.Data.DataColumn("UserDefined", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TargetQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnQualifierID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetQualifierRow NewTargetQualifierRow() {
                return ((TargetQualifierRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TargetQualifierRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(TargetQualifierRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TargetQualifierRowChanged != null)) {
                    this.TargetQualifierRowChanged(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TargetQualifierRowChanging != null)) {
                    this.TargetQualifierRowChanging(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TargetQualifierRowDeleted != null)) {
                    this.TargetQualifierRowDeleted(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TargetQualifierRowDeleting != null)) {
                    this.TargetQualifierRowDeleting(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveTargetQualifierRow(TargetQualifierRow row) {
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
                attribute2.FixedValue = "TargetQualifierDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                xs.Add(ds.GetSchemaSerializable());
                return type;
            }
        }

        public partial class TargetQualifierRow : global::System.Data.DataRow, ITargetQualifierRow {

            private TargetQualifierDataTable tableTargetQualifier;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal TargetQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTargetQualifier = ((TargetQualifierDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short BatchID {
                get {
                    return ((short)(this[this.tableTargetQualifier.BatchIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short SampleID {
                get {
                    return ((short)(this[this.tableTargetQualifier.SampleIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableTargetQualifier.CompoundIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.CompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short QualifierID {
                get {
                    return ((short)(this[this.tableTargetQualifier.QualifierIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.QualifierIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool AreaSum {
                get {
                    try {
                        return ((bool)(this[this.tableTargetQualifier.AreaSumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaSum\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.AreaSumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CellAcceleratorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.CellAcceleratorVoltageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CellAcceleratorVoltage\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.CellAcceleratorVoltageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CollisionEnergy {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.CollisionEnergyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.CollisionEnergyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double CollisionEnergyDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.CollisionEnergyDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergyDelta\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.CollisionEnergyDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FragmentorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.FragmentorVoltageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.FragmentorVoltageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double FragmentorVoltageDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.FragmentorVoltageDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltageDelta\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.FragmentorVoltageDeltaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GraphicPeakQualifierChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakQualifierChromatogram\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IntegrationParameters {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.IntegrationParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.IntegrationParametersColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IntegrationParametersModified {
                get {
                    try {
                        return ((bool)(this[this.tableTargetQualifier.IntegrationParametersModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParametersModified\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.IntegrationParametersModifiedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IonPolarity {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.IonPolarityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonPolarity\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.IonPolarityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MassAccuracyLimit {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MassAccuracyLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracyLimit\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MassAccuracyLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZExtractionWindowFilterLeft {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MZExtractionWindowFilterRight {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MZExtractionWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierPeakNotFound {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.OutlierPeakNotFoundColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierPeakNotFound\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.OutlierPeakNotFoundColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PeakFilterThreshold {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.PeakFilterThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.PeakFilterThresholdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double PeakFilterThresholdValue {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.PeakFilterThresholdValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.PeakFilterThresholdValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string QualifierName {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.QualifierNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierName\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QualifierNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QualifierRangeMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.QualifierRangeMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRangeMaximum\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QualifierRangeMaximumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double QualifierRangeMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.QualifierRangeMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRangeMinimum\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QualifierRangeMinimumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QuantitationMessageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double RelativeResponse {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.RelativeResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeResponse\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.RelativeResponseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ScanType {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.ScanTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScanType\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.ScanTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SelectedMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.SelectedMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.SelectedMZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ThresholdNumberOfPeaks {
                get {
                    try {
                        return ((int)(this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Transition {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.TransitionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.TransitionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Uncertainty {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.UncertaintyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Uncertainty\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.UncertaintyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.UserDefinedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAreaSumNull() {
                return this.IsNull(this.tableTargetQualifier.AreaSumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAreaSumNull() {
                this[this.tableTargetQualifier.AreaSumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCellAcceleratorVoltageNull() {
                return this.IsNull(this.tableTargetQualifier.CellAcceleratorVoltageColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCellAcceleratorVoltageNull() {
                this[this.tableTargetQualifier.CellAcceleratorVoltageColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCollisionEnergyNull() {
                return this.IsNull(this.tableTargetQualifier.CollisionEnergyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCollisionEnergyNull() {
                this[this.tableTargetQualifier.CollisionEnergyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCollisionEnergyDeltaNull() {
                return this.IsNull(this.tableTargetQualifier.CollisionEnergyDeltaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCollisionEnergyDeltaNull() {
                this[this.tableTargetQualifier.CollisionEnergyDeltaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFragmentorVoltageNull() {
                return this.IsNull(this.tableTargetQualifier.FragmentorVoltageColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetFragmentorVoltageNull() {
                this[this.tableTargetQualifier.FragmentorVoltageColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFragmentorVoltageDeltaNull() {
                return this.IsNull(this.tableTargetQualifier.FragmentorVoltageDeltaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetFragmentorVoltageDeltaNull() {
                this[this.tableTargetQualifier.FragmentorVoltageDeltaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsGraphicPeakQualifierChromatogramNull() {
                return this.IsNull(this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetGraphicPeakQualifierChromatogramNull() {
                this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationParametersNull() {
                return this.IsNull(this.tableTargetQualifier.IntegrationParametersColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationParametersNull() {
                this[this.tableTargetQualifier.IntegrationParametersColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationParametersModifiedNull() {
                return this.IsNull(this.tableTargetQualifier.IntegrationParametersModifiedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationParametersModifiedNull() {
                this[this.tableTargetQualifier.IntegrationParametersModifiedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIonPolarityNull() {
                return this.IsNull(this.tableTargetQualifier.IonPolarityColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIonPolarityNull() {
                this[this.tableTargetQualifier.IonPolarityColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMassAccuracyLimitNull() {
                return this.IsNull(this.tableTargetQualifier.MassAccuracyLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMassAccuracyLimitNull() {
                this[this.tableTargetQualifier.MassAccuracyLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZNull() {
                return this.IsNull(this.tableTargetQualifier.MZColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZNull() {
                this[this.tableTargetQualifier.MZColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZExtractionWindowFilterLeftNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZExtractionWindowFilterLeftNull() {
                this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZExtractionWindowFilterRightNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowFilterRightColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZExtractionWindowFilterRightNull() {
                this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMZExtractionWindowUnitsNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowUnitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMZExtractionWindowUnitsNull() {
                this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierPeakNotFoundNull() {
                return this.IsNull(this.tableTargetQualifier.OutlierPeakNotFoundColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierPeakNotFoundNull() {
                this[this.tableTargetQualifier.OutlierPeakNotFoundColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPeakFilterThresholdNull() {
                return this.IsNull(this.tableTargetQualifier.PeakFilterThresholdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPeakFilterThresholdNull() {
                this[this.tableTargetQualifier.PeakFilterThresholdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPeakFilterThresholdValueNull() {
                return this.IsNull(this.tableTargetQualifier.PeakFilterThresholdValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPeakFilterThresholdValueNull() {
                this[this.tableTargetQualifier.PeakFilterThresholdValueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQualifierNameNull() {
                return this.IsNull(this.tableTargetQualifier.QualifierNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQualifierNameNull() {
                this[this.tableTargetQualifier.QualifierNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQualifierRangeMaximumNull() {
                return this.IsNull(this.tableTargetQualifier.QualifierRangeMaximumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQualifierRangeMaximumNull() {
                this[this.tableTargetQualifier.QualifierRangeMaximumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQualifierRangeMinimumNull() {
                return this.IsNull(this.tableTargetQualifier.QualifierRangeMinimumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQualifierRangeMinimumNull() {
                this[this.tableTargetQualifier.QualifierRangeMinimumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableTargetQualifier.QuantitationMessageColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQuantitationMessageNull() {
                this[this.tableTargetQualifier.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRelativeResponseNull() {
                return this.IsNull(this.tableTargetQualifier.RelativeResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRelativeResponseNull() {
                this[this.tableTargetQualifier.RelativeResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsScanTypeNull() {
                return this.IsNull(this.tableTargetQualifier.ScanTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetScanTypeNull() {
                this[this.tableTargetQualifier.ScanTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSelectedMZNull() {
                return this.IsNull(this.tableTargetQualifier.SelectedMZColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSelectedMZNull() {
                this[this.tableTargetQualifier.SelectedMZColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsThresholdNumberOfPeaksNull() {
                return this.IsNull(this.tableTargetQualifier.ThresholdNumberOfPeaksColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetThresholdNumberOfPeaksNull() {
                this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTransitionNull() {
                return this.IsNull(this.tableTargetQualifier.TransitionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTransitionNull() {
                this[this.tableTargetQualifier.TransitionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUncertaintyNull() {
                return this.IsNull(this.tableTargetQualifier.UncertaintyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUncertaintyNull() {
                this[this.tableTargetQualifier.UncertaintyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableTargetQualifier.UserDefinedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefinedNull() {
                this[this.tableTargetQualifier.UserDefinedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PeakQualifierRow[] GetPeakQualifierRows() {
                if ((this.Table.ChildRelations["FK_TargetQualifier_PeakQualifier"] == null)) {
                    return new PeakQualifierRow[0];
                }
                else {
                    return ((PeakQualifierRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetQualifier_PeakQualifier"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void TargetQualifierRowChangeEventHandler(object sender, TargetQualifierRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class TargetQualifierRowChangeEvent : global::System.EventArgs {

            private TargetQualifierRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetQualifierRowChangeEvent(TargetQualifierRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetQualifierRow Row {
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
