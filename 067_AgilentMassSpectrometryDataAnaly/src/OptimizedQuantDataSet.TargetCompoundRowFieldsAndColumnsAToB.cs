/*
 * Keeps one target-compound row's column values in typed fields, each paired with a boolean flag
 * that records whether that column currently holds a value, so short, int, double and bool columns
 * can still be null. Each column with accessors here has a property, an IsXNull test and a
 * SetXNull method, and all three read or write the same pair of fields. The getter returns the
 * stored value only while the flag is set; otherwise it throws StrongTypingException, so callers
 * should check IsXNull before reading. Value-type setters always set the flag, string setters set
 * it only for a non-null value, and SetXNull clears the flag but leaves the old value in place.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class OptimizedQuantDataSet : IQuantDataSet {
        public partial class TargetCompoundRow : ITargetCompoundRow {
            
            /// <summary>
            /// Holds a TargetCompoundRowTable reference. None of the column accessors read or
            /// change it, so setting or nulling a column leaves it as it was.
            /// </summary>
            private OptimizedQuantDataSet.TargetCompoundRowTable _table;
            /// <summary>
            /// Holds a BatchRow reference that is kept apart from the BatchID column. Assigning
            /// BatchID or calling SetBatchIDNull changes only _batchID and its flag, never this
            /// reference.
            /// </summary>
            private OptimizedQuantDataSet.BatchRow _batchRowParent;
            /// <summary>
            /// List of TargetQualifierRow objects. No column setter adds to it or clears it.
            /// </summary>
            private System.Collections.Generic.List<OptimizedQuantDataSet.TargetQualifierRow> _qualifierRows;

            /// <summary>
            /// List of CalibrationRow objects. It is independent of the column fields, so nulling a
            /// column does not touch its entries.
            /// </summary>
            private System.Collections.Generic.List<OptimizedQuantDataSet.CalibrationRow> _calibrationRows;

            /// <summary>
            /// List of PeakRow objects, held beside the column fields. The column accessors neither
            /// fill it nor read it.
            /// </summary>
            private System.Collections.Generic.List<OptimizedQuantDataSet.PeakRow> _peakRows;


            /// <summary>
            /// Presents a nullable short column as a plain short. A read succeeds only after the
            /// setter has run and no later SetBatchIDNull call has cleared the flag. For example,
            /// BatchID = 0 stores 0 and sets the flag, so the getter returns 0: zero counts as a
            /// real value, not as null.
            /// </summary>
            public short BatchID {
                get {
                    // The condition reads only _batchID_HasValue and never _batchID. Any number
                    // left in the field after SetBatchIDNull therefore stays hidden.
                    if (((this._batchID_HasValue == true) 
                                && ((this._batchID_HasValue == true) 
                                && (this._batchID_HasValue == true)))) {
                        // The field is already declared short, so this cast leaves the value
                        // unchanged.
                        return ((short)(this._batchID));
                    }
                    else {
                        // Throwing here, instead of returning the field's contents, means a null
                        // column is never silently read as 0 or as a stale number. The inner
                        // exception is null because no earlier failure caused this one.
                        throw new System.Data.StrongTypingException("The value for column \'BatchID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                // Every short is accepted, including 0 and negative numbers, because the setter
                // has no range check.
                set {
                    this._batchID = value;
                    // Setting the flag is what makes IsBatchIDNull return false from this point
                    // on, and what lets the getter stop throwing.
                    this._batchID_HasValue = true;
                }
            }

            /// <summary>
            /// Returns the inverse of the flag: true right after SetBatchIDNull, and false right
            /// after any assignment to BatchID.
            /// </summary>
            public bool IsBatchIDNull() {
                return !((this._batchID_HasValue));
            }

            /// <summary>
            /// Clears only the flag. _batchID keeps its last number, and the getter cannot reach
            /// that number until a new assignment overwrites it.
            /// </summary>
            public void SetBatchIDNull() {
                this._batchID_HasValue = false;
            }

            /// <summary>
            /// Uses the same three-step scheme as BatchID but with its own pair of fields. Nulling
            /// SampleID has no effect on BatchID or on any other column.
            /// </summary>
            public short SampleID {
                get {
                    if (((this._sampleID_HasValue == true) 
                                && ((this._sampleID_HasValue == true) 
                                && (this._sampleID_HasValue == true)))) {
                        return ((short)(this._sampleID));
                    }
                    else {
                        // The message names both the column and the table, which lets a caller
                        // tell which of the many columns was read while null.
                        throw new System.Data.StrongTypingException("The value for column \'SampleID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._sampleID = value;
                    // An assignment is the only way shown here to set this flag, and it always
                    // sets it, whatever short is stored.
                    this._sampleID_HasValue = true;
                }
            }

            /// <summary>
            /// Safe to call in any state. It never throws, unlike the SampleID getter.
            /// </summary>
            public bool IsSampleIDNull() {
                return !((this._sampleID_HasValue));
            }

            /// <summary>
            /// SampleID = 12 followed by SetSampleIDNull() leaves 12 in _sampleID. The getter still
            /// throws, because only the flag is checked.
            /// </summary>
            public void SetSampleIDNull() {
                this._sampleID_HasValue = false;
            }

            /// <summary>
            /// Sequence example: CompoundID = 5, then SetCompoundIDNull(), then CompoundID = 7. The
            /// getter returns 5, then throws, then returns 7, and IsCompoundIDNull returns false,
            /// true and false at those three steps.
            /// </summary>
            public short CompoundID {
                get {
                    if (((this._compoundID_HasValue == true) 
                                && ((this._compoundID_HasValue == true) 
                                && (this._compoundID_HasValue == true)))) {
                        return ((short)(this._compoundID));
                    }
                    else {
                        // This is reached whenever the flag is false, including a row whose
                        // CompoundID was never assigned, because a bool field starts out false.
                        throw new System.Data.StrongTypingException("The value for column \'CompoundID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._compoundID = value;
                    // Reassigning a column that already holds a value simply overwrites
                    // _compoundID; the flag stays true.
                    this._compoundID_HasValue = true;
                }
            }

            public bool IsCompoundIDNull() {
                return !((this._compoundID_HasValue));
            }

            public void SetCompoundIDNull() {
                this._compoundID_HasValue = false;
            }

            /// <summary>
            /// A double column. The setter stores any double as given, including NaN, infinity and
            /// negative numbers, and marks the column non-null in every case, because it does not
            /// inspect the value.
            /// </summary>
            public double AccuracyLimitMultiplierLOQ {
                get {
                    if (((this._accuracyLimitMultiplierLOQ_HasValue == true) 
                                && ((this._accuracyLimitMultiplierLOQ_HasValue == true) 
                                && (this._accuracyLimitMultiplierLOQ_HasValue == true)))) {
                        // The field is already a double, so the cast has no effect on the returned
                        // number.
                        return ((double)(this._accuracyLimitMultiplierLOQ));
                    }
                    else {
                        // The getter has no fallback value such as 0.0 or NaN. A null column can
                        // only be detected through IsAccuracyLimitMultiplierLOQNull or this
                        // exception.
                        throw new System.Data.StrongTypingException("The value for column \'AccuracyLimitMultiplierLOQ\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._accuracyLimitMultiplierLOQ = value;
                    // After this line, IsAccuracyLimitMultiplierLOQNull returns false even when
                    // the stored value is NaN.
                    this._accuracyLimitMultiplierLOQ_HasValue = true;
                }
            }

            public bool IsAccuracyLimitMultiplierLOQNull() {
                return !((this._accuracyLimitMultiplierLOQ_HasValue));
            }

            /// <summary>
            /// Clears the flag only, so the multiplier previously stored stays in the field,
            /// unreachable through the getter.
            /// </summary>
            public void SetAccuracyLimitMultiplierLOQNull() {
                this._accuracyLimitMultiplierLOQ_HasValue = false;
            }

            /// <summary>
            /// The getter, setter, null test and null setter all share one value field and one
            /// flag. They can be called in any order without throwing, except that the getter
            /// throws while the flag is clear.
            /// </summary>
            public double AccuracyMaximumPercentDeviation {
                get {
                    if (((this._accuracyMaximumPercentDeviation_HasValue == true) 
                                && ((this._accuracyMaximumPercentDeviation_HasValue == true) 
                                && (this._accuracyMaximumPercentDeviation_HasValue == true)))) {
                        return ((double)(this._accuracyMaximumPercentDeviation));
                    }
                    else {
                        // The two string literals are constants and are joined at compile time
                        // into one message. The line break is only layout.
                        throw new System.Data.StrongTypingException("The value for column \'AccuracyMaximumPercentDeviation\' in table \'TargetCompound" +
                                "\' is null.", null);
                    }
                }
                set {
                    this._accuracyMaximumPercentDeviation = value;
                    // Setting 0.0 here still sets the flag, so a deviation of zero is stored as a
                    // value and does not count as null.
                    this._accuracyMaximumPercentDeviation_HasValue = true;
                }
            }

            public bool IsAccuracyMaximumPercentDeviationNull() {
                return !((this._accuracyMaximumPercentDeviation_HasValue));
            }

            public void SetAccuracyMaximumPercentDeviationNull() {
                this._accuracyMaximumPercentDeviation_HasValue = false;
            }

            /// <summary>
            /// A string column. Unlike the value-type columns, assigning null counts as null.
            /// AgilentID = null leaves _agilentID_HasValue false, so IsAgilentIDNull returns true
            /// and the getter throws, exactly as after SetAgilentIDNull.
            /// </summary>
            public string AgilentID {
                get {
                    // For strings the flag is the only check. Because the setter ties the flag to
                    // the value, a set flag means the stored reference is not null.
                    if (((this._agilentID_HasValue == true) 
                                && ((this._agilentID_HasValue == true) 
                                && (this._agilentID_HasValue == true)))) {
                        return ((string)(this._agilentID));
                    }
                    else {
                        throw new System.Data.StrongTypingException("The value for column \'AgilentID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._agilentID = value;
                    // The flag follows the assigned value. A non-null string sets it; null clears
                    // it, even if the column held text a moment earlier.
                    this._agilentID_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Matches the null test of the stored reference only while that reference was written
            /// through the setter, since SetAgilentIDNull clears the flag without clearing the
            /// field.
            /// </summary>
            public bool IsAgilentIDNull() {
                return !((this._agilentID_HasValue));
            }

            /// <summary>
            /// Clears the flag but leaves the old string in _agilentID until the next assignment
            /// replaces it.
            /// </summary>
            public void SetAgilentIDNull() {
                this._agilentID_HasValue = false;
            }

            /// <summary>
            /// Follows the same rule as AgilentID: a null assignment and
            /// SetAlternativePeakCriteriaNull both leave the column null, so the getter never
            /// returns null.
            /// </summary>
            public string AlternativePeakCriteria {
                get {
                    if (((this._alternativePeakCriteria_HasValue == true) 
                                && ((this._alternativePeakCriteria_HasValue == true) 
                                && (this._alternativePeakCriteria_HasValue == true)))) {
                        return ((string)(this._alternativePeakCriteria));
                    }
                    else {
                        // The message is built from two literals that the compiler joins. A caller
                        // that catches StrongTypingException receives the full sentence.
                        throw new System.Data.StrongTypingException("The value for column \'AlternativePeakCriteria\' in table \'TargetCompound\' is" +
                                " null.", null);
                    }
                }
                set {
                    this._alternativePeakCriteria = value;
                    // Deriving the flag from the value means AlternativePeakCriteria = null and
                    // SetAlternativePeakCriteriaNull() leave the column in the same null state,
                    // though only the first also replaces the stored reference.
                    this._alternativePeakCriteria_HasValue = (value != null);
                }
            }

            public bool IsAlternativePeakCriteriaNull() {
                return !((this._alternativePeakCriteria_HasValue));
            }

            public void SetAlternativePeakCriteriaNull() {
                this._alternativePeakCriteria_HasValue = false;
            }

            /// <summary>
            /// A short column handled like BatchID. Its value is kept apart from
            /// AlternativePeakCriteria, so either column can be null while the other holds a value.
            /// </summary>
            public short AlternativePeakID {
                get {
                    if (((this._alternativePeakID_HasValue == true) 
                                && ((this._alternativePeakID_HasValue == true) 
                                && (this._alternativePeakID_HasValue == true)))) {
                        return ((short)(this._alternativePeakID));
                    }
                    else {
                        throw new System.Data.StrongTypingException("The value for column \'AlternativePeakID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._alternativePeakID = value;
                    // Any short marks the column present, so there is no reserved value such as -1
                    // that stands for null.
                    this._alternativePeakID_HasValue = true;
                }
            }

            public bool IsAlternativePeakIDNull() {
                return !((this._alternativePeakID_HasValue));
            }

            /// <summary>
            /// Only the flag changes; the last stored short remains in _alternativePeakID.
            /// </summary>
            public void SetAlternativePeakIDNull() {
                this._alternativePeakID_HasValue = false;
            }

            /// <summary>
            /// A double column. Storing 1.0 or 0.0 sets the flag in the same way, and the getter
            /// returns the stored number unchanged, because nothing here applies the factor to
            /// anything.
            /// </summary>
            public double AreaCorrectionFactor {
                get {
                    if (((this._areaCorrectionFactor_HasValue == true) 
                                && ((this._areaCorrectionFactor_HasValue == true) 
                                && (this._areaCorrectionFactor_HasValue == true)))) {
                        return ((double)(this._areaCorrectionFactor));
                    }
                    else {
                        throw new System.Data.StrongTypingException("The value for column \'AreaCorrectionFactor\' in table \'TargetCompound\' is nu" +
                                "ll.", null);
                    }
                }
                set {
                    this._areaCorrectionFactor = value;
                    // Marks the factor present regardless of its sign or magnitude.
                    this._areaCorrectionFactor_HasValue = true;
                }
            }

            public bool IsAreaCorrectionFactorNull() {
                return !((this._areaCorrectionFactor_HasValue));
            }

            public void SetAreaCorrectionFactorNull() {
                // After this call the getter throws until AreaCorrectionFactor is assigned again.
                this._areaCorrectionFactor_HasValue = false;
            }

            /// <summary>
            /// A double column with its own flag. It can be null while AreaCorrectionMZ holds a
            /// value, or the reverse, because the two share no state.
            /// </summary>
            public double AreaCorrectionSelectedMZ {
                get {
                    if (((this._areaCorrectionSelectedMZ_HasValue == true) 
                                && ((this._areaCorrectionSelectedMZ_HasValue == true) 
                                && (this._areaCorrectionSelectedMZ_HasValue == true)))) {
                        return ((double)(this._areaCorrectionSelectedMZ));
                    }
                    else {
                        throw new System.Data.StrongTypingException("The value for column \'AreaCorrectionSelectedMZ\' in table \'TargetCompound\' i" +
                                "s null.", null);
                    }
                }
                set {
                    this._areaCorrectionSelectedMZ = value;
                    // Assignment is the only step shown that sets this flag, and it sets it on
                    // every call.
                    this._areaCorrectionSelectedMZ_HasValue = true;
                }
            }

            public bool IsAreaCorrectionSelectedMZNull() {
                return !((this._areaCorrectionSelectedMZ_HasValue));
            }

            public void SetAreaCorrectionSelectedMZNull() {
                this._areaCorrectionSelectedMZ_HasValue = false;
            }

            /// <summary>
            /// Follows the same pattern: the getter checks _areaCorrectionMZ_HasValue, the setter
            /// sets it, and SetAreaCorrectionMZNull clears it.
            /// </summary>
            public double AreaCorrectionMZ {
                get {
                    if (((this._areaCorrectionMZ_HasValue == true) 
                                && ((this._areaCorrectionMZ_HasValue == true) 
                                && (this._areaCorrectionMZ_HasValue == true)))) {
                        return ((double)(this._areaCorrectionMZ));
                    }
                    else {
                        // Reached for a row in which AreaCorrectionMZ was never assigned or was
                        // last nulled.
                        throw new System.Data.StrongTypingException("The value for column \'AreaCorrectionMZ\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._areaCorrectionMZ = value;
                    this._areaCorrectionMZ_HasValue = true;
                }
            }

            public bool IsAreaCorrectionMZNull() {
                return !((this._areaCorrectionMZ_HasValue));
            }

            public void SetAreaCorrectionMZNull() {
                this._areaCorrectionMZ_HasValue = false;
            }

            /// <summary>
            /// A double column. The getter returns exactly what was last assigned; nothing here
            /// computes or updates an average from other rows.
            /// </summary>
            public double AverageRelativeRetentionTime {
                get {
                    if (((this._averageRelativeRetentionTime_HasValue == true) 
                                && ((this._averageRelativeRetentionTime_HasValue == true) 
                                && (this._averageRelativeRetentionTime_HasValue == true)))) {
                        return ((double)(this._averageRelativeRetentionTime));
                    }
                    else {
                        throw new System.Data.StrongTypingException("The value for column \'AverageRelativeRetentionTime\' in table \'TargetCompound" +
                                "\' is null.", null);
                    }
                }
                set {
                    this._averageRelativeRetentionTime = value;
                    // Assigning any double, including one computed as NaN, marks the column
                    // present.
                    this._averageRelativeRetentionTime_HasValue = true;
                }
            }

            public bool IsAverageRelativeRetentionTimeNull() {
                return !((this._averageRelativeRetentionTime_HasValue));
            }

            public void SetAverageRelativeRetentionTimeNull() {
                this._averageRelativeRetentionTime_HasValue = false;
            }

            /// <summary>
            /// A double column that is stored and returned unchanged. No other column in this
            /// listing is read or written when it changes.
            /// </summary>
            public double AverageResponseFactor {
                get {
                    if (((this._averageResponseFactor_HasValue == true) 
                                && ((this._averageResponseFactor_HasValue == true) 
                                && (this._averageResponseFactor_HasValue == true)))) {
                        return ((double)(this._averageResponseFactor));
                    }
                    else {
                        throw new System.Data.StrongTypingException("The value for column \'AverageResponseFactor\' in table \'TargetCompound\' is " +
                                "null.", null);
                    }
                }
                set {
                    this._averageResponseFactor = value;
                    // The flag becomes true on every assignment. Only SetAverageResponseFactorNull
                    // makes the column null again.
                    this._averageResponseFactor_HasValue = true;
                }
            }

            public bool IsAverageResponseFactorNull() {
                return !((this._averageResponseFactor_HasValue));
            }

            public void SetAverageResponseFactorNull() {
                this._averageResponseFactor_HasValue = false;
            }

            /// <summary>
            /// Stored independently of AverageResponseFactor: nulling one leaves the other
            /// readable, and assigning one does not recompute the other.
            /// </summary>
            public double AverageResponseFactorRSD {
                get {
                    if (((this._averageResponseFactorRSD_HasValue == true) 
                                && ((this._averageResponseFactorRSD_HasValue == true) 
                                && (this._averageResponseFactorRSD_HasValue == true)))) {
                        return ((double)(this._averageResponseFactorRSD));
                    }
                    else {
                        // The message from the joined literals names AverageResponseFactorRSD, so
                        // it can be told apart from the AverageResponseFactor message.
                        throw new System.Data.StrongTypingException("The value for column \'AverageResponseFactorRSD\' in table \'TargetCompound\' i" +
                                "s null.", null);
                    }
                }
                set {
                    this._averageResponseFactorRSD = value;
                    this._averageResponseFactorRSD_HasValue = true;
                }
            }

            public bool IsAverageResponseFactorRSDNull() {
                return !((this._averageResponseFactorRSD_HasValue));
            }

            public void SetAverageResponseFactorRSDNull() {
                this._averageResponseFactorRSD_HasValue = false;
            }

            /// <summary>
            /// A double column. A negative or zero offset is stored and marks the column present,
            /// since the setter does not check the value.
            /// </summary>
            public double BlankResponseOffset {
                get {
                    if (((this._blankResponseOffset_HasValue == true) 
                                && ((this._blankResponseOffset_HasValue == true) 
                                && (this._blankResponseOffset_HasValue == true)))) {
                        return ((double)(this._blankResponseOffset));
                    }
                    else {
                        throw new System.Data.StrongTypingException("The value for column \'BlankResponseOffset\' in table \'TargetCompound\' is nul" +
                                "l.", null);
                    }
                }
                set {
                    this._blankResponseOffset = value;
                    // Sets the flag last, so IsBlankResponseOffsetNull returns false once the
                    // setter has returned.
                    this._blankResponseOffset_HasValue = true;
                }
            }

            public bool IsBlankResponseOffsetNull() {
                return !((this._blankResponseOffset_HasValue));
            }

            public void SetBlankResponseOffsetNull() {
                // Clears the flag and leaves the previous offset in _blankResponseOffset.
                this._blankResponseOffset_HasValue = false;
            }

            /// <summary>
            /// Backing value for BatchID. It is meaningful only while _batchID_HasValue is true.
            /// </summary>
            private short _batchID;

            /// <summary>
            /// A bool field starts out false, so BatchID reads as null until it is assigned, unless
            /// other code sets this flag first.
            /// </summary>
            private bool _batchID_HasValue;

            private short _sampleID;

            private bool _sampleID_HasValue;

            private short _compoundID;

            private bool _compoundID_HasValue;

            /// <summary>
            /// From here on each column is a value field followed by its _HasValue partner. The
            /// value counts only while the partner is true.
            /// </summary>
            private double _accuracyLimitMultiplierLOQ;

            private bool _accuracyLimitMultiplierLOQ_HasValue;

            private double _accuracyMaximumPercentDeviation;

            private bool _accuracyMaximumPercentDeviation_HasValue;

            /// <summary>
            /// For string columns the partner flag is kept in step with whether this reference is
            /// null, but only by the setter. SetAgilentIDNull clears the flag without clearing the
            /// reference.
            /// </summary>
            private string _agilentID;

            private bool _agilentID_HasValue;

            private string _alternativePeakCriteria;

            private bool _alternativePeakCriteria_HasValue;

            private short _alternativePeakID;

            private bool _alternativePeakID_HasValue;

            private double _areaCorrectionFactor;

            private bool _areaCorrectionFactor_HasValue;

            private double _areaCorrectionSelectedMZ;

            private bool _areaCorrectionSelectedMZ_HasValue;

            private double _areaCorrectionMZ;

            private bool _areaCorrectionMZ_HasValue;

            private double _averageRelativeRetentionTime;

            private bool _averageRelativeRetentionTime_HasValue;

            private double _averageResponseFactor;

            private bool _averageResponseFactor_HasValue;

            private double _averageResponseFactorRSD;

            private bool _averageResponseFactorRSD_HasValue;

            private double _blankResponseOffset;

            private bool _blankResponseOffset_HasValue;

            /// <summary>
            /// Same pairing for a string column: the text is read as present only while
            /// _calibrationRangeFilter_HasValue is true.
            /// </summary>
            private string _calibrationRangeFilter;

            private bool _calibrationRangeFilter_HasValue;

            /// <summary>
            /// A short column with its own flag, so an ID of 0 and a missing ID are distinct
            /// states.
            /// </summary>
            private short _calibrationReferenceCompoundID;

            private bool _calibrationReferenceCompoundID_HasValue;

            private double _capacityFactorLimit;

            private bool _capacityFactorLimit_HasValue;

            private string _cASNumber;

            private bool _cASNumber_HasValue;

            private double _cCISTDResponseRatioLimitHigh;

            private bool _cCISTDResponseRatioLimitHigh_HasValue;

            private double _cCISTDResponseRatioLimitLow;

            private bool _cCISTDResponseRatioLimitLow_HasValue;

            private double _cCResponseRatioLimitHigh;

            private bool _cCResponseRatioLimitHigh_HasValue;

            private double _cCResponseRatioLimitLow;

            private bool _cCResponseRatioLimitLow_HasValue;

            private double _cellAcceleratorVoltage;

            private bool _cellAcceleratorVoltage_HasValue;

            private double _coelutionScoreLimit;

            private bool _coelutionScoreLimit_HasValue;

            private double _collisionEnergy;

            private bool _collisionEnergy_HasValue;

            private double _collisionEnergyDelta;

            private bool _collisionEnergyDelta_HasValue;

            private double _columnVoidTime;

            private bool _columnVoidTime_HasValue;

            /// <summary>
            /// A bool value paired with a bool flag, which gives three states: true, false, or null
            /// when _compoundApproved_HasValue is false.
            /// </summary>
            private bool _compoundApproved;

            private bool _compoundApproved_HasValue;

            private string _compoundGroup;

            private bool _compoundGroup_HasValue;

            private string _compoundMath;

            private bool _compoundMath_HasValue;

            /// <summary>
            /// A string column whose presence is tracked by _compoundName_HasValue rather than by
            /// checking this reference.
            /// </summary>
            private string _compoundName;

            private bool _compoundName_HasValue;

            private string _compoundType;

            private bool _compoundType_HasValue;

            private string _concentrationUnits;

            private bool _concentrationUnits_HasValue;

            private string _curveFit;

            private bool _curveFit_HasValue;

            private string _curveFitFormula;

            private bool _curveFitFormula_HasValue;

            private double _curveFitLimitHigh;

            private bool _curveFitLimitHigh_HasValue;

            private double _curveFitLimitLow;

            private bool _curveFitLimitLow_HasValue;

            private double _curveFitMinimumR;

            private bool _curveFitMinimumR_HasValue;

            private double _curveFitMinimumR2;

            private bool _curveFitMinimumR2_HasValue;

            private string _curveFitOrigin;

            private bool _curveFitOrigin_HasValue;

            private double _curveFitR;

            private bool _curveFitR_HasValue;

            private double _curveFitR2;

            private bool _curveFitR2_HasValue;

            private string _curveFitStatus;

            private bool _curveFitStatus_HasValue;

            private string _curveFitWeight;

            private bool _curveFitWeight_HasValue;

            private double _dilutionHighestConcentration;

            private bool _dilutionHighestConcentration_HasValue;

            private string _dilutionPattern;

            private bool _dilutionPattern_HasValue;

            /// <summary>
            /// A short value with a flag, so 0 here is a real value, told apart from null by the
            /// flag.
            /// </summary>
            private short _dynamicTargetCompoundID;

            private bool _dynamicTargetCompoundID_HasValue;

            private short _dynamicTargetRank;

            private bool _dynamicTargetRank_HasValue;

            private double _expectedConcentration;

            private bool _expectedConcentration_HasValue;

            private double _fragmentorVoltage;

            private bool _fragmentorVoltage_HasValue;

            private double _fragmentorVoltageDelta;

            private bool _fragmentorVoltageDelta_HasValue;

            private double _fullWidthHalfMaximumLimitHigh;

            private bool _fullWidthHalfMaximumLimitHigh_HasValue;

            private double _fullWidthHalfMaximumLimitLow;

            private bool _fullWidthHalfMaximumLimitLow_HasValue;

            private short _fullWidthHalfMaximumNoiseRangeMultiplier;

            private bool _fullWidthHalfMaximumNoiseRangeMultiplier_HasValue;

            private string _graphicPeakChromatogram;

            private bool _graphicPeakChromatogram_HasValue;

            private string _graphicPeakQualifiers;

            private bool _graphicPeakQualifiers_HasValue;

            private string _graphicPeakSpectrum;

            private bool _graphicPeakSpectrum_HasValue;

            private string _graphicTargetCompoundCalibration;

            private bool _graphicTargetCompoundCalibration_HasValue;

            /// <summary>
            /// Paired with _iD_HasValue. The flag, not the number stored in _iD, decides whether
            /// the column counts as null.
            /// </summary>
            private short _iD;

            private bool _iD_HasValue;

            private string _integrationParameters;

            private bool _integrationParameters_HasValue;

            /// <summary>
            /// Another bool column with a separate presence flag, so false and null are not the
            /// same state.
            /// </summary>
            private bool _integrationParametersModified;

            private bool _integrationParametersModified_HasValue;

            private string _integrator;

            private bool _integrator_HasValue;

            private string _ionPolarity;

            private bool _ionPolarity_HasValue;

            private string _ionSource;

            private bool _ionSource_HasValue;

            private short _iSTDCompoundID;

            private bool _iSTDCompoundID_HasValue;

            private double _iSTDConcentration;

            private bool _iSTDConcentration_HasValue;

            /// <summary>
            /// A bool column with three states, like _compoundApproved: the stored bool counts only
            /// while _iSTDFlag_HasValue is true.
            /// </summary>
            private bool _iSTDFlag;

            private bool _iSTDFlag_HasValue;

            private double _iSTDResponseLimitHigh;

            private bool _iSTDResponseLimitHigh_HasValue;

            private double _iSTDResponseLimitLow;

            private bool _iSTDResponseLimitLow_HasValue;

            private double _iSTDResponseMaximumPercentDeviation;

            private bool _iSTDResponseMaximumPercentDeviation_HasValue;

            private double _iSTDResponseMinimumPercentDeviation;

            private bool _iSTDResponseMinimumPercentDeviation_HasValue;

            private string _kEGGID;

            private bool _kEGGID_HasValue;

            private double _leftRetentionTimeDelta;

            private bool _leftRetentionTimeDelta_HasValue;

            private double _libraryMatchScore;

            private bool _libraryMatchScore_HasValue;

            private double _libraryMatchScoreMinimum;

            private bool _libraryMatchScoreMinimum_HasValue;

            private double _libraryRetentionIndex;

            private bool _libraryRetentionIndex_HasValue;

            private double _libraryRetentionTime;

            private bool _libraryRetentionTime_HasValue;

            private double _limitOfDetection;

            private bool _limitOfDetection_HasValue;

            private double _limitOfQuantitation;

            private bool _limitOfQuantitation_HasValue;

            private double _linearResponseRangeMax;

            private bool _linearResponseRangeMax_HasValue;

            private double _linearResponseRangeMin;

            private bool _linearResponseRangeMin_HasValue;

            private double _massAccuracyLimit;

            private bool _massAccuracyLimit_HasValue;

            private double _massMatchScoreMinimum;

            private bool _massMatchScoreMinimum_HasValue;

            private double _matrixAConcentrationLimitHigh;

            private bool _matrixAConcentrationLimitHigh_HasValue;

            private double _matrixAConcentrationLimitLow;

            private bool _matrixAConcentrationLimitLow_HasValue;

            private double _matrixBConcentrationLimitHigh;

            private bool _matrixBConcentrationLimitHigh_HasValue;

            private double _matrixBConcentrationLimitLow;

            private bool _matrixBConcentrationLimitLow_HasValue;

            private double _matrixSpikeBConcentration;

            private bool _matrixSpikeBConcentration_HasValue;

            private double _matrixSpikeBPercentRecoveryMaximum;

            private bool _matrixSpikeBPercentRecoveryMaximum_HasValue;

            private double _matrixSpikeBPercentRecoveryMinimum;

            private bool _matrixSpikeBPercentRecoveryMinimum_HasValue;

            private double _matrixSpikeConcentration;

            private bool _matrixSpikeConcentration_HasValue;

            private double _matrixSpikeMaximumPercentDeviation;

            private bool _matrixSpikeMaximumPercentDeviation_HasValue;

            private double _matrixSpikeBMaximumPercentDeviation;

            private bool _matrixSpikeBMaximumPercentDeviation_HasValue;

            private double _matrixSpikePercentRecoveryMaximum;

            private bool _matrixSpikePercentRecoveryMaximum_HasValue;

            private double _matrixSpikePercentRecoveryMinimum;

            private bool _matrixSpikePercentRecoveryMinimum_HasValue;

            private string _matrixTypeOverride;

            private bool _matrixTypeOverride_HasValue;

            private double _maximumAverageResponseFactorRSD;

            private bool _maximumAverageResponseFactorRSD_HasValue;

            private double _maximumBlankConcentration;

            private bool _maximumBlankConcentration_HasValue;

            private double _maximumBlankResponse;

            private bool _maximumBlankResponse_HasValue;

            private double _maximumCCResponseFactorDeviation;

            private bool _maximumCCResponseFactorDeviation_HasValue;

            /// <summary>
            /// An int column. Zero is a valid stored value, distinct from null, because presence is
            /// tracked by _maximumNumberOfHits_HasValue.
            /// </summary>
            private int _maximumNumberOfHits;

            private bool _maximumNumberOfHits_HasValue;

            private double _maximumPercentResidual;

            private bool _maximumPercentResidual_HasValue;

            private double _methodDetectionLimit;

            private bool _methodDetectionLimit_HasValue;

            private double _minimumAssignedNoise;

            private bool _minimumAssignedNoise_HasValue;

            private double _minimumAverageResponseFactor;

            private bool _minimumAverageResponseFactor_HasValue;

            private double _minimumCCRelativeResponseFactor;

            private bool _minimumCCRelativeResponseFactor_HasValue;

            private double _minimumPercentPurity;

            private bool _minimumPercentPurity_HasValue;

            private double _minimumSignalToNoiseRatio;

            private bool _minimumSignalToNoiseRatio_HasValue;

            private string _molecularFormula;

            private bool _molecularFormula_HasValue;

            private double _multiplier;

            private bool _multiplier_HasValue;

            private double _mZ;

            private bool _mZ_HasValue;

            private string _mZAdditional;

            private bool _mZAdditional_HasValue;

            private double _mZExtractionWindowFilterLeft;

            private bool _mZExtractionWindowFilterLeft_HasValue;

            private double _mZExtractionWindowFilterRight;

            private bool _mZExtractionWindowFilterRight_HasValue;

            private string _mZExtractionWindowUnits;

            private bool _mZExtractionWindowUnits_HasValue;

            private double _mZScanRangeHigh;

            private bool _mZScanRangeHigh_HasValue;

            private double _mZScanRangeLow;

            private bool _mZScanRangeLow_HasValue;

            private double _neutralLossGain;

            private bool _neutralLossGain_HasValue;

            private string _noiseAlgorithmType;

            private bool _noiseAlgorithmType_HasValue;

            private double _noiseOfRawSignal;

            private bool _noiseOfRawSignal_HasValue;

            private string _noiseReference;

            private bool _noiseReference_HasValue;

            private string _noiseRegions;

            private bool _noiseRegions_HasValue;

            private double _noiseStandardDeviationMultiplier;

            private bool _noiseStandardDeviationMultiplier_HasValue;

            private double _nonReferenceWindowOverride;

            private bool _nonReferenceWindowOverride_HasValue;

            private string _nonReferenceWindowPercentOrMinutesOverride;

            private bool _nonReferenceWindowPercentOrMinutesOverride_HasValue;

            private short _numberOfVerifiedIonsLimit;

            private bool _numberOfVerifiedIonsLimit_HasValue;

            private string _outlierAlternativePeak;

            private bool _outlierAlternativePeak_HasValue;

            private string _outlierAverageResponseFactor;

            private bool _outlierAverageResponseFactor_HasValue;

            private string _outlierAverageResponseFactorRSD;

            private bool _outlierAverageResponseFactorRSD_HasValue;

            private string _outlierBlankResponseOutsideLimit;

            private bool _outlierBlankResponseOutsideLimit_HasValue;

            private string _outlierCCAverageResponseFactor;

            private bool _outlierCCAverageResponseFactor_HasValue;

            private string _outlierCCRelativeResponseFactor;

            private bool _outlierCCRelativeResponseFactor_HasValue;

            private string _outlierCurveFitR;

            private bool _outlierCurveFitR_HasValue;

            private string _outlierCustomCalculation;

            private bool _outlierCustomCalculation_HasValue;

            private string _outlierMethodDetectionLimit;

            private bool _outlierMethodDetectionLimit_HasValue;

            private string _outlierMinimumCurveFitR2;

            private bool _outlierMinimumCurveFitR2_HasValue;

            private string _outlierPeakNotFound;

            private bool _outlierPeakNotFound_HasValue;

            private string _outlierRelativeResponseFactor;

            private bool _outlierRelativeResponseFactor_HasValue;

            private string _outlierRelativeStandardError;

            private bool _outlierRelativeStandardError_HasValue;

            private string _outlierResponseCheckBelowLimit;

            private bool _outlierResponseCheckBelowLimit_HasValue;

            private string _outlierResponseFactor;

            private bool _outlierResponseFactor_HasValue;

            private string _peakFilterThreshold;

            private bool _peakFilterThreshold_HasValue;

            private double _peakFilterThresholdValue;

            private bool _peakFilterThresholdValue_HasValue;

            private string _peakSelectionCriterion;

            private bool _peakSelectionCriterion_HasValue;

            private string _platesCalculationType;

            private bool _platesCalculationType_HasValue;

            /// <summary>
            /// An int column paired with its own flag in the same way as the short and double
            /// columns.
            /// </summary>
            private int _platesLimit;

            private bool _platesLimit_HasValue;

            private short _primaryHitPeakID;

            private bool _primaryHitPeakID_HasValue;

            private double _qCLCSMaximumRecoveryA;

            private bool _qCLCSMaximumRecoveryA_HasValue;

            private double _qCLCSMaximumRecoveryB;

            private bool _qCLCSMaximumRecoveryB_HasValue;

            private double _qCLCSMinimumRecoveryA;

            private bool _qCLCSMinimumRecoveryA_HasValue;

            private double _qCLCSMinimumRecoveryB;

            private bool _qCLCSMinimumRecoveryB_HasValue;

            private double _qCMaximumDeviation;

            private bool _qCMaximumDeviation_HasValue;

            private double _qCMaximumPercentRSD;

            private bool _qCMaximumPercentRSD_HasValue;

            /// <summary>
            /// Stored as an int with a separate flag, so any int, including 0, can be held as a
            /// present value.
            /// </summary>
            private int _qualifierRatioMethod;

            private bool _qualifierRatioMethod_HasValue;

            /// <summary>
            /// A bool column with a presence flag: false means a stored false, and a cleared flag
            /// means null.
            /// </summary>
            private bool _quantitateByHeight;

            private bool _quantitateByHeight_HasValue;

            private string _quantitationMessage;

            private bool _quantitationMessage_HasValue;

            private int _qValueMinimum;

            private bool _qValueMinimum_HasValue;

            private string _referenceMSPathName;

            private bool _referenceMSPathName_HasValue;

            private double _referenceWindowOverride;

            private bool _referenceWindowOverride_HasValue;

            private string _referenceWindowPercentOrMinutesOverride;

            private bool _referenceWindowPercentOrMinutesOverride_HasValue;

            private double _relativeISTDMultiplier;

            private bool _relativeISTDMultiplier_HasValue;

            private double _relativeResponseFactorMaximumPercentDeviation;

            private bool _relativeResponseFactorMaximumPercentDeviation_HasValue;

            private double _relativeRetentionTimeMaximumPercentDeviation;

            private bool _relativeRetentionTimeMaximumPercentDeviation_HasValue;

            private double _relativeStandardError;

            private bool _relativeStandardError_HasValue;

            private double _relativeStandardErrorMaximum;

            private bool _relativeStandardErrorMaximum_HasValue;

            private string _resolutionCalculationType;

            private bool _resolutionCalculationType_HasValue;

            private double _resolutionLimit;

            private bool _resolutionLimit_HasValue;

            private double _responseCheckMinimum;

            private bool _responseCheckMinimum_HasValue;

            private double _responseFactorMaximumPercentDeviation;

            private bool _responseFactorMaximumPercentDeviation_HasValue;

            private double _retentionIndex;

            private bool _retentionIndex_HasValue;

            private double _retentionTime;

            private bool _retentionTime_HasValue;

            private string _retentionTimeDeltaUnits;

            private bool _retentionTimeDeltaUnits_HasValue;

            private double _retentionTimeWindow;

            private bool _retentionTimeWindow_HasValue;

            private double _retentionTimeWindowCC;

            private bool _retentionTimeWindowCC_HasValue;

            private string _retentionTimeWindowUnits;

            private bool _retentionTimeWindowUnits_HasValue;

            private double _rightRetentionTimeDelta;

            private bool _rightRetentionTimeDelta_HasValue;

            private double _rxUnlabeledIsotopicDilution;

            private bool _rxUnlabeledIsotopicDilution_HasValue;

            private double _ryLabeledIsotopicDilution;

            private bool _ryLabeledIsotopicDilution_HasValue;

            private double _sampleAmountLimitHigh;

            private bool _sampleAmountLimitHigh_HasValue;

            private double _sampleAmountLimitLow;

            private bool _sampleAmountLimitLow_HasValue;

            private double _sampleMaximumPercentRSD;

            private bool _sampleMaximumPercentRSD_HasValue;

            private string _scanType;

            private bool _scanType_HasValue;

            private double _selectedMZ;

            private bool _selectedMZ_HasValue;

            /// <summary>
            /// An int column whose flag tells a stored 0 apart from a missing value.
            /// </summary>
            private int _signalInstance;

            private bool _signalInstance_HasValue;

            private string _signalName;

            private bool _signalName_HasValue;

            private double _signalRetentionTimeOffset;

            private bool _signalRetentionTimeOffset_HasValue;

            private double _signalToNoiseMultiplier;

            private bool _signalToNoiseMultiplier_HasValue;

            private string _signalType;

            private bool _signalType_HasValue;

            private string _smoothing;

            private bool _smoothing_HasValue;

            private int _smoothingFunctionWidth;

            private bool _smoothingFunctionWidth_HasValue;

            private double _smoothingGaussianWidth;

            private bool _smoothingGaussianWidth_HasValue;

            private string _species;

            private bool _species_HasValue;

            private double _spectrumBaselineThreshold;

            private bool _spectrumBaselineThreshold_HasValue;

            private string _spectrumExtractionOverride;

            private bool _spectrumExtractionOverride_HasValue;

            private double _spectrumExtractionOverrideCollisionEnergy;

            private bool _spectrumExtractionOverrideCollisionEnergy_HasValue;

            private string _spectrumScanInclusion;

            private bool _spectrumScanInclusion_HasValue;

            private double _spectrumPeakHeightPercentThreshold;

            private bool _spectrumPeakHeightPercentThreshold_HasValue;

            private double _spectrumPercentSaturationThreshold;

            private bool _spectrumPercentSaturationThreshold_HasValue;

            /// <summary>
            /// A bool column with three states through its paired flag.
            /// </summary>
            private bool _spectrumQuantifierQualifierOnly;

            private bool _spectrumQuantifierQualifierOnly_HasValue;

            /// <summary>
            /// Another bool value with its own flag, so it can be true, false or null independently
            /// of every other column.
            /// </summary>
            private bool _sublist;

            private bool _sublist_HasValue;

            private double _surrogateConcentration;

            private bool _surrogateConcentration_HasValue;

            private double _surrogateConcentrationLimitHigh;

            private bool _surrogateConcentrationLimitHigh_HasValue;

            private double _surrogateConcentrationLimitLow;

            private bool _surrogateConcentrationLimitLow_HasValue;

            private double _surrogatePercentRecoveryMaximum;

            private bool _surrogatePercentRecoveryMaximum_HasValue;

            private double _surrogatePercentRecoveryMinimum;

            private bool _surrogatePercentRecoveryMinimum_HasValue;

            private string _symmetryCalculationType;

            private bool _symmetryCalculationType_HasValue;

            private double _symmetryLimitHigh;

            private bool _symmetryLimitHigh_HasValue;

            private double _symmetryLimitLow;

            private bool _symmetryLimitLow_HasValue;

            private string _targetCompoundIDStatus;

            private bool _targetCompoundIDStatus_HasValue;

            private int _thresholdNumberOfPeaks;

            private bool _thresholdNumberOfPeaks_HasValue;

            /// <summary>
            /// A bool column: _timeReferenceFlag holds the value, and _timeReferenceFlag_HasValue
            /// says whether that value counts.
            /// </summary>
            private bool _timeReferenceFlag;

            private bool _timeReferenceFlag_HasValue;

            /// <summary>
            /// An int column; its flag, not the stored number, decides whether it is null.
            /// </summary>
            private int _timeSegment;

            private bool _timeSegment_HasValue;

            private string _transition;

            private bool _transition_HasValue;

            private string _triggeredTransitions;

            private bool _triggeredTransitions_HasValue;

            private string _uncertaintyRelativeOrAbsolute;

            private bool _uncertaintyRelativeOrAbsolute_HasValue;

            private string _userAnnotation;

            private bool _userAnnotation_HasValue;

            private double _userCustomCalculation;

            private bool _userCustomCalculation_HasValue;

            private double _userCustomCalculationLimitHigh;

            private bool _userCustomCalculationLimitHigh_HasValue;

            private double _userCustomCalculationLimitLow;

            private bool _userCustomCalculationLimitLow_HasValue;

            private string _userDefined;

            private bool _userDefined_HasValue;

            /// <summary>
            /// The numbered string columns each have their own field and flag, so nulling one
            /// leaves the others unchanged.
            /// </summary>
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

            /// <summary>
            /// A short column. Its flag keeps an ID of 0 distinct from a missing ID.
            /// </summary>
            private short _userDefinedTargetCompoundID;

            private bool _userDefinedTargetCompoundID_HasValue;

            private string _verifiedIonType;

            private bool _verifiedIonType_HasValue;

            private double _wavelengthExtractionRangeHigh;

            private bool _wavelengthExtractionRangeHigh_HasValue;

            private double _wavelengthExtractionRangeLow;

            private bool _wavelengthExtractionRangeLow_HasValue;

            private double _wavelengthReferenceRangeHigh;

            private bool _wavelengthReferenceRangeHigh_HasValue;

            private double _wavelengthReferenceRangeLow;

            /// <summary>
            /// Last flag in the sequence. Like every _HasValue field here, it starts out false and
            /// decides on its own whether _wavelengthReferenceRangeLow counts as present.
            /// </summary>
            private bool _wavelengthReferenceRangeLow_HasValue;
        }
    }
}
