#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BatchDataTable : global::System.Data.TypedTableBase<BatchRow>, IBatchTable {
            public event global::System.Data.DataColumnChangeEventHandler PlatePositionChanged {
                add {
                    this._PlatePositionChanged += value;
                    this._changedDelegateTable["PlatePosition"] = this._PlatePositionChanged;
                }
                remove {
                    this._PlatePositionChanged -= value;
                    this._changedDelegateTable["PlatePosition"] = this._PlatePositionChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler RackCodeChanging {
                add {
                    this._RackCodeChanging += value;
                    this._changingDelegateTable["RackCode"] = this._RackCodeChanging;
                }
                remove {
                    this._RackCodeChanging -= value;
                    this._changingDelegateTable["RackCode"] = this._RackCodeChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler RackCodeChanged {
                add {
                    this._RackCodeChanged += value;
                    this._changedDelegateTable["RackCode"] = this._RackCodeChanged;
                }
                remove {
                    this._RackCodeChanged -= value;
                    this._changedDelegateTable["RackCode"] = this._RackCodeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RackPositionChanging {
                add {
                    this._RackPositionChanging += value;
                    this._changingDelegateTable["RackPosition"] = this._RackPositionChanging;
                }
                remove {
                    this._RackPositionChanging -= value;
                    this._changingDelegateTable["RackPosition"] = this._RackPositionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler RackPositionChanged {
                add {
                    this._RackPositionChanged += value;
                    this._changedDelegateTable["RackPosition"] = this._RackPositionChanged;
                }
                remove {
                    this._RackPositionChanged -= value;
                    this._changedDelegateTable["RackPosition"] = this._RackPositionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RunStartValvePositionDescriptionChanging {
                add {
                    this._RunStartValvePositionDescriptionChanging += value;
                    this._changingDelegateTable["RunStartValvePositionDescription"] = this._RunStartValvePositionDescriptionChanging;
                }
                remove {
                    this._RunStartValvePositionDescriptionChanging -= value;
                    this._changingDelegateTable["RunStartValvePositionDescription"] = this._RunStartValvePositionDescriptionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler RunStartValvePositionDescriptionChanged {
                add {
                    this._RunStartValvePositionDescriptionChanged += value;
                    this._changedDelegateTable["RunStartValvePositionDescription"] = this._RunStartValvePositionDescriptionChanged;
                }
                remove {
                    this._RunStartValvePositionDescriptionChanged -= value;
                    this._changedDelegateTable["RunStartValvePositionDescription"] = this._RunStartValvePositionDescriptionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RunStartValvePositionNumberChanging {
                add {
                    this._RunStartValvePositionNumberChanging += value;
                    this._changingDelegateTable["RunStartValvePositionNumber"] = this._RunStartValvePositionNumberChanging;
                }
                remove {
                    this._RunStartValvePositionNumberChanging -= value;
                    this._changingDelegateTable["RunStartValvePositionNumber"] = this._RunStartValvePositionNumberChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler RunStartValvePositionNumberChanged {
                add {
                    this._RunStartValvePositionNumberChanged += value;
                    this._changedDelegateTable["RunStartValvePositionNumber"] = this._RunStartValvePositionNumberChanged;
                }
                remove {
                    this._RunStartValvePositionNumberChanged -= value;
                    this._changedDelegateTable["RunStartValvePositionNumber"] = this._RunStartValvePositionNumberChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RunStopValvePositionDescriptionChanging {
                add {
                    this._RunStopValvePositionDescriptionChanging += value;
                    this._changingDelegateTable["RunStopValvePositionDescription"] = this._RunStopValvePositionDescriptionChanging;
                }
                remove {
                    this._RunStopValvePositionDescriptionChanging -= value;
                    this._changingDelegateTable["RunStopValvePositionDescription"] = this._RunStopValvePositionDescriptionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler RunStopValvePositionDescriptionChanged {
                add {
                    this._RunStopValvePositionDescriptionChanged += value;
                    this._changedDelegateTable["RunStopValvePositionDescription"] = this._RunStopValvePositionDescriptionChanged;
                }
                remove {
                    this._RunStopValvePositionDescriptionChanged -= value;
                    this._changedDelegateTable["RunStopValvePositionDescription"] = this._RunStopValvePositionDescriptionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler RunStopValvePositionNumberChanging {
                add {
                    this._RunStopValvePositionNumberChanging += value;
                    this._changingDelegateTable["RunStopValvePositionNumber"] = this._RunStopValvePositionNumberChanging;
                }
                remove {
                    this._RunStopValvePositionNumberChanging -= value;
                    this._changingDelegateTable["RunStopValvePositionNumber"] = this._RunStopValvePositionNumberChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler RunStopValvePositionNumberChanged {
                add {
                    this._RunStopValvePositionNumberChanged += value;
                    this._changedDelegateTable["RunStopValvePositionNumber"] = this._RunStopValvePositionNumberChanged;
                }
                remove {
                    this._RunStopValvePositionNumberChanged -= value;
                    this._changedDelegateTable["RunStopValvePositionNumber"] = this._RunStopValvePositionNumberChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleAmountChanging {
                add {
                    this._SampleAmountChanging += value;
                    this._changingDelegateTable["SampleAmount"] = this._SampleAmountChanging;
                }
                remove {
                    this._SampleAmountChanging -= value;
                    this._changingDelegateTable["SampleAmount"] = this._SampleAmountChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountChanged {
                add {
                    this._SampleAmountChanged += value;
                    this._changedDelegateTable["SampleAmount"] = this._SampleAmountChanged;
                }
                remove {
                    this._SampleAmountChanged -= value;
                    this._changedDelegateTable["SampleAmount"] = this._SampleAmountChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleApprovedChanging {
                add {
                    this._SampleApprovedChanging += value;
                    this._changingDelegateTable["SampleApproved"] = this._SampleApprovedChanging;
                }
                remove {
                    this._SampleApprovedChanging -= value;
                    this._changingDelegateTable["SampleApproved"] = this._SampleApprovedChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleApprovedChanged {
                add {
                    this._SampleApprovedChanged += value;
                    this._changedDelegateTable["SampleApproved"] = this._SampleApprovedChanged;
                }
                remove {
                    this._SampleApprovedChanged -= value;
                    this._changedDelegateTable["SampleApproved"] = this._SampleApprovedChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleGroupChanging {
                add {
                    this._SampleGroupChanging += value;
                    this._changingDelegateTable["SampleGroup"] = this._SampleGroupChanging;
                }
                remove {
                    this._SampleGroupChanging -= value;
                    this._changingDelegateTable["SampleGroup"] = this._SampleGroupChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleGroupChanged {
                add {
                    this._SampleGroupChanged += value;
                    this._changedDelegateTable["SampleGroup"] = this._SampleGroupChanged;
                }
                remove {
                    this._SampleGroupChanged -= value;
                    this._changedDelegateTable["SampleGroup"] = this._SampleGroupChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleInformationChanging {
                add {
                    this._SampleInformationChanging += value;
                    this._changingDelegateTable["SampleInformation"] = this._SampleInformationChanging;
                }
                remove {
                    this._SampleInformationChanging -= value;
                    this._changingDelegateTable["SampleInformation"] = this._SampleInformationChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleInformationChanged {
                add {
                    this._SampleInformationChanged += value;
                    this._changedDelegateTable["SampleInformation"] = this._SampleInformationChanged;
                }
                remove {
                    this._SampleInformationChanged -= value;
                    this._changedDelegateTable["SampleInformation"] = this._SampleInformationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleNameChanging {
                add {
                    this._SampleNameChanging += value;
                    this._changingDelegateTable["SampleName"] = this._SampleNameChanging;
                }
                remove {
                    this._SampleNameChanging -= value;
                    this._changingDelegateTable["SampleName"] = this._SampleNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleNameChanged {
                add {
                    this._SampleNameChanged += value;
                    this._changedDelegateTable["SampleName"] = this._SampleNameChanged;
                }
                remove {
                    this._SampleNameChanged -= value;
                    this._changedDelegateTable["SampleName"] = this._SampleNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SamplePositionChanging {
                add {
                    this._SamplePositionChanging += value;
                    this._changingDelegateTable["SamplePosition"] = this._SamplePositionChanging;
                }
                remove {
                    this._SamplePositionChanging -= value;
                    this._changingDelegateTable["SamplePosition"] = this._SamplePositionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SamplePositionChanged {
                add {
                    this._SamplePositionChanged += value;
                    this._changedDelegateTable["SamplePosition"] = this._SamplePositionChanged;
                }
                remove {
                    this._SamplePositionChanged -= value;
                    this._changedDelegateTable["SamplePosition"] = this._SamplePositionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SamplePrepFileNameChanging {
                add {
                    this._SamplePrepFileNameChanging += value;
                    this._changingDelegateTable["SamplePrepFileName"] = this._SamplePrepFileNameChanging;
                }
                remove {
                    this._SamplePrepFileNameChanging -= value;
                    this._changingDelegateTable["SamplePrepFileName"] = this._SamplePrepFileNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SamplePrepFileNameChanged {
                add {
                    this._SamplePrepFileNameChanged += value;
                    this._changedDelegateTable["SamplePrepFileName"] = this._SamplePrepFileNameChanged;
                }
                remove {
                    this._SamplePrepFileNameChanged -= value;
                    this._changedDelegateTable["SamplePrepFileName"] = this._SamplePrepFileNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SamplePrepPathNameChanging {
                add {
                    this._SamplePrepPathNameChanging += value;
                    this._changingDelegateTable["SamplePrepPathName"] = this._SamplePrepPathNameChanging;
                }
                remove {
                    this._SamplePrepPathNameChanging -= value;
                    this._changingDelegateTable["SamplePrepPathName"] = this._SamplePrepPathNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SamplePrepPathNameChanged {
                add {
                    this._SamplePrepPathNameChanged += value;
                    this._changedDelegateTable["SamplePrepPathName"] = this._SamplePrepPathNameChanged;
                }
                remove {
                    this._SamplePrepPathNameChanged -= value;
                    this._changedDelegateTable["SamplePrepPathName"] = this._SamplePrepPathNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleTypeChanging {
                add {
                    this._SampleTypeChanging += value;
                    this._changingDelegateTable["SampleType"] = this._SampleTypeChanging;
                }
                remove {
                    this._SampleTypeChanging -= value;
                    this._changingDelegateTable["SampleType"] = this._SampleTypeChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SampleTypeChanged {
                add {
                    this._SampleTypeChanged += value;
                    this._changedDelegateTable["SampleType"] = this._SampleTypeChanged;
                }
                remove {
                    this._SampleTypeChanged -= value;
                    this._changedDelegateTable["SampleType"] = this._SampleTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SamplingDateTimeChanging {
                add {
                    this._SamplingDateTimeChanging += value;
                    this._changingDelegateTable["SamplingDateTime"] = this._SamplingDateTimeChanging;
                }
                remove {
                    this._SamplingDateTimeChanging -= value;
                    this._changingDelegateTable["SamplingDateTime"] = this._SamplingDateTimeChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SamplingDateTimeChanged {
                add {
                    this._SamplingDateTimeChanged += value;
                    this._changedDelegateTable["SamplingDateTime"] = this._SamplingDateTimeChanged;
                }
                remove {
                    this._SamplingDateTimeChanged -= value;
                    this._changedDelegateTable["SamplingDateTime"] = this._SamplingDateTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SamplingTimeChanging {
                add {
                    this._SamplingTimeChanging += value;
                    this._changingDelegateTable["SamplingTime"] = this._SamplingTimeChanging;
                }
                remove {
                    this._SamplingTimeChanging -= value;
                    this._changingDelegateTable["SamplingTime"] = this._SamplingTimeChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SamplingTimeChanged {
                add {
                    this._SamplingTimeChanged += value;
                    this._changedDelegateTable["SamplingTime"] = this._SamplingTimeChanged;
                }
                remove {
                    this._SamplingTimeChanged -= value;
                    this._changedDelegateTable["SamplingTime"] = this._SamplingTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SequenceFileNameChanging {
                add {
                    this._SequenceFileNameChanging += value;
                    this._changingDelegateTable["SequenceFileName"] = this._SequenceFileNameChanging;
                }
                remove {
                    this._SequenceFileNameChanging -= value;
                    this._changingDelegateTable["SequenceFileName"] = this._SequenceFileNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SequenceFileNameChanged {
                add {
                    this._SequenceFileNameChanged += value;
                    this._changedDelegateTable["SequenceFileName"] = this._SequenceFileNameChanged;
                }
                remove {
                    this._SequenceFileNameChanged -= value;
                    this._changedDelegateTable["SequenceFileName"] = this._SequenceFileNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SequencePathNameChanging {
                add {
                    this._SequencePathNameChanging += value;
                    this._changingDelegateTable["SequencePathName"] = this._SequencePathNameChanging;
                }
                remove {
                    this._SequencePathNameChanging -= value;
                    this._changingDelegateTable["SequencePathName"] = this._SequencePathNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SequencePathNameChanged {
                add {
                    this._SequencePathNameChanged += value;
                    this._changedDelegateTable["SequencePathName"] = this._SequencePathNameChanged;
                }
                remove {
                    this._SequencePathNameChanged -= value;
                    this._changedDelegateTable["SequencePathName"] = this._SequencePathNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SurrogateDilutionChanging {
                add {
                    this._SurrogateDilutionChanging += value;
                    this._changingDelegateTable["SurrogateDilution"] = this._SurrogateDilutionChanging;
                }
                remove {
                    this._SurrogateDilutionChanging -= value;
                    this._changingDelegateTable["SurrogateDilution"] = this._SurrogateDilutionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SurrogateDilutionChanged {
                add {
                    this._SurrogateDilutionChanged += value;
                    this._changedDelegateTable["SurrogateDilution"] = this._SurrogateDilutionChanged;
                }
                remove {
                    this._SurrogateDilutionChanged -= value;
                    this._changedDelegateTable["SurrogateDilution"] = this._SurrogateDilutionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TotalSampleAmountChanging {
                add {
                    this._TotalSampleAmountChanging += value;
                    this._changingDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanging;
                }
                remove {
                    this._TotalSampleAmountChanging -= value;
                    this._changingDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TotalSampleAmountChanged {
                add {
                    this._TotalSampleAmountChanged += value;
                    this._changedDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanged;
                }
                remove {
                    this._TotalSampleAmountChanged -= value;
                    this._changedDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TuneFileLastTimeStampChanging {
                add {
                    this._TuneFileLastTimeStampChanging += value;
                    this._changingDelegateTable["TuneFileLastTimeStamp"] = this._TuneFileLastTimeStampChanging;
                }
                remove {
                    this._TuneFileLastTimeStampChanging -= value;
                    this._changingDelegateTable["TuneFileLastTimeStamp"] = this._TuneFileLastTimeStampChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TuneFileLastTimeStampChanged {
                add {
                    this._TuneFileLastTimeStampChanged += value;
                    this._changedDelegateTable["TuneFileLastTimeStamp"] = this._TuneFileLastTimeStampChanged;
                }
                remove {
                    this._TuneFileLastTimeStampChanged -= value;
                    this._changedDelegateTable["TuneFileLastTimeStamp"] = this._TuneFileLastTimeStampChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TuneFileNameChanging {
                add {
                    this._TuneFileNameChanging += value;
                    this._changingDelegateTable["TuneFileName"] = this._TuneFileNameChanging;
                }
                remove {
                    this._TuneFileNameChanging -= value;
                    this._changingDelegateTable["TuneFileName"] = this._TuneFileNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TuneFileNameChanged {
                add {
                    this._TuneFileNameChanged += value;
                    this._changedDelegateTable["TuneFileName"] = this._TuneFileNameChanged;
                }
                remove {
                    this._TuneFileNameChanged -= value;
                    this._changedDelegateTable["TuneFileName"] = this._TuneFileNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TunePathNameChanging {
                add {
                    this._TunePathNameChanging += value;
                    this._changingDelegateTable["TunePathName"] = this._TunePathNameChanging;
                }
                remove {
                    this._TunePathNameChanging -= value;
                    this._changingDelegateTable["TunePathName"] = this._TunePathNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TunePathNameChanged {
                add {
                    this._TunePathNameChanged += value;
                    this._changedDelegateTable["TunePathName"] = this._TunePathNameChanged;
                }
                remove {
                    this._TunePathNameChanged -= value;
                    this._changedDelegateTable["TunePathName"] = this._TunePathNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TrayNameChanging {
                add {
                    this._TrayNameChanging += value;
                    this._changingDelegateTable["TrayName"] = this._TrayNameChanging;
                }
                remove {
                    this._TrayNameChanging -= value;
                    this._changingDelegateTable["TrayName"] = this._TrayNameChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TrayNameChanged {
                add {
                    this._TrayNameChanged += value;
                    this._changedDelegateTable["TrayName"] = this._TrayNameChanged;
                }
                remove {
                    this._TrayNameChanged -= value;
                    this._changedDelegateTable["TrayName"] = this._TrayNameChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler UserDefined1Changing {
                add {
                    this._UserDefined1Changing += value;
                    this._changingDelegateTable["UserDefined1"] = this._UserDefined1Changing;
                }
                remove {
                    this._UserDefined1Changing -= value;
                    this._changingDelegateTable["UserDefined1"] = this._UserDefined1Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined1Changed {
                add {
                    this._UserDefined1Changed += value;
                    this._changedDelegateTable["UserDefined1"] = this._UserDefined1Changed;
                }
                remove {
                    this._UserDefined1Changed -= value;
                    this._changedDelegateTable["UserDefined1"] = this._UserDefined1Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined2Changing {
                add {
                    this._UserDefined2Changing += value;
                    this._changingDelegateTable["UserDefined2"] = this._UserDefined2Changing;
                }
                remove {
                    this._UserDefined2Changing -= value;
                    this._changingDelegateTable["UserDefined2"] = this._UserDefined2Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined2Changed {
                add {
                    this._UserDefined2Changed += value;
                    this._changedDelegateTable["UserDefined2"] = this._UserDefined2Changed;
                }
                remove {
                    this._UserDefined2Changed -= value;
                    this._changedDelegateTable["UserDefined2"] = this._UserDefined2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined3Changing {
                add {
                    this._UserDefined3Changing += value;
                    this._changingDelegateTable["UserDefined3"] = this._UserDefined3Changing;
                }
                remove {
                    this._UserDefined3Changing -= value;
                    this._changingDelegateTable["UserDefined3"] = this._UserDefined3Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined3Changed {
                add {
                    this._UserDefined3Changed += value;
                    this._changedDelegateTable["UserDefined3"] = this._UserDefined3Changed;
                }
                remove {
                    this._UserDefined3Changed -= value;
                    this._changedDelegateTable["UserDefined3"] = this._UserDefined3Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined4Changing {
                add {
                    this._UserDefined4Changing += value;
                    this._changingDelegateTable["UserDefined4"] = this._UserDefined4Changing;
                }
                remove {
                    this._UserDefined4Changing -= value;
                    this._changingDelegateTable["UserDefined4"] = this._UserDefined4Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined4Changed {
                add {
                    this._UserDefined4Changed += value;
                    this._changedDelegateTable["UserDefined4"] = this._UserDefined4Changed;
                }
                remove {
                    this._UserDefined4Changed -= value;
                    this._changedDelegateTable["UserDefined4"] = this._UserDefined4Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined5Changing {
                add {
                    this._UserDefined5Changing += value;
                    this._changingDelegateTable["UserDefined5"] = this._UserDefined5Changing;
                }
                remove {
                    this._UserDefined5Changing -= value;
                    this._changingDelegateTable["UserDefined5"] = this._UserDefined5Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined5Changed {
                add {
                    this._UserDefined5Changed += value;
                    this._changedDelegateTable["UserDefined5"] = this._UserDefined5Changed;
                }
                remove {
                    this._UserDefined5Changed -= value;
                    this._changedDelegateTable["UserDefined5"] = this._UserDefined5Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined6Changing {
                add {
                    this._UserDefined6Changing += value;
                    this._changingDelegateTable["UserDefined6"] = this._UserDefined6Changing;
                }
                remove {
                    this._UserDefined6Changing -= value;
                    this._changingDelegateTable["UserDefined6"] = this._UserDefined6Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined6Changed {
                add {
                    this._UserDefined6Changed += value;
                    this._changedDelegateTable["UserDefined6"] = this._UserDefined6Changed;
                }
                remove {
                    this._UserDefined6Changed -= value;
                    this._changedDelegateTable["UserDefined6"] = this._UserDefined6Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined7Changing {
                add {
                    this._UserDefined7Changing += value;
                    this._changingDelegateTable["UserDefined7"] = this._UserDefined7Changing;
                }
                remove {
                    this._UserDefined7Changing -= value;
                    this._changingDelegateTable["UserDefined7"] = this._UserDefined7Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined7Changed {
                add {
                    this._UserDefined7Changed += value;
                    this._changedDelegateTable["UserDefined7"] = this._UserDefined7Changed;
                }
                remove {
                    this._UserDefined7Changed -= value;
                    this._changedDelegateTable["UserDefined7"] = this._UserDefined7Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined8Changing {
                add {
                    this._UserDefined8Changing += value;
                    this._changingDelegateTable["UserDefined8"] = this._UserDefined8Changing;
                }
                remove {
                    this._UserDefined8Changing -= value;
                    this._changingDelegateTable["UserDefined8"] = this._UserDefined8Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined8Changed {
                add {
                    this._UserDefined8Changed += value;
                    this._changedDelegateTable["UserDefined8"] = this._UserDefined8Changed;
                }
                remove {
                    this._UserDefined8Changed -= value;
                    this._changedDelegateTable["UserDefined8"] = this._UserDefined8Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UserDefined9Changing {
                add {
                    this._UserDefined9Changing += value;
                    this._changingDelegateTable["UserDefined9"] = this._UserDefined9Changing;
                }
                remove {
                    this._UserDefined9Changing -= value;
                    this._changingDelegateTable["UserDefined9"] = this._UserDefined9Changing;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefined9Changed {
                add {
                    this._UserDefined9Changed += value;
                    this._changedDelegateTable["UserDefined9"] = this._UserDefined9Changed;
                }
                remove {
                    this._UserDefined9Changed -= value;
                    this._changedDelegateTable["UserDefined9"] = this._UserDefined9Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler VialChanging {
                add {
                    this._VialChanging += value;
                    this._changingDelegateTable["Vial"] = this._VialChanging;
                }
                remove {
                    this._VialChanging -= value;
                    this._changingDelegateTable["Vial"] = this._VialChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler VialChanged {
                add {
                    this._VialChanged += value;
                    this._changedDelegateTable["Vial"] = this._VialChanged;
                }
                remove {
                    this._VialChanged -= value;
                    this._changedDelegateTable["Vial"] = this._VialChanged;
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
            public BatchDataTable() {
                this.TableName = "Batch";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal BatchDataTable(global::System.Data.DataTable table) {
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
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected BatchDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
        }
    }
}

#pragma warning restore 1591
