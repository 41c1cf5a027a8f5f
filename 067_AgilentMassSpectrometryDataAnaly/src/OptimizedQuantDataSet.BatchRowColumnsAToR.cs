/*
 * Stores the Batch table's columns as plain typed fields, each paired with a bool presence flag,
 * so no value is wrapped in an object that can be DBNull. Each column property follows one
 * pattern. The getter returns the field only while its flag is set and otherwise throws
 * System.Data's StrongTypingException. The setter stores the value and raises the flag, IsXNull
 * reports the lowered flag, and SetXNull lowers it. The flag, not the field's content, decides
 * nullness, so callers must check IsXNull (or catch the exception) before reading a column that
 * may be unset. Value-typed columns become present on any assignment, while string columns become
 * present only when assigned a non-null reference.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A quantitation dataset with presence-based null handling
    /// </summary>
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        #region Table Rows

        /// <summary>
        /// Strongly-typed row for the Batch table
        /// All nullability is encoded using *_HasValue bool flags
        /// </summary>
        public partial class BatchRow : IBatchRow
        {
            /// <summary>
            /// Every field pair starts as (default value, false) because C# zero-initialises
            /// fields. A new row therefore reports each column as null, and each getter throws
            /// until that column is assigned.
            /// </summary>
            private short _batchID;
            /// <summary>
            /// The flag, not the content of _batchID, decides nullness. A stored 0 with the flag
            /// true is a real BatchID, while a value with the flag false is never returned by the
            /// getter.
            /// </summary>
            private bool _batchID_HasValue;
            private short _sampleID;
            private bool _sampleID_HasValue;
            /// <summary>
            /// Value-typed columns such as this DateTime cannot hold null themselves, so each
            /// carries a separate _HasValue flag instead of being compared against a sentinel like
            /// DateTime.MinValue.
            /// </summary>
            private DateTime _acqDateTime;
            private bool _acqDateTime_HasValue;
            /// <summary>
            /// Among the timestamps this one alone is a DateTimeOffset, so it keeps the offset it
            /// was assigned with. The plain DateTime columns carry only whatever DateTime.Kind the
            /// caller supplied.
            /// </summary>
            private DateTimeOffset _acqDateTimeLocal;
            private bool _acqDateTimeLocal_HasValue;
            /// <summary>
            /// For string columns the setter keeps the flag in step with the reference. SetXNull,
            /// however, lowers the flag without clearing the string, so the field may still hold
            /// old text while the column reads as null.
            /// </summary>
            private string _acqMethodFileName;
            private bool _acqMethodFileName_HasValue;
            private string _acqMethodPathName;
            private bool _acqMethodPathName_HasValue;
            private string _acqOperator;
            private bool _acqOperator_HasValue;
            private string _balanceOverride;
            private bool _balanceOverride_HasValue;
            private string _barcode;
            private bool _barcode_HasValue;
            private short _calibrationReferenceSampleID;
            private bool _calibrationReferenceSampleID_HasValue;
            private string _comment;
            private bool _comment_HasValue;
            /// <summary>
            /// Boolean columns are effectively three-state: present-true, present-false, and null.
            /// The null state is distinguished only by _completed_HasValue being false.
            /// </summary>
            private bool _completed;
            private bool _completed_HasValue;
            private DateTime _dADateTime;
            private bool _dADateTime_HasValue;
            private string _dAMethodFileName;
            private bool _dAMethodFileName_HasValue;
            private string _dAMethodPathName;
            private bool _dAMethodPathName_HasValue;
            private string _dataFileName;
            private bool _dataFileName_HasValue;
            private string _dataPathName;
            private bool _dataPathName_HasValue;
            /// <summary>
            /// Double columns accept any value, including 0, negative numbers and double.NaN. Each
            /// of these counts as present once assigned, because the accessors do no range
            /// checking.
            /// </summary>
            private double _dilution;
            private bool _dilution_HasValue;
            private bool _dualInjector;
            private bool _dualInjector_HasValue;
            private DateTime _dualInjectorAcqDateTime;
            private bool _dualInjectorAcqDateTime_HasValue;
            private string _dualInjectorBarcode;
            private bool _dualInjectorBarcode_HasValue;
            private string _dualInjectorExpectedBarcode;
            private bool _dualInjectorExpectedBarcode_HasValue;
            /// <summary>
            /// Int and short columns share the same scheme. A vial number of 0 is stored and
            /// reported as present, not treated as missing.
            /// </summary>
            private int _dualInjectorVial;
            private bool _dualInjectorVial_HasValue;
            private double _dualInjectorVolume;
            private bool _dualInjectorVolume_HasValue;
            private double _equilibrationTime;
            private bool _equilibrationTime_HasValue;
            private string _expectedBarcode;
            private bool _expectedBarcode_HasValue;
            private string _graphicSampleChromatogram;
            private bool _graphicSampleChromatogram_HasValue;
            private int _injectionsPerPosition;
            private bool _injectionsPerPosition_HasValue;
            private double _injectorVolume;
            private bool _injectorVolume_HasValue;
            private string _instrumentName;
            private bool _instrumentName_HasValue;
            private string _instrumentType;
            private bool _instrumentType_HasValue;
            private double _iSTDDilution;
            private bool _iSTDDilution_HasValue;
            private string _levelName;
            private bool _levelName_HasValue;
            private bool _locked;
            private bool _locked_HasValue;
            private double _matrixSpikeDilution;
            private bool _matrixSpikeDilution_HasValue;
            private string _matrixSpikeGroup;
            private bool _matrixSpikeGroup_HasValue;
            private string _matrixType;
            private bool _matrixType_HasValue;
            private string _outlierCCTime;
            private bool _outlierCCTime_HasValue;
            private string _plateCode;
            private bool _plateCode_HasValue;
            private string _platePosition;
            private bool _platePosition_HasValue;
            private string _quantitationMessage;
            private bool _quantitationMessage_HasValue;
            private string _rackCode;
            private bool _rackCode_HasValue;
            private string _rackPosition;
            private bool _rackPosition_HasValue;
            private string _runStartValvePositionDescription;
            private bool _runStartValvePositionDescription_HasValue;
            private string _runStartValvePositionNumber;
            private bool _runStartValvePositionNumber_HasValue;
            private string _runStopValvePositionDescription;
            private bool _runStopValvePositionDescription_HasValue;
            private string _runStopValvePositionNumber;
            private bool _runStopValvePositionNumber_HasValue;
            private double _sampleAmount;
            private bool _sampleAmount_HasValue;
            private bool _sampleApproved;
            private bool _sampleApproved_HasValue;
            private string _sampleGroup;
            private bool _sampleGroup_HasValue;
            private string _sampleInformation;
            private bool _sampleInformation_HasValue;
            private string _sampleName;
            private bool _sampleName_HasValue;
            private string _samplePosition;
            private bool _samplePosition_HasValue;
            private string _samplePrepFileName;
            private bool _samplePrepFileName_HasValue;
            private string _samplePrepPathName;
            private bool _samplePrepPathName_HasValue;
            private string _sampleType;
            private bool _sampleType_HasValue;
            private DateTime _samplingDateTime;
            private bool _samplingDateTime_HasValue;
            private double _samplingTime;
            private bool _samplingTime_HasValue;
            private string _sequenceFileName;
            private bool _sequenceFileName_HasValue;
            private string _sequencePathName;
            private bool _sequencePathName_HasValue;
            private double _surrogateDilution;
            private bool _surrogateDilution_HasValue;
            private double _totalSampleAmount;
            private bool _totalSampleAmount_HasValue;
            private DateTime _tuneFileLastTimeStamp;
            private bool _tuneFileLastTimeStamp_HasValue;
            private string _tuneFileName;
            private bool _tuneFileName_HasValue;
            private string _tunePathName;
            private bool _tunePathName_HasValue;
            private string _trayName;
            private bool _trayName_HasValue;
            private string _userDefined;
            private bool _userDefined_HasValue;
            private string _userDefined1;
            private bool _userDefined1_HasValue;
            private string _userDefined2;
            private bool _userDefined2_HasValue;
            private string _userDefined3;
            private bool _userDefined3_HasValue;
            private string _userDefined4;
            private bool _userDefined4_HasValue;
            private string _userDefined5;
            private bool _userDefined5_HasValue;
            private string _userDefined6;
            private bool _userDefined6_HasValue;
            private string _userDefined7;
            private bool _userDefined7_HasValue;
            private string _userDefined8;
            private bool _userDefined8_HasValue;
            private string _userDefined9;
            private bool _userDefined9_HasValue;
            private int _vial;
            private bool _vial_HasValue;

            private BatchRowTable _table;
            private List<TargetCompoundRow> _compoundRows;


            /// <summary>
            /// Shows the pattern that the column properties below repeat: the getter guards on the
            /// flag, and the setter writes the value and raises the flag. For example, BatchID = 3
            /// sets _batchID to 3 and the flag to true, so IsBatchIDNull() is false and BatchID
            /// reads 3.
            /// </summary>
            public short BatchID
            {
                get
                {
                    // Reading an unset column throws StrongTypingException rather than returning
                    // default(short), so a caller cannot mistake a missing BatchID for 0. Guard
                    // the read with IsBatchIDNull() first.
                    if (_batchID_HasValue) { return _batchID; }
                    else { throw new StrongTypingException("The value for column 'BatchID' in table 'Batch' is null."); }
                }
                set
                {
                    // Any short is accepted, including 0 and negative numbers; nothing checks a
                    // range before the value is stored.
                    _batchID = value;
                    // The flag is set to true unconditionally because, for a value type, every
                    // assignment means present. The setter therefore cannot clear the column;
                    // SetBatchIDNull() is the way back to null.
                    _batchID_HasValue = true;
                }
            }

            /// <summary>
            /// A query with no side effects. It is the check to make before reading BatchID, since
            /// the getter throws exactly when this returns true.
            /// </summary>
            public bool IsBatchIDNull()
            { return !_batchID_HasValue; }

            /// <summary>
            /// Only lowers the flag and leaves the old number in _batchID. For example, BatchID = 5
            /// followed by SetBatchIDNull() makes IsBatchIDNull() true and the getter throw. A
            /// later BatchID = 7 makes 7 readable, and the stale 5 is never returned.
            /// </summary>
            public void SetBatchIDNull()
            { _batchID_HasValue = false; }

            /// <summary>
            /// Independent of BatchID. Each column has its own flag, so a row can have SampleID set
            /// while BatchID is still null, or the reverse.
            /// </summary>
            public short SampleID
            {
                get
                {
                    // The thrown message names the column and the 'Batch' table, which is what
                    // lets a caller catching the exception tell which column was unset.
                    if (_sampleID_HasValue) { return _sampleID; }
                    else { throw new StrongTypingException("The value for column 'SampleID' in table 'Batch' is null."); }
                }
                set
                {
                    _sampleID = value;
                    // Assigning 0 marks the column present like any other short. A caller that
                    // wants "no sample" must call SetSampleIDNull() rather than store a sentinel.
                    _sampleID_HasValue = true;
                }
            }

            public bool IsSampleIDNull()
            { return !_sampleID_HasValue; }

            /// <summary>
            /// Does not touch _sampleID. The value stays in the field but is unreachable through
            /// the getter until SampleID is assigned again.
            /// </summary>
            public void SetSampleIDNull()
            { _sampleID_HasValue = false; }

            /// <summary>
            /// Assigning default(DateTime), which is DateTime.MinValue, still raises the flag, so
            /// that value reads back as a real timestamp rather than as null.
            /// </summary>
            public DateTime AcqDateTime
            {
                get
                {
                    if (_acqDateTime_HasValue) { return _acqDateTime; }
                    else { throw new StrongTypingException("The value for column 'AcqDateTime' in table 'Batch' is null."); }
                }
                set
                {
                    _acqDateTime = value;
                    // Kind and time zone are not normalised on assignment; the DateTime is stored
                    // exactly as given.
                    _acqDateTime_HasValue = true;
                }
            }

            public bool IsAcqDateTimeNull()
            { return !_acqDateTime_HasValue; }

            public void SetAcqDateTimeNull()
            { _acqDateTime_HasValue = false; }

            /// <summary>
            /// A DateTimeOffset assigned with offset +02:00 reads back as the same instant with the
            /// same +02:00 offset, because the struct is stored unchanged.
            /// </summary>
            public DateTimeOffset AcqDateTimeLocal
            {
                get
                {
                    if (_acqDateTimeLocal_HasValue) { return _acqDateTimeLocal; }
                    else { throw new StrongTypingException("The value for column 'AcqDateTimeLocal' in table 'Batch' is null."); }
                }
                set
                {
                    _acqDateTimeLocal = value;
                    _acqDateTimeLocal_HasValue = true;
                }
            }

            /// <summary>
            /// Separate from IsAcqDateTimeNull(). The two acquisition timestamps can be null or
            /// present independently of each other.
            /// </summary>
            public bool IsAcqDateTimeLocalNull()
            { return !_acqDateTimeLocal_HasValue; }

            public void SetAcqDateTimeLocalNull()
            { _acqDateTimeLocal_HasValue = false; }

            /// <summary>
            /// The first string column. Its setter differs from the value-typed ones: presence
            /// follows whether the assigned reference is null.
            /// </summary>
            public string AcqMethodFileName
            {
                get
                {
                    // The setter raises this flag only for a non-null string, so after
                    // IsAcqMethodFileNameNull() returns false a value obtained through it needs no
                    // further null check.
                    if (_acqMethodFileName_HasValue) { return _acqMethodFileName; }
                    else { throw new StrongTypingException("The value for column 'AcqMethodFileName' in table 'Batch' is null."); }
                }
                set
                {
                    _acqMethodFileName = value;
                    // Worked cases: assigning "abc" stores it and sets the flag true. Assigning ""
                    // also sets it true, so an empty name counts as present. Assigning null stores
                    // null and sets the flag false, which for reads is the same as calling
                    // SetAcqMethodFileNameNull().
                    _acqMethodFileName_HasValue = (value != null);
                }
            }

            public bool IsAcqMethodFileNameNull()
            { return !_acqMethodFileName_HasValue; }

            /// <summary>
            /// Unlike assigning null, this keeps the previous string in the field. Both routes
            /// leave IsAcqMethodFileNameNull() true and make the getter throw.
            /// </summary>
            public void SetAcqMethodFileNameNull()
            { _acqMethodFileName_HasValue = false; }

            /// <summary>
            /// Has its own flag, separate from AcqMethodFileName. Setting one of the pair never
            /// sets or clears the other, so either can be present alone.
            /// </summary>
            public string AcqMethodPathName
            {
                get
                {
                    if (_acqMethodPathName_HasValue) { return _acqMethodPathName; }
                    else { throw new StrongTypingException("The value for column 'AcqMethodPathName' in table 'Batch' is null."); }
                }
                set
                {
                    _acqMethodPathName = value;
                    // An empty string counts as present here. Code that needs a usable path must
                    // check both IsAcqMethodPathNameNull() and the string's length.
                    _acqMethodPathName_HasValue = (value != null);
                }
            }

            public bool IsAcqMethodPathNameNull()
            { return !_acqMethodPathName_HasValue; }

            public void SetAcqMethodPathNameNull()
            { _acqMethodPathName_HasValue = false; }

            /// <summary>
            /// Stored as given, with no trimming or case change, so "  x " and "x" are different
            /// present values.
            /// </summary>
            public string AcqOperator
            {
                get
                {
                    if (_acqOperator_HasValue) { return _acqOperator; }
                    else { throw new StrongTypingException("The value for column 'AcqOperator' in table 'Batch' is null."); }
                }
                set
                {
                    _acqOperator = value;
                    // Follows the same null-to-flag rule as the other string columns: AcqOperator
                    // = null makes IsAcqOperatorNull() return true.
                    _acqOperator_HasValue = (value != null);
                }
            }

            public bool IsAcqOperatorNull()
            { return !_acqOperator_HasValue; }

            public void SetAcqOperatorNull()
            { _acqOperator_HasValue = false; }

            /// <summary>
            /// The content is not parsed. Presence is decided only by whether a non-null reference
            /// was assigned.
            /// </summary>
            public string BalanceOverride
            {
                get
                {
                    if (_balanceOverride_HasValue) { return _balanceOverride; }
                    else { throw new StrongTypingException("The value for column 'BalanceOverride' in table 'Batch' is null."); }
                }
                set
                {
                    _balanceOverride = value;
                    _balanceOverride_HasValue = (value != null);
                }
            }

            public bool IsBalanceOverrideNull()
            { return !_balanceOverride_HasValue; }

            public void SetBalanceOverrideNull()
            { _balanceOverride_HasValue = false; }

            /// <summary>
            /// Barcode and ExpectedBarcode are separate columns with separate flags. Nothing in
            /// these accessors compares them or keeps them in step.
            /// </summary>
            public string Barcode
            {
                get
                {
                    if (_barcode_HasValue) { return _barcode; }
                    else { throw new StrongTypingException("The value for column 'Barcode' in table 'Batch' is null."); }
                }
                set
                {
                    _barcode = value;
                    _barcode_HasValue = (value != null);
                }
            }

            public bool IsBarcodeNull()
            { return !_barcode_HasValue; }

            public void SetBarcodeNull()
            { _barcode_HasValue = false; }

            /// <summary>
            /// A short like SampleID, but stored and flagged separately. The accessors do not check
            /// that it matches any SampleID.
            /// </summary>
            public short CalibrationReferenceSampleID
            {
                get
                {
                    if (_calibrationReferenceSampleID_HasValue) { return _calibrationReferenceSampleID; }
                    else { throw new StrongTypingException("The value for column 'CalibrationReferenceSampleID' in table 'Batch' is null."); }
                }
                set
                {
                    _calibrationReferenceSampleID = value;
                    // Setting 0 marks this column present, so 0 cannot serve as a "no reference"
                    // marker; use SetCalibrationReferenceSampleIDNull() for that.
                    _calibrationReferenceSampleID_HasValue = true;
                }
            }

            public bool IsCalibrationReferenceSampleIDNull()
            { return !_calibrationReferenceSampleID_HasValue; }

            public void SetCalibrationReferenceSampleIDNull()
            { _calibrationReferenceSampleID_HasValue = false; }

            /// <summary>
            /// A free-text column. Any non-null string, including one with line breaks, is stored
            /// and reads back unchanged.
            /// </summary>
            public string Comment
            {
                get
                {
                    if (_comment_HasValue) { return _comment; }
                    else { throw new StrongTypingException("The value for column 'Comment' in table 'Batch' is null."); }
                }
                set
                {
                    _comment = value;
                    _comment_HasValue = (value != null);
                }
            }

            public bool IsCommentNull()
            { return !_comment_HasValue; }

            public void SetCommentNull()
            { _comment_HasValue = false; }

            /// <summary>
            /// Three-state: Completed = false is a present value, and IsCompletedNull() returns
            /// false afterwards. SetCompletedNull() is what brings the column back to null.
            /// </summary>
            public bool Completed
            {
                get
                {
                    // Reading an unset Completed throws rather than returning false. Code that
                    // treats "not set" as "not completed" must test IsCompletedNull() first.
                    if (_completed_HasValue) { return _completed; }
                    else { throw new StrongTypingException("The value for column 'Completed' in table 'Batch' is null."); }
                }
                set
                {
                    _completed = value;
                    _completed_HasValue = true;
                }
            }

            public bool IsCompletedNull()
            { return !_completed_HasValue; }

            public void SetCompletedNull()
            { _completed_HasValue = false; }

            /// <summary>
            /// Has no link to AcqDateTime; either timestamp can be set, cleared or left null on its
            /// own.
            /// </summary>
            public DateTime DADateTime
            {
                get
                {
                    if (_dADateTime_HasValue) { return _dADateTime; }
                    else { throw new StrongTypingException("The value for column 'DADateTime' in table 'Batch' is null."); }
                }
                set
                {
                    _dADateTime = value;
                    _dADateTime_HasValue = true;
                }
            }

            public bool IsDADateTimeNull()
            { return !_dADateTime_HasValue; }

            public void SetDADateTimeNull()
            { _dADateTime_HasValue = false; }

            /// <summary>
            /// DAMethodFileName and DAMethodPathName form another independently flagged pair, like
            /// the acquisition method pair above.
            /// </summary>
            public string DAMethodFileName
            {
                get
                {
                    if (_dAMethodFileName_HasValue) { return _dAMethodFileName; }
                    else { throw new StrongTypingException("The value for column 'DAMethodFileName' in table 'Batch' is null."); }
                }
                set
                {
                    _dAMethodFileName = value;
                    _dAMethodFileName_HasValue = (value != null);
                }
            }

            public bool IsDAMethodFileNameNull()
            { return !_dAMethodFileName_HasValue; }

            public void SetDAMethodFileNameNull()
            { _dAMethodFileName_HasValue = false; }

            public string DAMethodPathName
            {
                get
                {
                    if (_dAMethodPathName_HasValue) { return _dAMethodPathName; }
                    else { throw new StrongTypingException("The value for column 'DAMethodPathName' in table 'Batch' is null."); }
                }
                set
                {
                    _dAMethodPathName = value;
                    _dAMethodPathName_HasValue = (value != null);
                }
            }

            public bool IsDAMethodPathNameNull()
            { return !_dAMethodPathName_HasValue; }

            public void SetDAMethodPathNameNull()
            { _dAMethodPathName_HasValue = false; }

            /// <summary>
            /// Follows the string rule: DataFileName = "" is present and returns "", while after
            /// DataFileName = null the column reads as null and the getter throws.
            /// </summary>
            public string DataFileName
            {
                get
                {
                    if (_dataFileName_HasValue) { return _dataFileName; }
                    else { throw new StrongTypingException("The value for column 'DataFileName' in table 'Batch' is null."); }
                }
                set
                {
                    _dataFileName = value;
                    _dataFileName_HasValue = (value != null);
                }
            }

            public bool IsDataFileNameNull()
            { return !_dataFileName_HasValue; }

            public void SetDataFileNameNull()
            { _dataFileName_HasValue = false; }

            /// <summary>
            /// Nothing joins or validates the path here; DataPathName and DataFileName are each
            /// stored exactly as given.
            /// </summary>
            public string DataPathName
            {
                get
                {
                    if (_dataPathName_HasValue) { return _dataPathName; }
                    else { throw new StrongTypingException("The value for column 'DataPathName' in table 'Batch' is null."); }
                }
                set
                {
                    _dataPathName = value;
                    _dataPathName_HasValue = (value != null);
                }
            }

            public bool IsDataPathNameNull()
            { return !_dataPathName_HasValue; }

            public void SetDataPathNameNull()
            { _dataPathName_HasValue = false; }

            /// <summary>
            /// No range check: Dilution = 0 or a negative value is stored and counted as present.
            /// Code that divides by it must guard against zero itself.
            /// </summary>
            public double Dilution
            {
                get
                {
                    if (_dilution_HasValue) { return _dilution; }
                    else { throw new StrongTypingException("The value for column 'Dilution' in table 'Batch' is null."); }
                }
                set
                {
                    _dilution = value;
                    // double.NaN also raises the flag, so IsDilutionNull() returns false for a NaN
                    // dilution. The flag cannot be used to detect NaN.
                    _dilution_HasValue = true;
                }
            }

            public bool IsDilutionNull()
            { return !_dilution_HasValue; }

            public void SetDilutionNull()
            { _dilution_HasValue = false; }

            /// <summary>
            /// The DualInjector flag does not gate the DualInjector* columns below. Each of them
            /// can be set and read whether DualInjector is true, false or null.
            /// </summary>
            public bool DualInjector
            {
                get
                {
                    if (_dualInjector_HasValue) { return _dualInjector; }
                    else { throw new StrongTypingException("The value for column 'DualInjector' in table 'Batch' is null."); }
                }
                set
                {
                    _dualInjector = value;
                    _dualInjector_HasValue = true;
                }
            }

            public bool IsDualInjectorNull()
            { return !_dualInjector_HasValue; }

            public void SetDualInjectorNull()
            { _dualInjector_HasValue = false; }

            /// <summary>
            /// Independent of both AcqDateTime and DualInjector; the getter throws only on this
            /// column's own flag.
            /// </summary>
            public DateTime DualInjectorAcqDateTime
            {
                get
                {
                    if (_dualInjectorAcqDateTime_HasValue) { return _dualInjectorAcqDateTime; }
                    else { throw new StrongTypingException("The value for column 'DualInjectorAcqDateTime' in table 'Batch' is null."); }
                }
                set
                {
                    _dualInjectorAcqDateTime = value;
                    _dualInjectorAcqDateTime_HasValue = true;
                }
            }

            public bool IsDualInjectorAcqDateTimeNull()
            { return !_dualInjectorAcqDateTime_HasValue; }

            public void SetDualInjectorAcqDateTimeNull()
            { _dualInjectorAcqDateTime_HasValue = false; }

            public string DualInjectorBarcode
            {
                get
                {
                    if (_dualInjectorBarcode_HasValue) { return _dualInjectorBarcode; }
                    else { throw new StrongTypingException("The value for column 'DualInjectorBarcode' in table 'Batch' is null."); }
                }
                set
                {
                    _dualInjectorBarcode = value;
                    _dualInjectorBarcode_HasValue = (value != null);
                }
            }

            public bool IsDualInjectorBarcodeNull()
            { return !_dualInjectorBarcode_HasValue; }

            public void SetDualInjectorBarcodeNull()
            { _dualInjectorBarcode_HasValue = false; }

            public string DualInjectorExpectedBarcode
            {
                get
                {
                    if (_dualInjectorExpectedBarcode_HasValue) { return _dualInjectorExpectedBarcode; }
                    else { throw new StrongTypingException("The value for column 'DualInjectorExpectedBarcode' in table 'Batch' is null."); }
                }
                set
                {
                    _dualInjectorExpectedBarcode = value;
                    _dualInjectorExpectedBarcode_HasValue = (value != null);
                }
            }

            public bool IsDualInjectorExpectedBarcodeNull()
            { return !_dualInjectorExpectedBarcode_HasValue; }

            public void SetDualInjectorExpectedBarcodeNull()
            { _dualInjectorExpectedBarcode_HasValue = false; }

            /// <summary>
            /// An int, wider than the short ID columns. Any int, including 0 and negative numbers,
            /// is present once assigned.
            /// </summary>
            public int DualInjectorVial
            {
                get
                {
                    if (_dualInjectorVial_HasValue) { return _dualInjectorVial; }
                    else { throw new StrongTypingException("The value for column 'DualInjectorVial' in table 'Batch' is null."); }
                }
                set
                {
                    _dualInjectorVial = value;
                    _dualInjectorVial_HasValue = true;
                }
            }

            public bool IsDualInjectorVialNull()
            { return !_dualInjectorVial_HasValue; }

            public void SetDualInjectorVialNull()
            { _dualInjectorVial_HasValue = false; }

            /// <summary>
            /// No unit conversion or range check is applied: the double is returned exactly as
            /// stored, including negative or NaN values.
            /// </summary>
            public double DualInjectorVolume
            {
                get
                {
                    if (_dualInjectorVolume_HasValue) { return _dualInjectorVolume; }
                    else { throw new StrongTypingException("The value for column 'DualInjectorVolume' in table 'Batch' is null."); }
                }
                set
                {
                    _dualInjectorVolume = value;
                    _dualInjectorVolume_HasValue = true;
                }
            }

            public bool IsDualInjectorVolumeNull()
            { return !_dualInjectorVolume_HasValue; }

            public void SetDualInjectorVolumeNull()
            { _dualInjectorVolume_HasValue = false; }

            /// <summary>
            /// Follows the same double pattern as Dilution. Because 0.0 is a present value, "no
            /// equilibration time" has to be expressed with SetEquilibrationTimeNull().
            /// </summary>
            public double EquilibrationTime
            {
                get
                {
                    if (_equilibrationTime_HasValue) { return _equilibrationTime; }
                    else { throw new StrongTypingException("The value for column 'EquilibrationTime' in table 'Batch' is null."); }
                }
                set
                {
                    _equilibrationTime = value;
                    _equilibrationTime_HasValue = true;
                }
            }

            public bool IsEquilibrationTimeNull()
            { return !_equilibrationTime_HasValue; }

            public void SetEquilibrationTimeNull()
            { _equilibrationTime_HasValue = false; }

            /// <summary>
            /// Stored apart from Barcode; setting ExpectedBarcode never changes Barcode or its
            /// flag.
            /// </summary>
            public string ExpectedBarcode
            {
                get
                {
                    if (_expectedBarcode_HasValue) { return _expectedBarcode; }
                    else { throw new StrongTypingException("The value for column 'ExpectedBarcode' in table 'Batch' is null."); }
                }
                set
                {
                    _expectedBarcode = value;
                    _expectedBarcode_HasValue = (value != null);
                }
            }

            public bool IsExpectedBarcodeNull()
            { return !_expectedBarcode_HasValue; }

            public void SetExpectedBarcodeNull()
            { _expectedBarcode_HasValue = false; }

            /// <summary>
            /// Held as a string, so whatever text a caller assigns is stored and returned
            /// unchanged.
            /// </summary>
            public string GraphicSampleChromatogram
            {
                get
                {
                    if (_graphicSampleChromatogram_HasValue) { return _graphicSampleChromatogram; }
                    else { throw new StrongTypingException("The value for column 'GraphicSampleChromatogram' in table 'Batch' is null."); }
                }
                set
                {
                    _graphicSampleChromatogram = value;
                    _graphicSampleChromatogram_HasValue = (value != null);
                }
            }

            public bool IsGraphicSampleChromatogramNull()
            { return !_graphicSampleChromatogram_HasValue; }

            public void SetGraphicSampleChromatogramNull()
            { _graphicSampleChromatogram_HasValue = false; }

            /// <summary>
            /// An int with no bounds check: InjectionsPerPosition = 0 or -1 is accepted and reads
            /// back as present.
            /// </summary>
            public int InjectionsPerPosition
            {
                get
                {
                    if (_injectionsPerPosition_HasValue) { return _injectionsPerPosition; }
                    else { throw new StrongTypingException("The value for column 'InjectionsPerPosition' in table 'Batch' is null."); }
                }
                set
                {
                    _injectionsPerPosition = value;
                    _injectionsPerPosition_HasValue = true;
                }
            }

            public bool IsInjectionsPerPositionNull()
            { return !_injectionsPerPosition_HasValue; }

            public void SetInjectionsPerPositionNull()
            { _injectionsPerPosition_HasValue = false; }

            /// <summary>
            /// Separate from DualInjectorVolume. Each volume has its own flag, so either may be
            /// null while the other is set.
            /// </summary>
            public double InjectorVolume
            {
                get
                {
                    if (_injectorVolume_HasValue) { return _injectorVolume; }
                    else { throw new StrongTypingException("The value for column 'InjectorVolume' in table 'Batch' is null."); }
                }
                set
                {
                    _injectorVolume = value;
                    _injectorVolume_HasValue = true;
                }
            }

            public bool IsInjectorVolumeNull()
            { return !_injectorVolume_HasValue; }

            public void SetInjectorVolumeNull()
            { _injectorVolume_HasValue = false; }

            /// <summary>
            /// InstrumentName and InstrumentType are two independent string columns; setting one
            /// leaves the other's flag untouched.
            /// </summary>
            public string InstrumentName
            {
                get
                {
                    if (_instrumentName_HasValue) { return _instrumentName; }
                    else { throw new StrongTypingException("The value for column 'InstrumentName' in table 'Batch' is null."); }
                }
                set
                {
                    _instrumentName = value;
                    _instrumentName_HasValue = (value != null);
                }
            }

            public bool IsInstrumentNameNull()
            { return !_instrumentName_HasValue; }

            public void SetInstrumentNameNull()
            { _instrumentName_HasValue = false; }

            public string InstrumentType
            {
                get
                {
                    if (_instrumentType_HasValue) { return _instrumentType; }
                    else { throw new StrongTypingException("The value for column 'InstrumentType' in table 'Batch' is null."); }
                }
                set
                {
                    _instrumentType = value;
                    _instrumentType_HasValue = (value != null);
                }
            }

            public bool IsInstrumentTypeNull()
            { return !_instrumentType_HasValue; }

            public void SetInstrumentTypeNull()
            { _instrumentType_HasValue = false; }

            /// <summary>
            /// Another unchecked double. ISTDDilution and MatrixSpikeDilution follow the same rules
            /// as Dilution, with 0, negatives and NaN all counted as present.
            /// </summary>
            public double ISTDDilution
            {
                get
                {
                    if (_iSTDDilution_HasValue) { return _iSTDDilution; }
                    else { throw new StrongTypingException("The value for column 'ISTDDilution' in table 'Batch' is null."); }
                }
                set
                {
                    _iSTDDilution = value;
                    _iSTDDilution_HasValue = true;
                }
            }

            public bool IsISTDDilutionNull()
            { return !_iSTDDilution_HasValue; }

            public void SetISTDDilutionNull()
            { _iSTDDilution_HasValue = false; }

            /// <summary>
            /// Any non-null string is present, so after LevelName = "" the getter returns "" rather
            /// than throwing.
            /// </summary>
            public string LevelName
            {
                get
                {
                    if (_levelName_HasValue) { return _levelName; }
                    else { throw new StrongTypingException("The value for column 'LevelName' in table 'Batch' is null."); }
                }
                set
                {
                    _levelName = value;
                    _levelName_HasValue = (value != null);
                }
            }

            public bool IsLevelNameNull()
            { return !_levelName_HasValue; }

            public void SetLevelNameNull()
            { _levelName_HasValue = false; }

            /// <summary>
            /// Three-state like Completed, and the getter throws when unset. A caller wanting
            /// "unlocked unless stated" must map IsLockedNull() to false itself.
            /// </summary>
            public bool Locked
            {
                get
                {
                    if (_locked_HasValue) { return _locked; }
                    else { throw new StrongTypingException("The value for column 'Locked' in table 'Batch' is null."); }
                }
                set
                {
                    _locked = value;
                    _locked_HasValue = true;
                }
            }

            public bool IsLockedNull()
            { return !_locked_HasValue; }

            /// <summary>
            /// Clears only the flag, so _locked keeps its last bool until a later Locked assignment
            /// overwrites it.
            /// </summary>
            public void SetLockedNull()
            { _locked_HasValue = false; }

            public double MatrixSpikeDilution
            {
                get
                {
                    if (_matrixSpikeDilution_HasValue) { return _matrixSpikeDilution; }
                    else { throw new StrongTypingException("The value for column 'MatrixSpikeDilution' in table 'Batch' is null."); }
                }
                set
                {
                    _matrixSpikeDilution = value;
                    _matrixSpikeDilution_HasValue = true;
                }
            }

            public bool IsMatrixSpikeDilutionNull()
            { return !_matrixSpikeDilution_HasValue; }

            public void SetMatrixSpikeDilutionNull()
            { _matrixSpikeDilution_HasValue = false; }

            /// <summary>
            /// A free-form string; the accessors do no grouping or lookup on its value.
            /// </summary>
            public string MatrixSpikeGroup
            {
                get
                {
                    if (_matrixSpikeGroup_HasValue) { return _matrixSpikeGroup; }
                    else { throw new StrongTypingException("The value for column 'MatrixSpikeGroup' in table 'Batch' is null."); }
                }
                set
                {
                    _matrixSpikeGroup = value;
                    _matrixSpikeGroup_HasValue = (value != null);
                }
            }

            public bool IsMatrixSpikeGroupNull()
            { return !_matrixSpikeGroup_HasValue; }

            public void SetMatrixSpikeGroupNull()
            { _matrixSpikeGroup_HasValue = false; }

            /// <summary>
            /// Stored verbatim under the usual string-column presence rule.
            /// </summary>
            public string MatrixType
            {
                get
                {
                    if (_matrixType_HasValue) { return _matrixType; }
                    else { throw new StrongTypingException("The value for column 'MatrixType' in table 'Batch' is null."); }
                }
                set
                {
                    _matrixType = value;
                    _matrixType_HasValue = (value != null);
                }
            }

            public bool IsMatrixTypeNull()
            { return !_matrixType_HasValue; }

            public void SetMatrixTypeNull()
            { _matrixType_HasValue = false; }

            /// <summary>
            /// A string despite the word Time in its name. "12.5" and "abc" are both accepted,
            /// since nothing is parsed on set or get.
            /// </summary>
            public string OutlierCCTime
            {
                get
                {
                    if (_outlierCCTime_HasValue) { return _outlierCCTime; }
                    else { throw new StrongTypingException("The value for column 'OutlierCCTime' in table 'Batch' is null."); }
                }
                set
                {
                    _outlierCCTime = value;
                    _outlierCCTime_HasValue = (value != null);
                }
            }

            public bool IsOutlierCCTimeNull()
            { return !_outlierCCTime_HasValue; }

            public void SetOutlierCCTimeNull()
            { _outlierCCTime_HasValue = false; }

            /// <summary>
            /// PlateCode and PlatePosition, like RackCode and RackPosition below, are separately
            /// flagged strings; nothing links a position to its code.
            /// </summary>
            public string PlateCode
            {
                get
                {
                    if (_plateCode_HasValue) { return _plateCode; }
                    else { throw new StrongTypingException("The value for column 'PlateCode' in table 'Batch' is null."); }
                }
                set
                {
                    _plateCode = value;
                    _plateCode_HasValue = (value != null);
                }
            }

            public bool IsPlateCodeNull()
            { return !_plateCode_HasValue; }

            public void SetPlateCodeNull()
            { _plateCode_HasValue = false; }

            public string PlatePosition
            {
                get
                {
                    if (_platePosition_HasValue) { return _platePosition; }
                    else { throw new StrongTypingException("The value for column 'PlatePosition' in table 'Batch' is null."); }
                }
                set
                {
                    _platePosition = value;
                    _platePosition_HasValue = (value != null);
                }
            }

            public bool IsPlatePositionNull()
            { return !_platePosition_HasValue; }

            public void SetPlatePositionNull()
            { _platePosition_HasValue = false; }

            /// <summary>
            /// Assigning null makes the getter throw. Callers that just want to show an empty
            /// message should check IsQuantitationMessageNull() first.
            /// </summary>
            public string QuantitationMessage
            {
                get
                {
                    if (_quantitationMessage_HasValue) { return _quantitationMessage; }
                    else { throw new StrongTypingException("The value for column 'QuantitationMessage' in table 'Batch' is null."); }
                }
                set
                {
                    _quantitationMessage = value;
                    _quantitationMessage_HasValue = (value != null);
                }
            }

            public bool IsQuantitationMessageNull()
            { return !_quantitationMessage_HasValue; }

            public void SetQuantitationMessageNull()
            { _quantitationMessage_HasValue = false; }

            /// <summary>
            /// Follows the same independently flagged string pattern as PlateCode.
            /// </summary>
            public string RackCode
            {
                get
                {
                    if (_rackCode_HasValue) { return _rackCode; }
                    else { throw new StrongTypingException("The value for column 'RackCode' in table 'Batch' is null."); }
                }
                set
                {
                    _rackCode = value;
                    _rackCode_HasValue = (value != null);
                }
            }

            public bool IsRackCodeNull()
            { return !_rackCode_HasValue; }

            public void SetRackCodeNull()
            { _rackCode_HasValue = false; }

            public string RackPosition
            {
                get
                {
                    if (_rackPosition_HasValue) { return _rackPosition; }
                    else { throw new StrongTypingException("The value for column 'RackPosition' in table 'Batch' is null."); }
                }
                set
                {
                    _rackPosition = value;
                    _rackPosition_HasValue = (value != null);
                }
            }

            public bool IsRackPositionNull()
            { return !_rackPosition_HasValue; }

            public void SetRackPositionNull()
            { _rackPosition_HasValue = false; }

            /// <summary>
            /// The description and the number for the run-start valve position are separate
            /// columns, each null or present on its own.
            /// </summary>
            public string RunStartValvePositionDescription
            {
                get
                {
                    if (_runStartValvePositionDescription_HasValue) { return _runStartValvePositionDescription; }
                    else { throw new StrongTypingException("The value for column 'RunStartValvePositionDescription' in table 'Batch' is null."); }
                }
                set
                {
                    _runStartValvePositionDescription = value;
                    _runStartValvePositionDescription_HasValue = (value != null);
                }
            }

            public bool IsRunStartValvePositionDescriptionNull()
            { return !_runStartValvePositionDescription_HasValue; }

            public void SetRunStartValvePositionDescriptionNull()
            { _runStartValvePositionDescription_HasValue = false; }

            /// <summary>
            /// A string despite the word Number in its name. "3" and "three" are both stored as
            /// given, with no numeric conversion.
            /// </summary>
            public string RunStartValvePositionNumber
            {
                get
                {
                    if (_runStartValvePositionNumber_HasValue) { return _runStartValvePositionNumber; }
                    else { throw new StrongTypingException("The value for column 'RunStartValvePositionNumber' in table 'Batch' is null."); }
                }
                set
                {
                    _runStartValvePositionNumber = value;
                    _runStartValvePositionNumber_HasValue = (value != null);
                }
            }

            public bool IsRunStartValvePositionNumberNull()
            { return !_runStartValvePositionNumber_HasValue; }

            public void SetRunStartValvePositionNumberNull()
            { _runStartValvePositionNumber_HasValue = false; }

            /// <summary>
            /// The run-stop valve columns mirror the run-start pair and are independent of it.
            /// </summary>
            public string RunStopValvePositionDescription
            {
                get
                {
                    if (_runStopValvePositionDescription_HasValue) { return _runStopValvePositionDescription; }
                    else { throw new StrongTypingException("The value for column 'RunStopValvePositionDescription' in table 'Batch' is null."); }
                }
                set
                {
                    _runStopValvePositionDescription = value;
                    _runStopValvePositionDescription_HasValue = (value != null);
                }
            }

            public bool IsRunStopValvePositionDescriptionNull()
            { return !_runStopValvePositionDescription_HasValue; }

            public void SetRunStopValvePositionDescriptionNull()
            { _runStopValvePositionDescription_HasValue = false; }

            /// <summary>
            /// Text, not a number: the getter returns exactly the string assigned, or throws when
            /// that string was null or the column was cleared.
            /// </summary>
            public string RunStopValvePositionNumber
            {
                get
                {
                    if (_runStopValvePositionNumber_HasValue) { return _runStopValvePositionNumber; }
                    else { throw new StrongTypingException("The value for column 'RunStopValvePositionNumber' in table 'Batch' is null."); }
                }
                set
                {
                    _runStopValvePositionNumber = value;
                    _runStopValvePositionNumber_HasValue = (value != null);
                }
            }

            public bool IsRunStopValvePositionNumberNull()
            { return !_runStopValvePositionNumber_HasValue; }

            /// <summary>
            /// Like the other SetXNull methods, this lowers only the flag. The next assignment of a
            /// non-null string makes the column present again.
            /// </summary>
            public void SetRunStopValvePositionNumberNull()
            { _runStopValvePositionNumber_HasValue = false; }
        }

        #endregion
    }
}
