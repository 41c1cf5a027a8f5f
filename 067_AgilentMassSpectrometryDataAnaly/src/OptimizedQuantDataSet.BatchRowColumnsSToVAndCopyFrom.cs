/*
 * Holds one Batch row's columns from SampleAmount through Vial for the optimized quantitation data
 * set, and fills a row from a QuantitationDataSet batch row. Each column is a backing field paired
 * with a presence flag, and all columns here follow the same contract. The getter returns the
 * field only while the flag is set and otherwise throws StrongTypingException. The setter writes
 * the field and updates the flag, IsXNull returns the negated flag, and SetXNull clears it. String
 * setters treat a null assignment as clearing the column, while value-type setters always mark it
 * present. CopyFrom drives these setters, copying BatchID and SampleID outright and every other
 * column only when the source reports it non-null.
 */
using Agilent.MassSpectrometry.DataAnalysis.Utilities;
using System;
using System.Data;
using System.Xml.Schema;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {

        #region Nested Types

        public partial class BatchRow : IBatchRow
        {

            /// <summary>
            /// SampleAmount holds a double, so any assigned number counts as a value, including 0.0
            /// or NaN. The only way back to null is SetSampleAmountNull.
            /// </summary>
            public double SampleAmount
            {
                get
                {
                    // Presence is decided by the flag, not by the stored double. After
                    // SetSampleAmountNull the old number is still in the field, but this branch
                    // throws instead of returning it.
                    if (_sampleAmount_HasValue)
                        return _sampleAmount;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SampleAmount\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sampleAmount = value;
                    // The flag is set unconditionally. For example, assigning 0.0 makes
                    // IsSampleAmountNull() return false, and the getter then returns 0.0 rather
                    // than throwing.
                    this._sampleAmount_HasValue = true;
                }
            }

            /// <summary>
            /// Callers should test this before reading SampleAmount, because the getter throws
            /// StrongTypingException rather than returning a default while the flag is clear.
            /// </summary>
            public bool IsSampleAmountNull()
            {
                return (this._sampleAmount_HasValue == false);
            }

            /// <summary>
            /// Only the flag is cleared, and _sampleAmount keeps its last number. That number stays
            /// hidden behind the throwing getter until a later assignment overwrites it and sets
            /// the flag again.
            /// </summary>
            public void SetSampleAmountNull()
            {
                this._sampleAmount_HasValue = false;
            }

            /// <summary>
            /// SampleApproved is a bool, so false is a real value distinct from null.
            /// SampleApproved = false makes IsSampleApprovedNull() false and the getter returns
            /// false, while SetSampleApprovedNull makes the getter throw.
            /// </summary>
            public bool SampleApproved
            {
                get
                {
                    // A row with the flag clear never reports a default of false here. Reading it
                    // throws, so the caller must check IsSampleApprovedNull first.
                    if (_sampleApproved_HasValue)
                        return _sampleApproved;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SampleApproved\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sampleApproved = value;
                    // Both true and false set the flag, so this setter can never return the column
                    // to null.
                    this._sampleApproved_HasValue = true;
                }
            }

            public bool IsSampleApprovedNull()
            {
                return (this._sampleApproved_HasValue == false);
            }

            /// <summary>
            /// After this call, IsSampleApprovedNull() returns true even though _sampleApproved
            /// still holds whichever bool was last assigned.
            /// </summary>
            public void SetSampleApprovedNull()
            {
                this._sampleApproved_HasValue = false;
            }

            /// <summary>
            /// SampleGroup is a string whose presence follows the assigned reference. Assigning
            /// null therefore behaves like SetSampleGroupNull, and the getter then throws instead
            /// of returning null.
            /// </summary>
            public string SampleGroup
            {
                get
                {
                    if (_sampleGroup_HasValue)
                        return _sampleGroup;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SampleGroup\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sampleGroup = value;
                    // For example, assigning "QC" sets the flag true and the getter returns "QC".
                    // Assigning null stores null and sets the flag false, so a null assigned here
                    // is never handed back by the getter.
                    this._sampleGroup_HasValue = (value != null);
                }
            }

            /// <summary>
            /// This becomes true in either of two ways: a call to SetSampleGroupNull, or an
            /// assignment of null to SampleGroup.
            /// </summary>
            public bool IsSampleGroupNull()
            {
                return (this._sampleGroup_HasValue == false);
            }

            public void SetSampleGroupNull()
            {
                // Unlike assigning null, this leaves the previous string reference in
                // _sampleGroup, so the field and the flag can disagree until the next assignment.
                this._sampleGroup_HasValue = false;
            }

            /// <summary>
            /// SampleInformation uses the string rule. A non-null assignment marks the column
            /// present, and a null assignment clears it, exactly as a call to
            /// SetSampleInformationNull would.
            /// </summary>
            public string SampleInformation
            {
                get
                {
                    // The throw message names the column and the Batch table, matching the wording
                    // used by every other column accessor in this row.
                    if (_sampleInformation_HasValue)
                        return _sampleInformation;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SampleInformation\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sampleInformation = value;
                    this._sampleInformation_HasValue = (value != null);
                }
            }

            public bool IsSampleInformationNull()
            {
                return (this._sampleInformation_HasValue == false);
            }

            public void SetSampleInformationNull()
            {
                this._sampleInformation_HasValue = false;
            }

            /// <summary>
            /// SampleName uses the same null-means-absent rule as the other string columns, so a
            /// test of IsSampleNameNull() guards every read of this property.
            /// </summary>
            public string SampleName
            {
                get
                {
                    if (_sampleName_HasValue)
                        return _sampleName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SampleName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sampleName = value;
                    // The flag is derived from the value rather than forced true, which is the one
                    // difference between the string setters and the numeric, bool and DateTime
                    // setters.
                    this._sampleName_HasValue = (value != null);
                }
            }

            public bool IsSampleNameNull()
            {
                return (this._sampleName_HasValue == false);
            }

            public void SetSampleNameNull()
            {
                this._sampleName_HasValue = false;
            }

            /// <summary>
            /// SamplePosition is stored as a string, not a number. Any non-null text counts as
            /// present, and a null assignment clears the column.
            /// </summary>
            public string SamplePosition
            {
                get
                {
                    if (_samplePosition_HasValue)
                        return _samplePosition;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SamplePosition\' in table \'Batch\' is null.");
                }
                set
                {
                    this._samplePosition = value;
                    this._samplePosition_HasValue = (value != null);
                }
            }

            public bool IsSamplePositionNull()
            {
                return (this._samplePosition_HasValue == false);
            }

            public void SetSamplePositionNull()
            {
                this._samplePosition_HasValue = false;
            }

            /// <summary>
            /// SamplePrepFileName and SamplePrepPathName are independent columns, each with its own
            /// flag. Setting one never marks the other present.
            /// </summary>
            public string SamplePrepFileName
            {
                get
                {
                    if (_samplePrepFileName_HasValue)
                        return _samplePrepFileName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SamplePrepFileName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._samplePrepFileName = value;
                    this._samplePrepFileName_HasValue = (value != null);
                }
            }

            public bool IsSamplePrepFileNameNull()
            {
                return (this._samplePrepFileName_HasValue == false);
            }

            public void SetSamplePrepFileNameNull()
            {
                this._samplePrepFileName_HasValue = false;
            }

            /// <summary>
            /// The getter throws whenever _samplePrepPathName_HasValue is false, regardless of what
            /// string the field still holds.
            /// </summary>
            public string SamplePrepPathName
            {
                get
                {
                    if (_samplePrepPathName_HasValue)
                        return _samplePrepPathName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SamplePrepPathName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._samplePrepPathName = value;
                    this._samplePrepPathName_HasValue = (value != null);
                }
            }

            public bool IsSamplePrepPathNameNull()
            {
                return (this._samplePrepPathName_HasValue == false);
            }

            public void SetSamplePrepPathNameNull()
            {
                this._samplePrepPathName_HasValue = false;
            }

            /// <summary>
            /// SampleType is kept as plain text with the string null rule. No validation of its
            /// content happens in this property.
            /// </summary>
            public string SampleType
            {
                get
                {
                    if (_sampleType_HasValue)
                        return _sampleType;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SampleType\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sampleType = value;
                    this._sampleType_HasValue = (value != null);
                }
            }

            public bool IsSampleTypeNull()
            {
                return (this._sampleType_HasValue == false);
            }

            public void SetSampleTypeNull()
            {
                this._sampleType_HasValue = false;
            }

            /// <summary>
            /// SamplingDateTime holds a value type, so even default(DateTime) or DateTime.MinValue
            /// counts as present once assigned. Only SetSamplingDateTimeNull returns it to null.
            /// </summary>
            public DateTime SamplingDateTime
            {
                get
                {
                    // A cleared column never surfaces as DateTime.MinValue; reading it throws
                    // StrongTypingException instead, so callers cannot mistake an absent time for
                    // a real one.
                    if (_samplingDateTime_HasValue)
                        return _samplingDateTime;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SamplingDateTime\' in table \'Batch\' is null.");
                }
                set
                {
                    this._samplingDateTime = value;
                    // The DateTime is stored as given, so its Kind and ticks are kept exactly as
                    // the caller supplied them.
                    this._samplingDateTime_HasValue = true;
                }
            }

            public bool IsSamplingDateTimeNull()
            {
                return (this._samplingDateTime_HasValue == false);
            }

            public void SetSamplingDateTimeNull()
            {
                this._samplingDateTime_HasValue = false;
            }

            /// <summary>
            /// SamplingTime is a double, separate from SamplingDateTime, and each has its own flag.
            /// Assigning one leaves the other's null state unchanged.
            /// </summary>
            public double SamplingTime
            {
                get
                {
                    if (_samplingTime_HasValue)
                        return _samplingTime;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SamplingTime\' in table \'Batch\' is null.");
                }
                set
                {
                    this._samplingTime = value;
                    // Any double, including a negative value or 0.0, sets the flag, so no numeric
                    // value stands in for null.
                    this._samplingTime_HasValue = true;
                }
            }

            public bool IsSamplingTimeNull()
            {
                return (this._samplingTime_HasValue == false);
            }

            public void SetSamplingTimeNull()
            {
                this._samplingTime_HasValue = false;
            }

            /// <summary>
            /// SequenceFileName and SequencePathName are separate string columns with separate
            /// flags. Assigning a file name does not mark the path present.
            /// </summary>
            public string SequenceFileName
            {
                get
                {
                    if (_sequenceFileName_HasValue)
                        return _sequenceFileName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SequenceFileName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sequenceFileName = value;
                    this._sequenceFileName_HasValue = (value != null);
                }
            }

            public bool IsSequenceFileNameNull()
            {
                return (this._sequenceFileName_HasValue == false);
            }

            public void SetSequenceFileNameNull()
            {
                this._sequenceFileName_HasValue = false;
            }

            /// <summary>
            /// The null rule for SequencePathName is the string one: assigning null clears the
            /// column, and the getter then throws.
            /// </summary>
            public string SequencePathName
            {
                get
                {
                    if (_sequencePathName_HasValue)
                        return _sequencePathName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SequencePathName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._sequencePathName = value;
                    this._sequencePathName_HasValue = (value != null);
                }
            }

            public bool IsSequencePathNameNull()
            {
                return (this._sequencePathName_HasValue == false);
            }

            public void SetSequencePathNameNull()
            {
                this._sequencePathName_HasValue = false;
            }

            /// <summary>
            /// SurrogateDilution is a double with the value-type rule. For instance, assigning 1.0
            /// sets the flag, and the getter returns 1.0 until SetSurrogateDilutionNull clears it.
            /// </summary>
            public double SurrogateDilution
            {
                get
                {
                    if (_surrogateDilution_HasValue)
                        return _surrogateDilution;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'SurrogateDilution\' in table \'Batch\' is null.");
                }
                set
                {
                    this._surrogateDilution = value;
                    this._surrogateDilution_HasValue = true;
                }
            }

            public bool IsSurrogateDilutionNull()
            {
                return (this._surrogateDilution_HasValue == false);
            }

            public void SetSurrogateDilutionNull()
            {
                this._surrogateDilution_HasValue = false;
            }

            /// <summary>
            /// TotalSampleAmount is a double kept apart from SampleAmount. The two columns share no
            /// flag, and neither setter touches the other.
            /// </summary>
            public double TotalSampleAmount
            {
                get
                {
                    if (_totalSampleAmount_HasValue)
                        return _totalSampleAmount;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'TotalSampleAmount\' in table \'Batch\' is null.");
                }
                set
                {
                    this._totalSampleAmount = value;
                    // Setting this flag unconditionally means zero is a stored amount, not an
                    // absent one.
                    this._totalSampleAmount_HasValue = true;
                }
            }

            public bool IsTotalSampleAmountNull()
            {
                return (this._totalSampleAmount_HasValue == false);
            }

            public void SetTotalSampleAmountNull()
            {
                this._totalSampleAmount_HasValue = false;
            }

            /// <summary>
            /// TuneFileLastTimeStamp follows the DateTime rule: any assigned DateTime is present,
            /// and only SetTuneFileLastTimeStampNull clears it.
            /// </summary>
            public DateTime TuneFileLastTimeStamp
            {
                get
                {
                    if (_tuneFileLastTimeStamp_HasValue)
                        return _tuneFileLastTimeStamp;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'TuneFileLastTimeStamp\' in table \'Batch\' is null.");
                }
                set
                {
                    this._tuneFileLastTimeStamp = value;
                    // This timestamp is stored independently of TuneFileName and TunePathName, so
                    // it can be present while those are null, or the reverse.
                    this._tuneFileLastTimeStamp_HasValue = true;
                }
            }

            public bool IsTuneFileLastTimeStampNull()
            {
                return (this._tuneFileLastTimeStamp_HasValue == false);
            }

            public void SetTuneFileLastTimeStampNull()
            {
                this._tuneFileLastTimeStamp_HasValue = false;
            }

            /// <summary>
            /// TuneFileName uses the string rule, so copying a null name into it leaves the column
            /// null rather than present with a null value.
            /// </summary>
            public string TuneFileName
            {
                get
                {
                    if (_tuneFileName_HasValue)
                        return _tuneFileName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'TuneFileName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._tuneFileName = value;
                    this._tuneFileName_HasValue = (value != null);
                }
            }

            public bool IsTuneFileNameNull()
            {
                return (this._tuneFileName_HasValue == false);
            }

            public void SetTuneFileNameNull()
            {
                this._tuneFileName_HasValue = false;
            }

            /// <summary>
            /// TunePathName has its own flag. IsTunePathNameNull reports only on this column, not
            /// on the file name beside it.
            /// </summary>
            public string TunePathName
            {
                get
                {
                    if (_tunePathName_HasValue)
                        return _tunePathName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'TunePathName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._tunePathName = value;
                    this._tunePathName_HasValue = (value != null);
                }
            }

            public bool IsTunePathNameNull()
            {
                return (this._tunePathName_HasValue == false);
            }

            public void SetTunePathNameNull()
            {
                this._tunePathName_HasValue = false;
            }

            /// <summary>
            /// TrayName uses the string null rule. A null assignment is indistinguishable
            /// afterwards from SetTrayNameNull, except that the field also holds null.
            /// </summary>
            public string TrayName
            {
                get
                {
                    if (_trayName_HasValue)
                        return _trayName;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'TrayName\' in table \'Batch\' is null.");
                }
                set
                {
                    this._trayName = value;
                    this._trayName_HasValue = (value != null);
                }
            }

            public bool IsTrayNameNull()
            {
                return (this._trayName_HasValue == false);
            }

            public void SetTrayNameNull()
            {
                this._trayName_HasValue = false;
            }

            /// <summary>
            /// UserDefined and UserDefined1 through UserDefined9 are ten string columns with
            /// identical behaviour. Each has its own field and flag, so clearing one never affects
            /// the rest.
            /// </summary>
            public string UserDefined
            {
                get
                {
                    // As with every column here, reading a null UserDefined throws rather than
                    // returning null. Generic code iterating the ten columns must check each
                    // IsUserDefinedXNull first.
                    if (_userDefined_HasValue)
                        return _userDefined;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined = value;
                    this._userDefined_HasValue = (value != null);
                }
            }

            public bool IsUserDefinedNull()
            {
                return (this._userDefined_HasValue == false);
            }

            public void SetUserDefinedNull()
            {
                this._userDefined_HasValue = false;
            }

            /// <summary>
            /// UserDefined1 is distinct from UserDefined. The unnumbered column is not an alias for
            /// index zero or one.
            /// </summary>
            public string UserDefined1
            {
                get
                {
                    if (_userDefined1_HasValue)
                        return _userDefined1;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined1\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined1 = value;
                    this._userDefined1_HasValue = (value != null);
                }
            }

            public bool IsUserDefined1Null()
            {
                return (this._userDefined1_HasValue == false);
            }

            public void SetUserDefined1Null()
            {
                this._userDefined1_HasValue = false;
            }

            /// <summary>
            /// UserDefined2 follows the same rule: a non-null string marks it present, and a null
            /// string clears it.
            /// </summary>
            public string UserDefined2
            {
                get
                {
                    if (_userDefined2_HasValue)
                        return _userDefined2;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined2\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined2 = value;
                    this._userDefined2_HasValue = (value != null);
                }
            }

            public bool IsUserDefined2Null()
            {
                return (this._userDefined2_HasValue == false);
            }

            public void SetUserDefined2Null()
            {
                this._userDefined2_HasValue = false;
            }

            /// <summary>
            /// UserDefined3 follows the same rule, with its own independent flag.
            /// </summary>
            public string UserDefined3
            {
                get
                {
                    if (_userDefined3_HasValue)
                        return _userDefined3;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined3\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined3 = value;
                    this._userDefined3_HasValue = (value != null);
                }
            }

            public bool IsUserDefined3Null()
            {
                return (this._userDefined3_HasValue == false);
            }

            public void SetUserDefined3Null()
            {
                this._userDefined3_HasValue = false;
            }

            /// <summary>
            /// UserDefined4 follows the same rule, with its own independent flag.
            /// </summary>
            public string UserDefined4
            {
                get
                {
                    if (_userDefined4_HasValue)
                        return _userDefined4;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined4\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined4 = value;
                    this._userDefined4_HasValue = (value != null);
                }
            }

            public bool IsUserDefined4Null()
            {
                return (this._userDefined4_HasValue == false);
            }

            public void SetUserDefined4Null()
            {
                this._userDefined4_HasValue = false;
            }

            /// <summary>
            /// UserDefined5 follows the same rule, with its own independent flag.
            /// </summary>
            public string UserDefined5
            {
                get
                {
                    if (_userDefined5_HasValue)
                        return _userDefined5;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined5\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined5 = value;
                    this._userDefined5_HasValue = (value != null);
                }
            }

            public bool IsUserDefined5Null()
            {
                return (this._userDefined5_HasValue == false);
            }

            public void SetUserDefined5Null()
            {
                this._userDefined5_HasValue = false;
            }

            /// <summary>
            /// UserDefined6 follows the same rule, with its own independent flag.
            /// </summary>
            public string UserDefined6
            {
                get
                {
                    if (_userDefined6_HasValue)
                        return _userDefined6;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined6\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined6 = value;
                    this._userDefined6_HasValue = (value != null);
                }
            }

            public bool IsUserDefined6Null()
            {
                return (this._userDefined6_HasValue == false);
            }

            public void SetUserDefined6Null()
            {
                this._userDefined6_HasValue = false;
            }

            /// <summary>
            /// UserDefined7 follows the same rule, with its own independent flag.
            /// </summary>
            public string UserDefined7
            {
                get
                {
                    if (_userDefined7_HasValue)
                        return _userDefined7;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined7\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined7 = value;
                    this._userDefined7_HasValue = (value != null);
                }
            }

            public bool IsUserDefined7Null()
            {
                return (this._userDefined7_HasValue == false);
            }

            public void SetUserDefined7Null()
            {
                this._userDefined7_HasValue = false;
            }

            /// <summary>
            /// UserDefined8 follows the same rule, with its own independent flag.
            /// </summary>
            public string UserDefined8
            {
                get
                {
                    if (_userDefined8_HasValue)
                        return _userDefined8;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined8\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined8 = value;
                    this._userDefined8_HasValue = (value != null);
                }
            }

            public bool IsUserDefined8Null()
            {
                return (this._userDefined8_HasValue == false);
            }

            public void SetUserDefined8Null()
            {
                this._userDefined8_HasValue = false;
            }

            /// <summary>
            /// UserDefined9 is the last of the numbered user columns, and it behaves exactly like
            /// UserDefined1 through UserDefined8.
            /// </summary>
            public string UserDefined9
            {
                get
                {
                    if (_userDefined9_HasValue)
                        return _userDefined9;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'UserDefined9\' in table \'Batch\' is null.");
                }
                set
                {
                    this._userDefined9 = value;
                    this._userDefined9_HasValue = (value != null);
                }
            }

            public bool IsUserDefined9Null()
            {
                return (this._userDefined9_HasValue == false);
            }

            public void SetUserDefined9Null()
            {
                this._userDefined9_HasValue = false;
            }

            /// <summary>
            /// Vial is an int, so 0 is a stored vial number, not null. Assigning 0 sets the flag,
            /// and the getter returns 0.
            /// </summary>
            public int Vial
            {
                get
                {
                    if (_vial_HasValue)
                        return _vial;
                    else
                        throw new System.Data.StrongTypingException("The value for column \'Vial\' in table \'Batch\' is null.");
                }
                set
                {
                    this._vial = value;
                    // Every int sets the flag, so a negative or zero vial still reads as present.
                    // Only SetVialNull makes IsVialNull() true.
                    this._vial_HasValue = true;
                }
            }

            public bool IsVialNull()
            {
                return (this._vial_HasValue == false);
            }

            /// <summary>
            /// The last vial number stays in _vial after this call, but it cannot be read until
            /// Vial is assigned again.
            /// </summary>
            public void SetVialNull()
            {
                this._vial_HasValue = false;
            }

            /// <summary>
            /// Copies a source batch row column by column through this row's property setters, so
            /// each copied column's presence flag is updated as a side effect. Columns the source
            /// reports as null are skipped rather than cleared. On a reused row, a value already
            /// present here survives a null in the source: a target SampleName of "A" stays "A"
            /// when the source SampleName is null.
            /// </summary>
            public void CopyFrom(QuantitationDataSet.BatchRow sourceRow)
            {
                // BatchID and SampleID are copied without any null check, unlike every later
                // column, so both target properties are assigned on every call.
                BatchID = sourceRow.BatchID;

                SampleID = sourceRow.SampleID;

                // Each guarded copy reads the source accessor only after the source's IsXNull
                // check reports a value. The assignment through this row's setter then marks the
                // column present here.
                if (!sourceRow.IsAcqDateTimeNull())
                    AcqDateTime = sourceRow.AcqDateTime;

                // AcqDateTime and AcqDateTimeLocal are checked separately, so the source may
                // supply one without the other, and the target receives only what exists.
                if (!sourceRow.IsAcqDateTimeLocalNull())
                    AcqDateTimeLocal = sourceRow.AcqDateTimeLocal;

                if (!sourceRow.IsAcqMethodFileNameNull())
                    AcqMethodFileName = sourceRow.AcqMethodFileName;

                if (!sourceRow.IsAcqMethodPathNameNull())
                    AcqMethodPathName = sourceRow.AcqMethodPathName;

                if (!sourceRow.IsAcqOperatorNull())
                    AcqOperator = sourceRow.AcqOperator;

                // Each column is tested on its own. A null BalanceOverride in the source skips
                // only this assignment and does not stop the remaining columns from being copied.
                if (!sourceRow.IsBalanceOverrideNull())
                    BalanceOverride = sourceRow.BalanceOverride;

                if (!sourceRow.IsBarcodeNull())
                    Barcode = sourceRow.Barcode;

                // A null CalibrationReferenceSampleID in the source leaves whatever this row
                // already held for that column untouched.
                if (!sourceRow.IsCalibrationReferenceSampleIDNull())
                    CalibrationReferenceSampleID = sourceRow.CalibrationReferenceSampleID;

                if (!sourceRow.IsCommentNull())
                    Comment = sourceRow.Comment;

                if (!sourceRow.IsCompletedNull())
                    Completed = sourceRow.Completed;

                if (!sourceRow.IsDADateTimeNull())
                    DADateTime = sourceRow.DADateTime;

                if (!sourceRow.IsDAMethodFileNameNull())
                    DAMethodFileName = sourceRow.DAMethodFileName;

                if (!sourceRow.IsDAMethodPathNameNull())
                    DAMethodPathName = sourceRow.DAMethodPathName;

                if (!sourceRow.IsDataFileNameNull())
                    DataFileName = sourceRow.DataFileName;

                if (!sourceRow.IsDataPathNameNull())
                    DataPathName = sourceRow.DataPathName;

                // Dilution, ISTDDilution, MatrixSpikeDilution and SurrogateDilution are separate
                // source columns. Each is copied only when its own source flag reports a value.
                if (!sourceRow.IsDilutionNull())
                    Dilution = sourceRow.Dilution;

                if (!sourceRow.IsDualInjectorNull())
                    DualInjector = sourceRow.DualInjector;

                // The DualInjector columns are copied one by one. A row can end up with
                // DualInjectorVial set while DualInjectorBarcode remains null, if that is how the
                // source stood.
                if (!sourceRow.IsDualInjectorAcqDateTimeNull())
                    DualInjectorAcqDateTime = sourceRow.DualInjectorAcqDateTime;

                if (!sourceRow.IsDualInjectorBarcodeNull())
                    DualInjectorBarcode = sourceRow.DualInjectorBarcode;

                if (!sourceRow.IsDualInjectorExpectedBarcodeNull())
                    DualInjectorExpectedBarcode = sourceRow.DualInjectorExpectedBarcode;

                if (!sourceRow.IsDualInjectorVialNull())
                    DualInjectorVial = sourceRow.DualInjectorVial;

                if (!sourceRow.IsDualInjectorVolumeNull())
                    DualInjectorVolume = sourceRow.DualInjectorVolume;

                if (!sourceRow.IsEquilibrationTimeNull())
                    EquilibrationTime = sourceRow.EquilibrationTime;

                if (!sourceRow.IsExpectedBarcodeNull())
                    ExpectedBarcode = sourceRow.ExpectedBarcode;

                // GraphicSampleChromatogram is assigned from the source as returned by its
                // accessor; no conversion or copying of its contents happens in this method.
                if (!sourceRow.IsGraphicSampleChromatogramNull())
                    GraphicSampleChromatogram = sourceRow.GraphicSampleChromatogram;

                if (!sourceRow.IsInjectionsPerPositionNull())
                    InjectionsPerPosition = sourceRow.InjectionsPerPosition;

                if (!sourceRow.IsInjectorVolumeNull())
                    InjectorVolume = sourceRow.InjectorVolume;

                if (!sourceRow.IsInstrumentNameNull())
                    InstrumentName = sourceRow.InstrumentName;

                if (!sourceRow.IsInstrumentTypeNull())
                    InstrumentType = sourceRow.InstrumentType;

                if (!sourceRow.IsISTDDilutionNull())
                    ISTDDilution = sourceRow.ISTDDilution;

                if (!sourceRow.IsLevelNameNull())
                    LevelName = sourceRow.LevelName;

                // Locked, like every guarded column, is assigned only from a non-null source
                // value. A null Locked in the source never resets a Locked value already present
                // on this row.
                if (!sourceRow.IsLockedNull())
                    Locked = sourceRow.Locked;

                if (!sourceRow.IsMatrixSpikeDilutionNull())
                    MatrixSpikeDilution = sourceRow.MatrixSpikeDilution;

                if (!sourceRow.IsMatrixSpikeGroupNull())
                    MatrixSpikeGroup = sourceRow.MatrixSpikeGroup;

                if (!sourceRow.IsMatrixTypeNull())
                    MatrixType = sourceRow.MatrixType;

                if (!sourceRow.IsOutlierCCTimeNull())
                    OutlierCCTime = sourceRow.OutlierCCTime;

                if (!sourceRow.IsPlateCodeNull())
                    PlateCode = sourceRow.PlateCode;

                if (!sourceRow.IsPlatePositionNull())
                    PlatePosition = sourceRow.PlatePosition;

                if (!sourceRow.IsQuantitationMessageNull())
                    QuantitationMessage = sourceRow.QuantitationMessage;

                if (!sourceRow.IsRackCodeNull())
                    RackCode = sourceRow.RackCode;

                if (!sourceRow.IsRackPositionNull())
                    RackPosition = sourceRow.RackPosition;

                // Start and stop valve positions each come as a description and a number. All four
                // are checked independently, so partial valve information copies through as it is.
                if (!sourceRow.IsRunStartValvePositionDescriptionNull())
                    RunStartValvePositionDescription = sourceRow.RunStartValvePositionDescription;

                if (!sourceRow.IsRunStartValvePositionNumberNull())
                    RunStartValvePositionNumber = sourceRow.RunStartValvePositionNumber;

                if (!sourceRow.IsRunStopValvePositionDescriptionNull())
                    RunStopValvePositionDescription = sourceRow.RunStopValvePositionDescription;

                if (!sourceRow.IsRunStopValvePositionNumberNull())
                    RunStopValvePositionNumber = sourceRow.RunStopValvePositionNumber;

                // From SampleAmount onward, the targets are the properties defined above. Double,
                // bool, DateTime and int setters set the flag unconditionally, so every guarded
                // copy here marks the column present.
                if (!sourceRow.IsSampleAmountNull())
                    SampleAmount = sourceRow.SampleAmount;

                if (!sourceRow.IsSampleApprovedNull())
                    SampleApproved = sourceRow.SampleApproved;

                // For string columns, the setter derives presence from the copied value, so the
                // flag here ends up set exactly when the value read from the source is not null.
                if (!sourceRow.IsSampleGroupNull())
                    SampleGroup = sourceRow.SampleGroup;

                if (!sourceRow.IsSampleInformationNull())
                    SampleInformation = sourceRow.SampleInformation;

                if (!sourceRow.IsSampleNameNull())
                    SampleName = sourceRow.SampleName;

                if (!sourceRow.IsSamplePositionNull())
                    SamplePosition = sourceRow.SamplePosition;

                if (!sourceRow.IsSamplePrepFileNameNull())
                    SamplePrepFileName = sourceRow.SamplePrepFileName;

                if (!sourceRow.IsSamplePrepPathNameNull())
                    SamplePrepPathName = sourceRow.SamplePrepPathName;

                if (!sourceRow.IsSampleTypeNull())
                    SampleType = sourceRow.SampleType;

                // The source's SamplingDateTime is passed through as a DateTime value, and the
                // target's setter stores it and sets its flag without any change.
                if (!sourceRow.IsSamplingDateTimeNull())
                    SamplingDateTime = sourceRow.SamplingDateTime;

                if (!sourceRow.IsSamplingTimeNull())
                    SamplingTime = sourceRow.SamplingTime;

                if (!sourceRow.IsSequenceFileNameNull())
                    SequenceFileName = sourceRow.SequenceFileName;

                if (!sourceRow.IsSequencePathNameNull())
                    SequencePathName = sourceRow.SequencePathName;

                if (!sourceRow.IsSurrogateDilutionNull())
                    SurrogateDilution = sourceRow.SurrogateDilution;

                // TotalSampleAmount is copied after SurrogateDilution. The columns do not depend
                // on each other, so this order only affects which assignment happens first, not
                // the result.
                if (!sourceRow.IsTotalSampleAmountNull())
                    TotalSampleAmount = sourceRow.TotalSampleAmount;

                if (!sourceRow.IsTuneFileLastTimeStampNull())
                    TuneFileLastTimeStamp = sourceRow.TuneFileLastTimeStamp;

                if (!sourceRow.IsTuneFileNameNull())
                    TuneFileName = sourceRow.TuneFileName;

                if (!sourceRow.IsTunePathNameNull())
                    TunePathName = sourceRow.TunePathName;

                if (!sourceRow.IsTrayNameNull())
                    TrayName = sourceRow.TrayName;

                // The ten user-defined string columns are copied in turn. Each source column that
                // is null is skipped on its own, so any mix of filled and empty user fields
                // carries over.
                if (!sourceRow.IsUserDefinedNull())
                    UserDefined = sourceRow.UserDefined;

                if (!sourceRow.IsUserDefined1Null())
                    UserDefined1 = sourceRow.UserDefined1;

                if (!sourceRow.IsUserDefined2Null())
                    UserDefined2 = sourceRow.UserDefined2;

                if (!sourceRow.IsUserDefined3Null())
                    UserDefined3 = sourceRow.UserDefined3;

                if (!sourceRow.IsUserDefined4Null())
                    UserDefined4 = sourceRow.UserDefined4;

                if (!sourceRow.IsUserDefined5Null())
                    UserDefined5 = sourceRow.UserDefined5;

                if (!sourceRow.IsUserDefined6Null())
                    UserDefined6 = sourceRow.UserDefined6;

                if (!sourceRow.IsUserDefined7Null())
                    UserDefined7 = sourceRow.UserDefined7;

                if (!sourceRow.IsUserDefined8Null())
                    UserDefined8 = sourceRow.UserDefined8;

                if (!sourceRow.IsUserDefined9Null())
                    UserDefined9 = sourceRow.UserDefined9;

                // Vial is copied last. A source vial of 0 counts as present, so the target gets
                // Vial = 0 with IsVialNull() returning false.
                if (!sourceRow.IsVialNull())
                    Vial = sourceRow.Vial;
            }
        }

        #endregion
    }
}
