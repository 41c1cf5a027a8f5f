/*
 * Stores the nullable columns of the Peak table in typed fields, each paired with a boolean flag
 * that records whether the column currently holds a value, instead of using a DataRow-style null.
 * Each column gets three members that act on the same pair of fields: a property, an IsXNull query
 * that returns the flag's negation, and a SetXNull method that clears the flag. The property's
 * getter returns the field while the flag is set and otherwise throws StrongTypingException naming
 * the column and the Peak table. Numeric setters mark the column present for any value, while
 * string setters mark it present only for a non-null string. A column that may be empty should be
 * tested with its IsXNull method before it is read, or the read throws.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System.Data;


    public partial class OptimizedQuantDataSet : IQuantDataSet {

        public partial class PeakRow : IPeakRow {
            /// <summary>
            /// Double column whose value lives in _massMatchScore and whose presence lives in
            /// _massMatchScore_HasValue; the getter, setter, IsMassMatchScoreNull and
            /// SetMassMatchScoreNull read or change only those two fields.
            /// </summary>
            public double MassMatchScore {
                get {
                    // The flag, not the stored number, decides the outcome. A row whose
                    // _massMatchScore holds 0.0 while the flag is false still takes the throwing
                    // branch, so zero cannot be used to mean empty.
                    if ((this._massMatchScore_HasValue)) {
                        return this._massMatchScore;
                    }
                    else {
                        // An empty column is reported by an exception rather than by a sentinel
                        // such as NaN or zero. Code that reads without first calling
                        // IsMassMatchScoreNull must be ready to catch StrongTypingException.
                        throw new global::System.Data.StrongTypingException("The value for column \'MassMatchScore\' in table \'Peak\' is null.");
                    }
                }
                // Any double marks the column present, including 0, negative values, NaN and
                // infinities. The only way back to the empty state is SetMassMatchScoreNull.
                set {
                    this._massMatchScore = value;
                    this._massMatchScore_HasValue = true;
                }
            }

            /// <summary>
            /// Returns the negation of the flag, so it is true exactly when the getter above would
            /// throw. Calling it never throws.
            /// </summary>
            public bool IsMassMatchScoreNull() {
                return !this._massMatchScore_HasValue;
            }

            /// <summary>
            /// Clears only the flag; _massMatchScore keeps its last number but can no longer be
            /// read. For example, after setting 87.5 and calling this, the getter throws even
            /// though the field still holds 87.5. Assigning 90 afterwards makes the column readable
            /// again and returns 90.
            /// </summary>
            public void SetMassMatchScoreNull() {
                this._massMatchScore_HasValue = false;
            }

            /// <summary>
            /// Same double pattern, with _massSpacingScore holding the number and
            /// _massSpacingScore_HasValue deciding whether the getter may return it.
            /// </summary>
            public double MassSpacingScore {
                get {
                    if ((this._massSpacingScore_HasValue)) {
                        return this._massSpacingScore;
                    }
                    else {
                        // The message names both the column and the Peak table, so a failed read
                        // points at the exact empty cell.
                        throw new global::System.Data.StrongTypingException("The value for column \'MassSpacingScore\' in table \'Peak\' is null.");
                    }
                }
                // The value and the flag are written together, so after any assignment the getter
                // returns exactly the number just assigned.
                set {
                    this._massSpacingScore = value;
                    this._massSpacingScore_HasValue = true;
                }
            }

            /// <summary>
            /// A check that does not throw, to run before reading MassSpacingScore. It is true
            /// after SetMassSpacingScoreNull and false after any assignment through the setter.
            /// </summary>
            public bool IsMassSpacingScoreNull() {
                return !this._massSpacingScore_HasValue;
            }

            /// <summary>
            /// Leaves _massSpacingScore untouched. IsMassSpacingScoreNull reports true from here
            /// until the setter runs again.
            /// </summary>
            public void SetMassSpacingScoreNull() {
                this._massSpacingScore_HasValue = false;
            }

            /// <summary>
            /// Double column backed by _matrixSpikePercentDeviation and its flag; whether the
            /// getter returns or throws depends only on the flag.
            /// </summary>
            public double MatrixSpikePercentDeviation {
                get {
                    if ((this._matrixSpikePercentDeviation_HasValue)) {
                        return this._matrixSpikePercentDeviation;
                    }
                    else {
                        // Negative and positive deviations are both ordinary values here. Only an
                        // unset flag leads to this exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentDeviation\' in table \'Peak\' is null.");
                    }
                }
                // No range check is applied, so a value such as -250.0 or 1e9 is stored and marked
                // present as it is.
                set {
                    this._matrixSpikePercentDeviation = value;
                    this._matrixSpikePercentDeviation_HasValue = true;
                }
            }

            /// <summary>
            /// True when the column has been cleared or not yet assigned through the setter.
            /// </summary>
            public bool IsMatrixSpikePercentDeviationNull() {
                return !this._matrixSpikePercentDeviation_HasValue;
            }

            /// <summary>
            /// Clearing the flag does not reset the stored double to zero. The old number stays in
            /// the field and is simply hidden from the getter.
            /// </summary>
            public void SetMatrixSpikePercentDeviationNull() {
                this._matrixSpikePercentDeviation_HasValue = false;
            }

            /// <summary>
            /// Double column backed by _matrixSpikePercentRecovery and its flag, following the same
            /// value-plus-flag rule as the other numeric columns.
            /// </summary>
            public double MatrixSpikePercentRecovery {
                get {
                    if ((this._matrixSpikePercentRecovery_HasValue)) {
                        return this._matrixSpikePercentRecovery;
                    }
                    else {
                        // Reached whenever the flag is false, regardless of what number
                        // _matrixSpikePercentRecovery holds.
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecovery\' in table \'Peak\' is null.");
                    }
                }
                // For example, assigning 102.3 stores it and sets the flag, so
                // IsMatrixSpikePercentRecoveryNull then returns false and the getter returns
                // 102.3.
                set {
                    this._matrixSpikePercentRecovery = value;
                    this._matrixSpikePercentRecovery_HasValue = true;
                }
            }

            /// <summary>
            /// The negation of _matrixSpikePercentRecovery_HasValue; it does not inspect the stored
            /// number.
            /// </summary>
            public bool IsMatrixSpikePercentRecoveryNull() {
                return !this._matrixSpikePercentRecovery_HasValue;
            }

            /// <summary>
            /// After this call the getter throws until a new value is assigned; re-reading the old
            /// value is not possible through this class's members.
            /// </summary>
            public void SetMatrixSpikePercentRecoveryNull() {
                this._matrixSpikePercentRecovery_HasValue = false;
            }

            /// <summary>
            /// Double column for MZ, stored in _mZ with presence in _mZ_HasValue. The getter
            /// returns the raw double without any rounding or unit conversion.
            /// </summary>
            public double MZ {
                get {
                    if ((this._mZ_HasValue)) {
                        return this._mZ;
                    }
                    else {
                        // The column name in the message is MZ, matching the property name, so the
                        // exception text can be searched against this accessor.
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'Peak\' is null.");
                    }
                }
                // A value of 0.0 is accepted and counts as present; only SetMZNull marks the
                // column empty.
                set {
                    this._mZ = value;
                    this._mZ_HasValue = true;
                }
            }

            /// <summary>
            /// Test this before reading MZ, since the getter throws on an empty column.
            /// </summary>
            public bool IsMZNull() {
                return !this._mZ_HasValue;
            }

            /// <summary>
            /// Hides _mZ from the getter without changing it, so IsMZNull and the getter agree from
            /// this point on.
            /// </summary>
            public void SetMZNull() {
                this._mZ_HasValue = false;
            }

            /// <summary>
            /// Double column backed by _noise and _noise_HasValue; the getter, IsNoiseNull and
            /// SetNoiseNull all key off the same flag.
            /// </summary>
            public double Noise {
                get {
                    if ((this._noise_HasValue)) {
                        return this._noise;
                    }
                    else {
                        // Thrown when _noise_HasValue is false, even if _noise still holds a
                        // number from an earlier assignment.
                        throw new global::System.Data.StrongTypingException("The value for column \'Noise\' in table \'Peak\' is null.");
                    }
                }
                // Any double, including 0 and NaN, is stored and marks the column present.
                set {
                    this._noise = value;
                    this._noise_HasValue = true;
                }
            }

            /// <summary>
            /// Negation of _noise_HasValue; never throws.
            /// </summary>
            public bool IsNoiseNull() {
                return !this._noise_HasValue;
            }

            /// <summary>
            /// Only the flag changes. A later assignment of, say, 12.0 restores readability with
            /// the new value, not the old one.
            /// </summary>
            public void SetNoiseNull() {
                this._noise_HasValue = false;
            }

            /// <summary>
            /// First string column in this group. String setters differ from the numeric ones:
            /// whether the column is present follows from whether the assigned reference is null.
            /// </summary>
            public string NoiseRegions {
                get {
                    if ((this._noiseRegions_HasValue)) {
                        return this._noiseRegions;
                    }
                    else {
                        // Thrown when the flag is false, which after a setter call means the last
                        // string assigned was null.
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseRegions\' in table \'Peak\' is null.");
                    }
                }
                // Example: assigning "" sets the flag true, so the getter returns ""; assigning
                // null sets the flag false, so the getter throws. A null assignment therefore
                // reads back as an exception rather than as null.
                set {
                    this._noiseRegions = value;
                    this._noiseRegions_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Distinguishes an empty column from an empty string, which counts as present: ""
            /// gives false, a null assignment gives true.
            /// </summary>
            public bool IsNoiseRegionsNull() {
                return !this._noiseRegions_HasValue;
            }

            /// <summary>
            /// Clears the flag but keeps the old string in _noiseRegions. Assigning null through
            /// the setter reaches the same empty state and also replaces the stored reference with
            /// null.
            /// </summary>
            public void SetNoiseRegionsNull() {
                this._noiseRegions_HasValue = false;
            }

            /// <summary>
            /// Short column, so the setter accepts any value from -32768 to 32767 and marks it
            /// present, including 0 and negative counts.
            /// </summary>
            public short NumberOfVerifiedIons {
                get {
                    if ((this._numberOfVerifiedIons_HasValue)) {
                        return this._numberOfVerifiedIons;
                    }
                    else {
                        // An unset count throws rather than returning 0, so zero and missing stay
                        // distinguishable through IsNumberOfVerifiedIonsNull.
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberOfVerifiedIons\' in table \'Peak\' is null.");
                    }
                }
                // Callers holding an int must narrow it to short before assigning, since short is
                // the column type.
                set {
                    this._numberOfVerifiedIons = value;
                    this._numberOfVerifiedIons_HasValue = true;
                }
            }

            /// <summary>
            /// True when no count has been assigned since the last SetNumberOfVerifiedIonsNull, or
            /// none assigned at all.
            /// </summary>
            public bool IsNumberOfVerifiedIonsNull() {
                return !this._numberOfVerifiedIons_HasValue;
            }

            /// <summary>
            /// Leaves _numberOfVerifiedIons unchanged and only hides it from the getter.
            /// </summary>
            public void SetNumberOfVerifiedIonsNull() {
                this._numberOfVerifiedIons_HasValue = false;
            }

            /// <summary>
            /// String column following the same null-based presence rule as NoiseRegions; the
            /// Outlier columns that follow in this group all use this rule.
            /// </summary>
            public string OutlierAccuracy {
                get {
                    if ((this._outlierAccuracy_HasValue)) {
                        return this._outlierAccuracy;
                    }
                    else {
                        // Thrown for an empty column; an assigned empty string does not reach here
                        // because it counts as present.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAccuracy\' in table \'Peak\' is null.");
                    }
                }
                // Assigning null both stores null and clears the flag, so the setter alone can
                // mark this column empty, without calling SetOutlierAccuracyNull.
                set {
                    this._outlierAccuracy = value;
                    this._outlierAccuracy_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Negation of _outlierAccuracy_HasValue.
            /// </summary>
            public bool IsOutlierAccuracyNull() {
                return !this._outlierAccuracy_HasValue;
            }

            /// <summary>
            /// Leaves _outlierAccuracy holding its previous string; only the flag changes.
            /// </summary>
            public void SetOutlierAccuracyNull() {
                this._outlierAccuracy_HasValue = false;
            }

            /// <summary>
            /// String column using the null-based presence rule; its value and flag are
            /// _outlierBelowLimitOfDetection and _outlierBelowLimitOfDetection_HasValue.
            /// </summary>
            public string OutlierBelowLimitOfDetection {
                get {
                    if ((this._outlierBelowLimitOfDetection_HasValue)) {
                        return this._outlierBelowLimitOfDetection;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfDetection\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null, so a whitespace-only string is stored and
                // reported as present.
                set {
                    this._outlierBelowLimitOfDetection = value;
                    this._outlierBelowLimitOfDetection_HasValue = (value != null);
                }
            }

            /// <summary>
            /// True after a null assignment or after SetOutlierBelowLimitOfDetectionNull.
            /// </summary>
            public bool IsOutlierBelowLimitOfDetectionNull() {
                return !this._outlierBelowLimitOfDetection_HasValue;
            }

            public void SetOutlierBelowLimitOfDetectionNull() {
                this._outlierBelowLimitOfDetection_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule; no content validation is applied to the stored
            /// text.
            /// </summary>
            public string OutlierBelowLimitOfQuantitation {
                get {
                    if ((this._outlierBelowLimitOfQuantitation_HasValue)) {
                        return this._outlierBelowLimitOfQuantitation;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfQuantitation\' in table \'Peak\' is null.");
                    }
                }
                // Any non-null string, whatever its content, sets the flag true.
                set {
                    this._outlierBelowLimitOfQuantitation = value;
                    this._outlierBelowLimitOfQuantitation_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Reports whether the getter would throw.
            /// </summary>
            public bool IsOutlierBelowLimitOfQuantitationNull() {
                return !this._outlierBelowLimitOfQuantitation_HasValue;
            }

            public void SetOutlierBelowLimitOfQuantitationNull() {
                this._outlierBelowLimitOfQuantitation_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule, backed by
            /// _outlierBlankConcentrationOutsideLimit and its flag.
            /// </summary>
            public string OutlierBlankConcentrationOutsideLimit {
                get {
                    if ((this._outlierBlankConcentrationOutsideLimit_HasValue)) {
                        return this._outlierBlankConcentrationOutsideLimit;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBlankConcentrationOutsideLimit\' in table \'Peak\' is null.");
                    }
                }
                // Example: assigning "x" makes IsOutlierBlankConcentrationOutsideLimitNull false;
                // assigning null afterwards makes it true and the getter throws.
                set {
                    this._outlierBlankConcentrationOutsideLimit = value;
                    this._outlierBlankConcentrationOutsideLimit_HasValue = (value != null);
                }
            }

            public bool IsOutlierBlankConcentrationOutsideLimitNull() {
                return !this._outlierBlankConcentrationOutsideLimit_HasValue;
            }

            /// <summary>
            /// Clears only the flag; the stored string is kept but unreadable.
            /// </summary>
            public void SetOutlierBlankConcentrationOutsideLimitNull() {
                this._outlierBlankConcentrationOutsideLimit_HasValue = false;
            }

            /// <summary>
            /// String column with the same null-based rule; it is independent of every other
            /// column's flag.
            /// </summary>
            public string OutlierCapacityFactor {
                get {
                    if ((this._outlierCapacityFactor_HasValue)) {
                        return this._outlierCapacityFactor;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCapacityFactor\' in table \'Peak\' is null.");
                    }
                }
                // The string reference is stored as given and returned as is by the getter.
                set {
                    this._outlierCapacityFactor = value;
                    this._outlierCapacityFactor_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Negation of _outlierCapacityFactor_HasValue.
            /// </summary>
            public bool IsOutlierCapacityFactorNull() {
                return !this._outlierCapacityFactor_HasValue;
            }

            public void SetOutlierCapacityFactorNull() {
                this._outlierCapacityFactor_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based rule, backed by _outlierCCISTDResponseRatio and
            /// its flag.
            /// </summary>
            public string OutlierCCISTDResponseRatio {
                get {
                    if ((this._outlierCCISTDResponseRatio_HasValue)) {
                        return this._outlierCCISTDResponseRatio;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCISTDResponseRatio\' in table \'Peak\' is null.");
                    }
                }
                // A null assignment clears presence immediately; there is no separate step needed
                // to mark it empty.
                set {
                    this._outlierCCISTDResponseRatio = value;
                    this._outlierCCISTDResponseRatio_HasValue = (value != null);
                }
            }

            public bool IsOutlierCCISTDResponseRatioNull() {
                return !this._outlierCCISTDResponseRatio_HasValue;
            }

            public void SetOutlierCCISTDResponseRatioNull() {
                this._outlierCCISTDResponseRatio_HasValue = false;
            }

            /// <summary>
            /// String column, distinct from OutlierCCISTDResponseRatio above; each has its own
            /// value field and flag, so clearing one leaves the other as it was.
            /// </summary>
            public string OutlierCCResponseRatio {
                get {
                    if ((this._outlierCCResponseRatio_HasValue)) {
                        return this._outlierCCResponseRatio;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCResponseRatio\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check, as for the other string columns.
                set {
                    this._outlierCCResponseRatio = value;
                    this._outlierCCResponseRatio_HasValue = (value != null);
                }
            }

            public bool IsOutlierCCResponseRatioNull() {
                return !this._outlierCCResponseRatio_HasValue;
            }

            public void SetOutlierCCResponseRatioNull() {
                this._outlierCCResponseRatio_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule, held in _outlierCCRetentionTime and
            /// its flag.
            /// </summary>
            public string OutlierCCRetentionTime {
                get {
                    if ((this._outlierCCRetentionTime_HasValue)) {
                        return this._outlierCCRetentionTime;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCRetentionTime\' in table \'Peak\' is null.");
                    }
                }
                set {
                    this._outlierCCRetentionTime = value;
                    this._outlierCCRetentionTime_HasValue = (value != null);
                }
            }

            /// <summary>
            /// True when the getter would throw for this column.
            /// </summary>
            public bool IsOutlierCCRetentionTimeNull() {
                return !this._outlierCCRetentionTime_HasValue;
            }

            public void SetOutlierCCRetentionTimeNull() {
                this._outlierCCRetentionTime_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule, backed by _outlierFullWidthHalfMaximum and its
            /// flag.
            /// </summary>
            public string OutlierFullWidthHalfMaximum {
                get {
                    if ((this._outlierFullWidthHalfMaximum_HasValue)) {
                        return this._outlierFullWidthHalfMaximum;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierFullWidthHalfMaximum\' in table \'Peak\' is null.");
                    }
                }
                // An empty string counts as a present value here, just as for the other string
                // columns.
                set {
                    this._outlierFullWidthHalfMaximum = value;
                    this._outlierFullWidthHalfMaximum_HasValue = (value != null);
                }
            }

            public bool IsOutlierFullWidthHalfMaximumNull() {
                return !this._outlierFullWidthHalfMaximum_HasValue;
            }

            public void SetOutlierFullWidthHalfMaximumNull() {
                this._outlierFullWidthHalfMaximum_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierIntegrationQualityMetric {
                get {
                    if ((this._outlierIntegrationQualityMetric_HasValue)) {
                        return this._outlierIntegrationQualityMetric;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierIntegrationQualityMetric\' in table \'Peak\' is null.");
                    }
                }
                // Stores the reference and sets the flag from value != null in one step.
                set {
                    this._outlierIntegrationQualityMetric = value;
                    this._outlierIntegrationQualityMetric_HasValue = (value != null);
                }
            }

            public bool IsOutlierIntegrationQualityMetricNull() {
                return !this._outlierIntegrationQualityMetric_HasValue;
            }

            /// <summary>
            /// Hides the stored string from the getter without clearing it.
            /// </summary>
            public void SetOutlierIntegrationQualityMetricNull() {
                this._outlierIntegrationQualityMetric_HasValue = false;
            }

            /// <summary>
            /// String column, separate from OutlierISTDResponsePercentDeviation below, with its own
            /// value and flag.
            /// </summary>
            public string OutlierISTDResponse {
                get {
                    if ((this._outlierISTDResponse_HasValue)) {
                        return this._outlierISTDResponse;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierISTDResponse\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check on the assigned string.
                set {
                    this._outlierISTDResponse = value;
                    this._outlierISTDResponse_HasValue = (value != null);
                }
            }

            public bool IsOutlierISTDResponseNull() {
                return !this._outlierISTDResponse_HasValue;
            }

            public void SetOutlierISTDResponseNull() {
                this._outlierISTDResponse_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule; its exception message names
            /// OutlierISTDResponsePercentDeviation and Peak.
            /// </summary>
            public string OutlierISTDResponsePercentDeviation {
                get {
                    if ((this._outlierISTDResponsePercentDeviation_HasValue)) {
                        return this._outlierISTDResponsePercentDeviation;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierISTDResponsePercentDeviation\' in table \'Peak\' is null.");
                    }
                }
                // Assigning null here only affects this column's flag, not that of
                // OutlierISTDResponse.
                set {
                    this._outlierISTDResponsePercentDeviation = value;
                    this._outlierISTDResponsePercentDeviation_HasValue = (value != null);
                }
            }

            public bool IsOutlierISTDResponsePercentDeviationNull() {
                return !this._outlierISTDResponsePercentDeviation_HasValue;
            }

            public void SetOutlierISTDResponsePercentDeviationNull() {
                this._outlierISTDResponsePercentDeviation_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule; it is separate from the numeric MassMatchScore and
            /// similar score columns, and has its own flag.
            /// </summary>
            public string OutlierLibraryMatchScore {
                get {
                    if ((this._outlierLibraryMatchScore_HasValue)) {
                        return this._outlierLibraryMatchScore;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierLibraryMatchScore\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierLibraryMatchScore = value;
                    this._outlierLibraryMatchScore_HasValue = (value != null);
                }
            }

            public bool IsOutlierLibraryMatchScoreNull() {
                return !this._outlierLibraryMatchScore_HasValue;
            }

            public void SetOutlierLibraryMatchScoreNull() {
                this._outlierLibraryMatchScore_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule, backed by _outlierMassAccuracy and
            /// its flag.
            /// </summary>
            public string OutlierMassAccuracy {
                get {
                    if ((this._outlierMassAccuracy_HasValue)) {
                        return this._outlierMassAccuracy;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMassAccuracy\' in table \'Peak\' is null.");
                    }
                }
                set {
                    this._outlierMassAccuracy = value;
                    this._outlierMassAccuracy_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Negation of _outlierMassAccuracy_HasValue.
            /// </summary>
            public bool IsOutlierMassAccuracyNull() {
                return !this._outlierMassAccuracy_HasValue;
            }

            public void SetOutlierMassAccuracyNull() {
                this._outlierMassAccuracy_HasValue = false;
            }

            /// <summary>
            /// String column, independent of the double MassMatchScore column. Clearing one does
            /// not clear the other, and they follow different presence rules.
            /// </summary>
            public string OutlierMassMatchScore {
                get {
                    if ((this._outlierMassMatchScore_HasValue)) {
                        return this._outlierMassMatchScore;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMassMatchScore\' in table \'Peak\' is null.");
                    }
                }
                // Unlike MassMatchScore, whose setter marks any double present, this setter marks
                // a null assignment as empty.
                set {
                    this._outlierMassMatchScore = value;
                    this._outlierMassMatchScore_HasValue = (value != null);
                }
            }

            public bool IsOutlierMassMatchScoreNull() {
                return !this._outlierMassMatchScore_HasValue;
            }

            public void SetOutlierMassMatchScoreNull() {
                this._outlierMassMatchScore_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierMatrixSpikeGroupRecovery {
                get {
                    if ((this._outlierMatrixSpikeGroupRecovery_HasValue)) {
                        return this._outlierMatrixSpikeGroupRecovery;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeGroupRecovery\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check.
                set {
                    this._outlierMatrixSpikeGroupRecovery = value;
                    this._outlierMatrixSpikeGroupRecovery_HasValue = (value != null);
                }
            }

            public bool IsOutlierMatrixSpikeGroupRecoveryNull() {
                return !this._outlierMatrixSpikeGroupRecovery_HasValue;
            }

            public void SetOutlierMatrixSpikeGroupRecoveryNull() {
                this._outlierMatrixSpikeGroupRecovery_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule, backed by _outlierMatrixSpikeOutOfLimits and its
            /// flag.
            /// </summary>
            public string OutlierMatrixSpikeOutOfLimits {
                get {
                    if ((this._outlierMatrixSpikeOutOfLimits_HasValue)) {
                        return this._outlierMatrixSpikeOutOfLimits;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeOutOfLimits\' in table \'Peak\' is null.");
                    }
                }
                set {
                    this._outlierMatrixSpikeOutOfLimits = value;
                    this._outlierMatrixSpikeOutOfLimits_HasValue = (value != null);
                }
            }

            /// <summary>
            /// True when the column holds no readable value.
            /// </summary>
            public bool IsOutlierMatrixSpikeOutOfLimitsNull() {
                return !this._outlierMatrixSpikeOutOfLimits_HasValue;
            }

            public void SetOutlierMatrixSpikeOutOfLimitsNull() {
                this._outlierMatrixSpikeOutOfLimits_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierMatrixSpikeOutsidePercentDeviation {
                get {
                    if ((this._outlierMatrixSpikeOutsidePercentDeviation_HasValue)) {
                        return this._outlierMatrixSpikeOutsidePercentDeviation;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeOutsidePercentDeviation\' in table \'Peak\' is null.");
                    }
                }
                // Assigning null clears the flag, so the getter then throws instead of returning
                // null.
                set {
                    this._outlierMatrixSpikeOutsidePercentDeviation = value;
                    this._outlierMatrixSpikeOutsidePercentDeviation_HasValue = (value != null);
                }
            }

            public bool IsOutlierMatrixSpikeOutsidePercentDeviationNull() {
                return !this._outlierMatrixSpikeOutsidePercentDeviation_HasValue;
            }

            public void SetOutlierMatrixSpikeOutsidePercentDeviationNull() {
                this._outlierMatrixSpikeOutsidePercentDeviation_HasValue = false;
            }

            /// <summary>
            /// String column, independent of the double MatrixSpikePercentRecovery column above;
            /// each keeps its own flag.
            /// </summary>
            public string OutlierMatrixSpikePercentRecovery {
                get {
                    if ((this._outlierMatrixSpikePercentRecovery_HasValue)) {
                        return this._outlierMatrixSpikePercentRecovery;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikePercentRecovery\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierMatrixSpikePercentRecovery = value;
                    this._outlierMatrixSpikePercentRecovery_HasValue = (value != null);
                }
            }

            public bool IsOutlierMatrixSpikePercentRecoveryNull() {
                return !this._outlierMatrixSpikePercentRecovery_HasValue;
            }

            public void SetOutlierMatrixSpikePercentRecoveryNull() {
                this._outlierMatrixSpikePercentRecovery_HasValue = false;
            }

            /// <summary>
            /// String column, independent of the short NumberOfVerifiedIons column, which has its
            /// own value and flag.
            /// </summary>
            public string OutlierNumberOfVerifiedIons {
                get {
                    if ((this._outlierNumberOfVerifiedIons_HasValue)) {
                        return this._outlierNumberOfVerifiedIons;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierNumberOfVerifiedIons\' in table \'Peak\' is null.");
                    }
                }
                // Unlike the short column, this one becomes empty when null is assigned.
                set {
                    this._outlierNumberOfVerifiedIons = value;
                    this._outlierNumberOfVerifiedIons_HasValue = (value != null);
                }
            }

            public bool IsOutlierNumberOfVerifiedIonsNull() {
                return !this._outlierNumberOfVerifiedIons_HasValue;
            }

            public void SetOutlierNumberOfVerifiedIonsNull() {
                this._outlierNumberOfVerifiedIons_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierOutOfCalibrationRange {
                get {
                    if ((this._outlierOutOfCalibrationRange_HasValue)) {
                        return this._outlierOutOfCalibrationRange;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierOutOfCalibrationRange\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check on the assigned string.
                set {
                    this._outlierOutOfCalibrationRange = value;
                    this._outlierOutOfCalibrationRange_HasValue = (value != null);
                }
            }

            public bool IsOutlierOutOfCalibrationRangeNull() {
                return !this._outlierOutOfCalibrationRange_HasValue;
            }

            public void SetOutlierOutOfCalibrationRangeNull() {
                this._outlierOutOfCalibrationRange_HasValue = false;
            }

            /// <summary>
            /// String column, separate from the int Plates column near the end, with its own flag
            /// and the string presence rule.
            /// </summary>
            public string OutlierPlates {
                get {
                    if ((this._outlierPlates_HasValue)) {
                        return this._outlierPlates;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierPlates\' in table \'Peak\' is null.");
                    }
                }
                // A null assignment marks it empty, while Plates can only be emptied through
                // SetPlatesNull.
                set {
                    this._outlierPlates = value;
                    this._outlierPlates_HasValue = (value != null);
                }
            }

            public bool IsOutlierPlatesNull() {
                return !this._outlierPlates_HasValue;
            }

            public void SetOutlierPlatesNull() {
                this._outlierPlates_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierPurity {
                get {
                    if ((this._outlierPurity_HasValue)) {
                        return this._outlierPurity;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierPurity\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierPurity = value;
                    this._outlierPurity_HasValue = (value != null);
                }
            }

            public bool IsOutlierPurityNull() {
                return !this._outlierPurity_HasValue;
            }

            public void SetOutlierPurityNull() {
                this._outlierPurity_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule, backed by _outlierQCLCSRecoveryOutOfLimits and its
            /// flag.
            /// </summary>
            public string OutlierQCLCSRecoveryOutOfLimits {
                get {
                    if ((this._outlierQCLCSRecoveryOutOfLimits_HasValue)) {
                        return this._outlierQCLCSRecoveryOutOfLimits;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCLCSRecoveryOutOfLimits\' in table \'Peak\' is null.");
                    }
                }
                // An empty string counts as present; null counts as empty.
                set {
                    this._outlierQCLCSRecoveryOutOfLimits = value;
                    this._outlierQCLCSRecoveryOutOfLimits_HasValue = (value != null);
                }
            }

            public bool IsOutlierQCLCSRecoveryOutOfLimitsNull() {
                return !this._outlierQCLCSRecoveryOutOfLimits_HasValue;
            }

            public void SetOutlierQCLCSRecoveryOutOfLimitsNull() {
                this._outlierQCLCSRecoveryOutOfLimits_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierQCOutOfLimits {
                get {
                    if ((this._outlierQCOutOfLimits_HasValue)) {
                        return this._outlierQCOutOfLimits;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCOutOfLimits\' in table \'Peak\' is null.");
                    }
                }
                set {
                    this._outlierQCOutOfLimits = value;
                    this._outlierQCOutOfLimits_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Negation of _outlierQCOutOfLimits_HasValue.
            /// </summary>
            public bool IsOutlierQCOutOfLimitsNull() {
                return !this._outlierQCOutOfLimits_HasValue;
            }

            public void SetOutlierQCOutOfLimitsNull() {
                this._outlierQCOutOfLimits_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule, separate from OutlierSampleOutsideRSD below.
            /// </summary>
            public string OutlierQCOutsideRSD {
                get {
                    if ((this._outlierQCOutsideRSD_HasValue)) {
                        return this._outlierQCOutsideRSD;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCOutsideRSD\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check.
                set {
                    this._outlierQCOutsideRSD = value;
                    this._outlierQCOutsideRSD_HasValue = (value != null);
                }
            }

            public bool IsOutlierQCOutsideRSDNull() {
                return !this._outlierQCOutsideRSD_HasValue;
            }

            public void SetOutlierQCOutsideRSDNull() {
                this._outlierQCOutsideRSD_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierQValue {
                get {
                    if ((this._outlierQValue_HasValue)) {
                        return this._outlierQValue;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQValue\' in table \'Peak\' is null.");
                    }
                }
                // Stores the reference and sets the flag from value != null.
                set {
                    this._outlierQValue = value;
                    this._outlierQValue_HasValue = (value != null);
                }
            }

            public bool IsOutlierQValueNull() {
                return !this._outlierQValue_HasValue;
            }

            public void SetOutlierQValueNull() {
                this._outlierQValue_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule, separate from OutlierRetentionTime and
            /// OutlierCCRetentionTime, each of which has its own flag.
            /// </summary>
            public string OutlierRelativeRetentionTime {
                get {
                    if ((this._outlierRelativeRetentionTime_HasValue)) {
                        return this._outlierRelativeRetentionTime;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRelativeRetentionTime\' in table \'Peak\' is null.");
                    }
                }
                // A null assignment clears presence for this column only.
                set {
                    this._outlierRelativeRetentionTime = value;
                    this._outlierRelativeRetentionTime_HasValue = (value != null);
                }
            }

            public bool IsOutlierRelativeRetentionTimeNull() {
                return !this._outlierRelativeRetentionTime_HasValue;
            }

            public void SetOutlierRelativeRetentionTimeNull() {
                this._outlierRelativeRetentionTime_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule; the Front and Rear columns do not
            /// share a flag.
            /// </summary>
            public string OutlierResolutionFront {
                get {
                    if ((this._outlierResolutionFront_HasValue)) {
                        return this._outlierResolutionFront;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResolutionFront\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierResolutionFront = value;
                    this._outlierResolutionFront_HasValue = (value != null);
                }
            }

            public bool IsOutlierResolutionFrontNull() {
                return !this._outlierResolutionFront_HasValue;
            }

            public void SetOutlierResolutionFrontNull() {
                this._outlierResolutionFront_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule, independent of OutlierResolutionFront.
            /// </summary>
            public string OutlierResolutionRear {
                get {
                    if ((this._outlierResolutionRear_HasValue)) {
                        return this._outlierResolutionRear;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResolutionRear\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check.
                set {
                    this._outlierResolutionRear = value;
                    this._outlierResolutionRear_HasValue = (value != null);
                }
            }

            public bool IsOutlierResolutionRearNull() {
                return !this._outlierResolutionRear_HasValue;
            }

            public void SetOutlierResolutionRearNull() {
                this._outlierResolutionRear_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierRetentionTime {
                get {
                    if ((this._outlierRetentionTime_HasValue)) {
                        return this._outlierRetentionTime;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRetentionTime\' in table \'Peak\' is null.");
                    }
                }
                // Assigning "" keeps the column present; assigning null empties it.
                set {
                    this._outlierRetentionTime = value;
                    this._outlierRetentionTime_HasValue = (value != null);
                }
            }

            public bool IsOutlierRetentionTimeNull() {
                return !this._outlierRetentionTime_HasValue;
            }

            public void SetOutlierRetentionTimeNull() {
                this._outlierRetentionTime_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule.
            /// </summary>
            public string OutlierSampleAmountOutOfLimits {
                get {
                    if ((this._outlierSampleAmountOutOfLimits_HasValue)) {
                        return this._outlierSampleAmountOutOfLimits;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSampleAmountOutOfLimits\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierSampleAmountOutOfLimits = value;
                    this._outlierSampleAmountOutOfLimits_HasValue = (value != null);
                }
            }

            public bool IsOutlierSampleAmountOutOfLimitsNull() {
                return !this._outlierSampleAmountOutOfLimits_HasValue;
            }

            public void SetOutlierSampleAmountOutOfLimitsNull() {
                this._outlierSampleAmountOutOfLimits_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierSampleOutsideRSD {
                get {
                    if ((this._outlierSampleOutsideRSD_HasValue)) {
                        return this._outlierSampleOutsideRSD;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSampleOutsideRSD\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check.
                set {
                    this._outlierSampleOutsideRSD = value;
                    this._outlierSampleOutsideRSD_HasValue = (value != null);
                }
            }

            public bool IsOutlierSampleOutsideRSDNull() {
                return !this._outlierSampleOutsideRSD_HasValue;
            }

            public void SetOutlierSampleOutsideRSDNull() {
                this._outlierSampleOutsideRSD_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule.
            /// </summary>
            public string OutlierSaturationRecovery {
                get {
                    if ((this._outlierSaturationRecovery_HasValue)) {
                        return this._outlierSaturationRecovery;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSaturationRecovery\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierSaturationRecovery = value;
                    this._outlierSaturationRecovery_HasValue = (value != null);
                }
            }

            public bool IsOutlierSaturationRecoveryNull() {
                return !this._outlierSaturationRecovery_HasValue;
            }

            public void SetOutlierSaturationRecoveryNull() {
                this._outlierSaturationRecovery_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierSignalToNoiseRatioBelowLimit {
                get {
                    if ((this._outlierSignalToNoiseRatioBelowLimit_HasValue)) {
                        return this._outlierSignalToNoiseRatioBelowLimit;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSignalToNoiseRatioBelowLimit\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check.
                set {
                    this._outlierSignalToNoiseRatioBelowLimit = value;
                    this._outlierSignalToNoiseRatioBelowLimit_HasValue = (value != null);
                }
            }

            public bool IsOutlierSignalToNoiseRatioBelowLimitNull() {
                return !this._outlierSignalToNoiseRatioBelowLimit_HasValue;
            }

            public void SetOutlierSignalToNoiseRatioBelowLimitNull() {
                this._outlierSignalToNoiseRatioBelowLimit_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule, separate from OutlierSurrogatePercentRecovery.
            /// </summary>
            public string OutlierSurrogateOutOfLimits {
                get {
                    if ((this._outlierSurrogateOutOfLimits_HasValue)) {
                        return this._outlierSurrogateOutOfLimits;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSurrogateOutOfLimits\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierSurrogateOutOfLimits = value;
                    this._outlierSurrogateOutOfLimits_HasValue = (value != null);
                }
            }

            public bool IsOutlierSurrogateOutOfLimitsNull() {
                return !this._outlierSurrogateOutOfLimits_HasValue;
            }

            public void SetOutlierSurrogateOutOfLimitsNull() {
                this._outlierSurrogateOutOfLimits_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule.
            /// </summary>
            public string OutlierSurrogatePercentRecovery {
                get {
                    if ((this._outlierSurrogatePercentRecovery_HasValue)) {
                        return this._outlierSurrogatePercentRecovery;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSurrogatePercentRecovery\' in table \'Peak\' is null.");
                    }
                }
                // Presence follows the null check.
                set {
                    this._outlierSurrogatePercentRecovery = value;
                    this._outlierSurrogatePercentRecovery_HasValue = (value != null);
                }
            }

            public bool IsOutlierSurrogatePercentRecoveryNull() {
                return !this._outlierSurrogatePercentRecovery_HasValue;
            }

            public void SetOutlierSurrogatePercentRecoveryNull() {
                this._outlierSurrogatePercentRecovery_HasValue = false;
            }

            /// <summary>
            /// String column with the same rule.
            /// </summary>
            public string OutlierSymmetry {
                get {
                    if ((this._outlierSymmetry_HasValue)) {
                        return this._outlierSymmetry;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSymmetry\' in table \'Peak\' is null.");
                    }
                }
                // Presence is set from value != null.
                set {
                    this._outlierSymmetry = value;
                    this._outlierSymmetry_HasValue = (value != null);
                }
            }

            public bool IsOutlierSymmetryNull() {
                return !this._outlierSymmetry_HasValue;
            }

            public void SetOutlierSymmetryNull() {
                this._outlierSymmetry_HasValue = false;
            }

            /// <summary>
            /// Int column. Any int, including 0 and int.MinValue, is stored and marked present.
            /// Unlike the string OutlierPlates column, assigning a value can never make it empty.
            /// </summary>
            public int Plates {
                get {
                    if ((this._plates_HasValue)) {
                        return this._plates;
                    }
                    else {
                        // Thrown only while _plates_HasValue is false, whatever number _plates
                        // holds.
                        throw new global::System.Data.StrongTypingException("The value for column \'Plates\' in table \'Peak\' is null.");
                    }
                }
                // Writes the value and sets the flag together, so the getter then returns exactly
                // the assigned int.
                set {
                    this._plates = value;
                    this._plates_HasValue = true;
                }
            }

            /// <summary>
            /// Negation of _plates_HasValue; use it before reading Plates to avoid the exception.
            /// </summary>
            public bool IsPlatesNull() {
                return !this._plates_HasValue;
            }

            /// <summary>
            /// The only way to empty this int column; _plates keeps its number but is hidden from
            /// the getter.
            /// </summary>
            public void SetPlatesNull() {
                this._plates_HasValue = false;
            }

            /// <summary>
            /// String column with the null-based presence rule, backed by _promoteHit and
            /// _promoteHit_HasValue.
            /// </summary>
            public string PromoteHit {
                get {
                    if ((this._promoteHit_HasValue)) {
                        return this._promoteHit;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'PromoteHit\' in table \'Peak\' is null.");
                    }
                }
                // Example: assigning "Y" makes the getter return "Y"; assigning null afterwards
                // makes IsPromoteHitNull true and the getter throw.
                set {
                    this._promoteHit = value;
                    this._promoteHit_HasValue = (value != null);
                }
            }

            /// <summary>
            /// Negation of _promoteHit_HasValue.
            /// </summary>
            public bool IsPromoteHitNull() {
                return !this._promoteHit_HasValue;
            }

            /// <summary>
            /// Clears the flag and leaves _promoteHit holding its last string; assigning null
            /// through the setter empties the column as well.
            /// </summary>
            public void SetPromoteHitNull() {
                this._promoteHit_HasValue = false;
            }
        }
    }
}
