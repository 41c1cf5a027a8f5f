/*
 * Gives each peak row an indexer keyed by DataColumn, like a DataRow's. Both accessors switch on
 * the column's Ordinal, and ordinals 0 through 113 each map to one private backing field. Any
 * other ordinal throws ArgumentException naming the column and its table. The setter turns
 * DBNull.Value into a cleared _HasValue flag plus a sentinel, and turns any other value into an
 * unboxed field plus a set flag. The getter returns the field as it stands and never reads the
 * flag. Both switches must keep the same ordinal-to-field order as the table's columns.
 */
using System;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        public partial class PeakRow : IPeakRow
        {
            /// <summary>
            /// Each access costs one integer switch and no name lookup. The price is that the case
            /// numbers are tied to the position each column holds in its table. Inserting, removing
            /// or reordering a column in the table shifts every later ordinal. Both accessors would
            /// then quietly reach neighbouring fields unless both switches are renumbered together.
            /// </summary>
            public object this[DataColumn column]
            {
                // Returns the backing field boxed as object, whatever its _HasValue flag says.
                // After a DBNull assignment, a numeric field reads back as -1 boxed in its
                // declared type and a text field reads back as null, never as DBNull.Value. A
                // caller that must tell missing from present has to check the matching flag, not
                // the returned object.
                get
                {
                    // Only column.Ordinal is read. The column's name, data type and owning table
                    // play no part in choosing the field. For example, the column at position 7 of
                    // any table yields _area.
                    switch (column.Ordinal)
                    {
                        // Ordinals 0 to 3 hold the short identifier fields, so each returns a
                        // boxed short. A caller that unboxes the result with (int) gets
                        // InvalidCastException and must unbox to short first, then widen.
                        case 0:
                            return _batchID;
                        case 1:
                            return _sampleID;
                        case 2:
                            return _compoundID;
                        case 3:
                            return _peakID;
                        // From ordinal 4 most measurements are boxed doubles. A stored -1 may be
                        // the DBNull sentinel or a genuine -1, and only _accuracy_HasValue tells
                        // them apart.
                        case 4:
                            return _accuracy;
                        case 5:
                            return _alternativePeakRTDiff;
                        // _alternativeTargetHit is a string field. A column cleared through the
                        // setter reads back here as a null reference.
                        case 6:
                            return _alternativeTargetHit;
                        // Worked example for the double fields: after row[areaColumn] = 125.4 this
                        // returns a boxed 125.4, and after row[areaColumn] = DBNull.Value it
                        // returns a boxed -1.0.
                        case 7:
                            return _area;
                        case 8:
                            return _areaCorrectionResponse;
                        case 9:
                            return _baselineDraw;
                        case 10:
                            return _baselineEnd;
                        case 11:
                            return _baselineEndOriginal;
                        case 12:
                            return _baselineStandardDeviation;
                        case 13:
                            return _baselineStart;
                        case 14:
                            return _baselineStartOriginal;
                        case 15:
                            return _calculatedConcentration;
                        case 16:
                            return _capacityFactor;
                        case 17:
                            return _cCISTDResponseRatio;
                        case 18:
                            return _cCResponseRatio;
                        // _estimatedConcentration is stored as a string, unlike the double
                        // concentration fields at ordinals 15 and 20, so this returns text or
                        // null.
                        case 19:
                            return _estimatedConcentration;
                        case 20:
                            return _finalConcentration;
                        case 21:
                            return _fullWidthHalfMaximum;
                        // _groupNumber is an int, so this ordinal returns a boxed int, not the
                        // boxed short of the identifier ordinals.
                        case 22:
                            return _groupNumber;
                        case 23:
                            return _height;
                        case 24:
                            return _integrationEndTime;
                        case 25:
                            return _integrationEndTimeOriginal;
                        case 26:
                            return _integrationMetricQualityFlags;
                        case 27:
                            return _integrationQualityMetric;
                        case 28:
                            return _integrationStartTime;
                        case 29:
                            return _integrationStartTimeOriginal;
                        case 30:
                            return _ionSpecies;
                        case 31:
                            return _iSTDConcentrationRatio;
                        case 32:
                            return _iSTDResponsePercentDeviation;
                        case 33:
                            return _iSTDResponseRatio;
                        // _manuallyIntegrated is the only bool field. Its setter branch for DBNull
                        // changes only the flag, so this returns whatever bool the field last
                        // held, even after the column was cleared.
                        case 34:
                            return _manuallyIntegrated;
                        case 35:
                            return _massAbundanceScore;
                        case 36:
                            return _massAccuracy;
                        case 37:
                            return _massAccuracyScore;
                        case 38:
                            return _massMatchScore;
                        case 39:
                            return _massSpacingScore;
                        case 40:
                            return _matrixSpikePercentDeviation;
                        case 41:
                            return _matrixSpikePercentRecovery;
                        case 42:
                            return _mZ;
                        case 43:
                            return _noise;
                        case 44:
                            return _noiseRegions;
                        // _numberOfVerifiedIons is a short like the identifiers, so it comes back
                        // as a boxed short.
                        case 45:
                            return _numberOfVerifiedIons;
                        // Ordinals 46 through 83 are all string outlier fields. Each returns its
                        // text, or null after a DBNull assignment, so code comparing these results
                        // against numbers would need its own parsing.
                        case 46:
                            return _outlierAccuracy;
                        case 47:
                            return _outlierBelowLimitOfDetection;
                        case 48:
                            return _outlierBelowLimitOfQuantitation;
                        case 49:
                            return _outlierBlankConcentrationOutsideLimit;
                        case 50:
                            return _outlierCapacityFactor;
                        case 51:
                            return _outlierCCISTDResponseRatio;
                        case 52:
                            return _outlierCCResponseRatio;
                        case 53:
                            return _outlierCCRetentionTime;
                        case 54:
                            return _outlierFullWidthHalfMaximum;
                        case 55:
                            return _outlierIntegrationQualityMetric;
                        case 56:
                            return _outlierISTDResponse;
                        case 57:
                            return _outlierISTDResponsePercentDeviation;
                        case 58:
                            return _outlierLibraryMatchScore;
                        case 59:
                            return _outlierMassAccuracy;
                        case 60:
                            return _outlierMassMatchScore;
                        case 61:
                            return _outlierMatrixSpikeGroupRecovery;
                        case 62:
                            return _outlierMatrixSpikeOutOfLimits;
                        case 63:
                            return _outlierMatrixSpikeOutsidePercentDeviation;
                        case 64:
                            return _outlierMatrixSpikePercentRecovery;
                        case 65:
                            return _outlierNumberOfVerifiedIons;
                        case 66:
                            return _outlierOutOfCalibrationRange;
                        case 67:
                            return _outlierPlates;
                        case 68:
                            return _outlierPurity;
                        case 69:
                            return _outlierQCLCSRecoveryOutOfLimits;
                        case 70:
                            return _outlierQCOutOfLimits;
                        case 71:
                            return _outlierQCOutsideRSD;
                        case 72:
                            return _outlierQValue;
                        case 73:
                            return _outlierRelativeRetentionTime;
                        case 74:
                            return _outlierResolutionFront;
                        case 75:
                            return _outlierResolutionRear;
                        case 76:
                            return _outlierRetentionTime;
                        case 77:
                            return _outlierSampleAmountOutOfLimits;
                        case 78:
                            return _outlierSampleOutsideRSD;
                        case 79:
                            return _outlierSaturationRecovery;
                        case 80:
                            return _outlierSignalToNoiseRatioBelowLimit;
                        case 81:
                            return _outlierSurrogateOutOfLimits;
                        case 82:
                            return _outlierSurrogatePercentRecovery;
                        case 83:
                            return _outlierSymmetry;
                        // _plates is an int, even though its outlier counterpart at ordinal 67 is
                        // text.
                        case 84:
                            return _plates;
                        case 85:
                            return _promoteHit;
                        case 86:
                            return _purity;
                        // _qValueComputed and _qValueSort at ordinals 87 and 88 are ints. Their
                        // sentinel reads back as a boxed int -1.
                        case 87:
                            return _qValueComputed;
                        case 88:
                            return _qValueSort;
                        case 89:
                            return _referenceLibraryMatchScore;
                        case 90:
                            return _relativeRetentionTime;
                        case 91:
                            return _resolutionFront;
                        case 92:
                            return _resolutionRear;
                        case 93:
                            return _responseRatio;
                        case 94:
                            return _retentionIndex;
                        case 95:
                            return _retentionTime;
                        case 96:
                            return _retentionTimeDifference;
                        // _retentionTimeDifferenceKey is an int among the double retention-time
                        // fields around it.
                        case 97:
                            return _retentionTimeDifferenceKey;
                        case 98:
                            return _retentionTimeOriginal;
                        case 99:
                            return _sampleRSD;
                        case 100:
                            return _saturationRecoveryRatio;
                        case 101:
                            return _selectedGroupRetentionTime;
                        case 102:
                            return _selectedTargetRetentionTime;
                        case 103:
                            return _signalToNoiseRatio;
                        case 104:
                            return _surrogatePercentRecovery;
                        case 105:
                            return _symmetry;
                        case 106:
                            return _targetResponse;
                        case 107:
                            return _targetResponseOriginal;
                        // Ordinals 108 through 112 are five double fields sharing one name stem
                        // plus a digit suffix. They map one per ordinal, in that order.
                        case 108:
                            return _userCustomCalculation;
                        case 109:
                            return _userCustomCalculation1;
                        case 110:
                            return _userCustomCalculation2;
                        case 111:
                            return _userCustomCalculation3;
                        case 112:
                            return _userCustomCalculation4;
                        // _width is the highest mapped ordinal, 113. A table with a 115th column,
                        // or a column placed past this point, reaches the default branch.
                        case 113:
                            return _width;
                        default:
                            // The message is built from column.ColumnName and
                            // column.Table.TableName, so it reports which column of which table
                            // had the unmapped ordinal. The setter throws the identical message
                            // for the same cases.
                            throw new ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
                    }
                }
                // Each case either records absence or stores a value, never both. On DBNull it
                // clears the flag and writes a sentinel. Otherwise it casts, stores, and only then
                // sets the flag, so a failing cast throws before either field changes. Nothing
                // here raises change events, validates ranges or checks the column's DataType. The
                // object's runtime type alone decides whether the cast succeeds.
                set
                {
                    // As in the getter, the ordinal alone picks the case, so a value meant for one
                    // column lands in whatever field shares its position.
                    switch (column.Ordinal)
                    {
                        // The identifier ordinals 0 to 3 store shorts. Their DBNull sentinel is
                        // (short)(-1), the literal -1 narrowed to short.
                        case 0:
                            // This compares two object references. DBNull.Value is one shared
                            // instance, so every DBNull reaches this branch. A plain null
                            // reference is not DBNull and falls through to the cast instead.
                            if ((value == global::System.DBNull.Value))
                            {
                                // The flag is what records absence. The -1 written next only
                                // overwrites the old number, so the getter no longer shows it.
                                this._batchID_HasValue = false;
                                this._batchID = ((short)(-1));
                            }
                            else
                            {
                                // Unboxing to short needs a boxed short. Assigning (short)5 stores
                                // 5, but assigning 5 (a boxed int) throws InvalidCastException
                                // here, before the flag line runs.
                                this._batchID = ((short)(value));
                                // The flag is set after the cast has succeeded. A throwing cast
                                // therefore leaves the field and its flag as they were before the
                                // call.
                                this._batchID_HasValue = true;
                            }
                            break;
                        // _sampleID follows the same short rules as _batchID.
                        case 1:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._sampleID_HasValue = false;
                                this._sampleID = ((short)(-1));
                            }
                            else
                            {
                                // A null reference reaching this unbox throws
                                // NullReferenceException, still before either field is written.
                                this._sampleID = ((short)(value));
                                this._sampleID_HasValue = true;
                            }
                            break;
                        // _compoundID is the third short identifier, with the same DBNull sentinel
                        // of -1.
                        case 2:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._compoundID_HasValue = false;
                                this._compoundID = ((short)(-1));
                            }
                            else
                            {
                                // Assigning a boxed long or int identifier throws here. The caller
                                // must narrow to short before boxing.
                                this._compoundID = ((short)(value));
                                this._compoundID_HasValue = true;
                            }
                            break;
                        // _peakID completes the four short identifiers at ordinals 0 to 3.
                        case 3:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._peakID_HasValue = false;
                                this._peakID = ((short)(-1));
                            }
                            else
                            {
                                // A short's range is -32768 to 32767, and an out-of-range number
                                // can only arrive already narrowed by the caller, since this unbox
                                // does no conversion.
                                this._peakID = ((short)(value));
                                this._peakID_HasValue = true;
                            }
                            break;
                        // Double fields start here. Their sentinel is written as the int literal
                        // -1, which the language widens implicitly to -1.0.
                        case 4:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._accuracy_HasValue = false;
                                // After this line, reading ordinal 4 returns -1.0, the same as a
                                // real accuracy of -1. Only the cleared flag above distinguishes
                                // them.
                                this._accuracy = -1;
                            }
                            else
                            {
                                // (double)(value) is an unbox, not a numeric conversion. Assigning
                                // 0.25 stores 0.25, but a boxed float, int or decimal (for example
                                // 1m) throws InvalidCastException.
                                this._accuracy = ((double)(value));
                                this._accuracy_HasValue = true;
                            }
                            break;
                        // _alternativePeakRTDiff is a double. A negative difference such as -0.3
                        // is stored as given, while -1 collides with the sentinel value.
                        case 5:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._alternativePeakRTDiff_HasValue = false;
                                this._alternativePeakRTDiff = -1;
                            }
                            else
                            {
                                // Worked example: row[col5] = 0.12 stores 0.12 and sets the flag.
                                // A later row[col5] = DBNull.Value resets it to -1 with the flag
                                // false.
                                this._alternativePeakRTDiff = ((double)(value));
                                this._alternativePeakRTDiff_HasValue = true;
                            }
                            break;
                        // First string field. Its DBNull sentinel is null rather than -1.
                        case 6:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._alternativeTargetHit_HasValue = false;
                                // After this assignment the getter returns null for ordinal 6, not
                                // DBNull.Value.
                                this._alternativeTargetHit = null;
                            }
                            else
                            {
                                // (string) is a reference cast. A non-string such as a boxed int
                                // throws InvalidCastException, but a plain null passes. It stores
                                // null and still sets the flag true, unlike the DBNull path, which
                                // leaves it false.
                                this._alternativeTargetHit = ((string)(value));
                                this._alternativeTargetHit_HasValue = true;
                            }
                            break;
                        // _area is a double with the usual -1 sentinel.
                        case 7:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._area_HasValue = false;
                                this._area = -1;
                            }
                            else
                            {
                                // Worked example: row[col7] = 1520.0 stores 1520.0. row[col7] =
                                // 1520 is a boxed int and throws before anything is stored.
                                this._area = ((double)(value));
                                this._area_HasValue = true;
                            }
                            break;
                        // _areaCorrectionResponse is a double with the -1 sentinel.
                        case 8:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._areaCorrectionResponse_HasValue = false;
                                this._areaCorrectionResponse = -1;
                            }
                            else
                            {
                                this._areaCorrectionResponse = ((double)(value));
                                this._areaCorrectionResponse_HasValue = true;
                            }
                            break;
                        // _baselineDraw is stored as a string, so it takes the null sentinel.
                        case 9:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._baselineDraw_HasValue = false;
                                this._baselineDraw = null;
                            }
                            else
                            {
                                // Any string is accepted as given, the empty string included. Its
                                // contents are not parsed here.
                                this._baselineDraw = ((string)(value));
                                this._baselineDraw_HasValue = true;
                            }
                            break;
                        // _baselineEnd and _baselineEndOriginal at ordinals 10 and 11 are separate
                        // double fields with separate flags. Setting one never touches the other.
                        case 10:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._baselineEnd_HasValue = false;
                                this._baselineEnd = -1;
                            }
                            else
                            {
                                this._baselineEnd = ((double)(value));
                                this._baselineEnd_HasValue = true;
                            }
                            break;
                        // The Original field has its own case, so clearing ordinal 11 leaves the
                        // value at ordinal 10 in place.
                        case 11:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._baselineEndOriginal_HasValue = false;
                                this._baselineEndOriginal = -1;
                            }
                            else
                            {
                                this._baselineEndOriginal = ((double)(value));
                                this._baselineEndOriginal_HasValue = true;
                            }
                            break;
                        // _baselineStandardDeviation is a double. A real deviation is never
                        // negative, so here -1 is distinguishable from real data, but the flag is
                        // still the authoritative check.
                        case 12:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._baselineStandardDeviation_HasValue = false;
                                this._baselineStandardDeviation = -1;
                            }
                            else
                            {
                                this._baselineStandardDeviation = ((double)(value));
                                this._baselineStandardDeviation_HasValue = true;
                            }
                            break;
                        // _baselineStart and _baselineStartOriginal at ordinals 13 and 14 mirror
                        // the end pair at 10 and 11, each with its own flag.
                        case 13:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._baselineStart_HasValue = false;
                                this._baselineStart = -1;
                            }
                            else
                            {
                                this._baselineStart = ((double)(value));
                                this._baselineStart_HasValue = true;
                            }
                            break;
                        // The DBNull branch here resets only _baselineStartOriginal.
                        // _baselineStart is unaffected.
                        case 14:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._baselineStartOriginal_HasValue = false;
                                this._baselineStartOriginal = -1;
                            }
                            else
                            {
                                this._baselineStartOriginal = ((double)(value));
                                this._baselineStartOriginal_HasValue = true;
                            }
                            break;
                        // _calculatedConcentration is a double. Its sentinel -1 reads back like a
                        // concentration of -1.
                        case 15:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._calculatedConcentration_HasValue = false;
                                this._calculatedConcentration = -1;
                            }
                            else
                            {
                                this._calculatedConcentration = ((double)(value));
                                this._calculatedConcentration_HasValue = true;
                            }
                            break;
                        // _capacityFactor is a double with the -1 sentinel.
                        case 16:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._capacityFactor_HasValue = false;
                                this._capacityFactor = -1;
                            }
                            else
                            {
                                this._capacityFactor = ((double)(value));
                                this._capacityFactor_HasValue = true;
                            }
                            break;
                        // _cCISTDResponseRatio and _cCResponseRatio at ordinals 17 and 18 are
                        // distinct double ratios with separate flags.
                        case 17:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._cCISTDResponseRatio_HasValue = false;
                                this._cCISTDResponseRatio = -1;
                            }
                            else
                            {
                                this._cCISTDResponseRatio = ((double)(value));
                                this._cCISTDResponseRatio_HasValue = true;
                            }
                            break;
                        // The DBNull branch clears only _cCResponseRatio_HasValue. The
                        // neighbouring ratio keeps its value.
                        case 18:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._cCResponseRatio_HasValue = false;
                                this._cCResponseRatio = -1;
                            }
                            else
                            {
                                this._cCResponseRatio = ((double)(value));
                                this._cCResponseRatio_HasValue = true;
                            }
                            break;
                        // _estimatedConcentration is a string field, although ordinals 15 and 20
                        // hold doubles. A boxed double such as 2.5 throws InvalidCastException
                        // here.
                        case 19:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._estimatedConcentration_HasValue = false;
                                this._estimatedConcentration = null;
                            }
                            else
                            {
                                // Callers must pass text, for example "2.5". Unlike the double
                                // concentration fields, this cast does no conversion.
                                this._estimatedConcentration = ((string)(value));
                                this._estimatedConcentration_HasValue = true;
                            }
                            break;
                        // _finalConcentration is a double, so it returns to the -1 sentinel
                        // pattern.
                        case 20:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._finalConcentration_HasValue = false;
                                this._finalConcentration = -1;
                            }
                            else
                            {
                                this._finalConcentration = ((double)(value));
                                this._finalConcentration_HasValue = true;
                            }
                            break;
                        // _fullWidthHalfMaximum is a double with the -1 sentinel.
                        case 21:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._fullWidthHalfMaximum_HasValue = false;
                                this._fullWidthHalfMaximum = -1;
                            }
                            else
                            {
                                this._fullWidthHalfMaximum = ((double)(value));
                                this._fullWidthHalfMaximum_HasValue = true;
                            }
                            break;
                        // _groupNumber is the first int field. Its sentinel is (int)(-1), and a
                        // boxed short or double is rejected by the unbox below.
                        case 22:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._groupNumber_HasValue = false;
                                this._groupNumber = ((int)(-1));
                            }
                            else
                            {
                                // Worked example: row[col22] = 3 stores 3 and sets the flag.
                                // row[col22] = (short)3 throws InvalidCastException because the
                                // box holds a short, not an int.
                                this._groupNumber = ((int)(value));
                                this._groupNumber_HasValue = true;
                            }
                            break;
                        // _height is a double with the -1 sentinel.
                        case 23:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._height_HasValue = false;
                                this._height = -1;
                            }
                            else
                            {
                                this._height = ((double)(value));
                                this._height_HasValue = true;
                            }
                            break;
                        // _integrationEndTime and _integrationEndTimeOriginal at ordinals 24 and
                        // 25 are separate doubles.
                        case 24:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._integrationEndTime_HasValue = false;
                                this._integrationEndTime = -1;
                            }
                            else
                            {
                                this._integrationEndTime = ((double)(value));
                                this._integrationEndTime_HasValue = true;
                            }
                            break;
                        // Clearing ordinal 25 leaves the working end time at ordinal 24 untouched.
                        case 25:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._integrationEndTimeOriginal_HasValue = false;
                                this._integrationEndTimeOriginal = -1;
                            }
                            else
                            {
                                this._integrationEndTimeOriginal = ((double)(value));
                                this._integrationEndTimeOriginal_HasValue = true;
                            }
                            break;
                        // _integrationMetricQualityFlags is a string field, so its sentinel is
                        // null.
                        case 26:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._integrationMetricQualityFlags_HasValue = false;
                                this._integrationMetricQualityFlags = null;
                            }
                            else
                            {
                                this._integrationMetricQualityFlags = ((string)(value));
                                this._integrationMetricQualityFlags_HasValue = true;
                            }
                            break;
                        // _integrationQualityMetric is also stored as a string here, not a number.
                        case 27:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._integrationQualityMetric_HasValue = false;
                                this._integrationQualityMetric = null;
                            }
                            else
                            {
                                // A numeric metric must be converted to text by the caller. A
                                // boxed double throws at this cast.
                                this._integrationQualityMetric = ((string)(value));
                                this._integrationQualityMetric_HasValue = true;
                            }
                            break;
                        // _integrationStartTime and _integrationStartTimeOriginal at ordinals 28
                        // and 29 pair like the end times at 24 and 25.
                        case 28:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._integrationStartTime_HasValue = false;
                                this._integrationStartTime = -1;
                            }
                            else
                            {
                                this._integrationStartTime = ((double)(value));
                                this._integrationStartTime_HasValue = true;
                            }
                            break;
                        // Only _integrationStartTimeOriginal and its flag change in this case.
                        case 29:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._integrationStartTimeOriginal_HasValue = false;
                                this._integrationStartTimeOriginal = -1;
                            }
                            else
                            {
                                this._integrationStartTimeOriginal = ((double)(value));
                                this._integrationStartTimeOriginal_HasValue = true;
                            }
                            break;
                        // _ionSpecies is a string with the null sentinel.
                        case 30:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._ionSpecies_HasValue = false;
                                this._ionSpecies = null;
                            }
                            else
                            {
                                this._ionSpecies = ((string)(value));
                                this._ionSpecies_HasValue = true;
                            }
                            break;
                        // Ordinals 31 to 33 are three distinct double fields, each with its own
                        // flag.
                        case 31:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._iSTDConcentrationRatio_HasValue = false;
                                this._iSTDConcentrationRatio = -1;
                            }
                            else
                            {
                                this._iSTDConcentrationRatio = ((double)(value));
                                this._iSTDConcentrationRatio_HasValue = true;
                            }
                            break;
                        // _iSTDResponsePercentDeviation is a double. A real value of -1 would read
                        // back the same as a cleared one, so the flag decides.
                        case 32:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._iSTDResponsePercentDeviation_HasValue = false;
                                this._iSTDResponsePercentDeviation = -1;
                            }
                            else
                            {
                                this._iSTDResponsePercentDeviation = ((double)(value));
                                this._iSTDResponsePercentDeviation_HasValue = true;
                            }
                            break;
                        // _iSTDResponseRatio is a double with the -1 sentinel.
                        case 33:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._iSTDResponseRatio_HasValue = false;
                                this._iSTDResponseRatio = -1;
                            }
                            else
                            {
                                this._iSTDResponseRatio = ((double)(value));
                                this._iSTDResponseRatio_HasValue = true;
                            }
                            break;
                        // Ordinal 34 is the only bool field, and the only case whose DBNull branch
                        // writes no sentinel.
                        case 34:
                            if ((value == global::System.DBNull.Value))
                            {
                                // Only the flag is cleared. _manuallyIntegrated keeps its previous
                                // true or false, so the getter still returns that bool after a
                                // DBNull assignment.
                                this._manuallyIntegrated_HasValue = false;
                            }
                            else
                            {
                                // Unboxing to bool requires a boxed bool. A boxed int such as 1,
                                // or the string "true", throws InvalidCastException.
                                this._manuallyIntegrated = ((bool)(value));
                                this._manuallyIntegrated_HasValue = true;
                            }
                            break;
                        // Ordinals 35 to 39 are five double score fields, each with the -1
                        // sentinel.
                        case 35:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._massAbundanceScore_HasValue = false;
                                this._massAbundanceScore = -1;
                            }
                            else
                            {
                                this._massAbundanceScore = ((double)(value));
                                this._massAbundanceScore_HasValue = true;
                            }
                            break;
                        // _massAccuracy is a double. Negative values are stored as given, so only
                        // -1 exactly collides with the sentinel.
                        case 36:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._massAccuracy_HasValue = false;
                                this._massAccuracy = -1;
                            }
                            else
                            {
                                this._massAccuracy = ((double)(value));
                                this._massAccuracy_HasValue = true;
                            }
                            break;
                        // _massAccuracyScore is separate from _massAccuracy at ordinal 36. Each
                        // has its own flag.
                        case 37:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._massAccuracyScore_HasValue = false;
                                this._massAccuracyScore = -1;
                            }
                            else
                            {
                                this._massAccuracyScore = ((double)(value));
                                this._massAccuracyScore_HasValue = true;
                            }
                            break;
                        // _massMatchScore is a double with the -1 sentinel.
                        case 38:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._massMatchScore_HasValue = false;
                                this._massMatchScore = -1;
                            }
                            else
                            {
                                this._massMatchScore = ((double)(value));
                                this._massMatchScore_HasValue = true;
                            }
                            break;
                        // _massSpacingScore is a double with the -1 sentinel.
                        case 39:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._massSpacingScore_HasValue = false;
                                this._massSpacingScore = -1;
                            }
                            else
                            {
                                this._massSpacingScore = ((double)(value));
                                this._massSpacingScore_HasValue = true;
                            }
                            break;
                        // _matrixSpikePercentDeviation and _matrixSpikePercentRecovery at ordinals
                        // 40 and 41 are doubles.
                        case 40:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._matrixSpikePercentDeviation_HasValue = false;
                                this._matrixSpikePercentDeviation = -1;
                            }
                            else
                            {
                                this._matrixSpikePercentDeviation = ((double)(value));
                                this._matrixSpikePercentDeviation_HasValue = true;
                            }
                            break;
                        // _matrixSpikePercentRecovery is a double with the -1 sentinel.
                        case 41:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._matrixSpikePercentRecovery_HasValue = false;
                                this._matrixSpikePercentRecovery = -1;
                            }
                            else
                            {
                                this._matrixSpikePercentRecovery = ((double)(value));
                                this._matrixSpikePercentRecovery_HasValue = true;
                            }
                            break;
                        // _mZ is a double with the -1 sentinel.
                        case 42:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._mZ_HasValue = false;
                                this._mZ = -1;
                            }
                            else
                            {
                                this._mZ = ((double)(value));
                                this._mZ_HasValue = true;
                            }
                            break;
                        // _noise is a double with the -1 sentinel, while _noiseRegions at the next
                        // ordinal is text.
                        case 43:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._noise_HasValue = false;
                                this._noise = -1;
                            }
                            else
                            {
                                this._noise = ((double)(value));
                                this._noise_HasValue = true;
                            }
                            break;
                        // _noiseRegions is a string field, so its sentinel is null.
                        case 44:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._noiseRegions_HasValue = false;
                                this._noiseRegions = null;
                            }
                            else
                            {
                                this._noiseRegions = ((string)(value));
                                this._noiseRegions_HasValue = true;
                            }
                            break;
                        // _numberOfVerifiedIons is a short, like the identifiers at 0 to 3, with
                        // sentinel (short)(-1).
                        case 45:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._numberOfVerifiedIons_HasValue = false;
                                this._numberOfVerifiedIons = ((short)(-1));
                            }
                            else
                            {
                                // A count arriving as a boxed int, for example 4, throws here.
                                // Only (short)4 is accepted.
                                this._numberOfVerifiedIons = ((short)(value));
                                this._numberOfVerifiedIons_HasValue = true;
                            }
                            break;
                        // Ordinals 46 through 83 are all string outlier fields with the same
                        // shape. Null is the sentinel, and the flag tracks presence.
                        case 46:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierAccuracy_HasValue = false;
                                this._outlierAccuracy = null;
                            }
                            else
                            {
                                // A plain null passed here stores null with the flag true. A
                                // DBNull stores null with the flag false, so the flag is the only
                                // difference.
                                this._outlierAccuracy = ((string)(value));
                                this._outlierAccuracy_HasValue = true;
                            }
                            break;
                        // _outlierBelowLimitOfDetection is text with the null sentinel.
                        case 47:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierBelowLimitOfDetection_HasValue = false;
                                this._outlierBelowLimitOfDetection = null;
                            }
                            else
                            {
                                this._outlierBelowLimitOfDetection = ((string)(value));
                                this._outlierBelowLimitOfDetection_HasValue = true;
                            }
                            break;
                        // _outlierBelowLimitOfQuantitation is text with the null sentinel.
                        case 48:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierBelowLimitOfQuantitation_HasValue = false;
                                this._outlierBelowLimitOfQuantitation = null;
                            }
                            else
                            {
                                this._outlierBelowLimitOfQuantitation = ((string)(value));
                                this._outlierBelowLimitOfQuantitation_HasValue = true;
                            }
                            break;
                        // _outlierBlankConcentrationOutsideLimit is text with the null sentinel.
                        case 49:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierBlankConcentrationOutsideLimit_HasValue = false;
                                this._outlierBlankConcentrationOutsideLimit = null;
                            }
                            else
                            {
                                this._outlierBlankConcentrationOutsideLimit = ((string)(value));
                                this._outlierBlankConcentrationOutsideLimit_HasValue = true;
                            }
                            break;
                        // _outlierCapacityFactor is text, while the _capacityFactor measurement at
                        // ordinal 16 is a double.
                        case 50:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierCapacityFactor_HasValue = false;
                                this._outlierCapacityFactor = null;
                            }
                            else
                            {
                                this._outlierCapacityFactor = ((string)(value));
                                this._outlierCapacityFactor_HasValue = true;
                            }
                            break;
                        // _outlierCCISTDResponseRatio is text with the null sentinel.
                        case 51:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierCCISTDResponseRatio_HasValue = false;
                                this._outlierCCISTDResponseRatio = null;
                            }
                            else
                            {
                                this._outlierCCISTDResponseRatio = ((string)(value));
                                this._outlierCCISTDResponseRatio_HasValue = true;
                            }
                            break;
                        // _outlierCCResponseRatio is text with the null sentinel.
                        case 52:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierCCResponseRatio_HasValue = false;
                                this._outlierCCResponseRatio = null;
                            }
                            else
                            {
                                this._outlierCCResponseRatio = ((string)(value));
                                this._outlierCCResponseRatio_HasValue = true;
                            }
                            break;
                        // _outlierCCRetentionTime is text with the null sentinel.
                        case 53:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierCCRetentionTime_HasValue = false;
                                this._outlierCCRetentionTime = null;
                            }
                            else
                            {
                                this._outlierCCRetentionTime = ((string)(value));
                                this._outlierCCRetentionTime_HasValue = true;
                            }
                            break;
                        // _outlierFullWidthHalfMaximum is text, while the measurement at ordinal
                        // 21 is a double.
                        case 54:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierFullWidthHalfMaximum_HasValue = false;
                                this._outlierFullWidthHalfMaximum = null;
                            }
                            else
                            {
                                this._outlierFullWidthHalfMaximum = ((string)(value));
                                this._outlierFullWidthHalfMaximum_HasValue = true;
                            }
                            break;
                        // _outlierIntegrationQualityMetric is text, matching its string
                        // measurement at ordinal 27.
                        case 55:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierIntegrationQualityMetric_HasValue = false;
                                this._outlierIntegrationQualityMetric = null;
                            }
                            else
                            {
                                this._outlierIntegrationQualityMetric = ((string)(value));
                                this._outlierIntegrationQualityMetric_HasValue = true;
                            }
                            break;
                        // _outlierISTDResponse is text with the null sentinel.
                        case 56:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierISTDResponse_HasValue = false;
                                this._outlierISTDResponse = null;
                            }
                            else
                            {
                                this._outlierISTDResponse = ((string)(value));
                                this._outlierISTDResponse_HasValue = true;
                            }
                            break;
                        // _outlierISTDResponsePercentDeviation is text with the null sentinel.
                        case 57:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierISTDResponsePercentDeviation_HasValue = false;
                                this._outlierISTDResponsePercentDeviation = null;
                            }
                            else
                            {
                                this._outlierISTDResponsePercentDeviation = ((string)(value));
                                this._outlierISTDResponsePercentDeviation_HasValue = true;
                            }
                            break;
                        // _outlierLibraryMatchScore is text with the null sentinel.
                        case 58:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierLibraryMatchScore_HasValue = false;
                                this._outlierLibraryMatchScore = null;
                            }
                            else
                            {
                                this._outlierLibraryMatchScore = ((string)(value));
                                this._outlierLibraryMatchScore_HasValue = true;
                            }
                            break;
                        // _outlierMassAccuracy is text, while _massAccuracy at ordinal 36 is a
                        // double.
                        case 59:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierMassAccuracy_HasValue = false;
                                this._outlierMassAccuracy = null;
                            }
                            else
                            {
                                this._outlierMassAccuracy = ((string)(value));
                                this._outlierMassAccuracy_HasValue = true;
                            }
                            break;
                        // _outlierMassMatchScore is text with the null sentinel.
                        case 60:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierMassMatchScore_HasValue = false;
                                this._outlierMassMatchScore = null;
                            }
                            else
                            {
                                this._outlierMassMatchScore = ((string)(value));
                                this._outlierMassMatchScore_HasValue = true;
                            }
                            break;
                        // Ordinals 61 through 64 are four string matrix-spike outlier fields with
                        // independent flags.
                        case 61:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierMatrixSpikeGroupRecovery_HasValue = false;
                                this._outlierMatrixSpikeGroupRecovery = null;
                            }
                            else
                            {
                                this._outlierMatrixSpikeGroupRecovery = ((string)(value));
                                this._outlierMatrixSpikeGroupRecovery_HasValue = true;
                            }
                            break;
                        // _outlierMatrixSpikeOutOfLimits is text with the null sentinel.
                        case 62:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierMatrixSpikeOutOfLimits_HasValue = false;
                                this._outlierMatrixSpikeOutOfLimits = null;
                            }
                            else
                            {
                                this._outlierMatrixSpikeOutOfLimits = ((string)(value));
                                this._outlierMatrixSpikeOutOfLimits_HasValue = true;
                            }
                            break;
                        // _outlierMatrixSpikeOutsidePercentDeviation is text with the null
                        // sentinel.
                        case 63:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierMatrixSpikeOutsidePercentDeviation_HasValue = false;
                                this._outlierMatrixSpikeOutsidePercentDeviation = null;
                            }
                            else
                            {
                                this._outlierMatrixSpikeOutsidePercentDeviation = ((string)(value));
                                this._outlierMatrixSpikeOutsidePercentDeviation_HasValue = true;
                            }
                            break;
                        // _outlierMatrixSpikePercentRecovery is text, while the measurement at
                        // ordinal 41 is a double.
                        case 64:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierMatrixSpikePercentRecovery_HasValue = false;
                                this._outlierMatrixSpikePercentRecovery = null;
                            }
                            else
                            {
                                this._outlierMatrixSpikePercentRecovery = ((string)(value));
                                this._outlierMatrixSpikePercentRecovery_HasValue = true;
                            }
                            break;
                        // _outlierNumberOfVerifiedIons is text, while the count at ordinal 45 is a
                        // short.
                        case 65:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierNumberOfVerifiedIons_HasValue = false;
                                this._outlierNumberOfVerifiedIons = null;
                            }
                            else
                            {
                                this._outlierNumberOfVerifiedIons = ((string)(value));
                                this._outlierNumberOfVerifiedIons_HasValue = true;
                            }
                            break;
                        // _outlierOutOfCalibrationRange is text with the null sentinel.
                        case 66:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierOutOfCalibrationRange_HasValue = false;
                                this._outlierOutOfCalibrationRange = null;
                            }
                            else
                            {
                                this._outlierOutOfCalibrationRange = ((string)(value));
                                this._outlierOutOfCalibrationRange_HasValue = true;
                            }
                            break;
                        // _outlierPlates is text, while _plates at ordinal 84 is an int.
                        case 67:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierPlates_HasValue = false;
                                this._outlierPlates = null;
                            }
                            else
                            {
                                this._outlierPlates = ((string)(value));
                                this._outlierPlates_HasValue = true;
                            }
                            break;
                        // _outlierPurity is text, while _purity at ordinal 86 is a double.
                        case 68:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierPurity_HasValue = false;
                                this._outlierPurity = null;
                            }
                            else
                            {
                                this._outlierPurity = ((string)(value));
                                this._outlierPurity_HasValue = true;
                            }
                            break;
                        // Ordinals 69 to 71 are three string QC outlier fields.
                        case 69:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierQCLCSRecoveryOutOfLimits_HasValue = false;
                                this._outlierQCLCSRecoveryOutOfLimits = null;
                            }
                            else
                            {
                                this._outlierQCLCSRecoveryOutOfLimits = ((string)(value));
                                this._outlierQCLCSRecoveryOutOfLimits_HasValue = true;
                            }
                            break;
                        // _outlierQCOutOfLimits is text with the null sentinel.
                        case 70:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierQCOutOfLimits_HasValue = false;
                                this._outlierQCOutOfLimits = null;
                            }
                            else
                            {
                                this._outlierQCOutOfLimits = ((string)(value));
                                this._outlierQCOutOfLimits_HasValue = true;
                            }
                            break;
                        // _outlierQCOutsideRSD is text with the null sentinel.
                        case 71:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierQCOutsideRSD_HasValue = false;
                                this._outlierQCOutsideRSD = null;
                            }
                            else
                            {
                                this._outlierQCOutsideRSD = ((string)(value));
                                this._outlierQCOutsideRSD_HasValue = true;
                            }
                            break;
                        // _outlierQValue is text, while the ordinals 87 and 88 it sits near are
                        // ints.
                        case 72:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierQValue_HasValue = false;
                                this._outlierQValue = null;
                            }
                            else
                            {
                                this._outlierQValue = ((string)(value));
                                this._outlierQValue_HasValue = true;
                            }
                            break;
                        // _outlierRelativeRetentionTime is text with the null sentinel.
                        case 73:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierRelativeRetentionTime_HasValue = false;
                                this._outlierRelativeRetentionTime = null;
                            }
                            else
                            {
                                this._outlierRelativeRetentionTime = ((string)(value));
                                this._outlierRelativeRetentionTime_HasValue = true;
                            }
                            break;
                        // _outlierResolutionFront and _outlierResolutionRear at ordinals 74 and 75
                        // are separate string fields.
                        case 74:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierResolutionFront_HasValue = false;
                                this._outlierResolutionFront = null;
                            }
                            else
                            {
                                this._outlierResolutionFront = ((string)(value));
                                this._outlierResolutionFront_HasValue = true;
                            }
                            break;
                        // _outlierResolutionRear is text with the null sentinel.
                        case 75:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierResolutionRear_HasValue = false;
                                this._outlierResolutionRear = null;
                            }
                            else
                            {
                                this._outlierResolutionRear = ((string)(value));
                                this._outlierResolutionRear_HasValue = true;
                            }
                            break;
                        // _outlierRetentionTime is text with the null sentinel.
                        case 76:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierRetentionTime_HasValue = false;
                                this._outlierRetentionTime = null;
                            }
                            else
                            {
                                this._outlierRetentionTime = ((string)(value));
                                this._outlierRetentionTime_HasValue = true;
                            }
                            break;
                        // _outlierSampleAmountOutOfLimits is text with the null sentinel.
                        case 77:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierSampleAmountOutOfLimits_HasValue = false;
                                this._outlierSampleAmountOutOfLimits = null;
                            }
                            else
                            {
                                this._outlierSampleAmountOutOfLimits = ((string)(value));
                                this._outlierSampleAmountOutOfLimits_HasValue = true;
                            }
                            break;
                        // _outlierSampleOutsideRSD is text, while _sampleRSD at ordinal 99 is a
                        // double.
                        case 78:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierSampleOutsideRSD_HasValue = false;
                                this._outlierSampleOutsideRSD = null;
                            }
                            else
                            {
                                this._outlierSampleOutsideRSD = ((string)(value));
                                this._outlierSampleOutsideRSD_HasValue = true;
                            }
                            break;
                        // _outlierSaturationRecovery is text with the null sentinel.
                        case 79:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierSaturationRecovery_HasValue = false;
                                this._outlierSaturationRecovery = null;
                            }
                            else
                            {
                                this._outlierSaturationRecovery = ((string)(value));
                                this._outlierSaturationRecovery_HasValue = true;
                            }
                            break;
                        // _outlierSignalToNoiseRatioBelowLimit is text, while the ratio at ordinal
                        // 103 is a double.
                        case 80:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierSignalToNoiseRatioBelowLimit_HasValue = false;
                                this._outlierSignalToNoiseRatioBelowLimit = null;
                            }
                            else
                            {
                                this._outlierSignalToNoiseRatioBelowLimit = ((string)(value));
                                this._outlierSignalToNoiseRatioBelowLimit_HasValue = true;
                            }
                            break;
                        // _outlierSurrogateOutOfLimits is text with the null sentinel.
                        case 81:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierSurrogateOutOfLimits_HasValue = false;
                                this._outlierSurrogateOutOfLimits = null;
                            }
                            else
                            {
                                this._outlierSurrogateOutOfLimits = ((string)(value));
                                this._outlierSurrogateOutOfLimits_HasValue = true;
                            }
                            break;
                        // _outlierSurrogatePercentRecovery is text, while the measurement at
                        // ordinal 104 is a double.
                        case 82:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierSurrogatePercentRecovery_HasValue = false;
                                this._outlierSurrogatePercentRecovery = null;
                            }
                            else
                            {
                                this._outlierSurrogatePercentRecovery = ((string)(value));
                                this._outlierSurrogatePercentRecovery_HasValue = true;
                            }
                            break;
                        // _outlierSymmetry is the last string outlier field. From the next ordinal
                        // the numeric fields resume.
                        case 83:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._outlierSymmetry_HasValue = false;
                                this._outlierSymmetry = null;
                            }
                            else
                            {
                                this._outlierSymmetry = ((string)(value));
                                this._outlierSymmetry_HasValue = true;
                            }
                            break;
                        // _plates is an int, with -1 written as the int sentinel.
                        case 84:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._plates_HasValue = false;
                                this._plates = -1;
                            }
                            else
                            {
                                // Worked example: row[col84] = 8500 stores 8500 and sets the flag.
                                // row[col84] = 8500.0 throws, because the box holds a double.
                                this._plates = ((int)(value));
                                this._plates_HasValue = true;
                            }
                            break;
                        // _promoteHit is stored as a string with the null sentinel.
                        case 85:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._promoteHit_HasValue = false;
                                this._promoteHit = null;
                            }
                            else
                            {
                                this._promoteHit = ((string)(value));
                                this._promoteHit_HasValue = true;
                            }
                            break;
                        // _purity is a double with the -1 sentinel.
                        case 86:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._purity_HasValue = false;
                                this._purity = -1;
                            }
                            else
                            {
                                this._purity = ((double)(value));
                                this._purity_HasValue = true;
                            }
                            break;
                        // _qValueComputed and _qValueSort at ordinals 87 and 88 are ints with
                        // independent flags.
                        case 87:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._qValueComputed_HasValue = false;
                                this._qValueComputed = -1;
                            }
                            else
                            {
                                // The unbox accepts only a boxed int. A short or long value must
                                // be converted by the caller first.
                                this._qValueComputed = ((int)(value));
                                this._qValueComputed_HasValue = true;
                            }
                            break;
                        // _qValueSort is an int with the -1 sentinel.
                        case 88:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._qValueSort_HasValue = false;
                                this._qValueSort = -1;
                            }
                            else
                            {
                                this._qValueSort = ((int)(value));
                                this._qValueSort_HasValue = true;
                            }
                            break;
                        // _referenceLibraryMatchScore is a double with the -1 sentinel.
                        case 89:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._referenceLibraryMatchScore_HasValue = false;
                                this._referenceLibraryMatchScore = -1;
                            }
                            else
                            {
                                this._referenceLibraryMatchScore = ((double)(value));
                                this._referenceLibraryMatchScore_HasValue = true;
                            }
                            break;
                        // _relativeRetentionTime is a double with the -1 sentinel.
                        case 90:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._relativeRetentionTime_HasValue = false;
                                this._relativeRetentionTime = -1;
                            }
                            else
                            {
                                this._relativeRetentionTime = ((double)(value));
                                this._relativeRetentionTime_HasValue = true;
                            }
                            break;
                        // _resolutionFront and _resolutionRear at ordinals 91 and 92 are separate
                        // doubles.
                        case 91:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._resolutionFront_HasValue = false;
                                this._resolutionFront = -1;
                            }
                            else
                            {
                                this._resolutionFront = ((double)(value));
                                this._resolutionFront_HasValue = true;
                            }
                            break;
                        // _resolutionRear is a double with the -1 sentinel.
                        case 92:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._resolutionRear_HasValue = false;
                                this._resolutionRear = -1;
                            }
                            else
                            {
                                this._resolutionRear = ((double)(value));
                                this._resolutionRear_HasValue = true;
                            }
                            break;
                        // _responseRatio is a double with the -1 sentinel.
                        case 93:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._responseRatio_HasValue = false;
                                this._responseRatio = -1;
                            }
                            else
                            {
                                this._responseRatio = ((double)(value));
                                this._responseRatio_HasValue = true;
                            }
                            break;
                        // _retentionIndex is a double with the -1 sentinel.
                        case 94:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._retentionIndex_HasValue = false;
                                this._retentionIndex = -1;
                            }
                            else
                            {
                                this._retentionIndex = ((double)(value));
                                this._retentionIndex_HasValue = true;
                            }
                            break;
                        // _retentionTime is a double. Its DBNull sentinel reads back as -1.0.
                        case 95:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._retentionTime_HasValue = false;
                                this._retentionTime = -1;
                            }
                            else
                            {
                                this._retentionTime = ((double)(value));
                                this._retentionTime_HasValue = true;
                            }
                            break;
                        // _retentionTimeDifference is a double, while the key at the next ordinal
                        // is an int.
                        case 96:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._retentionTimeDifference_HasValue = false;
                                this._retentionTimeDifference = -1;
                            }
                            else
                            {
                                this._retentionTimeDifference = ((double)(value));
                                this._retentionTimeDifference_HasValue = true;
                            }
                            break;
                        // _retentionTimeDifferenceKey is an int, so a boxed double here throws
                        // even when it holds a whole number such as 2.0.
                        case 97:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._retentionTimeDifferenceKey_HasValue = false;
                                this._retentionTimeDifferenceKey = -1;
                            }
                            else
                            {
                                this._retentionTimeDifferenceKey = ((int)(value));
                                this._retentionTimeDifferenceKey_HasValue = true;
                            }
                            break;
                        // _retentionTimeOriginal is kept apart from _retentionTime at ordinal 95,
                        // with its own flag.
                        case 98:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._retentionTimeOriginal_HasValue = false;
                                this._retentionTimeOriginal = -1;
                            }
                            else
                            {
                                this._retentionTimeOriginal = ((double)(value));
                                this._retentionTimeOriginal_HasValue = true;
                            }
                            break;
                        // _sampleRSD is a double with the -1 sentinel.
                        case 99:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._sampleRSD_HasValue = false;
                                this._sampleRSD = -1;
                            }
                            else
                            {
                                this._sampleRSD = ((double)(value));
                                this._sampleRSD_HasValue = true;
                            }
                            break;
                        // _saturationRecoveryRatio is a double with the -1 sentinel.
                        case 100:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._saturationRecoveryRatio_HasValue = false;
                                this._saturationRecoveryRatio = -1;
                            }
                            else
                            {
                                this._saturationRecoveryRatio = ((double)(value));
                                this._saturationRecoveryRatio_HasValue = true;
                            }
                            break;
                        // _selectedGroupRetentionTime and _selectedTargetRetentionTime at ordinals
                        // 101 and 102 are independent doubles.
                        case 101:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._selectedGroupRetentionTime_HasValue = false;
                                this._selectedGroupRetentionTime = -1;
                            }
                            else
                            {
                                this._selectedGroupRetentionTime = ((double)(value));
                                this._selectedGroupRetentionTime_HasValue = true;
                            }
                            break;
                        // _selectedTargetRetentionTime is a double with the -1 sentinel.
                        case 102:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._selectedTargetRetentionTime_HasValue = false;
                                this._selectedTargetRetentionTime = -1;
                            }
                            else
                            {
                                this._selectedTargetRetentionTime = ((double)(value));
                                this._selectedTargetRetentionTime_HasValue = true;
                            }
                            break;
                        // _signalToNoiseRatio is a double with the -1 sentinel.
                        case 103:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._signalToNoiseRatio_HasValue = false;
                                this._signalToNoiseRatio = -1;
                            }
                            else
                            {
                                this._signalToNoiseRatio = ((double)(value));
                                this._signalToNoiseRatio_HasValue = true;
                            }
                            break;
                        // _surrogatePercentRecovery is a double with the -1 sentinel.
                        case 104:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._surrogatePercentRecovery_HasValue = false;
                                this._surrogatePercentRecovery = -1;
                            }
                            else
                            {
                                this._surrogatePercentRecovery = ((double)(value));
                                this._surrogatePercentRecovery_HasValue = true;
                            }
                            break;
                        // _symmetry is a double with the -1 sentinel.
                        case 105:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._symmetry_HasValue = false;
                                this._symmetry = -1;
                            }
                            else
                            {
                                this._symmetry = ((double)(value));
                                this._symmetry_HasValue = true;
                            }
                            break;
                        // _targetResponse and _targetResponseOriginal at ordinals 106 and 107 are
                        // stored separately. Clearing one leaves the other.
                        case 106:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._targetResponse_HasValue = false;
                                this._targetResponse = -1;
                            }
                            else
                            {
                                this._targetResponse = ((double)(value));
                                this._targetResponse_HasValue = true;
                            }
                            break;
                        // _targetResponseOriginal is a double with the -1 sentinel.
                        case 107:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._targetResponseOriginal_HasValue = false;
                                this._targetResponseOriginal = -1;
                            }
                            else
                            {
                                this._targetResponseOriginal = ((double)(value));
                                this._targetResponseOriginal_HasValue = true;
                            }
                            break;
                        // Ordinals 108 through 112 are five double fields with one name stem. The
                        // unsuffixed field comes first, then suffixes 1 to 4.
                        case 108:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._userCustomCalculation_HasValue = false;
                                this._userCustomCalculation = -1;
                            }
                            else
                            {
                                this._userCustomCalculation = ((double)(value));
                                this._userCustomCalculation_HasValue = true;
                            }
                            break;
                        // The suffix 1 field is a double with the -1 sentinel.
                        case 109:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._userCustomCalculation1_HasValue = false;
                                this._userCustomCalculation1 = -1;
                            }
                            else
                            {
                                this._userCustomCalculation1 = ((double)(value));
                                this._userCustomCalculation1_HasValue = true;
                            }
                            break;
                        // The suffix 2 field is a double with the -1 sentinel.
                        case 110:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._userCustomCalculation2_HasValue = false;
                                this._userCustomCalculation2 = -1;
                            }
                            else
                            {
                                this._userCustomCalculation2 = ((double)(value));
                                this._userCustomCalculation2_HasValue = true;
                            }
                            break;
                        // The suffix 3 field is a double with the -1 sentinel.
                        case 111:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._userCustomCalculation3_HasValue = false;
                                this._userCustomCalculation3 = -1;
                            }
                            else
                            {
                                this._userCustomCalculation3 = ((double)(value));
                                this._userCustomCalculation3_HasValue = true;
                            }
                            break;
                        // The suffix 4 field is the last of the five, at ordinal 112.
                        case 112:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._userCustomCalculation4_HasValue = false;
                                this._userCustomCalculation4 = -1;
                            }
                            else
                            {
                                this._userCustomCalculation4 = ((double)(value));
                                this._userCustomCalculation4_HasValue = true;
                            }
                            break;
                        // _width at ordinal 113 is the last mapped field. A double with the -1
                        // sentinel.
                        case 113:
                            if ((value == global::System.DBNull.Value))
                            {
                                this._width_HasValue = false;
                                this._width = -1;
                            }
                            else
                            {
                                // As with every double case, the value must already be a boxed
                                // double. For example, 0.08 is stored, while 0.08f throws.
                                this._width = ((double)(value));
                                this._width_HasValue = true;
                            }
                            break;
                        default:
                            // An unmapped ordinal throws with the same message as the getter, and
                            // no field or flag is changed.
                            throw new ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
                    }
                }
            }
        }
    }
}
