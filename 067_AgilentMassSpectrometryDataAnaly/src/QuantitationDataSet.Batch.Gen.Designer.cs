#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {

        public partial class BatchDataTable : global::System.Data.TypedTableBase<BatchRow>, IBatchTable {

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqDateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqDateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqDateTimeLocalChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqDateTimeLocalChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqOperatorChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqOperatorChanged;

            private global::System.Data.DataColumnChangeEventHandler _BalanceOverrideChanging;

            private global::System.Data.DataColumnChangeEventHandler _BalanceOverrideChanged;

            private global::System.Data.DataColumnChangeEventHandler _BarcodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _BarcodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationReferenceSampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationReferenceSampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CommentChanging;

            private global::System.Data.DataColumnChangeEventHandler _CommentChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompletedChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompletedChanged;

            private global::System.Data.DataColumnChangeEventHandler _DADateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DADateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DataFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DataFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DataPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DataPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _DilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorAcqDateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorAcqDateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorBarcodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorBarcodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorExpectedBarcodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorExpectedBarcodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVialChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVialChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVolumeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVolumeChanged;

            private global::System.Data.DataColumnChangeEventHandler _EquilibrationTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _EquilibrationTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _ExpectedBarcodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _ExpectedBarcodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicSampleChromatogramChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicSampleChromatogramChanged;

            private global::System.Data.DataColumnChangeEventHandler _InjectionsPerPositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _InjectionsPerPositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _InjectorVolumeChanging;

            private global::System.Data.DataColumnChangeEventHandler _InjectorVolumeChanged;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDDilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDDilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _LockedChanging;

            private global::System.Data.DataColumnChangeEventHandler _LockedChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeDilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeDilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeGroupChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeGroupChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _PlateCodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _PlateCodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _PlatePositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _PlatePositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;

            private global::System.Data.DataColumnChangeEventHandler _RackCodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _RackCodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _RackPositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _RackPositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _RunStartValvePositionDescriptionChanging;

            private global::System.Data.DataColumnChangeEventHandler _RunStartValvePositionDescriptionChanged;

            private global::System.Data.DataColumnChangeEventHandler _RunStartValvePositionNumberChanging;

            private global::System.Data.DataColumnChangeEventHandler _RunStartValvePositionNumberChanged;

            private global::System.Data.DataColumnChangeEventHandler _RunStopValvePositionDescriptionChanging;

            private global::System.Data.DataColumnChangeEventHandler _RunStopValvePositionDescriptionChanged;

            private global::System.Data.DataColumnChangeEventHandler _RunStopValvePositionNumberChanging;

            private global::System.Data.DataColumnChangeEventHandler _RunStopValvePositionNumberChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleApprovedChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleApprovedChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleGroupChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleGroupChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleInformationChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleInformationChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplePositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplePositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplingDateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplingDateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplingTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplingTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SequenceFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SequenceFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SequencePathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SequencePathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateDilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _SurrogateDilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _TotalSampleAmountChanging;

            private global::System.Data.DataColumnChangeEventHandler _TotalSampleAmountChanged;

            private global::System.Data.DataColumnChangeEventHandler _TuneFileLastTimeStampChanging;

            private global::System.Data.DataColumnChangeEventHandler _TuneFileLastTimeStampChanged;

            private global::System.Data.DataColumnChangeEventHandler _TuneFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _TuneFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _TunePathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _TunePathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _TrayNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _TrayNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined1Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined1Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined2Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined2Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined3Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined3Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined4Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined4Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined5Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined5Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined6Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined6Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined7Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined7Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined8Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined8Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined9Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined9Changed;

            private global::System.Data.DataColumnChangeEventHandler _VialChanging;

            private global::System.Data.DataColumnChangeEventHandler _VialChanged;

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

            public event global::System.Data.DataColumnChangeEventHandler AcqDateTimeChanging {
                add {
                    this._AcqDateTimeChanging += value;
                    this._changingDelegateTable["AcqDateTime"] = this._AcqDateTimeChanging;
                }
                remove {
                    this._AcqDateTimeChanging -= value;
                    this._changingDelegateTable["AcqDateTime"] = this._AcqDateTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqDateTimeChanged {
                add {
                    this._AcqDateTimeChanged += value;
                    this._changedDelegateTable["AcqDateTime"] = this._AcqDateTimeChanged;
                }
                remove {
                    this._AcqDateTimeChanged -= value;
                    this._changedDelegateTable["AcqDateTime"] = this._AcqDateTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqDateTimeLocalChanging {
                add {
                    this._AcqDateTimeLocalChanging += value;
                    this._changingDelegateTable["AcqDateTimeLocal"] = this._AcqDateTimeLocalChanging;
                }
                remove {
                    this._AcqDateTimeLocalChanging -= value;
                    this._changingDelegateTable["AcqDateTimeLocal"] = this._AcqDateTimeLocalChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqDateTimeLocalChanged {
                add {
                    this._AcqDateTimeLocalChanged += value;
                    this._changedDelegateTable["AcqDateTimeLocal"] = this._AcqDateTimeLocalChanged;
                }
                remove {
                    this._AcqDateTimeLocalChanged -= value;
                    this._changedDelegateTable["AcqDateTimeLocal"] = this._AcqDateTimeLocalChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqMethodFileNameChanging {
                add {
                    this._AcqMethodFileNameChanging += value;
                    this._changingDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanging;
                }
                remove {
                    this._AcqMethodFileNameChanging -= value;
                    this._changingDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqMethodFileNameChanged {
                add {
                    this._AcqMethodFileNameChanged += value;
                    this._changedDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanged;
                }
                remove {
                    this._AcqMethodFileNameChanged -= value;
                    this._changedDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqMethodPathNameChanging {
                add {
                    this._AcqMethodPathNameChanging += value;
                    this._changingDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanging;
                }
                remove {
                    this._AcqMethodPathNameChanging -= value;
                    this._changingDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqMethodPathNameChanged {
                add {
                    this._AcqMethodPathNameChanged += value;
                    this._changedDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanged;
                }
                remove {
                    this._AcqMethodPathNameChanged -= value;
                    this._changedDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqOperatorChanging {
                add {
                    this._AcqOperatorChanging += value;
                    this._changingDelegateTable["AcqOperator"] = this._AcqOperatorChanging;
                }
                remove {
                    this._AcqOperatorChanging -= value;
                    this._changingDelegateTable["AcqOperator"] = this._AcqOperatorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AcqOperatorChanged {
                add {
                    this._AcqOperatorChanged += value;
                    this._changedDelegateTable["AcqOperator"] = this._AcqOperatorChanged;
                }
                remove {
                    this._AcqOperatorChanged -= value;
                    this._changedDelegateTable["AcqOperator"] = this._AcqOperatorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BalanceOverrideChanging {
                add {
                    this._BalanceOverrideChanging += value;
                    this._changingDelegateTable["BalanceOverride"] = this._BalanceOverrideChanging;
                }
                remove {
                    this._BalanceOverrideChanging -= value;
                    this._changingDelegateTable["BalanceOverride"] = this._BalanceOverrideChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BalanceOverrideChanged {
                add {
                    this._BalanceOverrideChanged += value;
                    this._changedDelegateTable["BalanceOverride"] = this._BalanceOverrideChanged;
                }
                remove {
                    this._BalanceOverrideChanged -= value;
                    this._changedDelegateTable["BalanceOverride"] = this._BalanceOverrideChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BarcodeChanging {
                add {
                    this._BarcodeChanging += value;
                    this._changingDelegateTable["Barcode"] = this._BarcodeChanging;
                }
                remove {
                    this._BarcodeChanging -= value;
                    this._changingDelegateTable["Barcode"] = this._BarcodeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BarcodeChanged {
                add {
                    this._BarcodeChanged += value;
                    this._changedDelegateTable["Barcode"] = this._BarcodeChanged;
                }
                remove {
                    this._BarcodeChanged -= value;
                    this._changedDelegateTable["Barcode"] = this._BarcodeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationReferenceSampleIDChanging {
                add {
                    this._CalibrationReferenceSampleIDChanging += value;
                    this._changingDelegateTable["CalibrationReferenceSampleID"] = this._CalibrationReferenceSampleIDChanging;
                }
                remove {
                    this._CalibrationReferenceSampleIDChanging -= value;
                    this._changingDelegateTable["CalibrationReferenceSampleID"] = this._CalibrationReferenceSampleIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationReferenceSampleIDChanged {
                add {
                    this._CalibrationReferenceSampleIDChanged += value;
                    this._changedDelegateTable["CalibrationReferenceSampleID"] = this._CalibrationReferenceSampleIDChanged;
                }
                remove {
                    this._CalibrationReferenceSampleIDChanged -= value;
                    this._changedDelegateTable["CalibrationReferenceSampleID"] = this._CalibrationReferenceSampleIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CommentChanging {
                add {
                    this._CommentChanging += value;
                    this._changingDelegateTable["Comment"] = this._CommentChanging;
                }
                remove {
                    this._CommentChanging -= value;
                    this._changingDelegateTable["Comment"] = this._CommentChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CommentChanged {
                add {
                    this._CommentChanged += value;
                    this._changedDelegateTable["Comment"] = this._CommentChanged;
                }
                remove {
                    this._CommentChanged -= value;
                    this._changedDelegateTable["Comment"] = this._CommentChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompletedChanging {
                add {
                    this._CompletedChanging += value;
                    this._changingDelegateTable["Completed"] = this._CompletedChanging;
                }
                remove {
                    this._CompletedChanging -= value;
                    this._changingDelegateTable["Completed"] = this._CompletedChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompletedChanged {
                add {
                    this._CompletedChanged += value;
                    this._changedDelegateTable["Completed"] = this._CompletedChanged;
                }
                remove {
                    this._CompletedChanged -= value;
                    this._changedDelegateTable["Completed"] = this._CompletedChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DADateTimeChanging {
                add {
                    this._DADateTimeChanging += value;
                    this._changingDelegateTable["DADateTime"] = this._DADateTimeChanging;
                }
                remove {
                    this._DADateTimeChanging -= value;
                    this._changingDelegateTable["DADateTime"] = this._DADateTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DADateTimeChanged {
                add {
                    this._DADateTimeChanged += value;
                    this._changedDelegateTable["DADateTime"] = this._DADateTimeChanged;
                }
                remove {
                    this._DADateTimeChanged -= value;
                    this._changedDelegateTable["DADateTime"] = this._DADateTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DAMethodFileNameChanging {
                add {
                    this._DAMethodFileNameChanging += value;
                    this._changingDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanging;
                }
                remove {
                    this._DAMethodFileNameChanging -= value;
                    this._changingDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DAMethodFileNameChanged {
                add {
                    this._DAMethodFileNameChanged += value;
                    this._changedDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanged;
                }
                remove {
                    this._DAMethodFileNameChanged -= value;
                    this._changedDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DAMethodPathNameChanging {
                add {
                    this._DAMethodPathNameChanging += value;
                    this._changingDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanging;
                }
                remove {
                    this._DAMethodPathNameChanging -= value;
                    this._changingDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DAMethodPathNameChanged {
                add {
                    this._DAMethodPathNameChanged += value;
                    this._changedDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanged;
                }
                remove {
                    this._DAMethodPathNameChanged -= value;
                    this._changedDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DataFileNameChanging {
                add {
                    this._DataFileNameChanging += value;
                    this._changingDelegateTable["DataFileName"] = this._DataFileNameChanging;
                }
                remove {
                    this._DataFileNameChanging -= value;
                    this._changingDelegateTable["DataFileName"] = this._DataFileNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DataFileNameChanged {
                add {
                    this._DataFileNameChanged += value;
                    this._changedDelegateTable["DataFileName"] = this._DataFileNameChanged;
                }
                remove {
                    this._DataFileNameChanged -= value;
                    this._changedDelegateTable["DataFileName"] = this._DataFileNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DataPathNameChanging {
                add {
                    this._DataPathNameChanging += value;
                    this._changingDelegateTable["DataPathName"] = this._DataPathNameChanging;
                }
                remove {
                    this._DataPathNameChanging -= value;
                    this._changingDelegateTable["DataPathName"] = this._DataPathNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DataPathNameChanged {
                add {
                    this._DataPathNameChanged += value;
                    this._changedDelegateTable["DataPathName"] = this._DataPathNameChanged;
                }
                remove {
                    this._DataPathNameChanged -= value;
                    this._changedDelegateTable["DataPathName"] = this._DataPathNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionChanging {
                add {
                    this._DilutionChanging += value;
                    this._changingDelegateTable["Dilution"] = this._DilutionChanging;
                }
                remove {
                    this._DilutionChanging -= value;
                    this._changingDelegateTable["Dilution"] = this._DilutionChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionChanged {
                add {
                    this._DilutionChanged += value;
                    this._changedDelegateTable["Dilution"] = this._DilutionChanged;
                }
                remove {
                    this._DilutionChanged -= value;
                    this._changedDelegateTable["Dilution"] = this._DilutionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorChanging {
                add {
                    this._DualInjectorChanging += value;
                    this._changingDelegateTable["DualInjector"] = this._DualInjectorChanging;
                }
                remove {
                    this._DualInjectorChanging -= value;
                    this._changingDelegateTable["DualInjector"] = this._DualInjectorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorChanged {
                add {
                    this._DualInjectorChanged += value;
                    this._changedDelegateTable["DualInjector"] = this._DualInjectorChanged;
                }
                remove {
                    this._DualInjectorChanged -= value;
                    this._changedDelegateTable["DualInjector"] = this._DualInjectorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorAcqDateTimeChanging {
                add {
                    this._DualInjectorAcqDateTimeChanging += value;
                    this._changingDelegateTable["DualInjectorAcqDateTime"] = this._DualInjectorAcqDateTimeChanging;
                }
                remove {
                    this._DualInjectorAcqDateTimeChanging -= value;
                    this._changingDelegateTable["DualInjectorAcqDateTime"] = this._DualInjectorAcqDateTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorAcqDateTimeChanged {
                add {
                    this._DualInjectorAcqDateTimeChanged += value;
                    this._changedDelegateTable["DualInjectorAcqDateTime"] = this._DualInjectorAcqDateTimeChanged;
                }
                remove {
                    this._DualInjectorAcqDateTimeChanged -= value;
                    this._changedDelegateTable["DualInjectorAcqDateTime"] = this._DualInjectorAcqDateTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorBarcodeChanging {
                add {
                    this._DualInjectorBarcodeChanging += value;
                    this._changingDelegateTable["DualInjectorBarcode"] = this._DualInjectorBarcodeChanging;
                }
                remove {
                    this._DualInjectorBarcodeChanging -= value;
                    this._changingDelegateTable["DualInjectorBarcode"] = this._DualInjectorBarcodeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorBarcodeChanged {
                add {
                    this._DualInjectorBarcodeChanged += value;
                    this._changedDelegateTable["DualInjectorBarcode"] = this._DualInjectorBarcodeChanged;
                }
                remove {
                    this._DualInjectorBarcodeChanged -= value;
                    this._changedDelegateTable["DualInjectorBarcode"] = this._DualInjectorBarcodeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorExpectedBarcodeChanging {
                add {
                    this._DualInjectorExpectedBarcodeChanging += value;
                    this._changingDelegateTable["DualInjectorExpectedBarcode"] = this._DualInjectorExpectedBarcodeChanging;
                }
                remove {
                    this._DualInjectorExpectedBarcodeChanging -= value;
                    this._changingDelegateTable["DualInjectorExpectedBarcode"] = this._DualInjectorExpectedBarcodeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorExpectedBarcodeChanged {
                add {
                    this._DualInjectorExpectedBarcodeChanged += value;
                    this._changedDelegateTable["DualInjectorExpectedBarcode"] = this._DualInjectorExpectedBarcodeChanged;
                }
                remove {
                    this._DualInjectorExpectedBarcodeChanged -= value;
                    this._changedDelegateTable["DualInjectorExpectedBarcode"] = this._DualInjectorExpectedBarcodeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVialChanging {
                add {
                    this._DualInjectorVialChanging += value;
                    this._changingDelegateTable["DualInjectorVial"] = this._DualInjectorVialChanging;
                }
                remove {
                    this._DualInjectorVialChanging -= value;
                    this._changingDelegateTable["DualInjectorVial"] = this._DualInjectorVialChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVialChanged {
                add {
                    this._DualInjectorVialChanged += value;
                    this._changedDelegateTable["DualInjectorVial"] = this._DualInjectorVialChanged;
                }
                remove {
                    this._DualInjectorVialChanged -= value;
                    this._changedDelegateTable["DualInjectorVial"] = this._DualInjectorVialChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVolumeChanging {
                add {
                    this._DualInjectorVolumeChanging += value;
                    this._changingDelegateTable["DualInjectorVolume"] = this._DualInjectorVolumeChanging;
                }
                remove {
                    this._DualInjectorVolumeChanging -= value;
                    this._changingDelegateTable["DualInjectorVolume"] = this._DualInjectorVolumeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVolumeChanged {
                add {
                    this._DualInjectorVolumeChanged += value;
                    this._changedDelegateTable["DualInjectorVolume"] = this._DualInjectorVolumeChanged;
                }
                remove {
                    this._DualInjectorVolumeChanged -= value;
                    this._changedDelegateTable["DualInjectorVolume"] = this._DualInjectorVolumeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler EquilibrationTimeChanging {
                add {
                    this._EquilibrationTimeChanging += value;
                    this._changingDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanging;
                }
                remove {
                    this._EquilibrationTimeChanging -= value;
                    this._changingDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler EquilibrationTimeChanged {
                add {
                    this._EquilibrationTimeChanged += value;
                    this._changedDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanged;
                }
                remove {
                    this._EquilibrationTimeChanged -= value;
                    this._changedDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ExpectedBarcodeChanging {
                add {
                    this._ExpectedBarcodeChanging += value;
                    this._changingDelegateTable["ExpectedBarcode"] = this._ExpectedBarcodeChanging;
                }
                remove {
                    this._ExpectedBarcodeChanging -= value;
                    this._changingDelegateTable["ExpectedBarcode"] = this._ExpectedBarcodeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ExpectedBarcodeChanged {
                add {
                    this._ExpectedBarcodeChanged += value;
                    this._changedDelegateTable["ExpectedBarcode"] = this._ExpectedBarcodeChanged;
                }
                remove {
                    this._ExpectedBarcodeChanged -= value;
                    this._changedDelegateTable["ExpectedBarcode"] = this._ExpectedBarcodeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicSampleChromatogramChanging {
                add {
                    this._GraphicSampleChromatogramChanging += value;
                    this._changingDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanging;
                }
                remove {
                    this._GraphicSampleChromatogramChanging -= value;
                    this._changingDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicSampleChromatogramChanged {
                add {
                    this._GraphicSampleChromatogramChanged += value;
                    this._changedDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanged;
                }
                remove {
                    this._GraphicSampleChromatogramChanged -= value;
                    this._changedDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InjectionsPerPositionChanging {
                add {
                    this._InjectionsPerPositionChanging += value;
                    this._changingDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanging;
                }
                remove {
                    this._InjectionsPerPositionChanging -= value;
                    this._changingDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InjectionsPerPositionChanged {
                add {
                    this._InjectionsPerPositionChanged += value;
                    this._changedDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanged;
                }
                remove {
                    this._InjectionsPerPositionChanged -= value;
                    this._changedDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InjectorVolumeChanging {
                add {
                    this._InjectorVolumeChanging += value;
                    this._changingDelegateTable["InjectorVolume"] = this._InjectorVolumeChanging;
                }
                remove {
                    this._InjectorVolumeChanging -= value;
                    this._changingDelegateTable["InjectorVolume"] = this._InjectorVolumeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InjectorVolumeChanged {
                add {
                    this._InjectorVolumeChanged += value;
                    this._changedDelegateTable["InjectorVolume"] = this._InjectorVolumeChanged;
                }
                remove {
                    this._InjectorVolumeChanged -= value;
                    this._changedDelegateTable["InjectorVolume"] = this._InjectorVolumeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InstrumentNameChanging {
                add {
                    this._InstrumentNameChanging += value;
                    this._changingDelegateTable["InstrumentName"] = this._InstrumentNameChanging;
                }
                remove {
                    this._InstrumentNameChanging -= value;
                    this._changingDelegateTable["InstrumentName"] = this._InstrumentNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InstrumentNameChanged {
                add {
                    this._InstrumentNameChanged += value;
                    this._changedDelegateTable["InstrumentName"] = this._InstrumentNameChanged;
                }
                remove {
                    this._InstrumentNameChanged -= value;
                    this._changedDelegateTable["InstrumentName"] = this._InstrumentNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InstrumentTypeChanging {
                add {
                    this._InstrumentTypeChanging += value;
                    this._changingDelegateTable["InstrumentType"] = this._InstrumentTypeChanging;
                }
                remove {
                    this._InstrumentTypeChanging -= value;
                    this._changingDelegateTable["InstrumentType"] = this._InstrumentTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler InstrumentTypeChanged {
                add {
                    this._InstrumentTypeChanged += value;
                    this._changedDelegateTable["InstrumentType"] = this._InstrumentTypeChanged;
                }
                remove {
                    this._InstrumentTypeChanged -= value;
                    this._changedDelegateTable["InstrumentType"] = this._InstrumentTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ISTDDilutionChanging {
                add {
                    this._ISTDDilutionChanging += value;
                    this._changingDelegateTable["ISTDDilution"] = this._ISTDDilutionChanging;
                }
                remove {
                    this._ISTDDilutionChanging -= value;
                    this._changingDelegateTable["ISTDDilution"] = this._ISTDDilutionChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ISTDDilutionChanged {
                add {
                    this._ISTDDilutionChanged += value;
                    this._changedDelegateTable["ISTDDilution"] = this._ISTDDilutionChanged;
                }
                remove {
                    this._ISTDDilutionChanged -= value;
                    this._changedDelegateTable["ISTDDilution"] = this._ISTDDilutionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanging {
                add {
                    this._LevelNameChanging += value;
                    this._changingDelegateTable["LevelName"] = this._LevelNameChanging;
                }
                remove {
                    this._LevelNameChanging -= value;
                    this._changingDelegateTable["LevelName"] = this._LevelNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanged {
                add {
                    this._LevelNameChanged += value;
                    this._changedDelegateTable["LevelName"] = this._LevelNameChanged;
                }
                remove {
                    this._LevelNameChanged -= value;
                    this._changedDelegateTable["LevelName"] = this._LevelNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LockedChanging {
                add {
                    this._LockedChanging += value;
                    this._changingDelegateTable["Locked"] = this._LockedChanging;
                }
                remove {
                    this._LockedChanging -= value;
                    this._changingDelegateTable["Locked"] = this._LockedChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LockedChanged {
                add {
                    this._LockedChanged += value;
                    this._changedDelegateTable["Locked"] = this._LockedChanged;
                }
                remove {
                    this._LockedChanged -= value;
                    this._changedDelegateTable["Locked"] = this._LockedChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeDilutionChanging {
                add {
                    this._MatrixSpikeDilutionChanging += value;
                    this._changingDelegateTable["MatrixSpikeDilution"] = this._MatrixSpikeDilutionChanging;
                }
                remove {
                    this._MatrixSpikeDilutionChanging -= value;
                    this._changingDelegateTable["MatrixSpikeDilution"] = this._MatrixSpikeDilutionChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeDilutionChanged {
                add {
                    this._MatrixSpikeDilutionChanged += value;
                    this._changedDelegateTable["MatrixSpikeDilution"] = this._MatrixSpikeDilutionChanged;
                }
                remove {
                    this._MatrixSpikeDilutionChanged -= value;
                    this._changedDelegateTable["MatrixSpikeDilution"] = this._MatrixSpikeDilutionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeGroupChanging {
                add {
                    this._MatrixSpikeGroupChanging += value;
                    this._changingDelegateTable["MatrixSpikeGroup"] = this._MatrixSpikeGroupChanging;
                }
                remove {
                    this._MatrixSpikeGroupChanging -= value;
                    this._changingDelegateTable["MatrixSpikeGroup"] = this._MatrixSpikeGroupChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeGroupChanged {
                add {
                    this._MatrixSpikeGroupChanged += value;
                    this._changedDelegateTable["MatrixSpikeGroup"] = this._MatrixSpikeGroupChanged;
                }
                remove {
                    this._MatrixSpikeGroupChanged -= value;
                    this._changedDelegateTable["MatrixSpikeGroup"] = this._MatrixSpikeGroupChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MatrixTypeChanging {
                add {
                    this._MatrixTypeChanging += value;
                    this._changingDelegateTable["MatrixType"] = this._MatrixTypeChanging;
                }
                remove {
                    this._MatrixTypeChanging -= value;
                    this._changingDelegateTable["MatrixType"] = this._MatrixTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MatrixTypeChanged {
                add {
                    this._MatrixTypeChanged += value;
                    this._changedDelegateTable["MatrixType"] = this._MatrixTypeChanged;
                }
                remove {
                    this._MatrixTypeChanged -= value;
                    this._changedDelegateTable["MatrixType"] = this._MatrixTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierCCTimeChanging {
                add {
                    this._OutlierCCTimeChanging += value;
                    this._changingDelegateTable["OutlierCCTime"] = this._OutlierCCTimeChanging;
                }
                remove {
                    this._OutlierCCTimeChanging -= value;
                    this._changingDelegateTable["OutlierCCTime"] = this._OutlierCCTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierCCTimeChanged {
                add {
                    this._OutlierCCTimeChanged += value;
                    this._changedDelegateTable["OutlierCCTime"] = this._OutlierCCTimeChanged;
                }
                remove {
                    this._OutlierCCTimeChanged -= value;
                    this._changedDelegateTable["OutlierCCTime"] = this._OutlierCCTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PlateCodeChanging {
                add {
                    this._PlateCodeChanging += value;
                    this._changingDelegateTable["PlateCode"] = this._PlateCodeChanging;
                }
                remove {
                    this._PlateCodeChanging -= value;
                    this._changingDelegateTable["PlateCode"] = this._PlateCodeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PlateCodeChanged {
                add {
                    this._PlateCodeChanged += value;
                    this._changedDelegateTable["PlateCode"] = this._PlateCodeChanged;
                }
                remove {
                    this._PlateCodeChanged -= value;
                    this._changedDelegateTable["PlateCode"] = this._PlateCodeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PlatePositionChanging {
                add {
                    this._PlatePositionChanging += value;
                    this._changingDelegateTable["PlatePosition"] = this._PlatePositionChanging;
                }
                remove {
                    this._PlatePositionChanging -= value;
                    this._changingDelegateTable["PlatePosition"] = this._PlatePositionChanging;
                }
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
            public global::System.Data.DataColumn AcqDateTimeColumn {
                get {
                    return this.columnAcqDateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AcqDateTimeLocalColumn {
                get {
                    return this.columnAcqDateTimeLocal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AcqMethodFileNameColumn {
                get {
                    return this.columnAcqMethodFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AcqMethodPathNameColumn {
                get {
                    return this.columnAcqMethodPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AcqOperatorColumn {
                get {
                    return this.columnAcqOperator;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BalanceOverrideColumn {
                get {
                    return this.columnBalanceOverride;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BarcodeColumn {
                get {
                    return this.columnBarcode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CalibrationReferenceSampleIDColumn {
                get {
                    return this.columnCalibrationReferenceSampleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CommentColumn {
                get {
                    return this.columnComment;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompletedColumn {
                get {
                    return this.columnCompleted;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DADateTimeColumn {
                get {
                    return this.columnDADateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DAMethodFileNameColumn {
                get {
                    return this.columnDAMethodFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DAMethodPathNameColumn {
                get {
                    return this.columnDAMethodPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DataFileNameColumn {
                get {
                    return this.columnDataFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DataPathNameColumn {
                get {
                    return this.columnDataPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DilutionColumn {
                get {
                    return this.columnDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DualInjectorColumn {
                get {
                    return this.columnDualInjector;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DualInjectorAcqDateTimeColumn {
                get {
                    return this.columnDualInjectorAcqDateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DualInjectorBarcodeColumn {
                get {
                    return this.columnDualInjectorBarcode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DualInjectorExpectedBarcodeColumn {
                get {
                    return this.columnDualInjectorExpectedBarcode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DualInjectorVialColumn {
                get {
                    return this.columnDualInjectorVial;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DualInjectorVolumeColumn {
                get {
                    return this.columnDualInjectorVolume;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EquilibrationTimeColumn {
                get {
                    return this.columnEquilibrationTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ExpectedBarcodeColumn {
                get {
                    return this.columnExpectedBarcode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GraphicSampleChromatogramColumn {
                get {
                    return this.columnGraphicSampleChromatogram;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InjectionsPerPositionColumn {
                get {
                    return this.columnInjectionsPerPosition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InjectorVolumeColumn {
                get {
                    return this.columnInjectorVolume;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InstrumentNameColumn {
                get {
                    return this.columnInstrumentName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InstrumentTypeColumn {
                get {
                    return this.columnInstrumentType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISTDDilutionColumn {
                get {
                    return this.columnISTDDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelNameColumn {
                get {
                    return this.columnLevelName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LockedColumn {
                get {
                    return this.columnLocked;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeDilutionColumn {
                get {
                    return this.columnMatrixSpikeDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixSpikeGroupColumn {
                get {
                    return this.columnMatrixSpikeGroup;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MatrixTypeColumn {
                get {
                    return this.columnMatrixType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutlierCCTimeColumn {
                get {
                    return this.columnOutlierCCTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PlateCodeColumn {
                get {
                    return this.columnPlateCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PlatePositionColumn {
                get {
                    return this.columnPlatePosition;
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
            public global::System.Data.DataColumn RackCodeColumn {
                get {
                    return this.columnRackCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RackPositionColumn {
                get {
                    return this.columnRackPosition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RunStartValvePositionDescriptionColumn {
                get {
                    return this.columnRunStartValvePositionDescription;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RunStartValvePositionNumberColumn {
                get {
                    return this.columnRunStartValvePositionNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RunStopValvePositionDescriptionColumn {
                get {
                    return this.columnRunStopValvePositionDescription;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RunStopValvePositionNumberColumn {
                get {
                    return this.columnRunStopValvePositionNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleAmountColumn {
                get {
                    return this.columnSampleAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleApprovedColumn {
                get {
                    return this.columnSampleApproved;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleGroupColumn {
                get {
                    return this.columnSampleGroup;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleInformationColumn {
                get {
                    return this.columnSampleInformation;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleNameColumn {
                get {
                    return this.columnSampleName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SamplePositionColumn {
                get {
                    return this.columnSamplePosition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SamplePrepFileNameColumn {
                get {
                    return this.columnSamplePrepFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SamplePrepPathNameColumn {
                get {
                    return this.columnSamplePrepPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleTypeColumn {
                get {
                    return this.columnSampleType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SamplingDateTimeColumn {
                get {
                    return this.columnSamplingDateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SamplingTimeColumn {
                get {
                    return this.columnSamplingTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SequenceFileNameColumn {
                get {
                    return this.columnSequenceFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SequencePathNameColumn {
                get {
                    return this.columnSequencePathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SurrogateDilutionColumn {
                get {
                    return this.columnSurrogateDilution;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalSampleAmountColumn {
                get {
                    return this.columnTotalSampleAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TuneFileLastTimeStampColumn {
                get {
                    return this.columnTuneFileLastTimeStamp;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TuneFileNameColumn {
                get {
                    return this.columnTuneFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TunePathNameColumn {
                get {
                    return this.columnTunePathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TrayNameColumn {
                get {
                    return this.columnTrayName;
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
            public global::System.Data.DataColumn VialColumn {
                get {
                    return this.columnVial;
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
            public BatchRow this[int index] {
                get {
                    return ((BatchRow)(this.Rows[index]));
                }
            }

            public event BatchRowChangeEventHandler BatchRowChanging;

            public event BatchRowChangeEventHandler BatchRowChanged;

            public event BatchRowChangeEventHandler BatchRowDeleting;

            public event BatchRowChangeEventHandler BatchRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddBatchRow(BatchRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BatchRow FindByBatchIDSampleID(short batchID, short sampleID) {
                return ((BatchRow)(this.Rows.Find(new object[] {
                            batchID,
                            sampleID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                BatchDataTable cln = ((BatchDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BatchDataTable();
            }
        }

        public partial class BatchRow : global::System.Data.DataRow, IBatchRow {

            private BatchDataTable tableBatch;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal BatchRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBatch = ((BatchDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short BatchID {
                get {
                    return ((short)(this[this.tableBatch.BatchIDColumn]));
                }
                set {
                    this[this.tableBatch.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short SampleID {
                get {
                    return ((short)(this[this.tableBatch.SampleIDColumn]));
                }
                set {
                    this[this.tableBatch.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime AcqDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.AcqDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqDateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqDateTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTimeOffset AcqDateTimeLocal {
                get {
                    try {
                        return ((global::System.DateTimeOffset)(this[this.tableBatch.AcqDateTimeLocalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqDateTimeLocal\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqDateTimeLocalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AcqMethodFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqMethodFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqMethodFileNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AcqMethodPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqMethodPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqMethodPathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AcqOperator {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqOperatorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqOperator\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqOperatorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BalanceOverride {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BalanceOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BalanceOverride\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BalanceOverrideColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Barcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Barcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BarcodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short CalibrationReferenceSampleID {
                get {
                    try {
                        return ((short)(this[this.tableBatch.CalibrationReferenceSampleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationReferenceSampleID\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CalibrationReferenceSampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CommentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool Completed {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.CompletedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Completed\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CompletedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime DADateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.DADateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DADateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DADateTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DAMethodFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DAMethodFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DAMethodFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DAMethodFileNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DAMethodPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DAMethodPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DAMethodPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DAMethodPathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DataFileNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DataPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DataPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DataPathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double Dilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.DilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool DualInjector {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.DualInjectorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjector\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime DualInjectorAcqDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.DualInjectorAcqDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorAcqDateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorAcqDateTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DualInjectorBarcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DualInjectorBarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorBarcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorBarcodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DualInjectorExpectedBarcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DualInjectorExpectedBarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorExpectedBarcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorExpectedBarcodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int DualInjectorVial {
                get {
                    try {
                        return ((int)(this[this.tableBatch.DualInjectorVialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorVial\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorVialColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double DualInjectorVolume {
                get {
                    try {
                        return ((double)(this[this.tableBatch.DualInjectorVolumeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorVolume\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorVolumeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double EquilibrationTime {
                get {
                    try {
                        return ((double)(this[this.tableBatch.EquilibrationTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EquilibrationTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.EquilibrationTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ExpectedBarcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ExpectedBarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedBarcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ExpectedBarcodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GraphicSampleChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableBatch.GraphicSampleChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSampleChromatogram\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.GraphicSampleChromatogramColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int InjectionsPerPosition {
                get {
                    try {
                        return ((int)(this[this.tableBatch.InjectionsPerPositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InjectionsPerPosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InjectionsPerPositionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double InjectorVolume {
                get {
                    try {
                        return ((double)(this[this.tableBatch.InjectorVolumeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InjectorVolume\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InjectorVolumeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string InstrumentName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InstrumentNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InstrumentNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string InstrumentType {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InstrumentTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentType\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InstrumentTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double ISTDDilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.ISTDDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDDilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ISTDDilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LevelName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.LevelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.LevelNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool Locked {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.LockedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Locked\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.LockedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double MatrixSpikeDilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.MatrixSpikeDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeDilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.MatrixSpikeDilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MatrixSpikeGroup {
                get {
                    try {
                        return ((string)(this[this.tableBatch.MatrixSpikeGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeGroup\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.MatrixSpikeGroupColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MatrixType {
                get {
                    try {
                        return ((string)(this[this.tableBatch.MatrixTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixType\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.MatrixTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutlierCCTime {
                get {
                    try {
                        return ((string)(this[this.tableBatch.OutlierCCTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.OutlierCCTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PlateCode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.PlateCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlateCode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.PlateCodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PlatePosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.PlatePositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlatePosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.PlatePositionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableBatch.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.QuantitationMessageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RackCode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RackCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RackCode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RackCodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RackPosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RackPositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RackPosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RackPositionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RunStartValvePositionDescription {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RunStartValvePositionDescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RunStartValvePositionDescription\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RunStartValvePositionDescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RunStartValvePositionNumber {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RunStartValvePositionNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RunStartValvePositionNumber\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RunStartValvePositionNumberColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RunStopValvePositionDescription {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RunStopValvePositionDescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RunStopValvePositionDescription\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RunStopValvePositionDescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RunStopValvePositionNumber {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RunStopValvePositionNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RunStopValvePositionNumber\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RunStopValvePositionNumberColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SampleAmount {
                get {
                    try {
                        return ((double)(this[this.tableBatch.SampleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmount\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleAmountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool SampleApproved {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.SampleApprovedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleApproved\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleApprovedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SampleGroup {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleGroup\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleGroupColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SampleInformation {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleInformationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleInformation\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleInformationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SampleName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SamplePosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SamplePositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplePosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplePositionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SamplePrepFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SamplePrepFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplePrepFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplePrepFileNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SamplePrepPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SamplePrepPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplePrepPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplePrepPathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SampleType {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleType\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime SamplingDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.SamplingDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplingDateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplingDateTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SamplingTime {
                get {
                    try {
                        return ((double)(this[this.tableBatch.SamplingTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplingTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplingTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SequenceFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SequenceFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SequenceFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SequenceFileNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SequencePathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SequencePathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SequencePathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SequencePathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double SurrogateDilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.SurrogateDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateDilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SurrogateDilutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double TotalSampleAmount {
                get {
                    try {
                        return ((double)(this[this.tableBatch.TotalSampleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalSampleAmount\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TotalSampleAmountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime TuneFileLastTimeStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.TuneFileLastTimeStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneFileLastTimeStamp\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TuneFileLastTimeStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TuneFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.TuneFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TuneFileNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TunePathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.TunePathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TunePathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TunePathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TrayName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.TrayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrayName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TrayNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefinedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined1 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined1\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined2 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined2\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined3 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined3\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined4 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined4\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined5 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined5\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined6 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined6\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined6Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined7 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined7\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined7Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined8 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined8\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined8Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined9 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined9\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined9Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Vial {
                get {
                    try {
                        return ((int)(this[this.tableBatch.VialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Vial\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.VialColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAcqDateTimeNull() {
                return this.IsNull(this.tableBatch.AcqDateTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAcqDateTimeNull() {
                this[this.tableBatch.AcqDateTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAcqDateTimeLocalNull() {
                return this.IsNull(this.tableBatch.AcqDateTimeLocalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAcqDateTimeLocalNull() {
                this[this.tableBatch.AcqDateTimeLocalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAcqMethodFileNameNull() {
                return this.IsNull(this.tableBatch.AcqMethodFileNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAcqMethodFileNameNull() {
                this[this.tableBatch.AcqMethodFileNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAcqMethodPathNameNull() {
                return this.IsNull(this.tableBatch.AcqMethodPathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAcqMethodPathNameNull() {
                this[this.tableBatch.AcqMethodPathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAcqOperatorNull() {
                return this.IsNull(this.tableBatch.AcqOperatorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAcqOperatorNull() {
                this[this.tableBatch.AcqOperatorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBalanceOverrideNull() {
                return this.IsNull(this.tableBatch.BalanceOverrideColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBalanceOverrideNull() {
                this[this.tableBatch.BalanceOverrideColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBarcodeNull() {
                return this.IsNull(this.tableBatch.BarcodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBarcodeNull() {
                this[this.tableBatch.BarcodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCalibrationReferenceSampleIDNull() {
                return this.IsNull(this.tableBatch.CalibrationReferenceSampleIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCalibrationReferenceSampleIDNull() {
                this[this.tableBatch.CalibrationReferenceSampleIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCommentNull() {
                return this.IsNull(this.tableBatch.CommentColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCommentNull() {
                this[this.tableBatch.CommentColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCompletedNull() {
                return this.IsNull(this.tableBatch.CompletedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCompletedNull() {
                this[this.tableBatch.CompletedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDADateTimeNull() {
                return this.IsNull(this.tableBatch.DADateTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDADateTimeNull() {
                this[this.tableBatch.DADateTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDAMethodFileNameNull() {
                return this.IsNull(this.tableBatch.DAMethodFileNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDAMethodFileNameNull() {
                this[this.tableBatch.DAMethodFileNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDAMethodPathNameNull() {
                return this.IsNull(this.tableBatch.DAMethodPathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDAMethodPathNameNull() {
                this[this.tableBatch.DAMethodPathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDataFileNameNull() {
                return this.IsNull(this.tableBatch.DataFileNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDataFileNameNull() {
                this[this.tableBatch.DataFileNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDataPathNameNull() {
                return this.IsNull(this.tableBatch.DataPathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDataPathNameNull() {
                this[this.tableBatch.DataPathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDilutionNull() {
                return this.IsNull(this.tableBatch.DilutionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDilutionNull() {
                this[this.tableBatch.DilutionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDualInjectorNull() {
                return this.IsNull(this.tableBatch.DualInjectorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDualInjectorNull() {
                this[this.tableBatch.DualInjectorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDualInjectorAcqDateTimeNull() {
                return this.IsNull(this.tableBatch.DualInjectorAcqDateTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDualInjectorAcqDateTimeNull() {
                this[this.tableBatch.DualInjectorAcqDateTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDualInjectorBarcodeNull() {
                return this.IsNull(this.tableBatch.DualInjectorBarcodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDualInjectorBarcodeNull() {
                this[this.tableBatch.DualInjectorBarcodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDualInjectorExpectedBarcodeNull() {
                return this.IsNull(this.tableBatch.DualInjectorExpectedBarcodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDualInjectorExpectedBarcodeNull() {
                this[this.tableBatch.DualInjectorExpectedBarcodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDualInjectorVialNull() {
                return this.IsNull(this.tableBatch.DualInjectorVialColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDualInjectorVialNull() {
                this[this.tableBatch.DualInjectorVialColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDualInjectorVolumeNull() {
                return this.IsNull(this.tableBatch.DualInjectorVolumeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDualInjectorVolumeNull() {
                this[this.tableBatch.DualInjectorVolumeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsEquilibrationTimeNull() {
                return this.IsNull(this.tableBatch.EquilibrationTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetEquilibrationTimeNull() {
                this[this.tableBatch.EquilibrationTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsExpectedBarcodeNull() {
                return this.IsNull(this.tableBatch.ExpectedBarcodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetExpectedBarcodeNull() {
                this[this.tableBatch.ExpectedBarcodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsGraphicSampleChromatogramNull() {
                return this.IsNull(this.tableBatch.GraphicSampleChromatogramColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetGraphicSampleChromatogramNull() {
                this[this.tableBatch.GraphicSampleChromatogramColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsInjectionsPerPositionNull() {
                return this.IsNull(this.tableBatch.InjectionsPerPositionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetInjectionsPerPositionNull() {
                this[this.tableBatch.InjectionsPerPositionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsInjectorVolumeNull() {
                return this.IsNull(this.tableBatch.InjectorVolumeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetInjectorVolumeNull() {
                this[this.tableBatch.InjectorVolumeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsInstrumentNameNull() {
                return this.IsNull(this.tableBatch.InstrumentNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetInstrumentNameNull() {
                this[this.tableBatch.InstrumentNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsInstrumentTypeNull() {
                return this.IsNull(this.tableBatch.InstrumentTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetInstrumentTypeNull() {
                this[this.tableBatch.InstrumentTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDDilutionNull() {
                return this.IsNull(this.tableBatch.ISTDDilutionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetISTDDilutionNull() {
                this[this.tableBatch.ISTDDilutionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelNameNull() {
                return this.IsNull(this.tableBatch.LevelNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelNameNull() {
                this[this.tableBatch.LevelNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLockedNull() {
                return this.IsNull(this.tableBatch.LockedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLockedNull() {
                this[this.tableBatch.LockedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeDilutionNull() {
                return this.IsNull(this.tableBatch.MatrixSpikeDilutionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeDilutionNull() {
                this[this.tableBatch.MatrixSpikeDilutionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixSpikeGroupNull() {
                return this.IsNull(this.tableBatch.MatrixSpikeGroupColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixSpikeGroupNull() {
                this[this.tableBatch.MatrixSpikeGroupColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsMatrixTypeNull() {
                return this.IsNull(this.tableBatch.MatrixTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetMatrixTypeNull() {
                this[this.tableBatch.MatrixTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOutlierCCTimeNull() {
                return this.IsNull(this.tableBatch.OutlierCCTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOutlierCCTimeNull() {
                this[this.tableBatch.OutlierCCTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPlateCodeNull() {
                return this.IsNull(this.tableBatch.PlateCodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPlateCodeNull() {
                this[this.tableBatch.PlateCodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPlatePositionNull() {
                return this.IsNull(this.tableBatch.PlatePositionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPlatePositionNull() {
                this[this.tableBatch.PlatePositionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableBatch.QuantitationMessageColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetQuantitationMessageNull() {
                this[this.tableBatch.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRackCodeNull() {
                return this.IsNull(this.tableBatch.RackCodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRackCodeNull() {
                this[this.tableBatch.RackCodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRackPositionNull() {
                return this.IsNull(this.tableBatch.RackPositionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRackPositionNull() {
                this[this.tableBatch.RackPositionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRunStartValvePositionDescriptionNull() {
                return this.IsNull(this.tableBatch.RunStartValvePositionDescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRunStartValvePositionDescriptionNull() {
                this[this.tableBatch.RunStartValvePositionDescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRunStartValvePositionNumberNull() {
                return this.IsNull(this.tableBatch.RunStartValvePositionNumberColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRunStartValvePositionNumberNull() {
                this[this.tableBatch.RunStartValvePositionNumberColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRunStopValvePositionDescriptionNull() {
                return this.IsNull(this.tableBatch.RunStopValvePositionDescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRunStopValvePositionDescriptionNull() {
                this[this.tableBatch.RunStopValvePositionDescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsRunStopValvePositionNumberNull() {
                return this.IsNull(this.tableBatch.RunStopValvePositionNumberColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetRunStopValvePositionNumberNull() {
                this[this.tableBatch.RunStopValvePositionNumberColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleAmountNull() {
                return this.IsNull(this.tableBatch.SampleAmountColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleAmountNull() {
                this[this.tableBatch.SampleAmountColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleApprovedNull() {
                return this.IsNull(this.tableBatch.SampleApprovedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleApprovedNull() {
                this[this.tableBatch.SampleApprovedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleGroupNull() {
                return this.IsNull(this.tableBatch.SampleGroupColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleGroupNull() {
                this[this.tableBatch.SampleGroupColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleInformationNull() {
                return this.IsNull(this.tableBatch.SampleInformationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleInformationNull() {
                this[this.tableBatch.SampleInformationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleNameNull() {
                return this.IsNull(this.tableBatch.SampleNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleNameNull() {
                this[this.tableBatch.SampleNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSamplePositionNull() {
                return this.IsNull(this.tableBatch.SamplePositionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSamplePositionNull() {
                this[this.tableBatch.SamplePositionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSamplePrepFileNameNull() {
                return this.IsNull(this.tableBatch.SamplePrepFileNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSamplePrepFileNameNull() {
                this[this.tableBatch.SamplePrepFileNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSamplePrepPathNameNull() {
                return this.IsNull(this.tableBatch.SamplePrepPathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSamplePrepPathNameNull() {
                this[this.tableBatch.SamplePrepPathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSampleTypeNull() {
                return this.IsNull(this.tableBatch.SampleTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSampleTypeNull() {
                this[this.tableBatch.SampleTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSamplingDateTimeNull() {
                return this.IsNull(this.tableBatch.SamplingDateTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSamplingDateTimeNull() {
                this[this.tableBatch.SamplingDateTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSamplingTimeNull() {
                return this.IsNull(this.tableBatch.SamplingTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSamplingTimeNull() {
                this[this.tableBatch.SamplingTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSequenceFileNameNull() {
                return this.IsNull(this.tableBatch.SequenceFileNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSequenceFileNameNull() {
                this[this.tableBatch.SequenceFileNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSequencePathNameNull() {
                return this.IsNull(this.tableBatch.SequencePathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSequencePathNameNull() {
                this[this.tableBatch.SequencePathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSurrogateDilutionNull() {
                return this.IsNull(this.tableBatch.SurrogateDilutionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSurrogateDilutionNull() {
                this[this.tableBatch.SurrogateDilutionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTotalSampleAmountNull() {
                return this.IsNull(this.tableBatch.TotalSampleAmountColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTotalSampleAmountNull() {
                this[this.tableBatch.TotalSampleAmountColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTuneFileLastTimeStampNull() {
                return this.IsNull(this.tableBatch.TuneFileLastTimeStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTuneFileLastTimeStampNull() {
                this[this.tableBatch.TuneFileLastTimeStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTuneFileNameNull() {
                return this.IsNull(this.tableBatch.TuneFileNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTuneFileNameNull() {
                this[this.tableBatch.TuneFileNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTunePathNameNull() {
                return this.IsNull(this.tableBatch.TunePathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTunePathNameNull() {
                this[this.tableBatch.TunePathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsTrayNameNull() {
                return this.IsNull(this.tableBatch.TrayNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetTrayNameNull() {
                this[this.tableBatch.TrayNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableBatch.UserDefinedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefinedNull() {
                this[this.tableBatch.UserDefinedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined1Null() {
                return this.IsNull(this.tableBatch.UserDefined1Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined1Null() {
                this[this.tableBatch.UserDefined1Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined2Null() {
                return this.IsNull(this.tableBatch.UserDefined2Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined2Null() {
                this[this.tableBatch.UserDefined2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined3Null() {
                return this.IsNull(this.tableBatch.UserDefined3Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined3Null() {
                this[this.tableBatch.UserDefined3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined4Null() {
                return this.IsNull(this.tableBatch.UserDefined4Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined4Null() {
                this[this.tableBatch.UserDefined4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined5Null() {
                return this.IsNull(this.tableBatch.UserDefined5Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined5Null() {
                this[this.tableBatch.UserDefined5Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined6Null() {
                return this.IsNull(this.tableBatch.UserDefined6Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined6Null() {
                this[this.tableBatch.UserDefined6Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined7Null() {
                return this.IsNull(this.tableBatch.UserDefined7Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined7Null() {
                this[this.tableBatch.UserDefined7Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined8Null() {
                return this.IsNull(this.tableBatch.UserDefined8Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined8Null() {
                this[this.tableBatch.UserDefined8Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsUserDefined9Null() {
                return this.IsNull(this.tableBatch.UserDefined9Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetUserDefined9Null() {
                this[this.tableBatch.UserDefined9Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsVialNull() {
                return this.IsNull(this.tableBatch.VialColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetVialNull() {
                this[this.tableBatch.VialColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow[] GetTargetCompoundRows() {
                if ((this.Table.ChildRelations["FK_Batch_TargetCompound"] == null)) {
                    return new TargetCompoundRow[0];
                }
                else {
                    return ((TargetCompoundRow[])(base.GetChildRows(this.Table.ChildRelations["FK_Batch_TargetCompound"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void BatchRowChangeEventHandler(object sender, BatchRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class BatchRowChangeEvent : global::System.EventArgs {

            private BatchRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BatchRowChangeEvent(BatchRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BatchRow Row {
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
