/*
 * Each nullable column of a peak record is held as a value field plus a presence flag, and each
 * column gets the same four members. The property getter returns the value only while the flag is
 * set and otherwise throws StrongTypingException. The setter stores the value and raises the flag,
 * IsXNull reads the negated flag, and SetXNull lowers it. Callers should test IsXNull before
 * reading a property, because the getter has no fallback value. The columns never read or update
 * one another, so a column's state changes only through its own members.
 */
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet
    {
        public partial class PeakRow : IPeakRow
        {
            /// <summary>
            /// Purity reads back exactly what was last assigned, guarded by _purity_HasValue. For
            /// example, after Purity = 0.95, IsPurityNull() returns false and Purity returns 0.95.
            /// After SetPurityNull(), IsPurityNull() returns true and reading Purity throws. A
            /// later Purity = 0.8 makes the column readable again with 0.8.
            /// </summary>
            public double Purity
            {
                // The flag, not the stored number, decides whether the column counts as null, so a
                // stored 0.0 or NaN is returned as a real value while the flag is set.
                get
                {
                    if (_purity_HasValue)
                    {
                        return _purity;
                    }
                    // Throwing instead of returning a default keeps a missing value distinct from
                    // any real double; the message names the column and the table 'Peak', so the
                    // failing read can be traced.
                    throw new StrongTypingException("The value for column 'Purity' in table 'Peak' is null.");
                }
                // No range check is done, so negative, infinite or NaN values are stored and
                // marked present like any other value.
                set
                {
                    _purity = value;
                    // The flag is raised after the value is stored, so the next read returns the
                    // number just assigned, even if the column had been nulled before.
                    _purity_HasValue = true;
                }
            }

            /// <summary>
            /// This query has no side effects and is the guard to use before reading Purity,
            /// because the getter throws whenever this returns true.
            /// </summary>
            public bool IsPurityNull()
            {
                return !_purity_HasValue;
            }

            /// <summary>
            /// Only the flag is lowered; _purity keeps its old number, but the getter can no longer
            /// return it, and the next assignment overwrites it.
            /// </summary>
            public void SetPurityNull()
            {
                _purity_HasValue = false;
            }

            /// <summary>
            /// QValueComputed is one of the int columns, so there is no NaN that could be confused
            /// with null, and the flag alone marks absence. For example, after QValueComputed = 0,
            /// IsQValueComputedNull() is false and the getter returns 0, so zero counts as a
            /// present value.
            /// </summary>
            public int QValueComputed
            {
                get
                {
                    if (_qValueComputed_HasValue)
                    {
                        return _qValueComputed;
                    }
                    // A read while the flag is down throws instead of yielding the int default of
                    // 0.
                    throw new StrongTypingException("The value for column 'QValueComputed' in table 'Peak' is null.");
                }
                set
                {
                    _qValueComputed = value;
                    _qValueComputed_HasValue = true;
                }
            }

            public bool IsQValueComputedNull()
            {
                return !_qValueComputed_HasValue;
            }

            /// <summary>
            /// Clearing QValueComputed leaves QValueSort untouched; the two int columns have
            /// separate flags, and neither is derived from the other here.
            /// </summary>
            public void SetQValueComputedNull()
            {
                _qValueComputed_HasValue = false;
            }

            /// <summary>
            /// QValueSort is stored as given; nothing in this row computes it from QValueComputed,
            /// so both must be assigned if they are meant to agree.
            /// </summary>
            public int QValueSort
            {
                get
                {
                    if (_qValueSort_HasValue)
                    {
                        return _qValueSort;
                    }
                    throw new StrongTypingException("The value for column 'QValueSort' in table 'Peak' is null.");
                }
                set
                {
                    _qValueSort = value;
                    _qValueSort_HasValue = true;
                }
            }

            public bool IsQValueSortNull()
            {
                return !_qValueSort_HasValue;
            }

            /// <summary>
            /// Calling this twice changes nothing beyond the first call, since the second call just
            /// writes false again.
            /// </summary>
            public void SetQValueSortNull()
            {
                _qValueSort_HasValue = false;
            }

            /// <summary>
            /// ReferenceLibraryMatchScore is a plain stored double; the row neither computes nor
            /// bounds the score, so the producer's scale is kept unchanged.
            /// </summary>
            public double ReferenceLibraryMatchScore
            {
                get
                {
                    if (_referenceLibraryMatchScore_HasValue)
                    {
                        return _referenceLibraryMatchScore;
                    }
                    throw new StrongTypingException("The value for column 'ReferenceLibraryMatchScore' in table 'Peak' is null.");
                }
                set
                {
                    _referenceLibraryMatchScore = value;
                    _referenceLibraryMatchScore_HasValue = true;
                }
            }

            public bool IsReferenceLibraryMatchScoreNull()
            {
                return !_referenceLibraryMatchScore_HasValue;
            }

            public void SetReferenceLibraryMatchScoreNull()
            {
                _referenceLibraryMatchScore_HasValue = false;
            }

            /// <summary>
            /// RelativeRetentionTime is stored on its own and is not recalculated when
            /// RetentionTime changes. For example, setting RetentionTime = 5.2 leaves
            /// RelativeRetentionTime with whatever value and flag it had before.
            /// </summary>
            public double RelativeRetentionTime
            {
                get
                {
                    if (_relativeRetentionTime_HasValue)
                    {
                        return _relativeRetentionTime;
                    }
                    throw new StrongTypingException("The value for column 'RelativeRetentionTime' in table 'Peak' is null.");
                }
                set
                {
                    _relativeRetentionTime = value;
                    _relativeRetentionTime_HasValue = true;
                }
            }

            public bool IsRelativeRetentionTimeNull()
            {
                return !_relativeRetentionTime_HasValue;
            }

            public void SetRelativeRetentionTimeNull()
            {
                _relativeRetentionTime_HasValue = false;
            }

            /// <summary>
            /// ResolutionFront and ResolutionRear are independent columns with separate flags, so
            /// one side can be present while the other is null; check each with its own IsXNull
            /// method.
            /// </summary>
            public double ResolutionFront
            {
                get
                {
                    if (_resolutionFront_HasValue)
                    {
                        return _resolutionFront;
                    }
                    throw new StrongTypingException("The value for column 'ResolutionFront' in table 'Peak' is null.");
                }
                set
                {
                    _resolutionFront = value;
                    _resolutionFront_HasValue = true;
                }
            }

            public bool IsResolutionFrontNull()
            {
                return !_resolutionFront_HasValue;
            }

            public void SetResolutionFrontNull()
            {
                _resolutionFront_HasValue = false;
            }

            public double ResolutionRear
            {
                get
                {
                    if (_resolutionRear_HasValue)
                    {
                        return _resolutionRear;
                    }
                    throw new StrongTypingException("The value for column 'ResolutionRear' in table 'Peak' is null.");
                }
                set
                {
                    _resolutionRear = value;
                    _resolutionRear_HasValue = true;
                }
            }

            public bool IsResolutionRearNull()
            {
                return !_resolutionRear_HasValue;
            }

            public void SetResolutionRearNull()
            {
                _resolutionRear_HasValue = false;
            }

            /// <summary>
            /// ResponseRatio is stored, not computed from TargetResponse in this row; assigning
            /// TargetResponse = 1200.0 changes neither ResponseRatio nor its flag.
            /// </summary>
            public double ResponseRatio
            {
                get
                {
                    if (_responseRatio_HasValue)
                    {
                        return _responseRatio;
                    }
                    throw new StrongTypingException("The value for column 'ResponseRatio' in table 'Peak' is null.");
                }
                set
                {
                    _responseRatio = value;
                    _responseRatio_HasValue = true;
                }
            }

            public bool IsResponseRatioNull()
            {
                return !_responseRatio_HasValue;
            }

            public void SetResponseRatioNull()
            {
                _responseRatio_HasValue = false;
            }

            /// <summary>
            /// RetentionIndex accepts any double, including fractional values such as 1234.5, and
            /// reads it back unchanged.
            /// </summary>
            public double RetentionIndex
            {
                get
                {
                    if (_retentionIndex_HasValue)
                    {
                        return _retentionIndex;
                    }
                    throw new StrongTypingException("The value for column 'RetentionIndex' in table 'Peak' is null.");
                }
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

            public void SetRetentionIndexNull()
            {
                _retentionIndex_HasValue = false;
            }

            /// <summary>
            /// RetentionTime and RetentionTimeOriginal are kept side by side with separate flags;
            /// assigning one never copies into or clears the other, so both must be set when both
            /// are needed.
            /// </summary>
            public double RetentionTime
            {
                get
                {
                    if (_retentionTime_HasValue)
                    {
                        return _retentionTime;
                    }
                    throw new StrongTypingException("The value for column 'RetentionTime' in table 'Peak' is null.");
                }
                set
                {
                    _retentionTime = value;
                    _retentionTime_HasValue = true;
                }
            }

            public bool IsRetentionTimeNull()
            {
                return !_retentionTime_HasValue;
            }

            /// <summary>
            /// Nulling RetentionTime has no effect on RetentionTimeDifference,
            /// SelectedGroupRetentionTime or SelectedTargetRetentionTime; each keeps its own value
            /// and flag.
            /// </summary>
            public void SetRetentionTimeNull()
            {
                _retentionTime_HasValue = false;
            }

            /// <summary>
            /// RetentionTimeDifference is a stored double and is not derived here from
            /// RetentionTime and SelectedTargetRetentionTime. If RetentionTime = 5.2 and
            /// SelectedTargetRetentionTime = 5.0, this column still holds only what was last
            /// assigned to it, not 0.2.
            /// </summary>
            public double RetentionTimeDifference
            {
                get
                {
                    if (_retentionTimeDifference_HasValue)
                    {
                        return _retentionTimeDifference;
                    }
                    throw new StrongTypingException("The value for column 'RetentionTimeDifference' in table 'Peak' is null.");
                }
                set
                {
                    _retentionTimeDifference = value;
                    _retentionTimeDifference_HasValue = true;
                }
            }

            public bool IsRetentionTimeDifferenceNull()
            {
                return !_retentionTimeDifference_HasValue;
            }

            public void SetRetentionTimeDifferenceNull()
            {
                _retentionTimeDifference_HasValue = false;
            }

            /// <summary>
            /// RetentionTimeDifferenceKey is the third int column; unlike RetentionTimeDifference
            /// it cannot hold NaN, so its flag is the only way to express absence.
            /// </summary>
            public int RetentionTimeDifferenceKey
            {
                get
                {
                    if (_retentionTimeDifferenceKey_HasValue)
                    {
                        return _retentionTimeDifferenceKey;
                    }
                    throw new StrongTypingException("The value for column 'RetentionTimeDifferenceKey' in table 'Peak' is null.");
                }
                set
                {
                    _retentionTimeDifferenceKey = value;
                    _retentionTimeDifferenceKey_HasValue = true;
                }
            }

            public bool IsRetentionTimeDifferenceKeyNull()
            {
                return !_retentionTimeDifferenceKey_HasValue;
            }

            public void SetRetentionTimeDifferenceKeyNull()
            {
                _retentionTimeDifferenceKey_HasValue = false;
            }

            /// <summary>
            /// RetentionTimeOriginal keeps its own value when RetentionTime is later reassigned, so
            /// the pair can hold different numbers, for example 5.20 and 5.35.
            /// </summary>
            public double RetentionTimeOriginal
            {
                get
                {
                    if (_retentionTimeOriginal_HasValue)
                    {
                        return _retentionTimeOriginal;
                    }
                    throw new StrongTypingException("The value for column 'RetentionTimeOriginal' in table 'Peak' is null.");
                }
                set
                {
                    _retentionTimeOriginal = value;
                    _retentionTimeOriginal_HasValue = true;
                }
            }

            public bool IsRetentionTimeOriginalNull()
            {
                return !_retentionTimeOriginal_HasValue;
            }

            /// <summary>
            /// Clearing the original does not clear the current retention time; each SetXNull
            /// method here touches exactly one flag.
            /// </summary>
            public void SetRetentionTimeOriginalNull()
            {
                _retentionTimeOriginal_HasValue = false;
            }

            /// <summary>
            /// SampleRSD is stored as assigned; the row does not compute it from other samples, and
            /// zero is a valid present value.
            /// </summary>
            public double SampleRSD
            {
                get
                {
                    if (_sampleRSD_HasValue)
                    {
                        return _sampleRSD;
                    }
                    throw new StrongTypingException("The value for column 'SampleRSD' in table 'Peak' is null.");
                }
                set
                {
                    _sampleRSD = value;
                    _sampleRSD_HasValue = true;
                }
            }

            public bool IsSampleRSDNull()
            {
                return !_sampleRSD_HasValue;
            }

            public void SetSampleRSDNull()
            {
                _sampleRSD_HasValue = false;
            }

            /// <summary>
            /// SaturationRecoveryRatio has no range check, so a ratio above 1.0 or below zero is
            /// stored and returned unchanged.
            /// </summary>
            public double SaturationRecoveryRatio
            {
                get
                {
                    if (_saturationRecoveryRatio_HasValue)
                    {
                        return _saturationRecoveryRatio;
                    }
                    throw new StrongTypingException("The value for column 'SaturationRecoveryRatio' in table 'Peak' is null.");
                }
                set
                {
                    _saturationRecoveryRatio = value;
                    _saturationRecoveryRatio_HasValue = true;
                }
            }

            public bool IsSaturationRecoveryRatioNull()
            {
                return !_saturationRecoveryRatio_HasValue;
            }

            public void SetSaturationRecoveryRatioNull()
            {
                _saturationRecoveryRatio_HasValue = false;
            }

            /// <summary>
            /// SelectedGroupRetentionTime and SelectedTargetRetentionTime are separate columns;
            /// setting one leaves the other's flag as it was, so either may be null on its own.
            /// </summary>
            public double SelectedGroupRetentionTime
            {
                get
                {
                    if (_selectedGroupRetentionTime_HasValue)
                    {
                        return _selectedGroupRetentionTime;
                    }
                    throw new StrongTypingException("The value for column 'SelectedGroupRetentionTime' in table 'Peak' is null.");
                }
                set
                {
                    _selectedGroupRetentionTime = value;
                    _selectedGroupRetentionTime_HasValue = true;
                }
            }

            public bool IsSelectedGroupRetentionTimeNull()
            {
                return !_selectedGroupRetentionTime_HasValue;
            }

            public void SetSelectedGroupRetentionTimeNull()
            {
                _selectedGroupRetentionTime_HasValue = false;
            }

            public double SelectedTargetRetentionTime
            {
                get
                {
                    if (_selectedTargetRetentionTime_HasValue)
                    {
                        return _selectedTargetRetentionTime;
                    }
                    throw new StrongTypingException("The value for column 'SelectedTargetRetentionTime' in table 'Peak' is null.");
                }
                set
                {
                    _selectedTargetRetentionTime = value;
                    _selectedTargetRetentionTime_HasValue = true;
                }
            }

            public bool IsSelectedTargetRetentionTimeNull()
            {
                return !_selectedTargetRetentionTime_HasValue;
            }

            public void SetSelectedTargetRetentionTimeNull()
            {
                _selectedTargetRetentionTime_HasValue = false;
            }

            /// <summary>
            /// A SignalToNoiseRatio of 0.0 is present and is returned; absence is signalled only by
            /// the flag.
            /// </summary>
            public double SignalToNoiseRatio
            {
                get
                {
                    if (_signalToNoiseRatio_HasValue)
                    {
                        return _signalToNoiseRatio;
                    }
                    throw new StrongTypingException("The value for column 'SignalToNoiseRatio' in table 'Peak' is null.");
                }
                set
                {
                    _signalToNoiseRatio = value;
                    _signalToNoiseRatio_HasValue = true;
                }
            }

            public bool IsSignalToNoiseRatioNull()
            {
                return !_signalToNoiseRatio_HasValue;
            }

            public void SetSignalToNoiseRatioNull()
            {
                _signalToNoiseRatio_HasValue = false;
            }

            /// <summary>
            /// SurrogatePercentRecovery stores whatever scale is assigned, such as 85.0 or 0.85;
            /// the row applies no conversion between fraction and percent.
            /// </summary>
            public double SurrogatePercentRecovery
            {
                get
                {
                    if (_surrogatePercentRecovery_HasValue)
                    {
                        return _surrogatePercentRecovery;
                    }
                    throw new StrongTypingException("The value for column 'SurrogatePercentRecovery' in table 'Peak' is null.");
                }
                set
                {
                    _surrogatePercentRecovery = value;
                    _surrogatePercentRecovery_HasValue = true;
                }
            }

            public bool IsSurrogatePercentRecoveryNull()
            {
                return !_surrogatePercentRecovery_HasValue;
            }

            public void SetSurrogatePercentRecoveryNull()
            {
                _surrogatePercentRecovery_HasValue = false;
            }

            /// <summary>
            /// Symmetry is stored as given, with its own flag; it is not computed from Width or
            /// from the resolution columns.
            /// </summary>
            public double Symmetry
            {
                get
                {
                    if (_symmetry_HasValue)
                    {
                        return _symmetry;
                    }
                    throw new StrongTypingException("The value for column 'Symmetry' in table 'Peak' is null.");
                }
                set
                {
                    _symmetry = value;
                    _symmetry_HasValue = true;
                }
            }

            public bool IsSymmetryNull()
            {
                return !_symmetry_HasValue;
            }

            public void SetSymmetryNull()
            {
                _symmetry_HasValue = false;
            }

            /// <summary>
            /// TargetResponse and TargetResponseOriginal are paired like the retention-time
            /// columns: their values and flags are independent, and nothing is copied between them.
            /// </summary>
            public double TargetResponse
            {
                get
                {
                    if (_targetResponse_HasValue)
                    {
                        return _targetResponse;
                    }
                    throw new StrongTypingException("The value for column 'TargetResponse' in table 'Peak' is null.");
                }
                set
                {
                    _targetResponse = value;
                    _targetResponse_HasValue = true;
                }
            }

            public bool IsTargetResponseNull()
            {
                return !_targetResponse_HasValue;
            }

            public void SetTargetResponseNull()
            {
                _targetResponse_HasValue = false;
            }

            /// <summary>
            /// Assigning TargetResponse after TargetResponseOriginal leaves the original untouched,
            /// so for example 1500.0 and 1200.0 can be held at once.
            /// </summary>
            public double TargetResponseOriginal
            {
                get
                {
                    if (_targetResponseOriginal_HasValue)
                    {
                        return _targetResponseOriginal;
                    }
                    throw new StrongTypingException("The value for column 'TargetResponseOriginal' in table 'Peak' is null.");
                }
                set
                {
                    _targetResponseOriginal = value;
                    _targetResponseOriginal_HasValue = true;
                }
            }

            public bool IsTargetResponseOriginalNull()
            {
                return !_targetResponseOriginal_HasValue;
            }

            public void SetTargetResponseOriginalNull()
            {
                _targetResponseOriginal_HasValue = false;
            }

            /// <summary>
            /// The five UserCustomCalculation columns (no suffix, then 1 to 4) are separate slots
            /// with separate flags; nothing here links a slot to a formula, so each slot holds only
            /// what was last assigned.
            /// </summary>
            public double UserCustomCalculation
            {
                get
                {
                    if (_userCustomCalculation_HasValue)
                    {
                        return _userCustomCalculation;
                    }
                    throw new StrongTypingException("The value for column 'UserCustomCalculation' in table 'Peak' is null.");
                }
                set
                {
                    _userCustomCalculation = value;
                    _userCustomCalculation_HasValue = true;
                }
            }

            public bool IsUserCustomCalculationNull()
            {
                return !_userCustomCalculation_HasValue;
            }

            public void SetUserCustomCalculationNull()
            {
                _userCustomCalculation_HasValue = false;
            }

            /// <summary>
            /// UserCustomCalculation1 is not an alias for the unsuffixed column; setting
            /// UserCustomCalculation = 3.0 leaves this slot's value and flag as they were.
            /// </summary>
            public double UserCustomCalculation1
            {
                get
                {
                    if (_userCustomCalculation1_HasValue)
                    {
                        return _userCustomCalculation1;
                    }
                    throw new StrongTypingException("The value for column 'UserCustomCalculation1' in table 'Peak' is null.");
                }
                set
                {
                    _userCustomCalculation1 = value;
                    _userCustomCalculation1_HasValue = true;
                }
            }

            public bool IsUserCustomCalculation1Null()
            {
                return !_userCustomCalculation1_HasValue;
            }

            public void SetUserCustomCalculation1Null()
            {
                _userCustomCalculation1_HasValue = false;
            }

            /// <summary>
            /// Reading UserCustomCalculation2 while it is null throws, just as for the other slots;
            /// there is no fallback to a neighbouring slot.
            /// </summary>
            public double UserCustomCalculation2
            {
                get
                {
                    if (_userCustomCalculation2_HasValue)
                    {
                        return _userCustomCalculation2;
                    }
                    throw new StrongTypingException("The value for column 'UserCustomCalculation2' in table 'Peak' is null.");
                }
                set
                {
                    _userCustomCalculation2 = value;
                    _userCustomCalculation2_HasValue = true;
                }
            }

            public bool IsUserCustomCalculation2Null()
            {
                return !_userCustomCalculation2_HasValue;
            }

            public void SetUserCustomCalculation2Null()
            {
                _userCustomCalculation2_HasValue = false;
            }

            public double UserCustomCalculation3
            {
                get
                {
                    if (_userCustomCalculation3_HasValue)
                    {
                        return _userCustomCalculation3;
                    }
                    throw new StrongTypingException("The value for column 'UserCustomCalculation3' in table 'Peak' is null.");
                }
                set
                {
                    _userCustomCalculation3 = value;
                    _userCustomCalculation3_HasValue = true;
                }
            }

            public bool IsUserCustomCalculation3Null()
            {
                return !_userCustomCalculation3_HasValue;
            }

            public void SetUserCustomCalculation3Null()
            {
                _userCustomCalculation3_HasValue = false;
            }

            public double UserCustomCalculation4
            {
                get
                {
                    if (_userCustomCalculation4_HasValue)
                    {
                        return _userCustomCalculation4;
                    }
                    throw new StrongTypingException("The value for column 'UserCustomCalculation4' in table 'Peak' is null.");
                }
                set
                {
                    _userCustomCalculation4 = value;
                    _userCustomCalculation4_HasValue = true;
                }
            }

            public bool IsUserCustomCalculation4Null()
            {
                return !_userCustomCalculation4_HasValue;
            }

            public void SetUserCustomCalculation4Null()
            {
                _userCustomCalculation4_HasValue = false;
            }

            /// <summary>
            /// Width is a stored double with no check for negative or zero widths; such values are
            /// kept and reported as present.
            /// </summary>
            public double Width
            {
                get
                {
                    if (_width_HasValue)
                    {
                        return _width;
                    }
                    // StrongTypingException comes from System.Data and is the type every getter
                    // here throws, so a caller can catch it once around reads of several columns.
                    throw new StrongTypingException("The value for column 'Width' in table 'Peak' is null.");
                }
                set
                {
                    _width = value;
                    _width_HasValue = true;
                }
            }

            public bool IsWidthNull()
            {
                return !_width_HasValue;
            }

            /// <summary>
            /// Only _width_HasValue changes here, and a later Width assignment makes the column
            /// readable again with the new number.
            /// </summary>
            public void SetWidthNull()
            {
                _width_HasValue = false;
            }
        }
    }
}
