/*
 * Copies the values held by a batch row of the optimized quant data set onto a
 * QuantitationDataSet.BatchRow, one column at a time. Each backing field is paired with a
 * _HasValue flag, and a column is written to the destination only when its flag is set. Columns
 * never set in the source therefore leave the destination's current contents in place. The method
 * reads only the source row's own fields and writes only through the destination's property
 * setters. It runs straight through a fixed sequence of independent checks, with no early exit and
 * no return value.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        public partial class BatchRow : IBatchRow
        {
            /// <summary>
            /// Acts as a merge rather than an overwrite. For example, if only the BatchID and
            /// SampleName flags are true, exactly two setters run, and destRow.Comment, Vial and
            /// every other column keep what they held before. Copying into a fresh row leaves that
            /// row's defaults in each unflagged column, while copying into an existing row patches
            /// only the flagged ones. destRow is dereferenced only inside a flagged branch, so a
            /// null destination raises NullReferenceException at the first set flag and passes
            /// silently when no flag is set. Neither the source fields nor their flags are changed.
            /// </summary>
            public void CopyTo(Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow destRow) {
                // BatchID and SampleID are handled first. No branch reads a value written by
                // another branch, so rearranging these checks would not change which source values
                // reach destRow.
                if (_batchID_HasValue) {
                    destRow.BatchID = _batchID;
                }
                if (_sampleID_HasValue) {
                    destRow.SampleID = _sampleID;
                }
                // AcqDateTime and AcqDateTimeLocal have separate flags, so one can be copied
                // without the other. Neither is derived from its partner here; whichever is
                // unflagged keeps the destination's old value.
                if (_acqDateTime_HasValue) {
                    destRow.AcqDateTime = _acqDateTime;
                }
                if (_acqDateTimeLocal_HasValue) {
                    destRow.AcqDateTimeLocal = _acqDateTimeLocal;
                }
                // File and path names come in separate pairs for the acquisition method, DA
                // method, data, sample prep, sequence and tune, and each half has its own flag. A
                // destination can therefore receive a new file name while keeping its old path
                // name, or the reverse.
                if (_acqMethodFileName_HasValue) {
                    destRow.AcqMethodFileName = _acqMethodFileName;
                }
                if (_acqMethodPathName_HasValue) {
                    destRow.AcqMethodPathName = _acqMethodPathName;
                }
                if (_acqOperator_HasValue) {
                    destRow.AcqOperator = _acqOperator;
                }
                if (_balanceOverride_HasValue) {
                    destRow.BalanceOverride = _balanceOverride;
                }
                if (_barcode_HasValue) {
                    destRow.Barcode = _barcode;
                }
                if (_calibrationReferenceSampleID_HasValue) {
                    destRow.CalibrationReferenceSampleID = _calibrationReferenceSampleID;
                }
                if (_comment_HasValue) {
                    destRow.Comment = _comment;
                }
                // Completed, Locked and SampleApproved are guarded like every other column. The
                // test looks only at whether a value was recorded, not at what the value is, so a
                // recorded value is written even when it equals the destination's default.
                if (_completed_HasValue) {
                    destRow.Completed = _completed;
                }
                if (_dADateTime_HasValue) {
                    destRow.DADateTime = _dADateTime;
                }
                if (_dAMethodFileName_HasValue) {
                    destRow.DAMethodFileName = _dAMethodFileName;
                }
                if (_dAMethodPathName_HasValue) {
                    destRow.DAMethodPathName = _dAMethodPathName;
                }
                if (_dataFileName_HasValue) {
                    destRow.DataFileName = _dataFileName;
                }
                if (_dataPathName_HasValue) {
                    destRow.DataPathName = _dataPathName;
                }
                if (_dilution_HasValue) {
                    destRow.Dilution = _dilution;
                }
                // Each dual-injector column has its own flag: the acquisition time, barcode,
                // expected barcode, vial and volume. Copying DualInjector itself does not imply
                // that any of the others are copied.
                if (_dualInjector_HasValue) {
                    destRow.DualInjector = _dualInjector;
                }
                if (_dualInjectorAcqDateTime_HasValue) {
                    destRow.DualInjectorAcqDateTime = _dualInjectorAcqDateTime;
                }
                if (_dualInjectorBarcode_HasValue) {
                    destRow.DualInjectorBarcode = _dualInjectorBarcode;
                }
                if (_dualInjectorExpectedBarcode_HasValue) {
                    destRow.DualInjectorExpectedBarcode = _dualInjectorExpectedBarcode;
                }
                if (_dualInjectorVial_HasValue) {
                    destRow.DualInjectorVial = _dualInjectorVial;
                }
                if (_dualInjectorVolume_HasValue) {
                    destRow.DualInjectorVolume = _dualInjectorVolume;
                }
                if (_equilibrationTime_HasValue) {
                    destRow.EquilibrationTime = _equilibrationTime;
                }
                if (_expectedBarcode_HasValue) {
                    destRow.ExpectedBarcode = _expectedBarcode;
                }
                if (_graphicSampleChromatogram_HasValue) {
                    destRow.GraphicSampleChromatogram = _graphicSampleChromatogram;
                }
                if (_injectionsPerPosition_HasValue) {
                    destRow.InjectionsPerPosition = _injectionsPerPosition;
                }
                if (_injectorVolume_HasValue) {
                    destRow.InjectorVolume = _injectorVolume;
                }
                if (_instrumentName_HasValue) {
                    destRow.InstrumentName = _instrumentName;
                }
                if (_instrumentType_HasValue) {
                    destRow.InstrumentType = _instrumentType;
                }
                // Dilution, ISTDDilution, MatrixSpikeDilution and SurrogateDilution are distinct
                // columns with distinct flags. None of them is computed from another here, so each
                // reaches the destination only if it was recorded itself.
                if (_iSTDDilution_HasValue) {
                    destRow.ISTDDilution = _iSTDDilution;
                }
                if (_levelName_HasValue) {
                    destRow.LevelName = _levelName;
                }
                if (_locked_HasValue) {
                    destRow.Locked = _locked;
                }
                if (_matrixSpikeDilution_HasValue) {
                    destRow.MatrixSpikeDilution = _matrixSpikeDilution;
                }
                if (_matrixSpikeGroup_HasValue) {
                    destRow.MatrixSpikeGroup = _matrixSpikeGroup;
                }
                if (_matrixType_HasValue) {
                    destRow.MatrixType = _matrixType;
                }
                if (_outlierCCTime_HasValue) {
                    destRow.OutlierCCTime = _outlierCCTime;
                }
                if (_plateCode_HasValue) {
                    destRow.PlateCode = _plateCode;
                }
                if (_platePosition_HasValue) {
                    destRow.PlatePosition = _platePosition;
                }
                if (_quantitationMessage_HasValue) {
                    destRow.QuantitationMessage = _quantitationMessage;
                }
                if (_rackCode_HasValue) {
                    destRow.RackCode = _rackCode;
                }
                if (_rackPosition_HasValue) {
                    destRow.RackPosition = _rackPosition;
                }
                // Run start and run stop valve positions are each split into a description and a
                // number, copied independently. A row can thus receive a valve description without
                // a matching number.
                if (_runStartValvePositionDescription_HasValue) {
                    destRow.RunStartValvePositionDescription = _runStartValvePositionDescription;
                }
                if (_runStartValvePositionNumber_HasValue) {
                    destRow.RunStartValvePositionNumber = _runStartValvePositionNumber;
                }
                if (_runStopValvePositionDescription_HasValue) {
                    destRow.RunStopValvePositionDescription = _runStopValvePositionDescription;
                }
                if (_runStopValvePositionNumber_HasValue) {
                    destRow.RunStopValvePositionNumber = _runStopValvePositionNumber;
                }
                // SampleAmount and TotalSampleAmount are copied separately, with no check or
                // calculation relating one to the other.
                if (_sampleAmount_HasValue) {
                    destRow.SampleAmount = _sampleAmount;
                }
                if (_sampleApproved_HasValue) {
                    destRow.SampleApproved = _sampleApproved;
                }
                if (_sampleGroup_HasValue) {
                    destRow.SampleGroup = _sampleGroup;
                }
                if (_sampleInformation_HasValue) {
                    destRow.SampleInformation = _sampleInformation;
                }
                if (_sampleName_HasValue) {
                    destRow.SampleName = _sampleName;
                }
                if (_samplePosition_HasValue) {
                    destRow.SamplePosition = _samplePosition;
                }
                if (_samplePrepFileName_HasValue) {
                    destRow.SamplePrepFileName = _samplePrepFileName;
                }
                if (_samplePrepPathName_HasValue) {
                    destRow.SamplePrepPathName = _samplePrepPathName;
                }
                if (_sampleType_HasValue) {
                    destRow.SampleType = _sampleType;
                }
                if (_samplingDateTime_HasValue) {
                    destRow.SamplingDateTime = _samplingDateTime;
                }
                if (_samplingTime_HasValue) {
                    destRow.SamplingTime = _samplingTime;
                }
                if (_sequenceFileName_HasValue) {
                    destRow.SequenceFileName = _sequenceFileName;
                }
                if (_sequencePathName_HasValue) {
                    destRow.SequencePathName = _sequencePathName;
                }
                if (_surrogateDilution_HasValue) {
                    destRow.SurrogateDilution = _surrogateDilution;
                }
                if (_totalSampleAmount_HasValue) {
                    destRow.TotalSampleAmount = _totalSampleAmount;
                }
                if (_tuneFileLastTimeStamp_HasValue) {
                    destRow.TuneFileLastTimeStamp = _tuneFileLastTimeStamp;
                }
                if (_tuneFileName_HasValue) {
                    destRow.TuneFileName = _tuneFileName;
                }
                if (_tunePathName_HasValue) {
                    destRow.TunePathName = _tunePathName;
                }
                if (_trayName_HasValue) {
                    destRow.TrayName = _trayName;
                }
                // UserDefined and UserDefined1 through UserDefined9 are ten separate columns, each
                // tested on its own flag. There is no loop over them, so adding another such
                // column means adding a guarded assignment here as well as its field and flag.
                if (_userDefined_HasValue) {
                    destRow.UserDefined = _userDefined;
                }
                if (_userDefined1_HasValue) {
                    destRow.UserDefined1 = _userDefined1;
                }
                if (_userDefined2_HasValue) {
                    destRow.UserDefined2 = _userDefined2;
                }
                if (_userDefined3_HasValue) {
                    destRow.UserDefined3 = _userDefined3;
                }
                if (_userDefined4_HasValue) {
                    destRow.UserDefined4 = _userDefined4;
                }
                if (_userDefined5_HasValue) {
                    destRow.UserDefined5 = _userDefined5;
                }
                if (_userDefined6_HasValue) {
                    destRow.UserDefined6 = _userDefined6;
                }
                if (_userDefined7_HasValue) {
                    destRow.UserDefined7 = _userDefined7;
                }
                if (_userDefined8_HasValue) {
                    destRow.UserDefined8 = _userDefined8;
                }
                if (_userDefined9_HasValue) {
                    destRow.UserDefined9 = _userDefined9;
                }
                // Vial is the last column handled. After this check the method returns, and the
                // caller gets no indication of how many columns were actually written.
                if (_vial_HasValue) {
                    destRow.Vial = _vial;
                }
            }
        }
    }
}
