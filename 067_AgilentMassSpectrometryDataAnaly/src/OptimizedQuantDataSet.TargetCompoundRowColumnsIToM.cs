/*
 * Gives a run of TargetCompound columns typed properties, each backed by a value field and a
 * separate has-value flag, so that a column that may be null can still be read as a plain double,
 * int or string. A getter returns its field only while the flag is set, and otherwise throws
 * StrongTypingException naming the column and the table. Numeric setters always mark the value
 * present, while string setters mark it present only when the assigned string is non-null. The
 * Is…Null methods report the flag, and the Set…Null methods clear it without touching the stored
 * value. Callers are expected to test Is…Null before reading a property.
 */
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        public partial class TargetCompoundRow : ITargetCompoundRow
		{
			/// <summary>
			/// The row keeps this column as two pieces of state: the double itself and a flag that
			/// stands in for a database null. The property type is non-nullable, so null can only
			/// be seen through IsISTDResponseLimitHighNull or as the exception the getter throws.
			/// </summary>
			public double ISTDResponseLimitHigh {
				get {
					// Only the flag decides the outcome, never the stored number. A value left
					// behind by SetISTDResponseLimitHighNull is therefore never handed out, even
					// though it still sits in the field.
					if (this._iSTDResponseLimitHigh_HasValue) {
						return this._iSTDResponseLimitHigh;
					}
					// StrongTypingException is the System.Data type that typed rows raise when a
					// null column is read as a value type. Code that reads without checking first
					// must expect it.
					throw new System.Data.StrongTypingException("The value for column \'ISTDResponseLimitHigh\' in table \'TargetCompound\' is null.");
				}
				// The setter stores any double as given, with no range check: zero, negatives, NaN
				// and infinities all count as present. For example, assigning 0.0 makes
				// IsISTDResponseLimitHighNull return false and the getter return 0.0, so zero and
				// null stay distinct.
				set {
					this._iSTDResponseLimitHigh = value;
					this._iSTDResponseLimitHigh_HasValue = true;
				}
			}

			/// <summary>
			/// Returns the negated flag, which is the guard a caller uses to avoid the getter's
			/// exception. It never throws itself.
			/// </summary>
			public bool IsISTDResponseLimitHighNull() {
				return !this._iSTDResponseLimitHigh_HasValue;
			}

			/// <summary>
			/// Clears only the flag. If the field held 12.5, it still holds 12.5, but the next read
			/// throws. The next assignment overwrites 12.5 and sets the flag again, so clearing is
			/// fully undone by one set.
			/// </summary>
			public void SetISTDResponseLimitHighNull() {
				this._iSTDResponseLimitHigh_HasValue = false;
			}

			/// <summary>
			/// Works exactly like ISTDResponseLimitHigh, with its own field and flag. Nothing here
			/// compares the two limits, so a Low above the High is stored just as given.
			/// </summary>
			public double ISTDResponseLimitLow {
				get {
					if (this._iSTDResponseLimitLow_HasValue) {
						return this._iSTDResponseLimitLow;
					}
					throw new System.Data.StrongTypingException("The value for column \'ISTDResponseLimitLow\' in table \'TargetCompound\' is null.");
				}
				set {
					this._iSTDResponseLimitLow = value;
					this._iSTDResponseLimitLow_HasValue = true;
				}
			}

			/// <summary>
			/// True when the low limit is absent. This check is independent of the high limit's
			/// flag, so either limit may be present without the other.
			/// </summary>
			public bool IsISTDResponseLimitLowNull() {
				return !this._iSTDResponseLimitLow_HasValue;
			}

			/// <summary>
			/// Resets only this column's flag. The high limit and every other column on the row
			/// keep their state.
			/// </summary>
			public void SetISTDResponseLimitLowNull() {
				this._iSTDResponseLimitLow_HasValue = false;
			}

			/// <summary>
			/// Stores any double as a present value. No check ties it to
			/// ISTDResponseMinimumPercentDeviation, and a negative deviation is accepted as given.
			/// </summary>
			public double ISTDResponseMaximumPercentDeviation {
				get {
					if (this._iSTDResponseMaximumPercentDeviation_HasValue) {
						return this._iSTDResponseMaximumPercentDeviation;
					}
					throw new System.Data.StrongTypingException("The value for column \'ISTDResponseMaximumPercentDeviation\' in table \'TargetCompound\' is null.");
				}
				set {
					this._iSTDResponseMaximumPercentDeviation = value;
					this._iSTDResponseMaximumPercentDeviation_HasValue = true;
				}
			}

			public bool IsISTDResponseMaximumPercentDeviationNull() {
				return !this._iSTDResponseMaximumPercentDeviation_HasValue;
			}

			public void SetISTDResponseMaximumPercentDeviationNull() {
				this._iSTDResponseMaximumPercentDeviation_HasValue = false;
			}

			/// <summary>
			/// Uses the same flag-guarded pattern as the maximum. A read throws until a value is
			/// assigned, and it throws again after SetISTDResponseMinimumPercentDeviationNull.
			/// </summary>
			public double ISTDResponseMinimumPercentDeviation {
				get {
					if (this._iSTDResponseMinimumPercentDeviation_HasValue) {
						return this._iSTDResponseMinimumPercentDeviation;
					}
					throw new System.Data.StrongTypingException("The value for column \'ISTDResponseMinimumPercentDeviation\' in table \'TargetCompound\' is null.");
				}
				set {
					this._iSTDResponseMinimumPercentDeviation = value;
					this._iSTDResponseMinimumPercentDeviation_HasValue = true;
				}
			}

			public bool IsISTDResponseMinimumPercentDeviationNull() {
				return !this._iSTDResponseMinimumPercentDeviation_HasValue;
			}

			public void SetISTDResponseMinimumPercentDeviationNull() {
				this._iSTDResponseMinimumPercentDeviation_HasValue = false;
			}

			/// <summary>
			/// This is a string column, so presence comes from whether the assigned reference is
			/// null rather than from the setter itself. The getter still throws when the flag is
			/// clear, instead of returning null.
			/// </summary>
			public string KEGGID {
				get {
					if (this._kEGGID_HasValue) {
						return this._kEGGID;
					}
					throw new System.Data.StrongTypingException("The value for column \'KEGGID\' in table \'TargetCompound\' is null.");
				}
				set {
					this._kEGGID = value;
					// The flag follows the incoming reference. Assigning null clears it, just as
					// SetKEGGIDNull does, but it also overwrites the field with null.
					// SetKEGGIDNull, by contrast, leaves the previous string in the field.
					this._kEGGID_HasValue = ((value != null));
				}
			}
			
			/// <summary>
			/// Reflects only the flag. After KEGGID = null this returns true, and reading KEGGID
			/// then throws rather than returning null.
			/// </summary>
			public bool IsKEGGIDNull() {
				return !this._kEGGID_HasValue;
			}

			/// <summary>
			/// Marks the column null but keeps the old string in the field. A later assignment of a
			/// non-null string both replaces it and restores the flag.
			/// </summary>
			public void SetKEGGIDNull() {
				this._kEGGID_HasValue = false;
			}
			/// <summary>
			/// A double with its own presence flag. A negative or zero delta is stored and flagged
			/// present like any other number.
			/// </summary>
			public double LeftRetentionTimeDelta {
				get {
					if (this._leftRetentionTimeDelta_HasValue) {
						return this._leftRetentionTimeDelta;
					}
					throw new System.Data.StrongTypingException("The value for column \'LeftRetentionTimeDelta\' in table \'TargetCompound\' is null.");
				}
				set {
					this._leftRetentionTimeDelta = value;
					this._leftRetentionTimeDelta_HasValue = true;
				}
			}

			public bool IsLeftRetentionTimeDeltaNull() {
				return !this._leftRetentionTimeDelta_HasValue;
			}

			public void SetLeftRetentionTimeDeltaNull() {
				this._leftRetentionTimeDelta_HasValue = false;
			}

			/// <summary>
			/// The getter throws when the flag is clear, so a score of 0.0 that was actually
			/// assigned can still be told apart from a score that was never set.
			/// </summary>
			public double LibraryMatchScore {
				get {
					if (this._libraryMatchScore_HasValue) {
						return this._libraryMatchScore;
					}
					throw new System.Data.StrongTypingException("The value for column \'LibraryMatchScore\' in table \'TargetCompound\' is null.");
				}
				set {
					this._libraryMatchScore = value;
					this._libraryMatchScore_HasValue = true;
				}
			}

			public bool IsLibraryMatchScoreNull() {
				return !this._libraryMatchScore_HasValue;
			}

			public void SetLibraryMatchScoreNull() {
				this._libraryMatchScore_HasValue = false;
			}

			/// <summary>
			/// This minimum is held separately from LibraryMatchScore. The shown code never
			/// compares them, so each may be present or null on its own.
			/// </summary>
			public double LibraryMatchScoreMinimum {
				get {
					if (this._libraryMatchScoreMinimum_HasValue) {
						return this._libraryMatchScoreMinimum;
					}
					throw new System.Data.StrongTypingException("The value for column \'LibraryMatchScoreMinimum\' in table \'TargetCompound\' is null.");
				}
				set {
					this._libraryMatchScoreMinimum = value;
					this._libraryMatchScoreMinimum_HasValue = true;
				}
			}

			public bool IsLibraryMatchScoreMinimumNull() {
				return !this._libraryMatchScoreMinimum_HasValue;
			}

			public void SetLibraryMatchScoreMinimumNull() {
				this._libraryMatchScoreMinimum_HasValue = false;
			}

			/// <summary>
			/// Same flag-guarded storage: the set stores the value and marks it present, and
			/// SetLibraryRetentionIndexNull hides it again without erasing the field.
			/// </summary>
			public double LibraryRetentionIndex {
				get {
					if (this._libraryRetentionIndex_HasValue) {
						return this._libraryRetentionIndex;
					}
					throw new System.Data.StrongTypingException("The value for column \'LibraryRetentionIndex\' in table \'TargetCompound\' is null.");
				}
				set {
					this._libraryRetentionIndex = value;
					this._libraryRetentionIndex_HasValue = true;
				}
			}

			public bool IsLibraryRetentionIndexNull() {
				return !this._libraryRetentionIndex_HasValue;
			}

			public void SetLibraryRetentionIndexNull() {
				this._libraryRetentionIndex_HasValue = false;
			}

			/// <summary>
			/// Independent of LibraryRetentionIndex. Setting one leaves the other's flag unchanged,
			/// so a row may carry either, both or neither.
			/// </summary>
			public double LibraryRetentionTime {
				get {
					if (this._libraryRetentionTime_HasValue) {
						return this._libraryRetentionTime;
					}
					throw new System.Data.StrongTypingException("The value for column \'LibraryRetentionTime\' in table \'TargetCompound\' is null.");
				}
				set {
					this._libraryRetentionTime = value;
					this._libraryRetentionTime_HasValue = true;
				}
			}

			public bool IsLibraryRetentionTimeNull() {
				return !this._libraryRetentionTime_HasValue;
			}

			public void SetLibraryRetentionTimeNull() {
				this._libraryRetentionTime_HasValue = false;
			}

			/// <summary>
			/// Any double is accepted. For example, set 0.05 and the getter returns 0.05. After
			/// SetLimitOfDetectionNull the getter throws, while the field still holds 0.05.
			/// </summary>
			public double LimitOfDetection {
				get {
					if (this._limitOfDetection_HasValue) {
						return this._limitOfDetection;
					}
					throw new System.Data.StrongTypingException("The value for column \'LimitOfDetection\' in table \'TargetCompound\' is null.");
				}
				set {
					this._limitOfDetection = value;
					this._limitOfDetection_HasValue = true;
				}
			}

			public bool IsLimitOfDetectionNull() {
				return !this._limitOfDetection_HasValue;
			}

			/// <summary>
			/// Touches only this column's flag, so LimitOfQuantitation and MethodDetectionLimit
			/// keep whatever state they had.
			/// </summary>
			public void SetLimitOfDetectionNull() {
				this._limitOfDetection_HasValue = false;
			}

			/// <summary>
			/// Stored with no ordering check against LimitOfDetection. A quantitation limit below
			/// the detection limit is kept just as it was assigned.
			/// </summary>
			public double LimitOfQuantitation {
				get {
					if (this._limitOfQuantitation_HasValue) {
						return this._limitOfQuantitation;
					}
					throw new System.Data.StrongTypingException("The value for column \'LimitOfQuantitation\' in table \'TargetCompound\' is null.");
				}
				set {
					this._limitOfQuantitation = value;
					this._limitOfQuantitation_HasValue = true;
				}
			}

			public bool IsLimitOfQuantitationNull() {
				return !this._limitOfQuantitation_HasValue;
			}

			public void SetLimitOfQuantitationNull() {
				this._limitOfQuantitation_HasValue = false;
			}

			/// <summary>
			/// The upper bound of the pair. The setter does not compare it with
			/// LinearResponseRangeMin, so Max less than Min is stored unchanged.
			/// </summary>
			public double LinearResponseRangeMax {
				get {
					if (this._linearResponseRangeMax_HasValue) {
						return this._linearResponseRangeMax;
					}
					throw new System.Data.StrongTypingException("The value for column \'LinearResponseRangeMax\' in table \'TargetCompound\' is null.");
				}
				set {
					this._linearResponseRangeMax = value;
					this._linearResponseRangeMax_HasValue = true;
				}
			}

			public bool IsLinearResponseRangeMaxNull() {
				return !this._linearResponseRangeMax_HasValue;
			}

			public void SetLinearResponseRangeMaxNull() {
				this._linearResponseRangeMax_HasValue = false;
			}

			/// <summary>
			/// The lower bound, held in its own field and flag. Clearing it leaves
			/// LinearResponseRangeMax readable.
			/// </summary>
			public double LinearResponseRangeMin {
				get {
					if (this._linearResponseRangeMin_HasValue) {
						return this._linearResponseRangeMin;
					}
					throw new System.Data.StrongTypingException("The value for column \'LinearResponseRangeMin\' in table \'TargetCompound\' is null.");
				}
				set {
					this._linearResponseRangeMin = value;
					this._linearResponseRangeMin_HasValue = true;
				}
			}

			public bool IsLinearResponseRangeMinNull() {
				return !this._linearResponseRangeMin_HasValue;
			}

			public void SetLinearResponseRangeMinNull() {
				this._linearResponseRangeMin_HasValue = false;
			}

			/// <summary>
			/// The getter throws until a value is assigned. The units of the number are not
			/// recorded in this property.
			/// </summary>
			public double MassAccuracyLimit {
				get {
					if (this._massAccuracyLimit_HasValue) {
						return this._massAccuracyLimit;
					}
					throw new System.Data.StrongTypingException("The value for column \'MassAccuracyLimit\' in table \'TargetCompound\' is null.");
				}
				set {
					this._massAccuracyLimit = value;
					this._massAccuracyLimit_HasValue = true;
				}
			}

			public bool IsMassAccuracyLimitNull() {
				return !this._massAccuracyLimit_HasValue;
			}

			public void SetMassAccuracyLimitNull() {
				this._massAccuracyLimit_HasValue = false;
			}

			/// <summary>
			/// A double minimum with the same null semantics as LibraryMatchScoreMinimum. The two
			/// are separate columns with separate flags.
			/// </summary>
			public double MassMatchScoreMinimum {
				get {
					if (this._massMatchScoreMinimum_HasValue) {
						return this._massMatchScoreMinimum;
					}
					throw new System.Data.StrongTypingException("The value for column \'MassMatchScoreMinimum\' in table \'TargetCompound\' is null.");
				}
				set {
					this._massMatchScoreMinimum = value;
					this._massMatchScoreMinimum_HasValue = true;
				}
			}

			public bool IsMassMatchScoreMinimumNull() {
				return !this._massMatchScoreMinimum_HasValue;
			}

			public void SetMassMatchScoreMinimumNull() {
				this._massMatchScoreMinimum_HasValue = false;
			}

			/// <summary>
			/// The first of four matrix concentration limits, each with its own field and flag. A
			/// read of any one checks only that column's flag.
			/// </summary>
			public double MatrixAConcentrationLimitHigh {
				get {
					if (this._matrixAConcentrationLimitHigh_HasValue) {
						return this._matrixAConcentrationLimitHigh;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitHigh\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixAConcentrationLimitHigh = value;
					this._matrixAConcentrationLimitHigh_HasValue = true;
				}
			}

			public bool IsMatrixAConcentrationLimitHighNull() {
				return !this._matrixAConcentrationLimitHigh_HasValue;
			}

			public void SetMatrixAConcentrationLimitHighNull() {
				this._matrixAConcentrationLimitHigh_HasValue = false;
			}

			/// <summary>
			/// The low limit for MatrixA. No check against MatrixAConcentrationLimitHigh happens
			/// when either one is set.
			/// </summary>
			public double MatrixAConcentrationLimitLow {
				get {
					if (this._matrixAConcentrationLimitLow_HasValue) {
						return this._matrixAConcentrationLimitLow;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitLow\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixAConcentrationLimitLow = value;
					this._matrixAConcentrationLimitLow_HasValue = true;
				}
			}

			public bool IsMatrixAConcentrationLimitLowNull() {
				return !this._matrixAConcentrationLimitLow_HasValue;
			}

			public void SetMatrixAConcentrationLimitLowNull() {
				this._matrixAConcentrationLimitLow_HasValue = false;
			}

			/// <summary>
			/// The MatrixB high limit is independent of the MatrixA limits. Clearing the MatrixA
			/// columns has no effect here.
			/// </summary>
			public double MatrixBConcentrationLimitHigh {
				get {
					if (this._matrixBConcentrationLimitHigh_HasValue) {
						return this._matrixBConcentrationLimitHigh;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitHigh\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixBConcentrationLimitHigh = value;
					this._matrixBConcentrationLimitHigh_HasValue = true;
				}
			}

			public bool IsMatrixBConcentrationLimitHighNull() {
				return !this._matrixBConcentrationLimitHigh_HasValue;
			}

			public void SetMatrixBConcentrationLimitHighNull() {
				this._matrixBConcentrationLimitHigh_HasValue = false;
			}

			/// <summary>
			/// Throws on read while null. Assigning 0.0 counts as present, so a zero limit never
			/// reads back as null.
			/// </summary>
			public double MatrixBConcentrationLimitLow {
				get {
					if (this._matrixBConcentrationLimitLow_HasValue) {
						return this._matrixBConcentrationLimitLow;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitLow\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixBConcentrationLimitLow = value;
					this._matrixBConcentrationLimitLow_HasValue = true;
				}
			}

			public bool IsMatrixBConcentrationLimitLowNull() {
				return !this._matrixBConcentrationLimitLow_HasValue;
			}

			public void SetMatrixBConcentrationLimitLowNull() {
				this._matrixBConcentrationLimitLow_HasValue = false;
			}

			/// <summary>
			/// The B spike concentration, kept apart from MatrixSpikeConcentration. Each has its
			/// own presence flag.
			/// </summary>
			public double MatrixSpikeBConcentration {
				get {
					if (this._matrixSpikeBConcentration_HasValue) {
						return this._matrixSpikeBConcentration;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikeBConcentration\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikeBConcentration = value;
					this._matrixSpikeBConcentration_HasValue = true;
				}
			}

			public bool IsMatrixSpikeBConcentrationNull() {
				return !this._matrixSpikeBConcentration_HasValue;
			}

			public void SetMatrixSpikeBConcentrationNull() {
				this._matrixSpikeBConcentration_HasValue = false;
			}

			/// <summary>
			/// The maximum of the B recovery pair. The value is stored as given, whether it is
			/// written as a fraction or as a percentage; the shown code does not scale it.
			/// </summary>
			public double MatrixSpikeBPercentRecoveryMaximum {
				get {
					if (this._matrixSpikeBPercentRecoveryMaximum_HasValue) {
						return this._matrixSpikeBPercentRecoveryMaximum;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikeBPercentRecoveryMaximum\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikeBPercentRecoveryMaximum = value;
					this._matrixSpikeBPercentRecoveryMaximum_HasValue = true;
				}
			}

			public bool IsMatrixSpikeBPercentRecoveryMaximumNull() {
				return !this._matrixSpikeBPercentRecoveryMaximum_HasValue;
			}

			public void SetMatrixSpikeBPercentRecoveryMaximumNull() {
				this._matrixSpikeBPercentRecoveryMaximum_HasValue = false;
			}

			/// <summary>
			/// The minimum of the B recovery pair. No ordering against the maximum is enforced on
			/// set.
			/// </summary>
			public double MatrixSpikeBPercentRecoveryMinimum {
				get {
					if (this._matrixSpikeBPercentRecoveryMinimum_HasValue) {
						return this._matrixSpikeBPercentRecoveryMinimum;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikeBPercentRecoveryMinimum\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikeBPercentRecoveryMinimum = value;
					this._matrixSpikeBPercentRecoveryMinimum_HasValue = true;
				}
			}

			public bool IsMatrixSpikeBPercentRecoveryMinimumNull() {
				return !this._matrixSpikeBPercentRecoveryMinimum_HasValue;
			}

			public void SetMatrixSpikeBPercentRecoveryMinimumNull() {
				this._matrixSpikeBPercentRecoveryMinimum_HasValue = false;
			}

			/// <summary>
			/// A double with a presence flag. Reading it while null raises the
			/// StrongTypingException described above rather than returning 0.
			/// </summary>
			public double MatrixSpikeConcentration {
				get {
					if (this._matrixSpikeConcentration_HasValue) {
						return this._matrixSpikeConcentration;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikeConcentration\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikeConcentration = value;
					this._matrixSpikeConcentration_HasValue = true;
				}
			}

			public bool IsMatrixSpikeConcentrationNull() {
				return !this._matrixSpikeConcentration_HasValue;
			}

			public void SetMatrixSpikeConcentrationNull() {
				this._matrixSpikeConcentration_HasValue = false;
			}

			/// <summary>
			/// The deviation for the non-B spike, independent of
			/// MatrixSpikeBMaximumPercentDeviation, which follows.
			/// </summary>
			public double MatrixSpikeMaximumPercentDeviation {
				get {
					if (this._matrixSpikeMaximumPercentDeviation_HasValue) {
						return this._matrixSpikeMaximumPercentDeviation;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikeMaximumPercentDeviation\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikeMaximumPercentDeviation = value;
					this._matrixSpikeMaximumPercentDeviation_HasValue = true;
				}
			}

			public bool IsMatrixSpikeMaximumPercentDeviationNull() {
				return !this._matrixSpikeMaximumPercentDeviation_HasValue;
			}

			public void SetMatrixSpikeMaximumPercentDeviationNull() {
				this._matrixSpikeMaximumPercentDeviation_HasValue = false;
			}

			/// <summary>
			/// This column appears here after MatrixSpikeMaximumPercentDeviation, not next to the
			/// other B columns. The order has no effect, because every property reads only its own
			/// field and flag.
			/// </summary>
			public double MatrixSpikeBMaximumPercentDeviation {
				get {
					if (this._matrixSpikeBMaximumPercentDeviation_HasValue) {
						return this._matrixSpikeBMaximumPercentDeviation;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikeBMaximumPercentDeviation\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikeBMaximumPercentDeviation = value;
					this._matrixSpikeBMaximumPercentDeviation_HasValue = true;
				}
			}

			public bool IsMatrixSpikeBMaximumPercentDeviationNull() {
				return !this._matrixSpikeBMaximumPercentDeviation_HasValue;
			}

			public void SetMatrixSpikeBMaximumPercentDeviationNull() {
				this._matrixSpikeBMaximumPercentDeviation_HasValue = false;
			}

			/// <summary>
			/// Stored with no range check, so for example 120 or -5 is kept and flagged present.
			/// </summary>
			public double MatrixSpikePercentRecoveryMaximum {
				get {
					if (this._matrixSpikePercentRecoveryMaximum_HasValue) {
						return this._matrixSpikePercentRecoveryMaximum;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMaximum\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikePercentRecoveryMaximum = value;
					this._matrixSpikePercentRecoveryMaximum_HasValue = true;
				}
			}

			public bool IsMatrixSpikePercentRecoveryMaximumNull() {
				return !this._matrixSpikePercentRecoveryMaximum_HasValue;
			}

			public void SetMatrixSpikePercentRecoveryMaximumNull() {
				this._matrixSpikePercentRecoveryMaximum_HasValue = false;
			}

			/// <summary>
			/// The lower recovery bound. SetMatrixSpikePercentRecoveryMinimumNull clears it without
			/// touching the maximum.
			/// </summary>
			public double MatrixSpikePercentRecoveryMinimum {
				get {
					if (this._matrixSpikePercentRecoveryMinimum_HasValue) {
						return this._matrixSpikePercentRecoveryMinimum;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMinimum\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixSpikePercentRecoveryMinimum = value;
					this._matrixSpikePercentRecoveryMinimum_HasValue = true;
				}
			}

			public bool IsMatrixSpikePercentRecoveryMinimumNull() {
				return !this._matrixSpikePercentRecoveryMinimum_HasValue;
			}

			public void SetMatrixSpikePercentRecoveryMinimumNull() {
				this._matrixSpikePercentRecoveryMinimum_HasValue = false;
			}

			/// <summary>
			/// A string column: presence is set by a non-null assignment and cleared by assigning
			/// null or calling SetMatrixTypeOverrideNull. A read while null throws rather than
			/// returning null.
			/// </summary>
			public string MatrixTypeOverride {
				get {
					if (this._matrixTypeOverride_HasValue) {
						return this._matrixTypeOverride;
					}
					throw new System.Data.StrongTypingException("The value for column \'MatrixTypeOverride\' in table \'TargetCompound\' is null.");
				}
				set {
					this._matrixTypeOverride = value;
					// The same non-null test as the other string columns. Assigning null clears
					// the flag and stores null, so an earlier override string is lost, unlike with
					// SetMatrixTypeOverrideNull.
					this._matrixTypeOverride_HasValue = ((value != null));
				}
			}
			
			/// <summary>
			/// Callers should check this before reading MatrixTypeOverride, because the getter does
			/// not fall back to null.
			/// </summary>
			public bool IsMatrixTypeOverrideNull() {
				return !this._matrixTypeOverride_HasValue;
			}

			public void SetMatrixTypeOverrideNull() {
				this._matrixTypeOverride_HasValue = false;
			}

			/// <summary>
			/// The getter only returns the stored double. No RSD or any other statistic is computed
			/// here.
			/// </summary>
			public double MaximumAverageResponseFactorRSD {
				get {
					if (this._maximumAverageResponseFactorRSD_HasValue) {
						return this._maximumAverageResponseFactorRSD;
					}
					throw new System.Data.StrongTypingException("The value for column \'MaximumAverageResponseFactorRSD\' in table \'TargetCompound\' is null.");
				}
				set {
					this._maximumAverageResponseFactorRSD = value;
					this._maximumAverageResponseFactorRSD_HasValue = true;
				}
			}

			public bool IsMaximumAverageResponseFactorRSDNull() {
				return !this._maximumAverageResponseFactorRSD_HasValue;
			}

			public void SetMaximumAverageResponseFactorRSDNull() {
				this._maximumAverageResponseFactorRSD_HasValue = false;
			}

			/// <summary>
			/// Flag-guarded storage. Assigning a negative number marks it present like any other
			/// value.
			/// </summary>
			public double MaximumBlankConcentration {
				get {
					if (this._maximumBlankConcentration_HasValue) {
						return this._maximumBlankConcentration;
					}
					throw new System.Data.StrongTypingException("The value for column \'MaximumBlankConcentration\' in table \'TargetCompound\' is null.");
				}
				set {
					this._maximumBlankConcentration = value;
					this._maximumBlankConcentration_HasValue = true;
				}
			}

			public bool IsMaximumBlankConcentrationNull() {
				return !this._maximumBlankConcentration_HasValue;
			}

			public void SetMaximumBlankConcentrationNull() {
				this._maximumBlankConcentration_HasValue = false;
			}

			/// <summary>
			/// Separate from MaximumBlankConcentration, with its own flag, so a row may limit one
			/// of the two and leave the other null.
			/// </summary>
			public double MaximumBlankResponse {
				get {
					if (this._maximumBlankResponse_HasValue) {
						return this._maximumBlankResponse;
					}
					throw new System.Data.StrongTypingException("The value for column \'MaximumBlankResponse\' in table \'TargetCompound\' is null.");
				}
				set {
					this._maximumBlankResponse = value;
					this._maximumBlankResponse_HasValue = true;
				}
			}

			public bool IsMaximumBlankResponseNull() {
				return !this._maximumBlankResponse_HasValue;
			}

			public void SetMaximumBlankResponseNull() {
				this._maximumBlankResponse_HasValue = false;
			}

			/// <summary>
			/// A plain stored double. Clearing it with SetMaximumCCResponseFactorDeviationNull
			/// keeps the old number in the field but makes reads throw.
			/// </summary>
			public double MaximumCCResponseFactorDeviation {
				get {
					if (this._maximumCCResponseFactorDeviation_HasValue) {
						return this._maximumCCResponseFactorDeviation;
					}
					throw new System.Data.StrongTypingException("The value for column \'MaximumCCResponseFactorDeviation\' in table \'TargetCompound\' is null.");
				}
				set {
					this._maximumCCResponseFactorDeviation = value;
					this._maximumCCResponseFactorDeviation_HasValue = true;
				}
			}

			public bool IsMaximumCCResponseFactorDeviationNull() {
				return !this._maximumCCResponseFactorDeviation_HasValue;
			}

			public void SetMaximumCCResponseFactorDeviationNull() {
				this._maximumCCResponseFactorDeviation_HasValue = false;
			}

			/// <summary>
			/// The only int column in this group. Any int is accepted, including 0 and negatives.
			/// Assigning 0 makes IsMaximumNumberOfHitsNull false and the getter return 0.
			/// </summary>
			public int MaximumNumberOfHits {
				get {
					if (this._maximumNumberOfHits_HasValue) {
						return this._maximumNumberOfHits;
					}
					throw new System.Data.StrongTypingException("The value for column \'MaximumNumberOfHits\' in table \'TargetCompound\' is null.");
				}
				set {
					this._maximumNumberOfHits = value;
					this._maximumNumberOfHits_HasValue = true;
				}
			}
			
			/// <summary>
			/// Reports absence from the flag alone. The stored int may still hold a previous count
			/// after SetMaximumNumberOfHitsNull.
			/// </summary>
			public bool IsMaximumNumberOfHitsNull() {
				return !this._maximumNumberOfHits_HasValue;
			}

			public void SetMaximumNumberOfHitsNull() {
				this._maximumNumberOfHits_HasValue = false;
			}

			/// <summary>
			/// Follows the same pattern as the other doubles: the set stores and flags the value,
			/// and a read while null throws.
			/// </summary>
			public double MaximumPercentResidual {
				get {
					if (this._maximumPercentResidual_HasValue) {
						return this._maximumPercentResidual;
					}
					throw new System.Data.StrongTypingException("The value for column \'MaximumPercentResidual\' in table \'TargetCompound\' is null.");
				}
				set {
					this._maximumPercentResidual = value;
					this._maximumPercentResidual_HasValue = true;
				}
			}

			public bool IsMaximumPercentResidualNull() {
				return !this._maximumPercentResidual_HasValue;
			}

			public void SetMaximumPercentResidualNull() {
				this._maximumPercentResidual_HasValue = false;
			}

			/// <summary>
			/// Independent of LimitOfDetection. The two columns are never compared or copied into
			/// each other here.
			/// </summary>
			public double MethodDetectionLimit {
				get {
					if (this._methodDetectionLimit_HasValue) {
						return this._methodDetectionLimit;
					}
					throw new System.Data.StrongTypingException("The value for column \'MethodDetectionLimit\' in table \'TargetCompound\' is null.");
				}
				set {
					this._methodDetectionLimit = value;
					this._methodDetectionLimit_HasValue = true;
				}
			}

			public bool IsMethodDetectionLimitNull() {
				return !this._methodDetectionLimit_HasValue;
			}

			public void SetMethodDetectionLimitNull() {
				this._methodDetectionLimit_HasValue = false;
			}

			/// <summary>
			/// The getter returns the stored double unchanged. No noise value is derived or clamped
			/// in this property.
			/// </summary>
			public double MinimumAssignedNoise {
				get {
					if (this._minimumAssignedNoise_HasValue) {
						return this._minimumAssignedNoise;
					}
					throw new System.Data.StrongTypingException("The value for column \'MinimumAssignedNoise\' in table \'TargetCompound\' is null.");
				}
				set {
					this._minimumAssignedNoise = value;
					this._minimumAssignedNoise_HasValue = true;
				}
			}

			public bool IsMinimumAssignedNoiseNull() {
				return !this._minimumAssignedNoise_HasValue;
			}

			public void SetMinimumAssignedNoiseNull() {
				this._minimumAssignedNoise_HasValue = false;
			}

			/// <summary>
			/// Stored as given. A minimum of 0.0 is present rather than null, so code must use
			/// IsMinimumAverageResponseFactorNull to detect absence.
			/// </summary>
			public double MinimumAverageResponseFactor {
				get {
					if (this._minimumAverageResponseFactor_HasValue) {
						return this._minimumAverageResponseFactor;
					}
					throw new System.Data.StrongTypingException("The value for column \'MinimumAverageResponseFactor\' in table \'TargetCompound\' is null.");
				}
				set {
					this._minimumAverageResponseFactor = value;
					this._minimumAverageResponseFactor_HasValue = true;
				}
			}

			public bool IsMinimumAverageResponseFactorNull() {
				return !this._minimumAverageResponseFactor_HasValue;
			}

			public void SetMinimumAverageResponseFactorNull() {
				this._minimumAverageResponseFactor_HasValue = false;
			}

			/// <summary>
			/// Clearing it affects only its own flag. MinimumAverageResponseFactor keeps its value.
			/// </summary>
			public double MinimumCCRelativeResponseFactor {
				get {
					if (this._minimumCCRelativeResponseFactor_HasValue) {
						return this._minimumCCRelativeResponseFactor;
					}
					throw new System.Data.StrongTypingException("The value for column \'MinimumCCRelativeResponseFactor\' in table \'TargetCompound\' is null.");
				}
				set {
					this._minimumCCRelativeResponseFactor = value;
					this._minimumCCRelativeResponseFactor_HasValue = true;
				}
			}

			public bool IsMinimumCCRelativeResponseFactorNull() {
				return !this._minimumCCRelativeResponseFactor_HasValue;
			}

			public void SetMinimumCCRelativeResponseFactorNull() {
				this._minimumCCRelativeResponseFactor_HasValue = false;
			}

			/// <summary>
			/// No range check on set, so values above 100 or below 0 are stored as present.
			/// </summary>
			public double MinimumPercentPurity {
				get {
					if (this._minimumPercentPurity_HasValue) {
						return this._minimumPercentPurity;
					}
					throw new System.Data.StrongTypingException("The value for column \'MinimumPercentPurity\' in table \'TargetCompound\' is null.");
				}
				set {
					this._minimumPercentPurity = value;
					this._minimumPercentPurity_HasValue = true;
				}
			}

			public bool IsMinimumPercentPurityNull() {
				return !this._minimumPercentPurity_HasValue;
			}

			public void SetMinimumPercentPurityNull() {
				this._minimumPercentPurity_HasValue = false;
			}

			/// <summary>
			/// Flag-guarded like the rest. For example, set 3.0 and read 3.0; after
			/// SetMinimumSignalToNoiseRatioNull, IsMinimumSignalToNoiseRatioNull returns true.
			/// </summary>
			public double MinimumSignalToNoiseRatio {
				get {
					if (this._minimumSignalToNoiseRatio_HasValue) {
						return this._minimumSignalToNoiseRatio;
					}
					throw new System.Data.StrongTypingException("The value for column \'MinimumSignalToNoiseRatio\' in table \'TargetCompound\' is null.");
				}
				set {
					this._minimumSignalToNoiseRatio = value;
					this._minimumSignalToNoiseRatio_HasValue = true;
				}
			}

			public bool IsMinimumSignalToNoiseRatioNull() {
				return !this._minimumSignalToNoiseRatio_HasValue;
			}

			public void SetMinimumSignalToNoiseRatioNull() {
				this._minimumSignalToNoiseRatio_HasValue = false;
			}

			/// <summary>
			/// A string column whose flag follows a non-null assignment. The formula text is stored
			/// verbatim, and nothing parses or validates it.
			/// </summary>
			public string MolecularFormula {
				get {
					if (this._molecularFormula_HasValue) {
						return this._molecularFormula;
					}
					throw new System.Data.StrongTypingException("The value for column \'MolecularFormula\' in table \'TargetCompound\' is null.");
				}
				set {
					this._molecularFormula = value;
					// Assigning null both clears the flag and drops the previous formula from the
					// field.
					this._molecularFormula_HasValue = ((value != null));
				}
			}
			
			public bool IsMolecularFormulaNull() {
				return !this._molecularFormula_HasValue;
			}

			/// <summary>
			/// Clears the flag only. The last formula string stays in the field until a new
			/// assignment replaces it.
			/// </summary>
			public void SetMolecularFormulaNull() {
				this._molecularFormula_HasValue = false;
			}

			/// <summary>
			/// Stored as given, including 0.0, which is present and distinct from null. The getter
			/// does no arithmetic with it.
			/// </summary>
			public double Multiplier {
				get {
					if (this._multiplier_HasValue) {
						return this._multiplier;
					}
					throw new System.Data.StrongTypingException("The value for column \'Multiplier\' in table \'TargetCompound\' is null.");
				}
				set {
					this._multiplier = value;
					this._multiplier_HasValue = true;
				}
			}

			public bool IsMultiplierNull() {
				return !this._multiplier_HasValue;
			}

			public void SetMultiplierNull() {
				this._multiplier_HasValue = false;
			}

			/// <summary>
			/// A single double with a presence flag. Multiple values belong in the string column
			/// MZAdditional, not here.
			/// </summary>
			public double MZ {
				get {
					if (this._mZ_HasValue) {
						return this._mZ;
					}
					throw new System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetCompound\' is null.");
				}
				set {
					this._mZ = value;
					this._mZ_HasValue = true;
				}
			}

			public bool IsMZNull() {
				return !this._mZ_HasValue;
			}

			public void SetMZNull() {
				this._mZ_HasValue = false;
			}

			/// <summary>
			/// A string column, so it is present only after a non-null assignment. Its text is kept
			/// as is, and this property does not split or parse it.
			/// </summary>
			public string MZAdditional {
				get {
					if (this._mZAdditional_HasValue) {
						return this._mZAdditional;
					}
					throw new System.Data.StrongTypingException("The value for column \'MZAdditional\' in table \'TargetCompound\' is null.");
				}
				set {
					this._mZAdditional = value;
					// Assigning null clears the flag and stores null, which makes a later read
					// throw, the same as after SetMZAdditionalNull.
					this._mZAdditional_HasValue = ((value != null));
				}
			}
			
			public bool IsMZAdditionalNull() {
				return !this._mZAdditional_HasValue;
			}

			public void SetMZAdditionalNull() {
				this._mZAdditional_HasValue = false;
			}

			/// <summary>
			/// The left window value, kept apart from MZExtractionWindowFilterRight. Each side may
			/// be null on its own.
			/// </summary>
			public double MZExtractionWindowFilterLeft {
				get {
					if (this._mZExtractionWindowFilterLeft_HasValue) {
						return this._mZExtractionWindowFilterLeft;
					}
					throw new System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetCompound\' is null.");
				}
				set {
					this._mZExtractionWindowFilterLeft = value;
					this._mZExtractionWindowFilterLeft_HasValue = true;
				}
			}

			public bool IsMZExtractionWindowFilterLeftNull() {
				return !this._mZExtractionWindowFilterLeft_HasValue;
			}

			public void SetMZExtractionWindowFilterLeftNull() {
				this._mZExtractionWindowFilterLeft_HasValue = false;
			}

			/// <summary>
			/// The right window value. The setter does not compare it with the left side, and it
			/// accepts any double, including negatives.
			/// </summary>
			public double MZExtractionWindowFilterRight {
				get {
					if (this._mZExtractionWindowFilterRight_HasValue) {
						return this._mZExtractionWindowFilterRight;
					}
					throw new System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetCompound\' is null.");
				}
				set {
					this._mZExtractionWindowFilterRight = value;
					this._mZExtractionWindowFilterRight_HasValue = true;
				}
			}

			public bool IsMZExtractionWindowFilterRightNull() {
				return !this._mZExtractionWindowFilterRight_HasValue;
			}

			public void SetMZExtractionWindowFilterRightNull() {
				this._mZExtractionWindowFilterRight_HasValue = false;
			}

			/// <summary>
			/// A string column with the same rule as the others: a non-null assignment marks it
			/// present, and a read while the flag is clear throws.
			/// </summary>
			public string MZExtractionWindowUnits {
				get {
					if (this._mZExtractionWindowUnits_HasValue) {
						return this._mZExtractionWindowUnits;
					}
					throw new System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetCompound\' is null.");
				}
				set {
					this._mZExtractionWindowUnits = value;
					// Assigning null clears the flag, so the value can be made null through the
					// setter alone.
					this._mZExtractionWindowUnits_HasValue = ((value != null));
				}
			}
		}//-- class targetcompounrow
    }
}
