/*
 * Gives the TargetCompound row nullable column storage without a backing DataRow. Each column
 * keeps a typed value field beside a boolean _HasValue flag, and every property, IsXNull and
 * SetXNull method reads or writes only that pair. A getter returns the field while the flag is set
 * and otherwise throws StrongTypingException naming the column and the TargetCompound table, so
 * callers test IsXNull before reading. Numeric and bool setters always raise the flag, while
 * string setters raise it only for a non-null reference. SetXNull lowers the flag and leaves the
 * stored value in place, where the getter can no longer reach it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        public partial class TargetCompoundRow : ITargetCompoundRow
        {
            /// <summary>
            /// Answers from the presence flag alone, inverted, so true means the flag is false. The
            /// backing value field is not looked at, so a leftover number in it does not make this
            /// return false.
            /// </summary>
            public bool IsRelativeRetentionTimeMaximumPercentDeviationNull()
            {
                // Negating the flag keeps the public meaning "is null" while the field itself
                // records "has value".
                return !_relativeRetentionTimeMaximumPercentDeviation_HasValue;
            }

            /// <summary>
            /// Only the presence flag changes. The previously stored number stays in the backing
            /// field but is treated as absent from then on.
            /// </summary>
            public void SetRelativeRetentionTimeMaximumPercentDeviationNull()
            {
                _relativeRetentionTimeMaximumPercentDeviation_HasValue = false;
            }

            /// <summary>
            /// A double column whose null state lives entirely in _relativeStandardError_HasValue,
            /// because a double has no null of its own. The getter and setter below keep the field
            /// and flag in step.
            /// </summary>
            public double RelativeStandardError
            {
                get
                {
                    // The flag, not the number, decides presence. A stored 0.0 with the flag set
                    // is returned as 0.0, while the same field with the flag cleared throws.
                    if (_relativeStandardError_HasValue)
                    {
                        return _relativeStandardError;
                    }

                    // Reaching this line means the column is null. StrongTypingException is the
                    // System.Data exception typed DataSet rows raise when a null column is read,
                    // and its message names both the column and the table.
                    throw new global::System.Data.StrongTypingException("The value for column \'RelativeStandardError\' in table \'TargetCompound\' is null.");
                }
                // Any assignment, including 0.0, a negative number or NaN, counts as present. This
                // setter has no path back to null, so only SetRelativeStandardErrorNull can make
                // the column null again.
                set
                {
                    // The value is written before the flag is raised. Both writes always happen,
                    // so the pair is consistent once the setter returns.
                    _relativeStandardError = value;
                    _relativeStandardError_HasValue = true;
                }
            }
            /// <summary>
            /// Trace: after RelativeStandardError = 2.5 this returns false; after
            /// SetRelativeStandardErrorNull() it returns true, even though 2.5 is still in the
            /// field.
            /// </summary>
            public bool IsRelativeStandardErrorNull()
            {
                return !_relativeStandardError_HasValue;
            }

            /// <summary>
            /// Leaves the last assigned number, for example 2.5, in _relativeStandardError. From
            /// now on the getter throws until the setter runs again and raises the flag.
            /// </summary>
            public void SetRelativeStandardErrorNull()
            {
                _relativeStandardError_HasValue = false;
            }

            /// <summary>
            /// Uses the same flag-guarded double pattern as RelativeStandardError but its own pair
            /// of fields, so nulling one of the two never affects the other.
            /// </summary>
            public double RelativeStandardErrorMaximum
            {
                get
                {
                    // Only _relativeStandardErrorMaximum_HasValue is tested. The value itself is
                    // neither compared with RelativeStandardError nor checked against any range
                    // here.
                    if (_relativeStandardErrorMaximum_HasValue)
                    {
                        return _relativeStandardErrorMaximum;
                    }

                    // The message names RelativeStandardErrorMaximum, which tells a reader of a
                    // stack trace which column was read while null.
                    throw new global::System.Data.StrongTypingException("The value for column \'RelativeStandardErrorMaximum\' in table \'TargetCompound\' is null.");
                }
                // Stores any double without validation. For example, -1.0 is kept and reported as
                // present just like 10.0.
                set
                {
                    _relativeStandardErrorMaximum = value;
                    _relativeStandardErrorMaximum_HasValue = true;
                }
            }
            /// <summary>
            /// Returns true exactly when the getter above would throw.
            /// </summary>
            public bool IsRelativeStandardErrorMaximumNull()
            {
                return !_relativeStandardErrorMaximum_HasValue;
            }

            /// <summary>
            /// Clears presence but not content; a later read throws instead of returning the stale
            /// maximum.
            /// </summary>
            public void SetRelativeStandardErrorMaximumNull()
            {
                _relativeStandardErrorMaximum_HasValue = false;
            }

            /// <summary>
            /// A string column. Unlike the numeric columns, its setter can itself produce the null
            /// state, because a null reference clears the flag.
            /// </summary>
            public string ResolutionCalculationType
            {
                get
                {
                    // The flag alone gates the read. After SetResolutionCalculationTypeNull the
                    // old string is still held but is not returned.
                    if (_resolutionCalculationType_HasValue)
                    {
                        return _resolutionCalculationType;
                    }

                    // Thrown both after an explicit SetResolutionCalculationTypeNull() and after
                    // an assignment of null.
                    throw new global::System.Data.StrongTypingException("The value for column \'ResolutionCalculationType\' in table \'TargetCompound\' is null.");
                }
                // Presence follows the reference. Any non-null string, whatever its content, sets
                // the flag to true.
                set
                {
                    // Computes the flag from the incoming reference before storing it. Thus
                    // ResolutionCalculationType = null behaves like
                    // SetResolutionCalculationTypeNull for reads, but it also replaces the stored
                    // reference with null.
                    _resolutionCalculationType_HasValue = value == null
                        ? false
                        : true;
                    _resolutionCalculationType = value;
                }
            }
            /// <summary>
            /// True after a null assignment or after SetResolutionCalculationTypeNull; false after
            /// any non-null string assignment.
            /// </summary>
            public bool IsResolutionCalculationTypeNull()
            {
                return !_resolutionCalculationType_HasValue;
            }

            /// <summary>
            /// Differs from assigning null through the property: only the flag changes, so the
            /// previous string stays referenced by _resolutionCalculationType.
            /// </summary>
            public void SetResolutionCalculationTypeNull()
            {
                _resolutionCalculationType_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double. The value 0.0 is a legitimate stored limit and is distinct
            /// from null.
            /// </summary>
            public double ResolutionLimit
            {
                get
                {
                    if (_resolutionLimit_HasValue)
                    {
                        return _resolutionLimit;
                    }

                    // Reading ResolutionLimit while it is null fails here instead of returning 0.0
                    // or another default.
                    throw new global::System.Data.StrongTypingException("The value for column \'ResolutionLimit\' in table \'TargetCompound\' is null.");
                }
                // Each write marks the limit present; to remove it, call SetResolutionLimitNull.
                set
                {
                    _resolutionLimit = value;
                    _resolutionLimit_HasValue = true;
                }
            }
            /// <summary>
            /// Lets callers branch before reading ResolutionLimit, since the getter throws rather
            /// than returning a sentinel.
            /// </summary>
            public bool IsResolutionLimitNull()
            {
                return !_resolutionLimit_HasValue;
            }

            /// <summary>
            /// Keeps the stored limit in _resolutionLimit but hides it from the getter.
            /// </summary>
            public void SetResolutionLimitNull()
            {
                _resolutionLimit_HasValue = false;
            }

            /// <summary>
            /// A double column kept as a value field plus a presence flag. Its getter, setter and
            /// null helpers below touch only that pair.
            /// </summary>
            public double ResponseCheckMinimum
            {
                get
                {
                    if (_responseCheckMinimum_HasValue)
                    {
                        return _responseCheckMinimum;
                    }

                    // The column name in the message is ResponseCheckMinimum, and the table name
                    // is TargetCompound, as in every getter of this row.
                    throw new global::System.Data.StrongTypingException("The value for column \'ResponseCheckMinimum\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // The flag is raised after the number is stored; both writes are
                    // unconditional.
                    _responseCheckMinimum = value;
                    _responseCheckMinimum_HasValue = true;
                }
            }
            /// <summary>
            /// Mirrors the negated flag; no other state of the row is considered.
            /// </summary>
            public bool IsResponseCheckMinimumNull()
            {
                return !_responseCheckMinimum_HasValue;
            }

            /// <summary>
            /// Marks the minimum absent without zeroing the stored double.
            /// </summary>
            public void SetResponseCheckMinimumNull()
            {
                _responseCheckMinimum_HasValue = false;
            }

            /// <summary>
            /// Another flag-guarded double; values are stored exactly as given, with no check that
            /// they are positive or within 0 to 100.
            /// </summary>
            public double ResponseFactorMaximumPercentDeviation
            {
                get
                {
                    if (_responseFactorMaximumPercentDeviation_HasValue)
                    {
                        return _responseFactorMaximumPercentDeviation;
                    }

                    // Thrown only when _responseFactorMaximumPercentDeviation_HasValue is false.
                    throw new global::System.Data.StrongTypingException("The value for column \'ResponseFactorMaximumPercentDeviation\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // For example, assigning 15.0 stores 15.0 and makes
                    // IsResponseFactorMaximumPercentDeviationNull return false.
                    _responseFactorMaximumPercentDeviation = value;
                    _responseFactorMaximumPercentDeviation_HasValue = true;
                }
            }
            public bool IsResponseFactorMaximumPercentDeviationNull()
            {
                return !_responseFactorMaximumPercentDeviation_HasValue;
            }

            /// <summary>
            /// After this call, reading ResponseFactorMaximumPercentDeviation throws until a new
            /// value is assigned.
            /// </summary>
            public void SetResponseFactorMaximumPercentDeviationNull()
            {
                _responseFactorMaximumPercentDeviation_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double; 0.0 with the flag set is a real index, not a missing one.
            /// </summary>
            public double RetentionIndex
            {
                get
                {
                    // Presence is decided solely by _retentionIndex_HasValue.
                    if (_retentionIndex_HasValue)
                    {
                        return _retentionIndex;
                    }

                    throw new global::System.Data.StrongTypingException("The value for column \'RetentionIndex\' in table \'TargetCompound\' is null.");
                }
                // Assigning any double, including 0.0, makes RetentionIndex readable.
                set
                {
                    _retentionIndex = value;
                    _retentionIndex_HasValue = true;
                }
            }
            public bool IsRetentionIndexNull()
            {
                return !_retentionIndex_HasValue;
            }

            /// <summary>
            /// Clears presence only; _retentionIndex still holds its last number.
            /// </summary>
            public void SetRetentionIndexNull()
            {
                _retentionIndex_HasValue = false;
            }

            /// <summary>
            /// Trace: RetentionTime = 5.2 stores 5.2 and sets the flag, so IsRetentionTimeNull()
            /// returns false and the getter returns 5.2. SetRetentionTimeNull() leaves 5.2 in the
            /// field, but the getter now throws. RetentionTime = 5.3 makes the column readable
            /// again with 5.3.
            /// </summary>
            public double RetentionTime
            {
                get
                {
                    if (_retentionTime_HasValue)
                    {
                        return _retentionTime;
                    }

                    // Code that compares or sorts by RetentionTime must first filter with
                    // IsRetentionTimeNull, or it ends here on the first null row.
                    throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // No range check, so negative times are stored as given.
                    _retentionTime = value;
                    _retentionTime_HasValue = true;
                }
            }
            /// <summary>
            /// The recommended guard before any read of RetentionTime.
            /// </summary>
            public bool IsRetentionTimeNull()
            {
                return !_retentionTime_HasValue;
            }

            public void SetRetentionTimeNull()
            {
                _retentionTime_HasValue = false;
            }

            /// <summary>
            /// A string column. Its null state can come either from assigning null or from
            /// SetRetentionTimeDeltaUnitsNull.
            /// </summary>
            public string RetentionTimeDeltaUnits
            {
                get
                {
                    if (_retentionTimeDeltaUnits_HasValue)
                    {
                        return _retentionTimeDeltaUnits;
                    }

                    // Thrown when the units flag is false, whichever of the two routes cleared it.
                    throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDeltaUnits\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // null gives false and any other reference gives true. The text itself is not
                    // checked against any list of allowed units.
                    _retentionTimeDeltaUnits_HasValue = value == null
                        ? false
                        : true;
                    _retentionTimeDeltaUnits = value;
                }
            }
            /// <summary>
            /// Reflects the flag set by the setter or cleared by SetRetentionTimeDeltaUnitsNull.
            /// </summary>
            public bool IsRetentionTimeDeltaUnitsNull()
            {
                return !_retentionTimeDeltaUnits_HasValue;
            }

            /// <summary>
            /// Unlike assigning null, this keeps the old units string referenced in the backing
            /// field.
            /// </summary>
            public void SetRetentionTimeDeltaUnitsNull()
            {
                _retentionTimeDeltaUnits_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double; the window value and its presence are tracked separately from
            /// RetentionTimeWindowCC and RetentionTimeWindowUnits.
            /// </summary>
            public double RetentionTimeWindow
            {
                get
                {
                    if (_retentionTimeWindow_HasValue)
                    {
                        return _retentionTimeWindow;
                    }

                    // Thrown only for this column's flag; a present RetentionTimeWindowUnits does
                    // not make this readable.
                    throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindow\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Storing a window does not touch the units column, so a window can be present
                    // while its units are null.
                    _retentionTimeWindow = value;
                    _retentionTimeWindow_HasValue = true;
                }
            }
            public bool IsRetentionTimeWindowNull()
            {
                return !_retentionTimeWindow_HasValue;
            }

            /// <summary>
            /// Nulls only the window; the units and CC columns keep their own flags.
            /// </summary>
            public void SetRetentionTimeWindowNull()
            {
                _retentionTimeWindow_HasValue = false;
            }

            /// <summary>
            /// A separate flag-guarded double whose presence is independent of RetentionTimeWindow.
            /// </summary>
            public double RetentionTimeWindowCC
            {
                get
                {
                    if (_retentionTimeWindowCC_HasValue)
                    {
                        return _retentionTimeWindowCC;
                    }

                    // The message names RetentionTimeWindowCC, so it can be told apart from a
                    // failure on RetentionTimeWindow.
                    throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindowCC\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double, including 0.0, is stored and marked present.
                    _retentionTimeWindowCC = value;
                    _retentionTimeWindowCC_HasValue = true;
                }
            }
            public bool IsRetentionTimeWindowCCNull()
            {
                return !_retentionTimeWindowCC_HasValue;
            }

            /// <summary>
            /// Hides the stored value from the getter without clearing it.
            /// </summary>
            public void SetRetentionTimeWindowCCNull()
            {
                _retentionTimeWindowCC_HasValue = false;
            }

            /// <summary>
            /// A string column whose setter maps a null reference to the null state.
            /// </summary>
            public string RetentionTimeWindowUnits
            {
                get
                {
                    if (_retentionTimeWindowUnits_HasValue)
                    {
                        return _retentionTimeWindowUnits;
                    }

                    // Thrown after a null assignment as well as after
                    // SetRetentionTimeWindowUnitsNull().
                    throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindowUnits\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Flag equals value != null, computed before the reference is stored.
                    _retentionTimeWindowUnits_HasValue = value == null
                        ? false
                        : true;
                    _retentionTimeWindowUnits = value;
                }
            }
            public bool IsRetentionTimeWindowUnitsNull()
            {
                return !_retentionTimeWindowUnits_HasValue;
            }

            /// <summary>
            /// Only the flag is lowered; the string stays referenced until the next assignment
            /// replaces it.
            /// </summary>
            public void SetRetentionTimeWindowUnitsNull()
            {
                _retentionTimeWindowUnits_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double with no sign check in this code, so negative deltas are stored
            /// as given.
            /// </summary>
            public double RightRetentionTimeDelta
            {
                get
                {
                    if (_rightRetentionTimeDelta_HasValue)
                    {
                        return _rightRetentionTimeDelta;
                    }

                    // A null right delta surfaces here as an exception, not as 0.0.
                    throw new global::System.Data.StrongTypingException("The value for column \'RightRetentionTimeDelta\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // For example, RightRetentionTimeDelta = 0.1 stores 0.1 and sets
                    // _rightRetentionTimeDelta_HasValue.
                    _rightRetentionTimeDelta = value;
                    _rightRetentionTimeDelta_HasValue = true;
                }
            }
            public bool IsRightRetentionTimeDeltaNull()
            {
                return !_rightRetentionTimeDelta_HasValue;
            }

            /// <summary>
            /// Leaves 0.1, or whatever was last set, in the field while reporting the column as
            /// null.
            /// </summary>
            public void SetRightRetentionTimeDeltaNull()
            {
                _rightRetentionTimeDelta_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double. Its pairing with RyLabeledIsotopicDilution is by name only:
            /// each has its own flag, and neither is checked against the other.
            /// </summary>
            public double RxUnlabeledIsotopicDilution
            {
                get
                {
                    if (_rxUnlabeledIsotopicDilution_HasValue)
                    {
                        return _rxUnlabeledIsotopicDilution;
                    }

                    // Thrown when this column's flag is false, regardless of whether
                    // RyLabeledIsotopicDilution is present.
                    throw new global::System.Data.StrongTypingException("The value for column \'RxUnlabeledIsotopicDilution\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double is accepted and marked present, including 0.0.
                    _rxUnlabeledIsotopicDilution = value;
                    _rxUnlabeledIsotopicDilution_HasValue = true;
                }
            }
            public bool IsRxUnlabeledIsotopicDilutionNull()
            {
                return !_rxUnlabeledIsotopicDilution_HasValue;
            }

            /// <summary>
            /// Nulls only this column; RyLabeledIsotopicDilution keeps its own state.
            /// </summary>
            public void SetRxUnlabeledIsotopicDilutionNull()
            {
                _rxUnlabeledIsotopicDilution_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double, independent of RxUnlabeledIsotopicDilution.
            /// </summary>
            public double RyLabeledIsotopicDilution
            {
                get
                {
                    if (_ryLabeledIsotopicDilution_HasValue)
                    {
                        return _ryLabeledIsotopicDilution;
                    }

                    // The message names RyLabeledIsotopicDilution and the TargetCompound table.
                    throw new global::System.Data.StrongTypingException("The value for column \'RyLabeledIsotopicDilution\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Stored value first, then the flag, as in every value-type setter of this
                    // row.
                    _ryLabeledIsotopicDilution = value;
                    _ryLabeledIsotopicDilution_HasValue = true;
                }
            }
            public bool IsRyLabeledIsotopicDilutionNull()
            {
                return !_ryLabeledIsotopicDilution_HasValue;
            }

            /// <summary>
            /// Clears presence and leaves the number in place.
            /// </summary>
            public void SetRyLabeledIsotopicDilutionNull()
            {
                _ryLabeledIsotopicDilution_HasValue = false;
            }

            /// <summary>
            /// The high and low sample amount limits are separate flagged fields. Nothing here
            /// requires High to be at least Low, so either limit can be present, absent or out of
            /// order independently.
            /// </summary>
            public double SampleAmountLimitHigh
            {
                get
                {
                    if (_sampleAmountLimitHigh_HasValue)
                    {
                        return _sampleAmountLimitHigh;
                    }

                    // A missing upper limit is reported by this exception, not by a value such as
                    // infinity.
                    throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitHigh\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // For example, High = 10.0 with Low = 20.0 is stored without complaint.
                    _sampleAmountLimitHigh = value;
                    _sampleAmountLimitHigh_HasValue = true;
                }
            }
            public bool IsSampleAmountLimitHighNull()
            {
                return !_sampleAmountLimitHigh_HasValue;
            }

            /// <summary>
            /// Removes only the upper limit; the lower limit is unaffected.
            /// </summary>
            public void SetSampleAmountLimitHighNull()
            {
                _sampleAmountLimitHigh_HasValue = false;
            }

            /// <summary>
            /// The lower counterpart of SampleAmountLimitHigh, guarded by its own flag.
            /// </summary>
            public double SampleAmountLimitLow
            {
                get
                {
                    if (_sampleAmountLimitLow_HasValue)
                    {
                        return _sampleAmountLimitLow;
                    }

                    // Thrown when the low limit is null, even if the high limit is present.
                    throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitLow\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double becomes the stored lower limit, with no comparison to the high
                    // limit.
                    _sampleAmountLimitLow = value;
                    _sampleAmountLimitLow_HasValue = true;
                }
            }
            public bool IsSampleAmountLimitLowNull()
            {
                return !_sampleAmountLimitLow_HasValue;
            }

            /// <summary>
            /// Marks the lower limit absent while keeping its last value in the field.
            /// </summary>
            public void SetSampleAmountLimitLowNull()
            {
                _sampleAmountLimitLow_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double; values are not clamped, so 0.0, negative numbers and values
            /// above 100 are all kept.
            /// </summary>
            public double SampleMaximumPercentRSD
            {
                get
                {
                    if (_sampleMaximumPercentRSD_HasValue)
                    {
                        return _sampleMaximumPercentRSD;
                    }

                    // Thrown when no maximum has been set or it has been nulled.
                    throw new global::System.Data.StrongTypingException("The value for column \'SampleMaximumPercentRSD\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Assigning 20.0 stores 20.0 and makes IsSampleMaximumPercentRSDNull return
                    // false.
                    _sampleMaximumPercentRSD = value;
                    _sampleMaximumPercentRSD_HasValue = true;
                }
            }
            public bool IsSampleMaximumPercentRSDNull()
            {
                return !_sampleMaximumPercentRSD_HasValue;
            }

            /// <summary>
            /// The getter throws afterwards, although _sampleMaximumPercentRSD still holds the old
            /// number.
            /// </summary>
            public void SetSampleMaximumPercentRSDNull()
            {
                _sampleMaximumPercentRSD_HasValue = false;
            }

            /// <summary>
            /// A string column whose null state follows the assigned reference.
            /// </summary>
            public string ScanType
            {
                get
                {
                    if (_scanType_HasValue)
                    {
                        return _scanType;
                    }

                    // Thrown when _scanType_HasValue is false, whether from a null assignment or
                    // SetScanTypeNull.
                    throw new global::System.Data.StrongTypingException("The value for column \'ScanType\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any non-null string sets presence; its content is not validated.
                    _scanType_HasValue = value == null
                        ? false
                        : true;
                    _scanType = value;
                }
            }
            public bool IsScanTypeNull()
            {
                return !_scanType_HasValue;
            }

            /// <summary>
            /// Keeps the last string referenced while reporting the column as null.
            /// </summary>
            public void SetScanTypeNull()
            {
                _scanType_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double; 0.0 with the flag set is returned as 0.0, not treated as
            /// missing.
            /// </summary>
            public double SelectedMZ
            {
                get
                {
                    if (_selectedMZ_HasValue)
                    {
                        return _selectedMZ;
                    }

                    // Reading SelectedMZ for a row with no stored value ends here.
                    throw new global::System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Stores any double and marks it present; there is no lower bound.
                    _selectedMZ = value;
                    _selectedMZ_HasValue = true;
                }
            }
            public bool IsSelectedMZNull()
            {
                return !_selectedMZ_HasValue;
            }

            /// <summary>
            /// Hides the stored value without resetting it.
            /// </summary>
            public void SetSelectedMZNull()
            {
                _selectedMZ_HasValue = false;
            }

            /// <summary>
            /// An integer column. 0 is an ordinary stored value, distinct from null, because
            /// presence is tracked only by _signalInstance_HasValue.
            /// </summary>
            public int SignalInstance
            {
                get
                {
                    if (_signalInstance_HasValue)
                    {
                        return _signalInstance;
                    }

                    // Thrown instead of returning 0 when the instance is null.
                    throw new global::System.Data.StrongTypingException("The value for column \'SignalInstance\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // For example, SignalInstance = 0 sets the flag, so IsSignalInstanceNull()
                    // returns false and the getter returns 0.
                    _signalInstance = value;
                    _signalInstance_HasValue = true;
                }
            }
            public bool IsSignalInstanceNull()
            {
                return !_signalInstance_HasValue;
            }

            /// <summary>
            /// After this, the getter throws even though _signalInstance still holds its last
            /// integer.
            /// </summary>
            public void SetSignalInstanceNull()
            {
                _signalInstance_HasValue = false;
            }

            /// <summary>
            /// A string column in which assigning null and calling SetSignalNameNull both make the
            /// getter throw.
            /// </summary>
            public string SignalName
            {
                get
                {
                    if (_signalName_HasValue)
                    {
                        return _signalName;
                    }

                    // The message names SignalName and the TargetCompound table.
                    throw new global::System.Data.StrongTypingException("The value for column \'SignalName\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Presence is true for every non-null reference and false for null.
                    _signalName_HasValue = value == null
                        ? false
                        : true;
                    _signalName = value;
                }
            }
            public bool IsSignalNameNull()
            {
                return !_signalName_HasValue;
            }

            /// <summary>
            /// Lowers only the flag; the stored name reference is kept.
            /// </summary>
            public void SetSignalNameNull()
            {
                _signalName_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double. This code applies no sign check, so negative offsets are
            /// stored as given.
            /// </summary>
            public double SignalRetentionTimeOffset
            {
                get
                {
                    if (_signalRetentionTimeOffset_HasValue)
                    {
                        return _signalRetentionTimeOffset;
                    }

                    // A missing offset is signalled here rather than being read as 0.0.
                    throw new global::System.Data.StrongTypingException("The value for column \'SignalRetentionTimeOffset\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Assigning -0.2 stores -0.2 and marks the column present.
                    _signalRetentionTimeOffset = value;
                    _signalRetentionTimeOffset_HasValue = true;
                }
            }
            public bool IsSignalRetentionTimeOffsetNull()
            {
                return !_signalRetentionTimeOffset_HasValue;
            }

            /// <summary>
            /// Marks the offset absent; the field keeps its old number.
            /// </summary>
            public void SetSignalRetentionTimeOffsetNull()
            {
                _signalRetentionTimeOffset_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double that is stored without range checks.
            /// </summary>
            public double SignalToNoiseMultiplier
            {
                get
                {
                    if (_signalToNoiseMultiplier_HasValue)
                    {
                        return _signalToNoiseMultiplier;
                    }

                    // Thrown when the multiplier flag is false.
                    throw new global::System.Data.StrongTypingException("The value for column \'SignalToNoiseMultiplier\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // The value is written before the flag is raised, so a successful return
                    // leaves the pair consistent.
                    _signalToNoiseMultiplier = value;
                    _signalToNoiseMultiplier_HasValue = true;
                }
            }
            public bool IsSignalToNoiseMultiplierNull()
            {
                return !_signalToNoiseMultiplier_HasValue;
            }

            /// <summary>
            /// Nulls the multiplier without changing the stored number.
            /// </summary>
            public void SetSignalToNoiseMultiplierNull()
            {
                _signalToNoiseMultiplier_HasValue = false;
            }

            /// <summary>
            /// A string column whose setter turns a null reference into the null state.
            /// </summary>
            public string SignalType
            {
                get
                {
                    if (_signalType_HasValue)
                    {
                        return _signalType;
                    }

                    // Thrown after a null assignment or after SetSignalTypeNull().
                    throw new global::System.Data.StrongTypingException("The value for column \'SignalType\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Flag equals value != null; no check of the text is made.
                    _signalType_HasValue = value == null
                        ? false
                        : true;
                    _signalType = value;
                }
            }
            public bool IsSignalTypeNull()
            {
                return !_signalType_HasValue;
            }

            /// <summary>
            /// Keeps the old string referenced while reporting null.
            /// </summary>
            public void SetSignalTypeNull()
            {
                _signalType_HasValue = false;
            }

            /// <summary>
            /// A string column independent of SmoothingFunctionWidth and SmoothingGaussianWidth,
            /// which keep their own flags.
            /// </summary>
            public string Smoothing
            {
                get
                {
                    if (_smoothing_HasValue)
                    {
                        return _smoothing;
                    }

                    // Thrown when _smoothing_HasValue is false, even if the width columns are
                    // present.
                    throw new global::System.Data.StrongTypingException("The value for column \'Smoothing\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Presence depends only on whether the reference is null.
                    _smoothing_HasValue = value == null
                        ? false
                        : true;
                    _smoothing = value;
                }
            }
            public bool IsSmoothingNull()
            {
                return !_smoothing_HasValue;
            }

            /// <summary>
            /// Nulls only Smoothing; both width columns stay as they are.
            /// </summary>
            public void SetSmoothingNull()
            {
                _smoothing_HasValue = false;
            }

            /// <summary>
            /// An integer column. 0 and negative widths are stored as present values, since only
            /// the flag marks absence.
            /// </summary>
            public int SmoothingFunctionWidth
            {
                get
                {
                    if (_smoothingFunctionWidth_HasValue)
                    {
                        return _smoothingFunctionWidth;
                    }

                    // Thrown rather than returning 0 when the width is null.
                    throw new global::System.Data.StrongTypingException("The value for column \'SmoothingFunctionWidth\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any int, for example 7, is stored and flagged present.
                    _smoothingFunctionWidth = value;
                    _smoothingFunctionWidth_HasValue = true;
                }
            }
            public bool IsSmoothingFunctionWidthNull()
            {
                return !_smoothingFunctionWidth_HasValue;
            }

            /// <summary>
            /// Leaves the integer in the field but makes the getter throw.
            /// </summary>
            public void SetSmoothingFunctionWidthNull()
            {
                _smoothingFunctionWidth_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double, separate from the integer SmoothingFunctionWidth.
            /// </summary>
            public double SmoothingGaussianWidth
            {
                get
                {
                    if (_smoothingGaussianWidth_HasValue)
                    {
                        return _smoothingGaussianWidth;
                    }

                    // The message names SmoothingGaussianWidth, which tells it apart from the
                    // integer width column.
                    throw new global::System.Data.StrongTypingException("The value for column \'SmoothingGaussianWidth\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double becomes the stored width, and the flag is raised.
                    _smoothingGaussianWidth = value;
                    _smoothingGaussianWidth_HasValue = true;
                }
            }
            public bool IsSmoothingGaussianWidthNull()
            {
                return !_smoothingGaussianWidth_HasValue;
            }

            /// <summary>
            /// Clears presence without zeroing the width.
            /// </summary>
            public void SetSmoothingGaussianWidthNull()
            {
                _smoothingGaussianWidth_HasValue = false;
            }

            /// <summary>
            /// A string column whose null state can come from the setter or from SetSpeciesNull.
            /// </summary>
            public string Species
            {
                get
                {
                    if (_species_HasValue)
                    {
                        return _species;
                    }

                    // Thrown whenever the species flag is false.
                    throw new global::System.Data.StrongTypingException("The value for column \'Species\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // A non-null reference makes the column present; a null one makes it absent.
                    _species_HasValue = value == null
                        ? false
                        : true;
                    _species = value;
                }
            }
            public bool IsSpeciesNull()
            {
                return !_species_HasValue;
            }

            /// <summary>
            /// Lowers the flag and keeps the previous string referenced.
            /// </summary>
            public void SetSpeciesNull()
            {
                _species_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double stored as given, with no range check.
            /// </summary>
            public double SpectrumBaselineThreshold
            {
                get
                {
                    if (_spectrumBaselineThreshold_HasValue)
                    {
                        return _spectrumBaselineThreshold;
                    }

                    // A null threshold is reported here, not read as 0.0.
                    throw new global::System.Data.StrongTypingException("The value for column \'SpectrumBaselineThreshold\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // For example, 100.0 is stored and IsSpectrumBaselineThresholdNull then
                    // returns false.
                    _spectrumBaselineThreshold = value;
                    _spectrumBaselineThreshold_HasValue = true;
                }
            }
            public bool IsSpectrumBaselineThresholdNull()
            {
                return !_spectrumBaselineThreshold_HasValue;
            }

            /// <summary>
            /// Hides the stored threshold from the getter.
            /// </summary>
            public void SetSpectrumBaselineThresholdNull()
            {
                _spectrumBaselineThreshold_HasValue = false;
            }

            /// <summary>
            /// A string column. Its flag is independent of
            /// SpectrumExtractionOverrideCollisionEnergy, so nulling one leaves the other readable.
            /// </summary>
            public string SpectrumExtractionOverride
            {
                get
                {
                    if (_spectrumExtractionOverride_HasValue)
                    {
                        return _spectrumExtractionOverride;
                    }

                    // Thrown after a null assignment or after SetSpectrumExtractionOverrideNull().
                    throw new global::System.Data.StrongTypingException("The value for column \'SpectrumExtractionOverride\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Presence is computed from the incoming reference before it is stored.
                    _spectrumExtractionOverride_HasValue = value == null
                        ? false
                        : true;
                    _spectrumExtractionOverride = value;
                }
            }
            public bool IsSpectrumExtractionOverrideNull()
            {
                return !_spectrumExtractionOverride_HasValue;
            }

            /// <summary>
            /// Keeps the old override string in the field while reporting null.
            /// </summary>
            public void SetSpectrumExtractionOverrideNull()
            {
                _spectrumExtractionOverride_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double with its own presence, separate from the
            /// SpectrumExtractionOverride string.
            /// </summary>
            public double SpectrumExtractionOverrideCollisionEnergy
            {
                get
                {
                    if (_spectrumExtractionOverrideCollisionEnergy_HasValue)
                    {
                        return _spectrumExtractionOverrideCollisionEnergy;
                    }

                    // Thrown only when this column's flag is false; a present override string does
                    // not prevent it.
                    throw new global::System.Data.StrongTypingException("The value for column \'SpectrumExtractionOverrideCollisionEnergy\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double is stored and marked present, independently of the override
                    // string.
                    _spectrumExtractionOverrideCollisionEnergy = value;
                    _spectrumExtractionOverrideCollisionEnergy_HasValue = true;
                }
            }
            public bool IsSpectrumExtractionOverrideCollisionEnergyNull()
            {
                return !_spectrumExtractionOverrideCollisionEnergy_HasValue;
            }

            /// <summary>
            /// Nulls only the collision energy; the override string is unaffected.
            /// </summary>
            public void SetSpectrumExtractionOverrideCollisionEnergyNull()
            {
                _spectrumExtractionOverrideCollisionEnergy_HasValue = false;
            }

            /// <summary>
            /// A string column whose null state follows null assignments and
            /// SetSpectrumScanInclusionNull.
            /// </summary>
            public string SpectrumScanInclusion
            {
                get
                {
                    if (_spectrumScanInclusion_HasValue)
                    {
                        return _spectrumScanInclusion;
                    }

                    // The message names SpectrumScanInclusion and the TargetCompound table.
                    throw new global::System.Data.StrongTypingException("The value for column \'SpectrumScanInclusion\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // false for null and true for any other reference; the content is not
                    // validated.
                    _spectrumScanInclusion_HasValue = value == null
                        ? false
                        : true;
                    _spectrumScanInclusion = value;
                }
            }
            public bool IsSpectrumScanInclusionNull()
            {
                return !_spectrumScanInclusion_HasValue;
            }

            /// <summary>
            /// Only the flag changes; the string reference stays stored.
            /// </summary>
            public void SetSpectrumScanInclusionNull()
            {
                _spectrumScanInclusion_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double; this code applies no bound, even though the name mentions a
            /// percent.
            /// </summary>
            public double SpectrumPeakHeightPercentThreshold
            {
                get
                {
                    if (_spectrumPeakHeightPercentThreshold_HasValue)
                    {
                        return _spectrumPeakHeightPercentThreshold;
                    }

                    // Thrown when the threshold flag is false.
                    throw new global::System.Data.StrongTypingException("The value for column \'SpectrumPeakHeightPercentThreshold\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Values such as 150.0 are stored unchanged.
                    _spectrumPeakHeightPercentThreshold = value;
                    _spectrumPeakHeightPercentThreshold_HasValue = true;
                }
            }
            public bool IsSpectrumPeakHeightPercentThresholdNull()
            {
                return !_spectrumPeakHeightPercentThreshold_HasValue;
            }

            /// <summary>
            /// Clears presence and keeps the old value in the field.
            /// </summary>
            public void SetSpectrumPeakHeightPercentThresholdNull()
            {
                _spectrumPeakHeightPercentThreshold_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double stored without clamping.
            /// </summary>
            public double SpectrumPercentSaturationThreshold
            {
                get
                {
                    if (_spectrumPercentSaturationThreshold_HasValue)
                    {
                        return _spectrumPercentSaturationThreshold;
                    }

                    // A missing saturation threshold ends here instead of yielding a default.
                    throw new global::System.Data.StrongTypingException("The value for column \'SpectrumPercentSaturationThreshold\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Value then flag, as in the other value-type setters.
                    _spectrumPercentSaturationThreshold = value;
                    _spectrumPercentSaturationThreshold_HasValue = true;
                }
            }
            public bool IsSpectrumPercentSaturationThresholdNull()
            {
                return !_spectrumPercentSaturationThreshold_HasValue;
            }

            /// <summary>
            /// Hides the stored number from the getter until the next assignment.
            /// </summary>
            public void SetSpectrumPercentSaturationThresholdNull()
            {
                _spectrumPercentSaturationThreshold_HasValue = false;
            }

            /// <summary>
            /// A boolean column with three observable states: true, false, or null through the
            /// flag. The getter throws rather than defaulting to false, so
            /// IsSpectrumQuantifierQualifierOnlyNull must be checked first.
            /// </summary>
            public bool SpectrumQuantifierQualifierOnly
            {
                get
                {
                    if (_spectrumQuantifierQualifierOnly_HasValue)
                    {
                        return _spectrumQuantifierQualifierOnly;
                    }

                    // Thrown for the null state; a stored false is returned normally.
                    throw new global::System.Data.StrongTypingException("The value for column \'SpectrumQuantifierQualifierOnly\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Assigning false sets the flag to true, so false and null remain
                    // distinguishable.
                    _spectrumQuantifierQualifierOnly = value;
                    _spectrumQuantifierQualifierOnly_HasValue = true;
                }
            }
            public bool IsSpectrumQuantifierQualifierOnlyNull()
            {
                return !_spectrumQuantifierQualifierOnly_HasValue;
            }

            /// <summary>
            /// Leaves the stored bool in place while reporting null.
            /// </summary>
            public void SetSpectrumQuantifierQualifierOnlyNull()
            {
                _spectrumQuantifierQualifierOnly_HasValue = false;
            }

            /// <summary>
            /// A boolean column in which an explicit false and a null are distinct, because
            /// presence lives in _sublist_HasValue.
            /// </summary>
            public bool Sublist
            {
                get
                {
                    if (_sublist_HasValue)
                    {
                        return _sublist;
                    }

                    // Code that treats a missing value as false must test IsSublistNull, because
                    // this read throws instead.
                    throw new global::System.Data.StrongTypingException("The value for column \'Sublist\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Both true and false mark the column present.
                    _sublist = value;
                    _sublist_HasValue = true;
                }
            }
            public bool IsSublistNull()
            {
                return !_sublist_HasValue;
            }

            /// <summary>
            /// After this call, Sublist reads throw even if _sublist still holds true.
            /// </summary>
            public void SetSublistNull()
            {
                _sublist_HasValue = false;
            }

            /// <summary>
            /// A flag-guarded double; 0.0 with the flag set is a stored concentration, not an
            /// absent one.
            /// </summary>
            public double SurrogateConcentration
            {
                get
                {
                    if (_surrogateConcentration_HasValue)
                    {
                        return _surrogateConcentration;
                    }

                    // Thrown when _surrogateConcentration_HasValue is false.
                    throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentration\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double is stored; there is no comparison with the high and low
                    // concentration limits.
                    _surrogateConcentration = value;
                    _surrogateConcentration_HasValue = true;
                }
            }
            public bool IsSurrogateConcentrationNull()
            {
                return !_surrogateConcentration_HasValue;
            }

            /// <summary>
            /// Marks the concentration absent without clearing it.
            /// </summary>
            public void SetSurrogateConcentrationNull()
            {
                _surrogateConcentration_HasValue = false;
            }

            /// <summary>
            /// The upper concentration limit, flagged on its own. Nothing here requires it to be at
            /// least SurrogateConcentrationLimitLow.
            /// </summary>
            public double SurrogateConcentrationLimitHigh
            {
                get
                {
                    if (_surrogateConcentrationLimitHigh_HasValue)
                    {
                        return _surrogateConcentrationLimitHigh;
                    }

                    // Thrown when the upper limit is null, whatever the state of the lower limit.
                    throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitHigh\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Stored as given, for example 50.0, with no ordering check against the low
                    // limit.
                    _surrogateConcentrationLimitHigh = value;
                    _surrogateConcentrationLimitHigh_HasValue = true;
                }
            }
            public bool IsSurrogateConcentrationLimitHighNull()
            {
                return !_surrogateConcentrationLimitHigh_HasValue;
            }

            /// <summary>
            /// Nulls only the upper limit.
            /// </summary>
            public void SetSurrogateConcentrationLimitHighNull()
            {
                _surrogateConcentrationLimitHigh_HasValue = false;
            }

            /// <summary>
            /// The lower concentration limit, with its own presence flag.
            /// </summary>
            public double SurrogateConcentrationLimitLow
            {
                get
                {
                    if (_surrogateConcentrationLimitLow_HasValue)
                    {
                        return _surrogateConcentrationLimitLow;
                    }

                    // Thrown when the low limit is null, even if the high limit is present.
                    throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitLow\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double is accepted, including values above the high limit.
                    _surrogateConcentrationLimitLow = value;
                    _surrogateConcentrationLimitLow_HasValue = true;
                }
            }
            public bool IsSurrogateConcentrationLimitLowNull()
            {
                return !_surrogateConcentrationLimitLow_HasValue;
            }

            /// <summary>
            /// Removes only the lower limit and keeps its number in the field.
            /// </summary>
            public void SetSurrogateConcentrationLimitLowNull()
            {
                _surrogateConcentrationLimitLow_HasValue = false;
            }

            /// <summary>
            /// The upper recovery bound, independent of SurrogatePercentRecoveryMinimum; no check
            /// here keeps minimum at or below maximum.
            /// </summary>
            public double SurrogatePercentRecoveryMaximum
            {
                get
                {
                    if (_surrogatePercentRecoveryMaximum_HasValue)
                    {
                        return _surrogatePercentRecoveryMaximum;
                    }

                    // Thrown when the maximum recovery flag is false.
                    throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMaximum\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // For example, 120.0 is stored and marked present without any bound check.
                    _surrogatePercentRecoveryMaximum = value;
                    _surrogatePercentRecoveryMaximum_HasValue = true;
                }
            }
            public bool IsSurrogatePercentRecoveryMaximumNull()
            {
                return !_surrogatePercentRecoveryMaximum_HasValue;
            }

            /// <summary>
            /// Nulls the maximum; the minimum keeps its own state.
            /// </summary>
            public void SetSurrogatePercentRecoveryMaximumNull()
            {
                _surrogatePercentRecoveryMaximum_HasValue = false;
            }

            /// <summary>
            /// The lower recovery bound, guarded by its own flag.
            /// </summary>
            public double SurrogatePercentRecoveryMinimum
            {
                get
                {
                    if (_surrogatePercentRecoveryMinimum_HasValue)
                    {
                        return _surrogatePercentRecoveryMinimum;
                    }

                    // Thrown when the minimum is null, regardless of whether the maximum is set.
                    throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMinimum\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double becomes the stored minimum.
                    _surrogatePercentRecoveryMinimum = value;
                    _surrogatePercentRecoveryMinimum_HasValue = true;
                }
            }
            public bool IsSurrogatePercentRecoveryMinimumNull()
            {
                return !_surrogatePercentRecoveryMinimum_HasValue;
            }

            /// <summary>
            /// Hides the minimum from the getter while keeping the stored value.
            /// </summary>
            public void SetSurrogatePercentRecoveryMinimumNull()
            {
                _surrogatePercentRecoveryMinimum_HasValue = false;
            }

            /// <summary>
            /// A string column; a null assignment and SetSymmetryCalculationTypeNull both make
            /// reads throw.
            /// </summary>
            public string SymmetryCalculationType
            {
                get
                {
                    if (_symmetryCalculationType_HasValue)
                    {
                        return _symmetryCalculationType;
                    }

                    // The message names SymmetryCalculationType and the TargetCompound table.
                    throw new global::System.Data.StrongTypingException("The value for column \'SymmetryCalculationType\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Presence is true for any non-null string and false for null.
                    _symmetryCalculationType_HasValue = value == null
                        ? false
                        : true;
                    _symmetryCalculationType = value;
                }
            }
            public bool IsSymmetryCalculationTypeNull()
            {
                return !_symmetryCalculationType_HasValue;
            }

            /// <summary>
            /// Only the flag is lowered; the string stays referenced.
            /// </summary>
            public void SetSymmetryCalculationTypeNull()
            {
                _symmetryCalculationType_HasValue = false;
            }

            /// <summary>
            /// The upper symmetry limit; it is not compared with SymmetryLimitLow anywhere in this
            /// code.
            /// </summary>
            public double SymmetryLimitHigh
            {
                get
                {
                    if (_symmetryLimitHigh_HasValue)
                    {
                        return _symmetryLimitHigh;
                    }

                    // Thrown when the high limit is null.
                    throw new global::System.Data.StrongTypingException("The value for column \'SymmetryLimitHigh\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Stored unchanged, with the flag raised afterwards.
                    _symmetryLimitHigh = value;
                    _symmetryLimitHigh_HasValue = true;
                }
            }
            public bool IsSymmetryLimitHighNull()
            {
                return !_symmetryLimitHigh_HasValue;
            }

            /// <summary>
            /// Nulls only the high limit.
            /// </summary>
            public void SetSymmetryLimitHighNull()
            {
                _symmetryLimitHigh_HasValue = false;
            }

            /// <summary>
            /// The lower symmetry limit with its own flag; it can be present while the high limit
            /// is null.
            /// </summary>
            public double SymmetryLimitLow
            {
                get
                {
                    if (_symmetryLimitLow_HasValue)
                    {
                        return _symmetryLimitLow;
                    }

                    // Thrown when the low limit's flag is false.
                    throw new global::System.Data.StrongTypingException("The value for column \'SymmetryLimitLow\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any double, even one above SymmetryLimitHigh, is stored as given.
                    _symmetryLimitLow = value;
                    _symmetryLimitLow_HasValue = true;
                }
            }
            public bool IsSymmetryLimitLowNull()
            {
                return !_symmetryLimitLow_HasValue;
            }

            /// <summary>
            /// Marks the low limit absent and leaves its value in the field.
            /// </summary>
            public void SetSymmetryLimitLowNull()
            {
                _symmetryLimitLow_HasValue = false;
            }

            /// <summary>
            /// A string column whose setter maps null to the null state.
            /// </summary>
            public string TargetCompoundIDStatus
            {
                get
                {
                    if (_targetCompoundIDStatus_HasValue)
                    {
                        return _targetCompoundIDStatus;
                    }

                    // Thrown after SetTargetCompoundIDStatusNull() or after assigning null.
                    throw new global::System.Data.StrongTypingException("The value for column \'TargetCompoundIDStatus\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // The flag is computed from the reference; the status text is not validated
                    // here.
                    _targetCompoundIDStatus_HasValue = value == null
                        ? false
                        : true;
                    _targetCompoundIDStatus = value;
                }
            }
            public bool IsTargetCompoundIDStatusNull()
            {
                return !_targetCompoundIDStatus_HasValue;
            }

            /// <summary>
            /// Keeps the previous status string referenced while reporting null.
            /// </summary>
            public void SetTargetCompoundIDStatusNull()
            {
                _targetCompoundIDStatus_HasValue = false;
            }

            /// <summary>
            /// An integer column; 0 is a stored count, distinct from null.
            /// </summary>
            public int ThresholdNumberOfPeaks
            {
                get
                {
                    if (_thresholdNumberOfPeaks_HasValue)
                    {
                        return _thresholdNumberOfPeaks;
                    }

                    // Thrown instead of returning 0 for a null count.
                    throw new global::System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Any int, including negative values, is stored and marked present.
                    _thresholdNumberOfPeaks = value;
                    _thresholdNumberOfPeaks_HasValue = true;
                }
            }
            public bool IsThresholdNumberOfPeaksNull()
            {
                return !_thresholdNumberOfPeaks_HasValue;
            }

            /// <summary>
            /// The getter throws afterwards, although the field still holds the old count.
            /// </summary>
            public void SetThresholdNumberOfPeaksNull()
            {
                _thresholdNumberOfPeaks_HasValue = false;
            }

            /// <summary>
            /// A boolean column with a separate null state, so a stored false is not the same as no
            /// value.
            /// </summary>
            public bool TimeReferenceFlag
            {
                get
                {
                    if (_timeReferenceFlag_HasValue)
                    {
                        return _timeReferenceFlag;
                    }

                    // Thrown only when the flag is false; a stored false is returned normally.
                    throw new global::System.Data.StrongTypingException("The value for column \'TimeReferenceFlag\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // Assigning true or false always marks the column present.
                    _timeReferenceFlag = value;
                    _timeReferenceFlag_HasValue = true;
                }
            }
            public bool IsTimeReferenceFlagNull()
            {
                return !_timeReferenceFlag_HasValue;
            }

            /// <summary>
            /// Returns the column to null without changing the stored bool.
            /// </summary>
            public void SetTimeReferenceFlagNull()
            {
                _timeReferenceFlag_HasValue = false;
            }

            /// <summary>
            /// An integer column in which 0 is a real segment number when the flag is set.
            /// </summary>
            public int TimeSegment
            {
                get
                {
                    if (_timeSegment_HasValue)
                    {
                        return _timeSegment;
                    }

                    // Thrown when the segment is null, rather than returning 0.
                    throw new global::System.Data.StrongTypingException("The value for column \'TimeSegment\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // For example, TimeSegment = 3 stores 3 and makes IsTimeSegmentNull() return
                    // false.
                    _timeSegment = value;
                    _timeSegment_HasValue = true;
                }
            }
            public bool IsTimeSegmentNull()
            {
                return !_timeSegment_HasValue;
            }

            /// <summary>
            /// Hides the stored segment number from the getter.
            /// </summary>
            public void SetTimeSegmentNull()
            {
                _timeSegment_HasValue = false;
            }

            /// <summary>
            /// A string column; like every string column of this row, its null state can come from
            /// the setter.
            /// </summary>
            public string Transition
            {
                get
                {
                    if (_transition_HasValue)
                    {
                        return _transition;
                    }

                    // The message names Transition and the TargetCompound table.
                    throw new global::System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetCompound\' is null.");
                }
                set
                {
                    // null clears the flag and any other reference sets it, before the reference
                    // is stored.
                    _transition_HasValue = value == null
                        ? false
                        : true;
                    _transition = value;
                }
            }
            /// <summary>
            /// True after a null assignment or after SetTransitionNull.
            /// </summary>
            public bool IsTransitionNull()
            {
                return !_transition_HasValue;
            }

            /// <summary>
            /// Lowers the flag only, so the last transition string stays in _transition but can no
            /// longer be read through the getter.
            /// </summary>
            public void SetTransitionNull()
            {
                _transition_HasValue = false;
            }
        }
    }
}
