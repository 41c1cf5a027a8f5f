/*
 * Holds the compound and qualifier rows of an in-memory quant data set, where every column is a
 * typed field paired with a HasValue flag instead of a DataRow cell. TargetCompoundRow keeps its
 * qualifier, calibration and peak child rows in lists that are created on first add. It looks up
 * its batch parent through the owning data set once and caches it. It can also push its result
 * columns into a QuantitationDataSet.TargetCompoundRow. TargetQualifierRow repeats one column
 * pattern: the getter throws StrongTypingException while the flag is false, the setter raises the
 * flag, and Set...Null lowers it, so callers check Is...Null before reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows;
using System.Xml.Serialization;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
	/// <summary>
	/// Optimized data storage design to be used by the quant engine. Avoids slow DataSet table lookup
	/// operations and replaces them with fast List lookups.
	/// </summary>
	public partial class OptimizedQuantDataSet : IQuantDataSet {
		#region Row Classes

		public partial class TargetCompoundRow : ITargetCompoundRow {
			/// <summary>
			/// Gets or sets the column value given the column name.
			/// </summary>
			/// <param name="columnName"></param>
			/// <returns></returns>
			public object this[string columnName] {
				// Looks the name up in the owning table's Columns collection and hands the result
				// to the indexer overload that takes a column object, so name, index and column
				// access all reach the same storage.
				get {
					return this[TargetCompound.Columns[columnName]];
				}
				set {
					this[TargetCompound.Columns[columnName]] = value;
				}
			}

			/// <summary>
			/// Gets or sets the column value given the column index.
			/// </summary>
			/// <param name="columnIndex"></param>
			/// <returns></returns>
			public object this[int columnIndex] {
				// Same delegation as the name-based indexer, except the position is translated
				// through Columns[columnIndex]; an index outside the collection fails in that
				// lookup before any value is touched.
				get {
					return this[TargetCompound.Columns[columnIndex]];
				}
				set {
					this[TargetCompound.Columns[columnIndex]] = value;
				}
			}
			/// <summary>
			/// Only the owning table is stored. The table is the route to QuantDataSet, which
			/// BatchRowParent, QuantDataSet and GetPrimaryPeakRow all use. The child lists stay
			/// null until something is added.
			/// </summary>
			internal TargetCompoundRow(OptimizedQuantDataSet.TargetCompoundRowTable rowTable) {
				this._table = rowTable;
			}

			internal TargetCompoundRowTable TargetCompound {
				get {
					return this._table;
				}
			}
			/// <summary>
			/// Resolved on first access through the data set and then cached. Later reads never
			/// repeat the lookup, even if the row's batch key changes. If the lookup returns null,
			/// the field stays null and the lookup is retried on the next access.
			/// </summary>
			internal BatchRow BatchRowParent {
				get {
					if (this._batchRowParent == null) {
						this._batchRowParent = this._table.QuantDataSet.GetBatchRowParent(this);
					}
					return this._batchRowParent;
				}
			}
			/// <summary>
			/// Answers 0 without allocating when no qualifier has ever been added, so a count check
			/// does not create the list.
			/// </summary>
			internal int TargetQualifierRowCount {
				get {
					if (this._qualifierRows == null)
						return 0;
					else
						return this._qualifierRows.Count;
				}
			}

			/// <summary>
			/// Each call builds a new array copy; writing into it does not change the row's list. A
			/// row with no qualifiers yields an empty array, never null.
			/// </summary>
			internal TargetQualifierRow[] TargetQualifierRows {
				get {
					if (this._qualifierRows == null)
						return new TargetQualifierRow[0];
					else
						return _qualifierRows.ToArray();
				}
			}
			/// <summary>
			/// Like TargetQualifierRows, this returns a snapshot or an empty array. Unlike
			/// GetCalRows, it leaves _calibrationRows null when no list exists yet.
			/// </summary>
			internal CalibrationRow[] CalibrationRows {
				get {
					if (this._calibrationRows == null)
						return new CalibrationRow[0];
					else
						return _calibrationRows.ToArray();
				}
			}

			/// <summary>
			/// Snapshot of the peak children; an empty array before any AddPeakChildRow or after
			/// ClearPeakRows.
			/// </summary>
			internal PeakRow[] PeakRows {
				get {
					if (this._peakRows == null)
						return new PeakRow[0];
					else
						return _peakRows.ToArray();
				}
			}
			/// <summary>
			/// Creates the list on the first add. There is no duplicate check, so adding the same
			/// row twice stores it twice and doubles it in every later array.
			/// </summary>
			internal void AddTargetQualifierChildRow(TargetQualifierRow childRow) {
				if (_qualifierRows == null) {
					this._qualifierRows = new List<TargetQualifierRow>();
				}
				this._qualifierRows.Add(childRow);
			}

			/// <summary>
			/// Same lazy-list rule as the qualifier adder. AddCalRow does the same through the
			/// interface, with a cast.
			/// </summary>
			internal void AddCalibrationChildRow(CalibrationRow childRow) {
				if (_calibrationRows == null) {
					this._calibrationRows = new List<CalibrationRow>();
				}
				this._calibrationRows.Add(childRow);
			}

			/// <summary>
			/// Same lazy-list rule. Rows are kept in the order they are added, and PeakRows reports
			/// them in that order.
			/// </summary>
			internal void AddPeakChildRow(PeakRow childRow) {
				if (_peakRows == null) {
					this._peakRows = new List<PeakRow>();
				}
				this._peakRows.Add(childRow);
			}

			/// <summary>
			/// Empties the list but keeps it allocated. It does nothing when no peak was ever
			/// added, and afterwards PeakRows returns an empty array in both cases.
			/// </summary>
			internal void ClearPeakRows() {
				if (this._peakRows != null) {
					this._peakRows.Clear();
				}
			}

			/// <summary>
			/// Copies result columns one by one, each guarded by its null check. For most columns a
			/// null source leaves the destination's value untouched. CurveFitFormula, CurveFitR2,
			/// CurveFitStatus and PrimaryHitPeakID are cleared on the destination instead. Example:
			/// source AverageResponseFactor null with destination 1.2 leaves 1.2, but source
			/// CurveFitR2 null with destination 0.998 makes the destination null.
			/// </summary>
			internal void CopyResultColumnsTo(QuantitationDataSet.TargetCompoundRow compoundRow) {
				if (!this.IsAverageRelativeRetentionTimeNull()) {
					compoundRow.AverageRelativeRetentionTime = this._averageRelativeRetentionTime;
				}
				if (!this.IsAverageResponseFactorNull()) {
					compoundRow.AverageResponseFactor = this._averageResponseFactor;
				}
				if (!this.IsAverageResponseFactorRSDNull()) {
					compoundRow.AverageResponseFactorRSD = this._averageResponseFactorRSD;
				}
				if (!this.IsCurveFitFormulaNull()) {
					compoundRow.CurveFitFormula = this._curveFitFormula;
				}
				else {
					// Clears a stale formula from an earlier run; the guarded columns above are
					// left as they were.
					compoundRow.CurveFitFormula = null;
				}
				if (!this.IsCurveFitLimitHighNull()) {
					compoundRow.CurveFitLimitHigh = this._curveFitLimitHigh;
				}
				if (!this.IsCurveFitLimitLowNull()) {
					compoundRow.CurveFitLimitLow = this._curveFitLimitLow;
				}
				if (!this.IsCurveFitR2Null()) {
					compoundRow.CurveFitR2 = this._curveFitR2;
				}
				else {
					// The destination's R2 is a value column, so it is nulled through its
					// Set...Null method rather than by assigning null.
					compoundRow.SetCurveFitR2Null();
				}
				if (!this.IsCurveFitStatusNull()) {
					compoundRow.CurveFitStatus = this._curveFitStatus;
				}
				else {
					// Status is cleared like the formula, so a new null status does not leave an
					// old status in the output row.
					compoundRow.CurveFitStatus = null;
				}
				if (!this.IsNoiseOfRawSignalNull()) {
					compoundRow.NoiseOfRawSignal = this._noiseOfRawSignal;
				}
				if (!this.IsOutlierAlternativePeakNull()) {
					compoundRow.OutlierAlternativePeak = this._outlierAlternativePeak;
				}
				if (!this.IsOutlierAverageResponseFactorNull()) {
					compoundRow.OutlierAverageResponseFactor = this._outlierAverageResponseFactor;
				}
				if (!this.IsOutlierAverageResponseFactorRSDNull()) {
					compoundRow.OutlierAverageResponseFactorRSD = this._outlierAverageResponseFactorRSD;
				}
				if (!this.IsOutlierBlankResponseOutsideLimitNull()) {
					compoundRow.OutlierBlankResponseOutsideLimit = this._outlierBlankResponseOutsideLimit;
				}
				if (!this.IsOutlierCCAverageResponseFactorNull()) {
					compoundRow.OutlierCCAverageResponseFactor = this._outlierCCAverageResponseFactor;
				}
				if (!this.IsOutlierCCRelativeResponseFactorNull()) {
					compoundRow.OutlierCCRelativeResponseFactor = this._outlierCCRelativeResponseFactor;
				}
				if (!this.IsOutlierCustomCalculationNull()) {
					compoundRow.OutlierCustomCalculation = this._outlierCustomCalculation;
				}
				if (!this.IsOutlierMethodDetectionLimitNull()) {
					compoundRow.OutlierMethodDetectionLimit = this._outlierMethodDetectionLimit;
				}
				if (!this.IsOutlierMinimumCurveFitR2Null()) {
					compoundRow.OutlierMinimumCurveFitR2 = this._outlierMinimumCurveFitR2;
				}
				if (!this.IsOutlierPeakNotFoundNull()) {
					compoundRow.OutlierPeakNotFound = this._outlierPeakNotFound;
				}
				if (!this.IsOutlierRelativeResponseFactorNull()) {
					compoundRow.OutlierRelativeResponseFactor = this._outlierRelativeResponseFactor;
				}
				if (!this.IsOutlierRelativeStandardErrorNull()) {
					compoundRow.OutlierRelativeStandardError = this._outlierRelativeStandardError;
				}
				if (!this.IsOutlierResponseCheckBelowLimitNull()) {
					compoundRow.OutlierResponseCheckBelowLimit = this._outlierResponseCheckBelowLimit;
				}
				if (!this.IsOutlierResponseFactorNull()) {
					compoundRow.OutlierResponseFactor = this._outlierResponseFactor;
				}
				if (!this.IsPrimaryHitPeakIDNull()) {
					compoundRow.PrimaryHitPeakID = this._primaryHitPeakID;
				}
				else {
					// Cleared so the output never points at a primary peak left over from an
					// earlier result.
					compoundRow.SetPrimaryHitPeakIDNull();
				}
				if (!this.IsQuantitationMessageNull()) {
					// QuantitationMessage is not cleared when null, so an earlier message on the
					// destination survives.
					compoundRow.QuantitationMessage = this._quantitationMessage;
				}

				if (!this.IsRelativeStandardErrorNull()) {
					compoundRow.RelativeStandardError = this._relativeStandardError;
				}

				if (!this.IsUserCustomCalculationNull()) {
					compoundRow.UserCustomCalculation = this._userCustomCalculation;
				}
			}

			#region ITargetCompoundRow Members

			/// <summary>
			/// Exposes the data set that owns this row's table, as seen through the IQuantDataSet
			/// interface.
			/// </summary>
			public IQuantDataSet QuantDataSet {
				get {
					return this._table.QuantDataSet;
				}
			}

			public IBatchRow GetBatchRowParent() {
				// Interface route to the cached BatchRowParent, so the first call through either
				// path performs the lookup.
				return this.BatchRowParent;
			}

			public ITargetQualifierRow[] GetQualifierRows() {
				// The snapshot array is returned as ITargetQualifierRow[] through array
				// covariance. Storing a different ITargetQualifierRow implementation into it
				// throws ArrayTypeMismatchException.
				ITargetQualifierRow[] rows = this.TargetQualifierRows;
				return rows;
			}

			public ICalibrationRow[] GetCalRows() {
				// Unlike CalibrationRows, this creates the list when it is missing, so a later
				// AddCalRow or DeleteCalRow finds it.
				if (this._calibrationRows == null)
					this._calibrationRows = new List<CalibrationRow>();
				// The returned array is a copy. To change the row's calibrations, call AddCalRow
				// or DeleteCalRow; editing the array has no effect on the row.
				CalibrationRow[] rows = _calibrationRows.ToArray();
				return rows;
			}

			public void AddCalRow(ICalibrationRow calibrationRow) {
				if (this._calibrationRows == null)
					this._calibrationRows = new List<CalibrationRow>();
				// The cast accepts only this data set's CalibrationRow; any other ICalibrationRow
				// implementation throws InvalidCastException before anything is added.
				this._calibrationRows.Add((CalibrationRow)calibrationRow);
			}

			public void DeleteCalRow(ICalibrationRow calibrationRow) {
				// Assumes the list already exists, that is, after AddCalRow,
				// AddCalibrationChildRow or GetCalRows. Remove drops only the first matching entry
				// and does nothing when the row is absent.
				this._calibrationRows.Remove((CalibrationRow)calibrationRow);
			}

			public IPeakRow[] GetPeakRows() {
				// Covariant snapshot, like GetQualifierRows; an empty array when there are no
				// peaks.
				IPeakRow[] rows = this.PeakRows;
				return rows;
			}

			public IPeakRow GetPrimaryPeakRow() {
				// Builds the composite key (batch, sample, compound, primary hit peak) and
				// searches the Peak table with it. The key fields are read directly rather than
				// through their throwing properties.
				if (this._primaryHitPeakID_HasValue) {
					return this._table.QuantDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(this._batchID, this._sampleID, this._compoundID, this._primaryHitPeakID);
				}
				// Null means no primary hit has been set. A key that matches no peak is returned
				// as whatever FindByBatchIDSampleIDCompoundIDPeakID yields.
				return null;
			}

			public string GetCompoundName() {
				// Returns String.Empty rather than letting the CompoundName getter throw, so
				// callers can display the name without a null check.
				if (!this.IsCompoundNameNull()) {
					return this.CompoundName;
				}
				return String.Empty;
			}
			#endregion
		}

		public partial class TargetQualifierRow : ITargetQualifierRow {
			/// <summary>
			/// Every column from here on is a pair: the value plus a flag that stands in for
			/// DBNull. A false flag means null no matter what the value field holds, and a new row
			/// starts with every flag false.
			/// </summary>
			private short _batchID;
			private bool _batchID_HasValue;
			private short _sampleID;
			private bool _sampleID_HasValue;
			private short _compoundID;
			private bool _compoundID_HasValue;
			private short _qualifierID;
			private bool _qualifierID_HasValue;
			private bool _areaSum;
			private bool _areaSum_HasValue;
			private double _cellAcceleratorVoltage;
			private bool _cellAcceleratorVoltage_HasValue;
			private double _collisionEnergy;
			private bool _collisionEnergy_HasValue;
			private double _collisionEnergyDelta;
			private bool _collisionEnergyDelta_HasValue;
			private double _fragmentorVoltage;
			private bool _fragmentorVoltage_HasValue;
			private double _fragmentorVoltageDelta;
			private bool _fragmentorVoltageDelta_HasValue;
			private string _graphicPeakQualifierChromatogram;
			private bool _graphicPeakQualifierChromatogram_HasValue;
			private string _integrationParameters;
			private bool _integrationParameters_HasValue;
			private bool _integrationParametersModified;
			private bool _integrationParametersModified_HasValue;
			private string _ionPolarity;
			private bool _ionPolarity_HasValue;
			private double _massAccuracyLimit;
			private bool _massAccuracyLimit_HasValue;
			private double _mZ;
			private bool _mZ_HasValue;
			private double _mZExtractionWindowFilterLeft;
			private bool _mZExtractionWindowFilterLeft_HasValue;
			private double _mZExtractionWindowFilterRight;
			private bool _mZExtractionWindowFilterRight_HasValue;
			private string _mZExtractionWindowUnits;
			private bool _mZExtractionWindowUnits_HasValue;
			private string _outlierPeakNotFound;
			private bool _outlierPeakNotFound_HasValue;
			private string _peakFilterThreshold;
			private bool _peakFilterThreshold_HasValue;
			private double _peakFilterThresholdValue;
			private bool _peakFilterThresholdValue_HasValue;
			private string _qualifierName;
			private bool _qualifierName_HasValue;
			private double _qualifierRangeMaximum;
			private bool _qualifierRangeMaximum_HasValue;
			private double _qualifierRangeMinimum;
			private bool _qualifierRangeMinimum_HasValue;
			private string _quantitationMessage;
			private bool _quantitationMessage_HasValue;
			private double _relativeResponse;
			private bool _relativeResponse_HasValue;
			private string _scanType;
			private bool _scanType_HasValue;
			private double _selectedMZ;
			private bool _selectedMZ_HasValue;
			private int _thresholdNumberOfPeaks;
			private bool _thresholdNumberOfPeaks_HasValue;
			private string _transition;
			private bool _transition_HasValue;
			private double _uncertainty;
			private bool _uncertainty_HasValue;
			private string _userDefined;
			private bool _userDefined_HasValue;
			/// <summary>
			/// Links to the owning table, the parent compound and child peak qualifiers. These are
			/// plain references without HasValue flags.
			/// </summary>
			private TargetQualifierRowTable _table;
			private TargetCompoundRow _compoundRowParent;
			private System.Collections.Generic.List<PeakQualifierRow> _peakQualifierRows;

			/// <summary>
			/// Column pattern used throughout this class. On a new row, reading BatchID throws
			/// StrongTypingException because the flag starts false. After BatchID = 3,
			/// IsBatchIDNull() returns false and the getter returns 3.
			/// </summary>
			public short BatchID {
				get {
					if (this._batchID_HasValue) {
						return this._batchID;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'BatchID\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._batchID = value;
					this._batchID_HasValue = true;
				}
			}

			/// <summary>
			/// Check this before reading BatchID; it is the only way to test for null without
			/// catching the exception.
			/// </summary>
			public bool IsBatchIDNull() {
				return (this._batchID_HasValue == false);
			}

			/// <summary>
			/// Only lowers the flag. The old number stays in the field, but the getter throws until
			/// a new value is assigned.
			/// </summary>
			public void SetBatchIDNull() {
				this._batchID_HasValue = false;
			}

			/// <summary>
			/// Same pattern as BatchID. Together with BatchID, CompoundID and QualifierID, it forms
			/// this row's identity key.
			/// </summary>
			public short SampleID {
				get {
					if (this._sampleID_HasValue) {
						return this._sampleID;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'SampleID\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._sampleID = value;
					this._sampleID_HasValue = true;
				}
			}

			public bool IsSampleIDNull() {
				return (this._sampleID_HasValue == false);
			}

			public void SetSampleIDNull() {
				this._sampleID_HasValue = false;
			}

			public short CompoundID {
				get {
					if (this._compoundID_HasValue) {
						return this._compoundID;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'CompoundID\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._compoundID = value;
					this._compoundID_HasValue = true;
				}
			}

			public bool IsCompoundIDNull() {
				return (this._compoundID_HasValue == false);
			}

			public void SetCompoundIDNull() {
				this._compoundID_HasValue = false;
			}

			/// <summary>
			/// Identifies the qualifier within its compound. The key values are plain shorts, and
			/// nothing here checks that they are unique.
			/// </summary>
			public short QualifierID {
				get {
					if (this._qualifierID_HasValue) {
						return this._qualifierID;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'QualifierID\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._qualifierID = value;
					this._qualifierID_HasValue = true;
				}
			}

			public bool IsQualifierIDNull() {
				return (this._qualifierID_HasValue == false);
			}

			public void SetQualifierIDNull() {
				this._qualifierID_HasValue = false;
			}

			/// <summary>
			/// The separate flag lets a null AreaSum be told apart from false, which a plain bool
			/// cannot express.
			/// </summary>
			public bool AreaSum {
				get {
					if (this._areaSum_HasValue) {
						return this._areaSum;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'AreaSum\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._areaSum = value;
					this._areaSum_HasValue = true;
				}
			}

			public bool IsAreaSumNull() {
				return (this._areaSum_HasValue == false);
			}

			public void SetAreaSumNull() {
				this._areaSum_HasValue = false;
			}

			/// <summary>
			/// Value-type setters always set the flag to true. The only ways back to null are
			/// SetCellAcceleratorVoltageNull and its counterparts.
			/// </summary>
			public double CellAcceleratorVoltage {
				get {
					if (this._cellAcceleratorVoltage_HasValue) {
						return this._cellAcceleratorVoltage;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'CellAcceleratorVoltage\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._cellAcceleratorVoltage = value;
					this._cellAcceleratorVoltage_HasValue = true;
				}
			}

			public bool IsCellAcceleratorVoltageNull() {
				return (this._cellAcceleratorVoltage_HasValue == false);
			}

			public void SetCellAcceleratorVoltageNull() {
				this._cellAcceleratorVoltage_HasValue = false;
			}

			public double CollisionEnergy {
				get {
					if (this._collisionEnergy_HasValue) {
						return this._collisionEnergy;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._collisionEnergy = value;
					this._collisionEnergy_HasValue = true;
				}
			}

			public bool IsCollisionEnergyNull() {
				return (this._collisionEnergy_HasValue == false);
			}

			public void SetCollisionEnergyNull() {
				this._collisionEnergy_HasValue = false;
			}

			/// <summary>
			/// Delta columns are independent of CollisionEnergy; setting one leaves the other's
			/// value and flag unchanged.
			/// </summary>
			public double CollisionEnergyDelta {
				get {
					if (this._collisionEnergyDelta_HasValue) {
						return this._collisionEnergyDelta;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'CollisionEnergyDelta\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._collisionEnergyDelta = value;
					this._collisionEnergyDelta_HasValue = true;
				}
			}

			public bool IsCollisionEnergyDeltaNull() {
				return (this._collisionEnergyDelta_HasValue == false);
			}

			public void SetCollisionEnergyDeltaNull() {
				this._collisionEnergyDelta_HasValue = false;
			}

			public double FragmentorVoltage {
				get {
					if (this._fragmentorVoltage_HasValue) {
						return this._fragmentorVoltage;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._fragmentorVoltage = value;
					this._fragmentorVoltage_HasValue = true;
				}
			}

			public bool IsFragmentorVoltageNull() {
				return (this._fragmentorVoltage_HasValue == false);
			}

			public void SetFragmentorVoltageNull() {
				this._fragmentorVoltage_HasValue = false;
			}

			public double FragmentorVoltageDelta {
				get {
					if (this._fragmentorVoltageDelta_HasValue) {
						return this._fragmentorVoltageDelta;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'FragmentorVoltageDelta\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._fragmentorVoltageDelta = value;
					this._fragmentorVoltageDelta_HasValue = true;
				}
			}

			public bool IsFragmentorVoltageDeltaNull() {
				return (this._fragmentorVoltageDelta_HasValue == false);
			}

			public void SetFragmentorVoltageDeltaNull() {
				this._fragmentorVoltageDelta_HasValue = false;
			}

			/// <summary>
			/// String setters tie the flag to the value, so assigning null acts the same as calling
			/// SetGraphicPeakQualifierChromatogramNull. An empty string counts as a value, not
			/// null.
			/// </summary>
			public string GraphicPeakQualifierChromatogram {
				get {
					if (this._graphicPeakQualifierChromatogram_HasValue) {
						return this._graphicPeakQualifierChromatogram;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'GraphicPeakQualifierChromatogram\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._graphicPeakQualifierChromatogram = value;
					this._graphicPeakQualifierChromatogram_HasValue = (value != null);
				}
			}
			public bool IsGraphicPeakQualifierChromatogramNull() {
				return (this._graphicPeakQualifierChromatogram_HasValue == false);
			}
			public void SetGraphicPeakQualifierChromatogramNull() {
				this._graphicPeakQualifierChromatogram_HasValue = false;
			}

			/// <summary>
			/// Same string rule: null clears the flag and any other string, including an empty one,
			/// sets it.
			/// </summary>
			public string IntegrationParameters {
				get {
					if (this._integrationParameters_HasValue) {
						return this._integrationParameters;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._integrationParameters = value;
					this._integrationParameters_HasValue = (value != null);
				}
			}
			public bool IsIntegrationParametersNull() {
				return (this._integrationParameters_HasValue == false);
			}
			public void SetIntegrationParametersNull() {
				this._integrationParameters_HasValue = false;
			}

			/// <summary>
			/// Kept apart from IntegrationParameters; assigning the parameters string does not set
			/// or clear this flag.
			/// </summary>
			public bool IntegrationParametersModified {
				get {
					if (this._integrationParametersModified_HasValue) {
						return this._integrationParametersModified;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'IntegrationParametersModified\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._integrationParametersModified = value;
					this._integrationParametersModified_HasValue = true;
				}
			}

			public bool IsIntegrationParametersModifiedNull() {
				return (this._integrationParametersModified_HasValue == false);
			}

			public void SetIntegrationParametersModifiedNull() {
				this._integrationParametersModified_HasValue = false;
			}

			/// <summary>
			/// String column with the same null-follows-value setter as the other text columns.
			/// </summary>
			public string IonPolarity {
				get {
					if (this._ionPolarity_HasValue) {
						return this._ionPolarity;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'IonPolarity\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._ionPolarity = value;
					this._ionPolarity_HasValue = (value != null);
				}
			}
			public bool IsIonPolarityNull() {
				return (this._ionPolarity_HasValue == false);
			}
			public void SetIonPolarityNull() {
				this._ionPolarity_HasValue = false;
			}

			public double MassAccuracyLimit {
				get {
					if (this._massAccuracyLimit_HasValue) {
						return this._massAccuracyLimit;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'MassAccuracyLimit\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._massAccuracyLimit = value;
					this._massAccuracyLimit_HasValue = true;
				}
			}

			public bool IsMassAccuracyLimitNull() {
				return (this._massAccuracyLimit_HasValue == false);
			}

			public void SetMassAccuracyLimitNull() {
				this._massAccuracyLimit_HasValue = false;
			}

			/// <summary>
			/// A plain double column; 0 is a real value, and only the flag marks it null.
			/// </summary>
			public double MZ {
				get {
					if (this._mZ_HasValue) {
						return this._mZ;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._mZ = value;
					this._mZ_HasValue = true;
				}
			}

			public bool IsMZNull() {
				return (this._mZ_HasValue == false);
			}

			public void SetMZNull() {
				this._mZ_HasValue = false;
			}

			/// <summary>
			/// Left and right are stored independently of each other and of
			/// MZExtractionWindowUnits; nothing here relates or orders them.
			/// </summary>
			public double MZExtractionWindowFilterLeft {
				get {
					if (this._mZExtractionWindowFilterLeft_HasValue) {
						return this._mZExtractionWindowFilterLeft;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._mZExtractionWindowFilterLeft = value;
					this._mZExtractionWindowFilterLeft_HasValue = true;
				}
			}

			public bool IsMZExtractionWindowFilterLeftNull() {
				return (this._mZExtractionWindowFilterLeft_HasValue == false);
			}

			public void SetMZExtractionWindowFilterLeftNull() {
				this._mZExtractionWindowFilterLeft_HasValue = false;
			}

			public double MZExtractionWindowFilterRight {
				get {
					if (this._mZExtractionWindowFilterRight_HasValue) {
						return this._mZExtractionWindowFilterRight;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._mZExtractionWindowFilterRight = value;
					this._mZExtractionWindowFilterRight_HasValue = true;
				}
			}

			public bool IsMZExtractionWindowFilterRightNull() {
				return (this._mZExtractionWindowFilterRight_HasValue == false);
			}

			public void SetMZExtractionWindowFilterRightNull() {
				this._mZExtractionWindowFilterRight_HasValue = false;
			}

			/// <summary>
			/// Text column. Assigning null clears it, and the numeric window edges keep their own
			/// flags.
			/// </summary>
			public string MZExtractionWindowUnits {
				get {
					if (this._mZExtractionWindowUnits_HasValue) {
						return this._mZExtractionWindowUnits;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._mZExtractionWindowUnits = value;
					this._mZExtractionWindowUnits_HasValue = (value != null);
				}
			}
			public bool IsMZExtractionWindowUnitsNull() {
				return (this._mZExtractionWindowUnits_HasValue == false);
			}
			public void SetMZExtractionWindowUnitsNull() {
				this._mZExtractionWindowUnits_HasValue = false;
			}

			/// <summary>
			/// Text column using the null-aware setter. It is separate from the compound row's
			/// OutlierPeakNotFound.
			/// </summary>
			public string OutlierPeakNotFound {
				get {
					if (this._outlierPeakNotFound_HasValue) {
						return this._outlierPeakNotFound;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'OutlierPeakNotFound\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._outlierPeakNotFound = value;
					this._outlierPeakNotFound_HasValue = (value != null);
				}
			}
			public bool IsOutlierPeakNotFoundNull() {
				return (this._outlierPeakNotFound_HasValue == false);
			}
			public void SetOutlierPeakNotFoundNull() {
				this._outlierPeakNotFound_HasValue = false;
			}

			/// <summary>
			/// Text form of the threshold. The numeric PeakFilterThresholdValue below has its own
			/// value and flag, and neither setter touches the other.
			/// </summary>
			public string PeakFilterThreshold {
				get {
					if (this._peakFilterThreshold_HasValue) {
						return this._peakFilterThreshold;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._peakFilterThreshold = value;
					this._peakFilterThreshold_HasValue = (value != null);
				}
			}
			public bool IsPeakFilterThresholdNull() {
				return (this._peakFilterThreshold_HasValue == false);
			}
			public void SetPeakFilterThresholdNull() {
				this._peakFilterThreshold_HasValue = false;
			}

			/// <summary>
			/// Numeric companion to PeakFilterThreshold. Its setter always raises the flag,
			/// whatever the value.
			/// </summary>
			public double PeakFilterThresholdValue {
				get {
					if (this._peakFilterThresholdValue_HasValue) {
						return this._peakFilterThresholdValue;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._peakFilterThresholdValue = value;
					this._peakFilterThresholdValue_HasValue = true;
				}
			}

			public bool IsPeakFilterThresholdValueNull() {
				return (this._peakFilterThresholdValue_HasValue == false);
			}

			public void SetPeakFilterThresholdValueNull() {
				this._peakFilterThresholdValue_HasValue = false;
			}

			/// <summary>
			/// Text column; a null assignment makes IsQualifierNameNull() return true.
			/// </summary>
			public string QualifierName {
				get {
					if (this._qualifierName_HasValue) {
						return this._qualifierName;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'QualifierName\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._qualifierName = value;
					this._qualifierName_HasValue = (value != null);
				}
			}
			public bool IsQualifierNameNull() {
				return (this._qualifierName_HasValue == false);
			}
			public void SetQualifierNameNull() {
				this._qualifierName_HasValue = false;
			}

			/// <summary>
			/// Maximum and minimum are stored independently, and no ordering between them is
			/// enforced here.
			/// </summary>
			public double QualifierRangeMaximum {
				get {
					if (this._qualifierRangeMaximum_HasValue) {
						return this._qualifierRangeMaximum;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'QualifierRangeMaximum\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._qualifierRangeMaximum = value;
					this._qualifierRangeMaximum_HasValue = true;
				}
			}

			public bool IsQualifierRangeMaximumNull() {
				return (this._qualifierRangeMaximum_HasValue == false);
			}

			public void SetQualifierRangeMaximumNull() {
				this._qualifierRangeMaximum_HasValue = false;
			}

			public double QualifierRangeMinimum {
				get {
					if (this._qualifierRangeMinimum_HasValue) {
						return this._qualifierRangeMinimum;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'QualifierRangeMinimum\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._qualifierRangeMinimum = value;
					this._qualifierRangeMinimum_HasValue = true;
				}
			}

			public bool IsQualifierRangeMinimumNull() {
				return (this._qualifierRangeMinimum_HasValue == false);
			}

			public void SetQualifierRangeMinimumNull() {
				this._qualifierRangeMinimum_HasValue = false;
			}

			/// <summary>
			/// Text column. Unlike the compound row, this class has no copy method that forwards
			/// it.
			/// </summary>
			public string QuantitationMessage {
				get {
					if (this._quantitationMessage_HasValue) {
						return this._quantitationMessage;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._quantitationMessage = value;
					this._quantitationMessage_HasValue = (value != null);
				}
			}
			public bool IsQuantitationMessageNull() {
				return (this._quantitationMessage_HasValue == false);
			}
			public void SetQuantitationMessageNull() {
				this._quantitationMessage_HasValue = false;
			}

			/// <summary>
			/// Double column. NaN or infinity would count as a value, because only the flag marks
			/// null.
			/// </summary>
			public double RelativeResponse {
				get {
					if (this._relativeResponse_HasValue) {
						return this._relativeResponse;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'RelativeResponse\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._relativeResponse = value;
					this._relativeResponse_HasValue = true;
				}
			}

			public bool IsRelativeResponseNull() {
				return (this._relativeResponse_HasValue == false);
			}

			public void SetRelativeResponseNull() {
				this._relativeResponse_HasValue = false;
			}

			/// <summary>
			/// Text column with the same null-follows-value setter.
			/// </summary>
			public string ScanType {
				get {
					if (this._scanType_HasValue) {
						return this._scanType;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'ScanType\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._scanType = value;
					this._scanType_HasValue = (value != null);
				}
			}
			public bool IsScanTypeNull() {
				return (this._scanType_HasValue == false);
			}
			public void SetScanTypeNull() {
				this._scanType_HasValue = false;
			}

			public double SelectedMZ {
				get {
					if (this._selectedMZ_HasValue) {
						return this._selectedMZ;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._selectedMZ = value;
					this._selectedMZ_HasValue = true;
				}
			}

			public bool IsSelectedMZNull() {
				return (this._selectedMZ_HasValue == false);
			}

			public void SetSelectedMZNull() {
				this._selectedMZ_HasValue = false;
			}

			/// <summary>
			/// The only int column in this class, with the same flag pattern; 0 is a stored value,
			/// not null.
			/// </summary>
			public int ThresholdNumberOfPeaks {
				get {
					if (this._thresholdNumberOfPeaks_HasValue) {
						return this._thresholdNumberOfPeaks;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._thresholdNumberOfPeaks = value;
					this._thresholdNumberOfPeaks_HasValue = true;
				}
			}

			public bool IsThresholdNumberOfPeaksNull() {
				return (this._thresholdNumberOfPeaks_HasValue == false);
			}

			public void SetThresholdNumberOfPeaksNull() {
				this._thresholdNumberOfPeaks_HasValue = false;
			}
			/// <summary>
			/// Text column. Assigning null clears the flag just as SetTransitionNull does.
			/// </summary>
			public string Transition {
				get {
					if (this._transition_HasValue) {
						return this._transition;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._transition = value;
					this._transition_HasValue = (value != null);
				}
			}
			public bool IsTransitionNull() {
				return (this._transition_HasValue == false);
			}
			public void SetTransitionNull() {
				this._transition_HasValue = false;
			}

			/// <summary>
			/// Double column using the always-raise setter; only SetUncertaintyNull lowers its
			/// flag.
			/// </summary>
			public double Uncertainty {
				get {
					if (this._uncertainty_HasValue) {
						return this._uncertainty;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'Uncertainty\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._uncertainty = value;
					this._uncertainty_HasValue = true;
				}
			}

			public bool IsUncertaintyNull() {
				return (this._uncertainty_HasValue == false);
			}

			public void SetUncertaintyNull() {
				this._uncertainty_HasValue = false;
			}

			/// <summary>
			/// Last text column. Assigning null or calling SetUserDefinedNull makes the getter
			/// throw until a new string is assigned.
			/// </summary>
			public string UserDefined {
				get {
					if (this._userDefined_HasValue) {
						return this._userDefined;
					}
					else {
						throw new System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetQualifier\' is null.");
					}
				}
				set {
					this._userDefined = value;
					this._userDefined_HasValue = (value != null);
				}
			}
			public bool IsUserDefinedNull() {
				return (this._userDefined_HasValue == false);
			}
			/// <summary>
			/// Lowers only the flag. The previous string stays in the field but cannot be reached
			/// through the getter.
			/// </summary>
			public void SetUserDefinedNull() {
				this._userDefined_HasValue = false;
			}
		}
	}
	#endregion
}
