/*
 * Holds one peak's results as typed values in memory, each stored in a backing field paired with a
 * bool flag that records whether the column currently holds a value. Each property getter shown
 * returns its field when the flag is set and otherwise throws System.Data.StrongTypingException,
 * the exception typed DataSet rows raise for null columns. Value-type setters mark the column
 * present for any value, while string setters mark it present only when the value is non-null. The
 * Is...Null methods read the flag, and the Set...Null methods clear it without touching the stored
 * value. Callers are expected to test Is...Null before reading a column that may be empty.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        public partial class PeakRow : IPeakRow
        {
            /// <summary>
            /// Each column is stored as a typed field immediately followed by its _HasValue flag.
            /// The flag, not the field, decides nullness. Because C# initialises bool fields to
            /// false, a newly constructed row reports every column as null until a setter runs,
            /// even though the numeric fields already hold 0.
            /// </summary>
            private short _batchID;
            /// <summary>
            /// Written by the BatchID setter and by SetBatchIDNull, and read by the getter and by
            /// IsBatchIDNull. It is the single source of truth for whether BatchID is null.
            /// </summary>
            private bool _batchID_HasValue;
            private short _sampleID;
            private bool _sampleID_HasValue;
            private short _compoundID;
            private bool _compoundID_HasValue;
            private short _peakID;
            private bool _peakID_HasValue;
            /// <summary>
            /// For double columns the flag is independent of the numeric content. Storing 0.0 or
            /// any other double, NaN included, still sets the flag, so a stored number can never be
            /// mistaken for null.
            /// </summary>
            private double _accuracy;
            private bool _accuracy_HasValue;
            private double _alternativePeakRTDiff;
            private bool _alternativePeakRTDiff_HasValue;
            /// <summary>
            /// String columns keep the same field-plus-flag layout as the numeric ones. Their
            /// setters derive the flag from whether the assigned reference is null, so after a set
            /// the flag and the field agree.
            /// </summary>
            private string _alternativeTargetHit;
            private bool _alternativeTargetHit_HasValue;
            private double _area;
            private bool _area_HasValue;
            private double _areaCorrectionResponse;
            private bool _areaCorrectionResponse_HasValue;
            private string _baselineDraw;
            private bool _baselineDraw_HasValue;
            private double _baselineEnd;
            private bool _baselineEnd_HasValue;
            private double _baselineEndOriginal;
            private bool _baselineEndOriginal_HasValue;
            private double _baselineStandardDeviation;
            private bool _baselineStandardDeviation_HasValue;
            private double _baselineStart;
            private bool _baselineStart_HasValue;
            private double _baselineStartOriginal;
            private bool _baselineStartOriginal_HasValue;
            private double _calculatedConcentration;
            private bool _calculatedConcentration_HasValue;
            private double _capacityFactor;
            private bool _capacityFactor_HasValue;
            private double _cCISTDResponseRatio;
            private bool _cCISTDResponseRatio_HasValue;
            private double _cCResponseRatio;
            private bool _cCResponseRatio_HasValue;
            private string _estimatedConcentration;
            private bool _estimatedConcentration_HasValue;
            private double _finalConcentration;
            private bool _finalConcentration_HasValue;
            private double _fullWidthHalfMaximum;
            private bool _fullWidthHalfMaximum_HasValue;
            /// <summary>
            /// One of the int-typed columns; it follows the same flag convention as the short and
            /// double columns.
            /// </summary>
            private int _groupNumber;
            private bool _groupNumber_HasValue;
            private double _height;
            private bool _height_HasValue;
            private double _integrationEndTime;
            private bool _integrationEndTime_HasValue;
            private double _integrationEndTimeOriginal;
            private bool _integrationEndTimeOriginal_HasValue;
            private string _integrationMetricQualityFlags;
            private bool _integrationMetricQualityFlags_HasValue;
            private string _integrationQualityMetric;
            private bool _integrationQualityMetric_HasValue;
            private double _integrationStartTime;
            private bool _integrationStartTime_HasValue;
            private double _integrationStartTimeOriginal;
            private bool _integrationStartTimeOriginal_HasValue;
            private string _ionSpecies;
            private bool _ionSpecies_HasValue;
            private double _iSTDConcentrationRatio;
            private bool _iSTDConcentrationRatio_HasValue;
            private double _iSTDResponsePercentDeviation;
            private bool _iSTDResponsePercentDeviation_HasValue;
            private double _iSTDResponseRatio;
            private bool _iSTDResponseRatio_HasValue;
            /// <summary>
            /// The bool value and its separate bool flag give this column three observable states:
            /// null, true or false. A false value is therefore not the same as an unset column.
            /// </summary>
            private bool _manuallyIntegrated;
            private bool _manuallyIntegrated_HasValue;
            private double _massAbundanceScore;
            private bool _massAbundanceScore_HasValue;
            private double _massAccuracy;
            private bool _massAccuracy_HasValue;
            private double _massAccuracyScore;
            private bool _massAccuracyScore_HasValue;

            /// <summary>
            /// The scoring columns below continue the same layout: a double value plus a flag that
            /// is set whenever a value is assigned.
            /// </summary>
            private double _massMatchScore;
            private bool _massMatchScore_HasValue;
            private double _massSpacingScore;
            private bool _massSpacingScore_HasValue;
            private double _matrixSpikePercentDeviation;
            private bool _matrixSpikePercentDeviation_HasValue;
            private double _matrixSpikePercentRecovery;
            private bool _matrixSpikePercentRecovery_HasValue;
            private double _mZ;
            private bool _mZ_HasValue;
            private double _noise;
            private bool _noise_HasValue;
            private string _noiseRegions;
            private bool _noiseRegions_HasValue;
            private short _numberOfVerifiedIons;
            private bool _numberOfVerifiedIons_HasValue;
            /// <summary>
            /// The outlier columns are string-typed, each with its own flag. Following the string
            /// convention used by the properties in this class, a null string means the column is
            /// null.
            /// </summary>
            private string _outlierAccuracy;
            private bool _outlierAccuracy_HasValue;
            private string _outlierBelowLimitOfDetection;
            private bool _outlierBelowLimitOfDetection_HasValue;
            private string _outlierBelowLimitOfQuantitation;
            private bool _outlierBelowLimitOfQuantitation_HasValue;
            private string _outlierBlankConcentrationOutsideLimit;
            private bool _outlierBlankConcentrationOutsideLimit_HasValue;
            private string _outlierCapacityFactor;
            private bool _outlierCapacityFactor_HasValue;
            private string _outlierCCISTDResponseRatio;
            private bool _outlierCCISTDResponseRatio_HasValue;
            private string _outlierCCResponseRatio;
            private bool _outlierCCResponseRatio_HasValue;
            private string _outlierCCRetentionTime;
            private bool _outlierCCRetentionTime_HasValue;
            private string _outlierFullWidthHalfMaximum;
            private bool _outlierFullWidthHalfMaximum_HasValue;
            private string _outlierIntegrationQualityMetric;
            private bool _outlierIntegrationQualityMetric_HasValue;
            private string _outlierISTDResponse;
            private bool _outlierISTDResponse_HasValue;
            private string _outlierISTDResponsePercentDeviation;
            private bool _outlierISTDResponsePercentDeviation_HasValue;
            private string _outlierLibraryMatchScore;
            private bool _outlierLibraryMatchScore_HasValue;
            private string _outlierMassAccuracy;
            private bool _outlierMassAccuracy_HasValue;
            private string _outlierMassMatchScore;
            private bool _outlierMassMatchScore_HasValue;
            private string _outlierMatrixSpikeGroupRecovery;
            private bool _outlierMatrixSpikeGroupRecovery_HasValue;
            private string _outlierMatrixSpikeOutOfLimits;
            private bool _outlierMatrixSpikeOutOfLimits_HasValue;
            private string _outlierMatrixSpikeOutsidePercentDeviation;
            private bool _outlierMatrixSpikeOutsidePercentDeviation_HasValue;
            private string _outlierMatrixSpikePercentRecovery;
            private bool _outlierMatrixSpikePercentRecovery_HasValue;
            private string _outlierNumberOfVerifiedIons;
            private bool _outlierNumberOfVerifiedIons_HasValue;
            private string _outlierOutOfCalibrationRange;
            private bool _outlierOutOfCalibrationRange_HasValue;
            private string _outlierPlates;
            private bool _outlierPlates_HasValue;
            private string _outlierPurity;
            private bool _outlierPurity_HasValue;
            private string _outlierQCLCSRecoveryOutOfLimits;
            private bool _outlierQCLCSRecoveryOutOfLimits_HasValue;
            private string _outlierQCOutOfLimits;
            private bool _outlierQCOutOfLimits_HasValue;
            private string _outlierQCOutsideRSD;
            private bool _outlierQCOutsideRSD_HasValue;
            private string _outlierQValue;
            private bool _outlierQValue_HasValue;
            private string _outlierRelativeRetentionTime;
            private bool _outlierRelativeRetentionTime_HasValue;
            private string _outlierResolutionFront;
            private bool _outlierResolutionFront_HasValue;
            private string _outlierResolutionRear;
            private bool _outlierResolutionRear_HasValue;
            private string _outlierRetentionTime;
            private bool _outlierRetentionTime_HasValue;
            private string _outlierSampleAmountOutOfLimits;
            private bool _outlierSampleAmountOutOfLimits_HasValue;
            private string _outlierSampleOutsideRSD;
            private bool _outlierSampleOutsideRSD_HasValue;
            private string _outlierSaturationRecovery;
            private bool _outlierSaturationRecovery_HasValue;
            private string _outlierSignalToNoiseRatioBelowLimit;
            private bool _outlierSignalToNoiseRatioBelowLimit_HasValue;
            private string _outlierSurrogateOutOfLimits;
            private bool _outlierSurrogateOutOfLimits_HasValue;
            private string _outlierSurrogatePercentRecovery;
            private bool _outlierSurrogatePercentRecovery_HasValue;
            private string _outlierSymmetry;
            private bool _outlierSymmetry_HasValue;
            /// <summary>
            /// An int column stored with its own flag, like GroupNumber, so 0 plates and no plates
            /// remain distinguishable.
            /// </summary>
            private int _plates;
            private bool _plates_HasValue;
            private string _promoteHit;
            private bool _promoteHit_HasValue;
            private double _purity;
            private bool _purity_HasValue;
            /// <summary>
            /// The two columns _qValueComputed and _qValueSort are separate int fields with
            /// separate flags; assigning one has no effect on whether the other is null.
            /// </summary>
            private int _qValueComputed;
            private bool _qValueComputed_HasValue;
            private int _qValueSort;
            private bool _qValueSort_HasValue;
            private double _referenceLibraryMatchScore;
            private bool _referenceLibraryMatchScore_HasValue;
            private double _relativeRetentionTime;
            private bool _relativeRetentionTime_HasValue;
            private double _resolutionFront;
            private bool _resolutionFront_HasValue;
            private double _resolutionRear;
            private bool _resolutionRear_HasValue;
            private double _responseRatio;
            private bool _responseRatio_HasValue;
            private double _retentionIndex;
            private bool _retentionIndex_HasValue;
            private double _retentionTime;
            private bool _retentionTime_HasValue;
            private double _retentionTimeDifference;
            private bool _retentionTimeDifference_HasValue;
            /// <summary>
            /// This key column is an int stored next to the double _retentionTimeDifference. Each
            /// has its own flag, so either can be present without the other.
            /// </summary>
            private int _retentionTimeDifferenceKey;
            private bool _retentionTimeDifferenceKey_HasValue;
            private double _retentionTimeOriginal;
            private bool _retentionTimeOriginal_HasValue;
            private double _sampleRSD;
            private bool _sampleRSD_HasValue;
            private double _saturationRecoveryRatio;
            private bool _saturationRecoveryRatio_HasValue;
            private double _selectedGroupRetentionTime;
            private bool _selectedGroupRetentionTime_HasValue;
            private double _selectedTargetRetentionTime;
            private bool _selectedTargetRetentionTime_HasValue;
            private double _signalToNoiseRatio;
            private bool _signalToNoiseRatio_HasValue;
            private double _surrogatePercentRecovery;
            private bool _surrogatePercentRecovery_HasValue;
            private double _symmetry;
            private bool _symmetry_HasValue;
            private double _targetResponse;
            private bool _targetResponse_HasValue;
            private double _targetResponseOriginal;
            private bool _targetResponseOriginal_HasValue;
            /// <summary>
            /// The user calculation columns are five independent doubles, each with its own flag;
            /// filling one leaves the others null.
            /// </summary>
            private double _userCustomCalculation;
            private bool _userCustomCalculation_HasValue;
            private double _userCustomCalculation1;
            private bool _userCustomCalculation1_HasValue;
            private double _userCustomCalculation2;
            private bool _userCustomCalculation2_HasValue;
            private double _userCustomCalculation3;
            private bool _userCustomCalculation3_HasValue;
            private double _userCustomCalculation4;
            private bool _userCustomCalculation4_HasValue;
            private double _width;
            private bool _width_HasValue;

            /// <summary>
            /// _table and _compoundRowParent hold references to a PeakRowTable and a
            /// TargetCompoundRow rather than column values. They carry no _HasValue flag, so for
            /// them null simply means the reference has not been assigned.
            /// </summary>
            private PeakRowTable _table;
            private TargetCompoundRow _compoundRowParent;

            /// <summary>
            /// BatchID is a short column. The setter accepts only a short, so any narrowing from
            /// int happens at the caller. Reading before any assignment, or after SetBatchIDNull,
            /// throws instead of returning 0.
            /// </summary>
            public short BatchID
            {
                get
                {
                    // The flag is checked rather than the value because 0 is a legal BatchID. For
                    // example, after BatchID = 0 the flag is true and the getter returns 0,
                    // whereas on a fresh row the field is also 0 but the getter throws.
                    if ((_batchID_HasValue == true))
                    {
                        return _batchID;
                    }
                    else
                    {
                        // The message names both the column and the 'Peak' table, so a caller that
                        // skipped IsBatchIDNull can tell from the exception which column was
                        // empty.
                        throw new global::System.Data.StrongTypingException( "The value for column \'BatchID\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    // The value is written first and the flag second, so a later read returns the
                    // new value. No range or sign check is made: any short, negative values
                    // included, is accepted.
                    _batchID = value;
                    _batchID_HasValue = true;
                }
            }

            /// <summary>
            /// Returns true exactly when the getter would throw. Checking this first is how callers
            /// avoid the StrongTypingException.
            /// </summary>
            public bool IsBatchIDNull()
            {
                return !(this._batchID_HasValue);
            }

            /// <summary>
            /// Only the flag is cleared; _batchID keeps its old number. That number cannot be
            /// reached through the getter until a new assignment sets the flag again, which also
            /// overwrites it.
            /// </summary>
            public void SetBatchIDNull()
            {
                _batchID_HasValue = false;
            }

            /// <summary>
            /// SampleID works the same way as BatchID. Its flag is independent, so a row can have a
            /// BatchID and no SampleID, or the reverse.
            /// </summary>
            public short SampleID
            {
                get
                {
                    if ((_sampleID_HasValue == true))
                    {
                        return _sampleID;
                    }
                    else
                    {
                        // Thrown while _sampleID_HasValue is false, which is the state of a new
                        // row and the state after SetSampleIDNull.
                        throw new global::System.Data.StrongTypingException( "The value for column \'SampleID\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _sampleID = value;
                    _sampleID_HasValue = true;
                }
            }

            public bool IsSampleIDNull()
            {
                return !(this._sampleID_HasValue);
            }
            /// <summary>
            /// Clears only the SampleID flag. BatchID, CompoundID and PeakID are not affected.
            /// </summary>
            public void SetSampleIDNull()
            {
                _sampleID_HasValue = false;
            }

            /// <summary>
            /// CompoundID is another short identifier with its own flag. Nothing here ties it to
            /// _compoundRowParent: setting CompoundID does not change that reference, and changing
            /// the reference does not change this value.
            /// </summary>
            public short CompoundID
            {
                get
                {
                    if ((_compoundID_HasValue == true))
                    {
                        return _compoundID;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'CompoundID\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _compoundID = value;
                    _compoundID_HasValue = true;
                }
            }

            /// <summary>
            /// Returns the negated flag. After CompoundID = 5 followed by SetCompoundIDNull(), this
            /// returns true while _compoundID still holds 5.
            /// </summary>
            public bool IsCompoundIDNull()
            {
                return !(this._compoundID_HasValue);
            }

            public void SetCompoundIDNull()
            {
                _compoundID_HasValue = false;
            }

            /// <summary>
            /// PeakID is the last of the four short identifier columns. Like the others it is only
            /// stored, and no uniqueness or range is enforced here.
            /// </summary>
            public short PeakID
            {
                get
                {
                    if ((_peakID_HasValue == true))
                    {
                        return _peakID;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'PeakID\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _peakID = value;
                    _peakID_HasValue = true;
                }
            }

            public bool IsPeakIDNull()
            {
                return !(this._peakID_HasValue);
            }

            public void SetPeakIDNull()
            {
                _peakID_HasValue = false;
            }
            
            /// <summary>
            /// Accuracy is a double column. The getter's null check and the setter's unconditional
            /// flag set match every other value-type column in this class.
            /// </summary>
            public double Accuracy
            {
                get
                {
                    if ((_accuracy_HasValue == true))
                    {
                        return _accuracy;
                    }
                    else
                    {
                        // Raised instead of returning 0.0, so a missing accuracy is never silently
                        // read as zero.
                        throw new global::System.Data.StrongTypingException( "The value for column \'Accuracy\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _accuracy = value;
                    _accuracy_HasValue = true;
                }
            }

            public bool IsAccuracyNull()
            {
                return !(this._accuracy_HasValue);
            }

            public void SetAccuracyNull()
            {
                _accuracy_HasValue = false;
            }
            
            /// <summary>
            /// AlternativePeakRTDiff stores whatever double it is given, negative values included.
            /// Its nullness comes only from its own flag.
            /// </summary>
            public double AlternativePeakRTDiff
            {
                get
                {
                    if ((_alternativePeakRTDiff_HasValue == true))
                    {
                        return _alternativePeakRTDiff;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'AlternativePeakRTDiff\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _alternativePeakRTDiff = value;
                    _alternativePeakRTDiff_HasValue = true;
                }
            }

            public bool IsAlternativePeakRTDiffNull()
            {
                return !(this._alternativePeakRTDiff_HasValue);
            }
            
            public void SetAlternativePeakRTDiffNull()
            {
                _alternativePeakRTDiff_HasValue = false;
            }

            /// <summary>
            /// AlternativeTargetHit is the first string column. Unlike the value-type properties,
            /// assigning null here does not store a present value; it makes the column null.
            /// </summary>
            public string AlternativeTargetHit
            {
                get
                {
                    if ((_alternativeTargetHit_HasValue == true))
                    {
                        return _alternativeTargetHit;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'AlternativeTargetHit\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _alternativeTargetHit = value;
                    // The flag follows the assigned reference. For example, AlternativeTargetHit =
                    // null leaves the flag false, so the next get throws rather than returning
                    // null; any non-null string sets the flag and is returned as is.
                    _alternativeTargetHit_HasValue = (value != null);
                }
            }

            public bool IsAlternativeTargetHitNull()
            {
                return !(this._alternativeTargetHit_HasValue);
            }

            /// <summary>
            /// Clears the flag but leaves the old string reference in the field. The getter still
            /// throws until a non-null string is assigned.
            /// </summary>
            public void SetAlternativeTargetHitNull()
            {
                _alternativeTargetHit_HasValue = false;
            }
            
            /// <summary>
            /// Area is a double column. Assigning 0.0 marks it present, so after Area = 0
            /// IsAreaNull() returns false and the getter returns 0, while on a fresh row the getter
            /// throws even though _area is also 0.
            /// </summary>
            public double Area
            {
                get
                {
                    if ((_area_HasValue == true))
                    {
                        return _area;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'Area\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _area = value;
                    _area_HasValue = true;
                }
            }

            public bool IsAreaNull()
            {
                return !(this._area_HasValue);
            }

            /// <summary>
            /// After this call Area reads as null even though _area still holds the last number.
            /// Code that needs the number back must assign it again.
            /// </summary>
            public void SetAreaNull()
            {
                _area_HasValue = false;
            }
            
            /// <summary>
            /// AreaCorrectionResponse is written in a compact brace style with explicit this
            /// qualifiers, but it behaves exactly like the other double columns.
            /// </summary>
            public double AreaCorrectionResponse {
                get {
                    if ((this._areaCorrectionResponse_HasValue == true)) {
                        return this._areaCorrectionResponse;
                    }
                    else {
                        // Same null behaviour as Area: an unset AreaCorrectionResponse throws
                        // rather than defaulting to 0.
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionResponse\' in table \'Peak\' is null.");
                    }
                }
                set {
                    this._areaCorrectionResponse = value;
                    this._areaCorrectionResponse_HasValue = true;
                }
            }

            public bool IsAreaCorrectionResponseNull() {
                return !(this._areaCorrectionResponse_HasValue);
            }

            /// <summary>
            /// Clears only this column's flag; Area and its flag are left unchanged.
            /// </summary>
            public void SetAreaCorrectionResponseNull() {
                _areaCorrectionResponse_HasValue = false;
            }
            
            /// <summary>
            /// BaselineDraw is a string column, so null assignment and SetBaselineDrawNull both
            /// leave it reading as null.
            /// </summary>
            public string BaselineDraw
            {
                get
                {
                    if ((_baselineDraw_HasValue == true))
                    {
                        return _baselineDraw;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'BaselineDraw\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _baselineDraw = value;
                    // As in the other string setters, the flag is true only for a non-null
                    // reference, so an explicit null assignment behaves like SetBaselineDrawNull.
                    _baselineDraw_HasValue = (value != null);
                }
            }

            public bool IsBaselineDrawNull()
            {
                return !(this._baselineDraw_HasValue);
            }

            public void SetBaselineDrawNull()
            {
                _baselineDraw_HasValue = false;
            }
            
            /// <summary>
            /// BaselineEnd and BaselineEndOriginal are separate fields with separate flags. Setting
            /// one never copies into or clears the other, so any link between them has to be kept
            /// by the caller.
            /// </summary>
            public double BaselineEnd
            {
                get
                {
                    if ((_baselineEnd_HasValue == true))
                    {
                        return _baselineEnd;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'BaselineEnd\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _baselineEnd = value;
                    _baselineEnd_HasValue = true;
                }
            }

            public bool IsBaselineEndNull()
            {
                return !(this._baselineEnd_HasValue);
            }

            public void SetBaselineEndNull()
            {
                _baselineEnd_HasValue = false;
            }
            
            /// <summary>
            /// Holds its own value independently of BaselineEnd. A row can have BaselineEndOriginal
            /// null while BaselineEnd is set, and reading it then throws.
            /// </summary>
            public double BaselineEndOriginal
            {
                get
                {
                    if ((_baselineEndOriginal_HasValue == true))
                    {
                        return _baselineEndOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'BaselineEndOriginal\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _baselineEndOriginal = value;
                    _baselineEndOriginal_HasValue = true;
                }
            }

            public bool IsBaselineEndOriginalNull()
            {
                return !(this._baselineEndOriginal_HasValue);
            }

            public void SetBaselineEndOriginalNull()
            {
                _baselineEndOriginal_HasValue = false;
            }

            /// <summary>
            /// BaselineStandardDeviation stores any double without checking that it is
            /// non-negative; only its flag decides whether it reads as null.
            /// </summary>
            public double BaselineStandardDeviation
            {
                get
                {
                    if ((_baselineStandardDeviation_HasValue == true))
                    {
                        return _baselineStandardDeviation;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'BaselineStandardDeviation\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _baselineStandardDeviation = value;
                    _baselineStandardDeviation_HasValue = true;
                }
            }

            public bool IsBaselineStandardDeviationNull()
            {
                return !(this._baselineStandardDeviation_HasValue);
            }

            public void SetBaselineStandardDeviationNull()
            {
                _baselineStandardDeviation_HasValue = false;
            }

            /// <summary>
            /// BaselineStart has no ordering check against BaselineEnd. Either can be set, cleared
            /// or set in any order without the other being touched.
            /// </summary>
            public double BaselineStart
            {
                get
                {
                    if ((_baselineStart_HasValue == true))
                    {
                        return _baselineStart;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'BaselineStart\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _baselineStart = value;
                    _baselineStart_HasValue = true;
                }
            }

            public bool IsBaselineStartNull()
            {
                return !(this._baselineStart_HasValue);
            }

            public void SetBaselineStartNull()
            {
                _baselineStart_HasValue = false;
            }

            /// <summary>
            /// Independent of BaselineStart in the same way BaselineEndOriginal is independent of
            /// BaselineEnd.
            /// </summary>
            public double BaselineStartOriginal
            {
                get
                {
                    if ((_baselineStartOriginal_HasValue == true))
                    {
                        return _baselineStartOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'BaselineStartOriginal\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _baselineStartOriginal = value;
                    _baselineStartOriginal_HasValue = true;
                }
            }

            public bool IsBaselineStartOriginalNull()
            {
                return !(this._baselineStartOriginal_HasValue);
            }

            /// <summary>
            /// Clears only the BaselineStartOriginal flag; the current BaselineStart value and its
            /// flag stay as they were.
            /// </summary>
            public void SetBaselineStartOriginalNull()
            {
                _baselineStartOriginal_HasValue = false;
            }
            
            /// <summary>
            /// CalculatedConcentration is a stored double. Nothing here computes it, so it reads as
            /// null until something assigns it.
            /// </summary>
            public double CalculatedConcentration {
                get {
                    if ((_calculatedConcentration_HasValue == true)) {
                        return _calculatedConcentration;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalculatedConcentration\' in table \'Peak\' is null.");
                    }
                }
                set {
                    _calculatedConcentration = value;
                    _calculatedConcentration_HasValue = true;
                }
            }

            public bool IsCalculatedConcentrationNull() {
                return !(this._calculatedConcentration_HasValue);
            }

            /// <summary>
            /// Leaves _calculatedConcentration in place but hidden. FinalConcentration and
            /// EstimatedConcentration are unaffected.
            /// </summary>
            public void SetCalculatedConcentrationNull() {
                _calculatedConcentration_HasValue = false;
            }
                                    
            /// <summary>
            /// CapacityFactor is a double column with the usual present-on-assign behaviour.
            /// </summary>
            public double CapacityFactor
            {
                get
                {
                    if ((_capacityFactor_HasValue == true))
                    {
                        return _capacityFactor;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'CapacityFactor\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _capacityFactor = value;
                    _capacityFactor_HasValue = true;
                }
            }

            public bool IsCapacityFactorNull()
            {
                return !(this._capacityFactor_HasValue);
            }

            public void SetCapacityFactorNull()
            {
                _capacityFactor_HasValue = false;
            }
            
            /// <summary>
            /// CCISTDResponseRatio and CCResponseRatio are separate doubles with separate flags;
            /// either can be null while the other holds a value.
            /// </summary>
            public double CCISTDResponseRatio
            {
                get
                {
                    if ((_cCISTDResponseRatio_HasValue == true))
                    {
                        return _cCISTDResponseRatio;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'CCISTDResponseRatio\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _cCISTDResponseRatio = value;
                    _cCISTDResponseRatio_HasValue = true;
                }
            }

            public bool IsCCISTDResponseRatioNull()
            {
                return !(this._cCISTDResponseRatio_HasValue);
            }

            public void SetCCISTDResponseRatioNull()
            {
                _cCISTDResponseRatio_HasValue = false;
            }
            
            /// <summary>
            /// CCResponseRatio is independent of ResponseRatio and ISTDResponseRatio, which have
            /// their own fields and flags.
            /// </summary>
            public double CCResponseRatio
            {
                get
                {
                    if ((_cCResponseRatio_HasValue == true))
                    {
                        return _cCResponseRatio;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'CCResponseRatio\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _cCResponseRatio = value;
                    _cCResponseRatio_HasValue = true;
                }
            }

            public bool IsCCResponseRatioNull()
            {
                return !(this._cCResponseRatio_HasValue);
            }

            public void SetCCResponseRatioNull()
            {
                _cCResponseRatio_HasValue = false;
            }
            
            /// <summary>
            /// Unlike CalculatedConcentration and FinalConcentration, EstimatedConcentration is
            /// stored as a string. No numeric parsing happens here, and a null string makes the
            /// column null.
            /// </summary>
            public string EstimatedConcentration
            {
                get
                {
                    if ((_estimatedConcentration_HasValue == true))
                    {
                        return _estimatedConcentration;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'EstimatedConcentration\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _estimatedConcentration = value;
                    // The flag is set only when the string is non-null, so assigning null clears
                    // the column instead of storing a null value.
                    _estimatedConcentration_HasValue = (value != null);
                }
            }

            public bool IsEstimatedConcentrationNull()
            {
                return !(this._estimatedConcentration_HasValue);
            }

            public void SetEstimatedConcentrationNull()
            {
                _estimatedConcentration_HasValue = false;
            }

            /// <summary>
            /// FinalConcentration is a double held independently of CalculatedConcentration.
            /// Assigning one does not fill or clear the other.
            /// </summary>
            public double FinalConcentration
            {
                get
                {
                    if ((_finalConcentration_HasValue == true))
                    {
                        return _finalConcentration;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'FinalConcentration\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _finalConcentration = value;
                    _finalConcentration_HasValue = true;
                }
            }

            public bool IsFinalConcentrationNull()
            {
                return !(this._finalConcentration_HasValue);
            }

            public void SetFinalConcentrationNull()
            {
                _finalConcentration_HasValue = false;
            }
            
            /// <summary>
            /// FullWidthHalfMaximum is stored as given with no range check. It reads as null only
            /// through its flag.
            /// </summary>
            public double FullWidthHalfMaximum
            {
                get
                {
                    if ((_fullWidthHalfMaximum_HasValue == true))
                    {
                        return _fullWidthHalfMaximum;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'FullWidthHalfMaximum\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _fullWidthHalfMaximum = value;
                    _fullWidthHalfMaximum_HasValue = true;
                }
            }

            public bool IsFullWidthHalfMaximumNull()
            {
                return !(this._fullWidthHalfMaximum_HasValue);
            }

            public void SetFullWidthHalfMaximumNull()
            {
                _fullWidthHalfMaximum_HasValue = false;
            }
            
            /// <summary>
            /// GroupNumber is an int column in the compact brace style. An assigned 0 is a valid
            /// present value, distinct from null.
            /// </summary>
            public int GroupNumber {
                get {
                    if ((_groupNumber_HasValue == true)) {
                        return _groupNumber;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupNumber\' in table \'Peak\' is null.");
                    }
                }
                set {
                    _groupNumber = value;
                    _groupNumber_HasValue = true;
                }
            }

            /// <summary>
            /// Returns true on a new row, since _groupNumber_HasValue starts false, and after
            /// SetGroupNumberNull.
            /// </summary>
            public bool IsGroupNumberNull() {
                return !(this._groupNumber_HasValue);
            }

            public void SetGroupNumberNull() {
                _groupNumber_HasValue = false;
            }
            
            /// <summary>
            /// Height is a double column. Like Area it accepts 0 or negative values and marks the
            /// column present.
            /// </summary>
            public double Height
            {
                get
                {
                    if ((_height_HasValue == true))
                    {
                        return _height;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'Height\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _height = value;
                    _height_HasValue = true;
                }
            }

            public bool IsHeightNull()
            {
                return !(this._height_HasValue);
            }

            public void SetHeightNull()
            {
                _height_HasValue = false;
            }
            
            /// <summary>
            /// IntegrationEndTime and IntegrationEndTimeOriginal are stored separately. Changing
            /// the current end time leaves the original untouched, so both can be held side by
            /// side.
            /// </summary>
            public double IntegrationEndTime
            {
                get
                {
                    if ((_integrationEndTime_HasValue == true))
                    {
                        return _integrationEndTime;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'IntegrationEndTime\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _integrationEndTime = value;
                    _integrationEndTime_HasValue = true;
                }
            }

            public bool IsIntegrationEndTimeNull()
            {
                return !(this._integrationEndTime_HasValue);
            }

            public void SetIntegrationEndTimeNull()
            {
                _integrationEndTime_HasValue = false;
            }
            
            /// <summary>
            /// Stays as last assigned, or null, regardless of changes to IntegrationEndTime.
            /// </summary>
            public double IntegrationEndTimeOriginal
            {
                get
                {
                    if ((_integrationEndTimeOriginal_HasValue == true))
                    {
                        return _integrationEndTimeOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'IntegrationEndTimeOriginal\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _integrationEndTimeOriginal = value;
                    _integrationEndTimeOriginal_HasValue = true;
                }
            }

            public bool IsIntegrationEndTimeOriginalNull()
            {
                return !(this._integrationEndTimeOriginal_HasValue);
            }

            public void SetIntegrationEndTimeOriginalNull()
            {
                _integrationEndTimeOriginal_HasValue = false;
            }

            /// <summary>
            /// IntegrationMetricQualityFlags is held as a string rather than a numeric flag set;
            /// its content is stored without interpretation.
            /// </summary>
            public string IntegrationMetricQualityFlags
            {
                get
                {
                    if ((_integrationMetricQualityFlags_HasValue == true))
                    {
                        return _integrationMetricQualityFlags;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'IntegrationMetricQualityFlags\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _integrationMetricQualityFlags = value;
                    // A null assignment leaves the flag false, so the getter throws instead of
                    // returning null.
                    _integrationMetricQualityFlags_HasValue = (value != null);
                }
            }

            public bool IsIntegrationMetricQualityFlagsNull()
            {
                return !(this._integrationMetricQualityFlags_HasValue);
            }

            public void SetIntegrationMetricQualityFlagsNull()
            {
                _integrationMetricQualityFlags_HasValue = false;
            }
                        
            /// <summary>
            /// IntegrationQualityMetric is also a string column, separate from
            /// IntegrationMetricQualityFlags and with its own flag.
            /// </summary>
            public string IntegrationQualityMetric
            {
                get
                {
                    if ((_integrationQualityMetric_HasValue == true))
                    {
                        return _integrationQualityMetric;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'IntegrationQualityMetric\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _integrationQualityMetric = value;
                    _integrationQualityMetric_HasValue = (value != null);
                }
            }

            public bool IsIntegrationQualityMetricNull()
            {
                return !(this._integrationQualityMetric_HasValue);
            }

            public void SetIntegrationQualityMetricNull()
            {
                _integrationQualityMetric_HasValue = false;
            }
            
            
            /// <summary>
            /// IntegrationStartTime is not checked against IntegrationEndTime; a start later than
            /// the end is stored without complaint.
            /// </summary>
            public double IntegrationStartTime
            {
                get
                {
                    if ((_integrationStartTime_HasValue == true))
                    {
                        return _integrationStartTime;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'IntegrationStartTime\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _integrationStartTime = value;
                    _integrationStartTime_HasValue = true;
                }
            }

            public bool IsIntegrationStartTimeNull()
            {
                return !(this._integrationStartTime_HasValue);
            }

            public void SetIntegrationStartTimeNull()
            {
                _integrationStartTime_HasValue = false;
            }
            
            /// <summary>
            /// Kept apart from IntegrationStartTime in the same way the end time and its original
            /// are kept apart.
            /// </summary>
            public double IntegrationStartTimeOriginal
            {
                get
                {
                    if ((_integrationStartTimeOriginal_HasValue == true))
                    {
                        return _integrationStartTimeOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'IntegrationStartTimeOriginal\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _integrationStartTimeOriginal = value;
                    _integrationStartTimeOriginal_HasValue = true;
                }
            }

            public bool IsIntegrationStartTimeOriginalNull()
            {
                return !(this._integrationStartTimeOriginal_HasValue);
            }

            public void SetIntegrationStartTimeOriginalNull()
            {
                _integrationStartTimeOriginal_HasValue = false;
            }
            
            /// <summary>
            /// IonSpecies is a string column; null assignment and SetIonSpeciesNull both make it
            /// read as null.
            /// </summary>
            public string IonSpecies
            {
                get
                {
                    if ((_ionSpecies_HasValue == true))
                    {
                        return _ionSpecies;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'IonSpecies\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _ionSpecies = value;
                    _ionSpecies_HasValue = (value != null);
                }
            }

            public bool IsIonSpeciesNull()
            {
                return !(this._ionSpecies_HasValue);
            }

            public void SetIonSpeciesNull()
            {
                _ionSpecies_HasValue = false;
            }
            
            /// <summary>
            /// ISTDConcentrationRatio is a double; assigning any double, 0 included, marks it
            /// present.
            /// </summary>
            public double ISTDConcentrationRatio
            {
                get
                {
                    if ((_iSTDConcentrationRatio_HasValue == true))
                    {
                        return _iSTDConcentrationRatio;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'ISTDConcentrationRatio\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _iSTDConcentrationRatio = value;
                    _iSTDConcentrationRatio_HasValue = true;
                }
            }

            public bool IsISTDConcentrationRatioNull()
            {
                return !(this._iSTDConcentrationRatio_HasValue);
            }

            public void SetISTDConcentrationRatioNull()
            {
                _iSTDConcentrationRatio_HasValue = false;
            }
            
            /// <summary>
            /// ISTDResponsePercentDeviation is stored as given, whatever its sign or size; only the
            /// flag governs nullness.
            /// </summary>
            public double ISTDResponsePercentDeviation
            {
                get
                {
                    if ((_iSTDResponsePercentDeviation_HasValue == true))
                    {
                        return _iSTDResponsePercentDeviation;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'ISTDResponsePercentDeviation\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _iSTDResponsePercentDeviation = value;
                    _iSTDResponsePercentDeviation_HasValue = true;
                }
            }

            public bool IsISTDResponsePercentDeviationNull()
            {
                return !(this._iSTDResponsePercentDeviation_HasValue);
            }

            public void SetISTDResponsePercentDeviationNull()
            {
                _iSTDResponsePercentDeviation_HasValue = false;
            }
            
            /// <summary>
            /// ISTDResponseRatio is independent of CCISTDResponseRatio, each having its own field
            /// and flag.
            /// </summary>
            public double ISTDResponseRatio
            {
                get
                {
                    if ((_iSTDResponseRatio_HasValue == true))
                    {
                        return _iSTDResponseRatio;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'ISTDResponseRatio\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _iSTDResponseRatio = value;
                    _iSTDResponseRatio_HasValue = true;
                }
            }

            public bool IsISTDResponseRatioNull()
            {
                return !(this._iSTDResponseRatio_HasValue);
            }

            public void SetISTDResponseRatioNull()
            {
                _iSTDResponseRatio_HasValue = false;
            }
            
            /// <summary>
            /// ManuallyIntegrated is tri-state. On a fresh row the getter throws, after
            /// ManuallyIntegrated = false it returns false, and after SetManuallyIntegratedNull it
            /// throws again. Test IsManuallyIntegratedNull before treating the value as a plain
            /// bool.
            /// </summary>
            public bool ManuallyIntegrated
            {
                get
                {
                    if ((_manuallyIntegrated_HasValue == true))
                    {
                        return _manuallyIntegrated;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'ManuallyIntegrated\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    // The flag is set even when false is assigned, which is what keeps an explicit
                    // false apart from an unset column.
                    _manuallyIntegrated = value;
                    _manuallyIntegrated_HasValue = true;
                }
            }

            public bool IsManuallyIntegratedNull()
            {
                return !(this._manuallyIntegrated_HasValue);
            }

            public void SetManuallyIntegratedNull()
            {
                _manuallyIntegrated_HasValue = false;
            }
            
            /// <summary>
            /// MassAbundanceScore is a double column with the standard present-on-assign behaviour.
            /// </summary>
            public double MassAbundanceScore
            {
                get
                {
                    if ((_massAbundanceScore_HasValue == true))
                    {
                        return _massAbundanceScore;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'MassAbundanceScore\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _massAbundanceScore = value;
                    _massAbundanceScore_HasValue = true;
                }
            }

            public bool IsMassAbundanceScoreNull()
            {
                return !(this._massAbundanceScore_HasValue);
            }

            public void SetMassAbundanceScoreNull()
            {
                _massAbundanceScore_HasValue = false;
            }
            
            /// <summary>
            /// MassAccuracy and MassAccuracyScore are distinct doubles. Setting the accuracy does
            /// not produce or clear the score.
            /// </summary>
            public double MassAccuracy
            {
                get
                {
                    if ((_massAccuracy_HasValue == true))
                    {
                        return _massAccuracy;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'MassAccuracy\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _massAccuracy = value;
                    _massAccuracy_HasValue = true;
                }
            }

            public bool IsMassAccuracyNull()
            {
                return !(this._massAccuracy_HasValue);
            }

            public void SetMassAccuracyNull()
            {
                _massAccuracy_HasValue = false;
            }

            /// <summary>
            /// MassAccuracyScore reads as null until assigned, even when MassAccuracy holds a
            /// value.
            /// </summary>
            public double MassAccuracyScore
            {
                get
                {
                    if ((_massAccuracyScore_HasValue == true))
                    {
                        return _massAccuracyScore;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException( "The value for column \'MassAccuracyScore\' in table \'Peak\' is null.");
                    }
                }
                set
                {
                    _massAccuracyScore = value;
                    _massAccuracyScore_HasValue = true;
                }
            }

            public bool IsMassAccuracyScoreNull()
            {
                return !(this._massAccuracyScore_HasValue);
            }

            /// <summary>
            /// Clears only the MassAccuracyScore flag. Its last value stays in the field, hidden
            /// until the next assignment overwrites it and sets the flag again.
            /// </summary>
            public void SetMassAccuracyScoreNull()
            {
                _massAccuracyScore_HasValue = false;
            }
        }
    }
}
