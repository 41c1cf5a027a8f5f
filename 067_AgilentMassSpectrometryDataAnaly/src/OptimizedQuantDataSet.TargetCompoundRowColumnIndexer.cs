/*
 * Gives untyped read and write access to a TargetCompoundRow's backing fields, chosen by
 * DataColumn ordinal 0 through 235. The getter picks a field with a switch expression and returns
 * it as object. The setter switches on the same ordinal, casts the incoming object to the column's
 * type, stores it and sets a matching _HasValue flag. DBNull.Value alone empties a column: the
 * flag goes false and the field becomes -1, -1.0 or null, though boolean fields keep their old
 * value. Other ordinals make both accessors throw ArgumentException naming the column and table.
 */
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public partial class OptimizedQuantDataSet : IQuantDataSet
	{
		public partial class TargetCompoundRow : ITargetCompoundRow
		{
			/// <summary>
			/// Only column.Ordinal chooses the field; ColumnName and Table are read solely to build
			/// the error text. So a column from any table whose ordinal is 31 still reads and
			/// writes _compoundName. Passing a null column throws NullReferenceException at the
			/// Ordinal access in either accessor, before any field is touched.
			/// </summary>
			public object this[DataColumn column]
			{
				// The field is returned as it stands and its _HasValue flag is not consulted, so
				// an emptied column reads back as its reset value rather than DBNull.Value. Trace:
				// set ordinal 0 to DBNull.Value, then read ordinal 0, and the result is -1. An
				// emptied string column such as ordinal 31 reads back as null. Only the flag tells
				// an emptied column from a stored -1.
				get
				{
					// Each arm constant has to equal the position the table schema gives that
					// column. Inserting or moving a column in the schema shifts every later
					// ordinal, and every later arm here and every later case in the setter must
					// then be renumbered. Only one arm runs per read. Any unmatched ordinal,
					// including -1 for a column outside a table, reaches the discard arm. Its
					// throw expression formats the message from column.Table.TableName, so a
					// column with no table yields NullReferenceException rather than
					// ArgumentException.
					return column.Ordinal switch
					{
						0 => _batchID, 
						1 => _sampleID, 
						2 => _compoundID, 
						3 => _accuracyLimitMultiplierLOQ, 
						4 => _accuracyMaximumPercentDeviation, 
						5 => _agilentID, 
						6 => _alternativePeakCriteria, 
						7 => _alternativePeakID, 
						8 => _areaCorrectionFactor, 
						9 => _areaCorrectionSelectedMZ, 
						10 => _areaCorrectionMZ, 
						11 => _averageRelativeRetentionTime, 
						12 => _averageResponseFactor, 
						13 => _averageResponseFactorRSD, 
						14 => _blankResponseOffset, 
						15 => _calibrationRangeFilter, 
						16 => _calibrationReferenceCompoundID, 
						17 => _capacityFactorLimit, 
						18 => _cASNumber, 
						19 => _cCISTDResponseRatioLimitHigh, 
						20 => _cCISTDResponseRatioLimitLow, 
						21 => _cCResponseRatioLimitHigh, 
						22 => _cCResponseRatioLimitLow, 
						23 => _cellAcceleratorVoltage, 
						24 => _coelutionScoreLimit, 
						25 => _collisionEnergy, 
						26 => _collisionEnergyDelta, 
						27 => _columnVoidTime, 
						28 => _compoundApproved, 
						29 => _compoundGroup, 
						30 => _compoundMath, 
						31 => _compoundName, 
						32 => _compoundType, 
						33 => _concentrationUnits, 
						34 => _curveFit, 
						35 => _curveFitFormula, 
						36 => _curveFitLimitHigh, 
						37 => _curveFitLimitLow, 
						38 => _curveFitMinimumR, 
						39 => _curveFitMinimumR2, 
						40 => _curveFitOrigin, 
						41 => _curveFitR, 
						42 => _curveFitR2, 
						43 => _curveFitStatus, 
						44 => _curveFitWeight, 
						45 => _dilutionHighestConcentration, 
						46 => _dilutionPattern, 
						47 => _dynamicTargetCompoundID, 
						48 => _dynamicTargetRank, 
						49 => _expectedConcentration, 
						50 => _fragmentorVoltage, 
						51 => _fragmentorVoltageDelta, 
						52 => _fullWidthHalfMaximumLimitHigh, 
						53 => _fullWidthHalfMaximumLimitLow, 
						54 => _fullWidthHalfMaximumNoiseRangeMultiplier, 
						55 => _graphicPeakChromatogram, 
						56 => _graphicPeakQualifiers, 
						57 => _graphicPeakSpectrum, 
						58 => _graphicTargetCompoundCalibration, 
						59 => _iD, 
						60 => _integrationParameters, 
						61 => _integrationParametersModified, 
						62 => _integrator, 
						63 => _ionPolarity, 
						64 => _ionSource, 
						65 => _iSTDCompoundID, 
						66 => _iSTDConcentration, 
						67 => _iSTDFlag, 
						68 => _iSTDResponseLimitHigh, 
						69 => _iSTDResponseLimitLow, 
						70 => _iSTDResponseMaximumPercentDeviation, 
						71 => _iSTDResponseMinimumPercentDeviation, 
						72 => _kEGGID, 
						73 => _leftRetentionTimeDelta, 
						74 => _libraryMatchScore, 
						75 => _libraryMatchScoreMinimum, 
						76 => _libraryRetentionIndex, 
						77 => _libraryRetentionTime, 
						78 => _limitOfDetection, 
						79 => _limitOfQuantitation, 
						80 => _linearResponseRangeMax, 
						81 => _linearResponseRangeMin, 
						82 => _massAccuracyLimit, 
						83 => _massMatchScoreMinimum, 
						84 => _matrixAConcentrationLimitHigh, 
						85 => _matrixAConcentrationLimitLow, 
						86 => _matrixBConcentrationLimitHigh, 
						87 => _matrixBConcentrationLimitLow, 
						88 => _matrixSpikeBConcentration, 
						89 => _matrixSpikeBPercentRecoveryMaximum, 
						90 => _matrixSpikeBPercentRecoveryMinimum, 
						91 => _matrixSpikeConcentration, 
						92 => _matrixSpikeMaximumPercentDeviation, 
						93 => _matrixSpikeBMaximumPercentDeviation, 
						94 => _matrixSpikePercentRecoveryMaximum, 
						95 => _matrixSpikePercentRecoveryMinimum, 
						96 => _matrixTypeOverride, 
						97 => _maximumAverageResponseFactorRSD, 
						98 => _maximumBlankConcentration, 
						99 => _maximumBlankResponse, 
						100 => _maximumCCResponseFactorDeviation, 
						101 => _maximumNumberOfHits, 
						102 => _maximumPercentResidual, 
						103 => _methodDetectionLimit, 
						104 => _minimumAssignedNoise, 
						105 => _minimumAverageResponseFactor, 
						106 => _minimumCCRelativeResponseFactor, 
						107 => _minimumPercentPurity, 
						108 => _minimumSignalToNoiseRatio, 
						109 => _molecularFormula, 
						110 => _multiplier, 
						111 => _mZ, 
						112 => _mZAdditional, 
						113 => _mZExtractionWindowFilterLeft, 
						114 => _mZExtractionWindowFilterRight, 
						115 => _mZExtractionWindowUnits, 
						116 => _mZScanRangeHigh, 
						117 => _mZScanRangeLow, 
						118 => _neutralLossGain, 
						119 => _noiseAlgorithmType, 
						120 => _noiseOfRawSignal, 
						121 => _noiseReference, 
						122 => _noiseRegions, 
						123 => _noiseStandardDeviationMultiplier, 
						124 => _nonReferenceWindowOverride, 
						125 => _nonReferenceWindowPercentOrMinutesOverride, 
						126 => _numberOfVerifiedIonsLimit, 
						127 => _outlierAlternativePeak, 
						128 => _outlierAverageResponseFactor, 
						129 => _outlierAverageResponseFactorRSD, 
						130 => _outlierBlankResponseOutsideLimit, 
						131 => _outlierCCAverageResponseFactor, 
						132 => _outlierCCRelativeResponseFactor, 
						133 => _outlierCurveFitR, 
						134 => _outlierCustomCalculation, 
						135 => _outlierMethodDetectionLimit, 
						136 => _outlierMinimumCurveFitR2, 
						137 => _outlierPeakNotFound, 
						138 => _outlierRelativeResponseFactor, 
						139 => _outlierRelativeStandardError, 
						140 => _outlierResponseCheckBelowLimit, 
						141 => _outlierResponseFactor, 
						142 => _peakFilterThreshold, 
						143 => _peakFilterThresholdValue, 
						144 => _peakSelectionCriterion, 
						145 => _platesCalculationType, 
						146 => _platesLimit, 
						147 => _primaryHitPeakID, 
						148 => _qCLCSMaximumRecoveryA, 
						149 => _qCLCSMaximumRecoveryB, 
						150 => _qCLCSMinimumRecoveryA, 
						151 => _qCLCSMinimumRecoveryB, 
						152 => _qCMaximumDeviation, 
						153 => _qCMaximumPercentRSD, 
						154 => _qualifierRatioMethod, 
						155 => _quantitateByHeight, 
						156 => _quantitationMessage, 
						157 => _qValueMinimum, 
						158 => _referenceMSPathName, 
						159 => _referenceWindowOverride, 
						160 => _referenceWindowPercentOrMinutesOverride, 
						161 => _relativeISTDMultiplier, 
						162 => _relativeResponseFactorMaximumPercentDeviation, 
						163 => _relativeRetentionTimeMaximumPercentDeviation, 
						164 => _relativeStandardError, 
						165 => _relativeStandardErrorMaximum, 
						166 => _resolutionCalculationType, 
						167 => _resolutionLimit, 
						168 => _responseCheckMinimum, 
						169 => _responseFactorMaximumPercentDeviation, 
						170 => _retentionIndex, 
						171 => _retentionTime, 
						172 => _retentionTimeDeltaUnits, 
						173 => _retentionTimeWindow, 
						174 => _retentionTimeWindowCC, 
						175 => _retentionTimeWindowUnits, 
						176 => _rightRetentionTimeDelta, 
						177 => _rxUnlabeledIsotopicDilution, 
						178 => _ryLabeledIsotopicDilution, 
						179 => _sampleAmountLimitHigh, 
						180 => _sampleAmountLimitLow, 
						181 => _sampleMaximumPercentRSD, 
						182 => _scanType, 
						183 => _selectedMZ, 
						184 => _signalInstance, 
						185 => _signalName, 
						186 => _signalRetentionTimeOffset, 
						187 => _signalToNoiseMultiplier, 
						188 => _signalType, 
						189 => _smoothing, 
						190 => _smoothingFunctionWidth, 
						191 => _smoothingGaussianWidth, 
						192 => _species, 
						193 => _spectrumBaselineThreshold, 
						194 => _spectrumExtractionOverride, 
						195 => _spectrumExtractionOverrideCollisionEnergy, 
						196 => _spectrumScanInclusion, 
						197 => _spectrumPeakHeightPercentThreshold, 
						198 => _spectrumPercentSaturationThreshold, 
						199 => _spectrumQuantifierQualifierOnly, 
						200 => _sublist, 
						201 => _surrogateConcentration, 
						202 => _surrogateConcentrationLimitHigh, 
						203 => _surrogateConcentrationLimitLow, 
						204 => _surrogatePercentRecoveryMaximum, 
						205 => _surrogatePercentRecoveryMinimum, 
						206 => _symmetryCalculationType, 
						207 => _symmetryLimitHigh, 
						208 => _symmetryLimitLow, 
						209 => _targetCompoundIDStatus, 
						210 => _thresholdNumberOfPeaks, 
						211 => _timeReferenceFlag, 
						212 => _timeSegment, 
						213 => _transition, 
						214 => _triggeredTransitions, 
						215 => _uncertaintyRelativeOrAbsolute, 
						216 => _userAnnotation, 
						217 => _userCustomCalculation, 
						218 => _userCustomCalculationLimitHigh, 
						219 => _userCustomCalculationLimitLow, 
						220 => _userDefined, 
						221 => _userDefined1, 
						222 => _userDefined2, 
						223 => _userDefined3, 
						224 => _userDefined4, 
						225 => _userDefined5, 
						226 => _userDefined6, 
						227 => _userDefined7, 
						228 => _userDefined8, 
						229 => _userDefined9, 
						230 => _userDefinedTargetCompoundID, 
						231 => _verifiedIonType, 
						232 => _wavelengthExtractionRangeHigh, 
						233 => _wavelengthExtractionRangeLow, 
						234 => _wavelengthReferenceRangeHigh, 
						235 => _wavelengthReferenceRangeLow, 
						_ => throw new ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName)), 
					};
				}
				// Every case follows one shape: test for DBNull.Value, then either clear the flag
				// and reset the field, or cast, store and set the flag. The test is a reference
				// comparison on object, so null is not treated as empty. For a string column, null
				// is stored and flagged present. For a numeric or boolean column, the unboxing
				// cast on null throws NullReferenceException.
				set
				{
					// The case label for a field must match the getter arm that returns the same
					// field; if they drift, a value written through one ordinal reads back through
					// another. Both switches stop at 235, and anything else goes to the default
					// case.
					switch (column.Ordinal)
					{
					// Ordinal 0 takes a boxed short, as do ordinals 1, 2, 7, 16, 47, 48, 54, 59,
					// 65, 126, 147 and 230; on emptying, each of them is reset to -1.
					case 0:
						// DBNull.Value is the single shared instance of DBNull, so this reference
						// comparison catches every DBNull a caller passes. Because value is typed
						// object, == here is object identity, so a boxed number or string is never
						// equal to it.
						if (value == DBNull.Value)
						{
							// Clearing the flag is what records the column as empty; nothing in
							// this branch can throw, so the order of these two assignments does
							// not matter.
							_batchID_HasValue = false;
							// -1 is only a reset value; a genuine stored -1 looks identical to it
							// through the getter, and the flag is the sole difference.
							_batchID = -1;
						}
						else
						{
							// Unboxing requires the object to hold exactly a short: (short)12
							// stores 12, but a boxed int 12 or a boxed long 12 throws
							// InvalidCastException. Because the cast happens before the flag is
							// set, a failed write leaves both field and flag exactly as they were.
							_batchID = (short)value;
							// The flag is raised only after the store has succeeded, so this
							// column is not flagged present while still holding an older or reset
							// value from a failed write.
							_batchID_HasValue = true;
						}
						break;
					// Same short handling as ordinal 0: writing (short)7 stores 7 and sets
					// _sampleID_HasValue, and writing DBNull.Value stores -1 and clears it.
					case 1:
						if (value == DBNull.Value)
						{
							_sampleID_HasValue = false;
							_sampleID = -1;
						}
						else
						{
							_sampleID = (short)value;
							_sampleID_HasValue = true;
						}
						break;
					// Ordinals 0 to 2 are the three short identifier columns at the head of the
					// table; writing a boxed int here throws just as it does for ordinal 0.
					case 2:
						if (value == DBNull.Value)
						{
							_compoundID_HasValue = false;
							_compoundID = -1;
						}
						else
						{
							_compoundID = (short)value;
							_compoundID_HasValue = true;
						}
						break;
					// Ordinal 3 is the first double column, and each double column in this switch
					// is reset to -1.0 when emptied.
					case 3:
						if (value == DBNull.Value)
						{
							_accuracyLimitMultiplierLOQ_HasValue = false;
							// -1.0 marks the emptied state for double columns; like the short
							// reset value, it cannot be told apart from a real -1.0 except through
							// the flag.
							_accuracyLimitMultiplierLOQ = -1.0;
						}
						else
						{
							// (double)value is an unboxing cast, not a numeric conversion. A boxed
							// 2.5 stores 2.5, while a boxed int 3, a boxed float 2.5f or a boxed
							// decimal throws InvalidCastException, and the field keeps its prior
							// content.
							_accuracyLimitMultiplierLOQ = (double)value;
							_accuracyLimitMultiplierLOQ_HasValue = true;
						}
						break;
					case 4:
						if (value == DBNull.Value)
						{
							_accuracyMaximumPercentDeviation_HasValue = false;
							_accuracyMaximumPercentDeviation = -1.0;
						}
						else
						{
							_accuracyMaximumPercentDeviation = (double)value;
							_accuracyMaximumPercentDeviation_HasValue = true;
						}
						break;
					// Ordinal 5 starts the string columns, which are reset to null when emptied.
					// (string)value is a reference conversion, so a caller passing null instead of
					// DBNull.Value gets a stored null with the flag set to true. The column then
					// counts as present yet reads back exactly like an emptied one.
					case 5:
						if (value == DBNull.Value)
						{
							_agilentID_HasValue = false;
							_agilentID = null;
						}
						else
						{
							_agilentID = (string)value;
							_agilentID_HasValue = true;
						}
						break;
					case 6:
						if (value == DBNull.Value)
						{
							_alternativePeakCriteria_HasValue = false;
							_alternativePeakCriteria = null;
						}
						else
						{
							// Casting a non-string, such as a boxed int 4, to string throws
							// InvalidCastException; no ToString conversion is attempted.
							_alternativePeakCriteria = (string)value;
							_alternativePeakCriteria_HasValue = true;
						}
						break;
					// Ordinal 7 sits among string and double neighbours but takes a short, so
					// callers must box a short specifically.
					case 7:
						if (value == DBNull.Value)
						{
							_alternativePeakID_HasValue = false;
							_alternativePeakID = -1;
						}
						else
						{
							_alternativePeakID = (short)value;
							_alternativePeakID_HasValue = true;
						}
						break;
					// Trace for ordinal 8: writing 1.25 sets the field to 1.25 and the flag to
					// true. A later DBNull.Value write sets the field to -1.0 and the flag to
					// false, and a read then returns -1.0.
					case 8:
						if (value == DBNull.Value)
						{
							_areaCorrectionFactor_HasValue = false;
							_areaCorrectionFactor = -1.0;
						}
						else
						{
							_areaCorrectionFactor = (double)value;
							_areaCorrectionFactor_HasValue = true;
						}
						break;
					case 9:
						if (value == DBNull.Value)
						{
							_areaCorrectionSelectedMZ_HasValue = false;
							_areaCorrectionSelectedMZ = -1.0;
						}
						else
						{
							_areaCorrectionSelectedMZ = (double)value;
							_areaCorrectionSelectedMZ_HasValue = true;
						}
						break;
					case 10:
						if (value == DBNull.Value)
						{
							_areaCorrectionMZ_HasValue = false;
							_areaCorrectionMZ = -1.0;
						}
						else
						{
							_areaCorrectionMZ = (double)value;
							_areaCorrectionMZ_HasValue = true;
						}
						break;
					case 11:
						if (value == DBNull.Value)
						{
							_averageRelativeRetentionTime_HasValue = false;
							_averageRelativeRetentionTime = -1.0;
						}
						else
						{
							_averageRelativeRetentionTime = (double)value;
							_averageRelativeRetentionTime_HasValue = true;
						}
						break;
					// Ordinals 11 to 14 are all doubles; a write to one of them leaves the other
					// three unchanged.
					case 12:
						if (value == DBNull.Value)
						{
							_averageResponseFactor_HasValue = false;
							_averageResponseFactor = -1.0;
						}
						else
						{
							_averageResponseFactor = (double)value;
							_averageResponseFactor_HasValue = true;
						}
						break;
					case 13:
						if (value == DBNull.Value)
						{
							_averageResponseFactorRSD_HasValue = false;
							_averageResponseFactorRSD = -1.0;
						}
						else
						{
							_averageResponseFactorRSD = (double)value;
							_averageResponseFactorRSD_HasValue = true;
						}
						break;
					case 14:
						if (value == DBNull.Value)
						{
							_blankResponseOffset_HasValue = false;
							_blankResponseOffset = -1.0;
						}
						else
						{
							_blankResponseOffset = (double)value;
							_blankResponseOffset_HasValue = true;
						}
						break;
					case 15:
						if (value == DBNull.Value)
						{
							_calibrationRangeFilter_HasValue = false;
							_calibrationRangeFilter = null;
						}
						else
						{
							_calibrationRangeFilter = (string)value;
							_calibrationRangeFilter_HasValue = true;
						}
						break;
					// Ordinal 16 is a short even though ordinals 15 and 17 beside it are a string
					// and a double; each ordinal's type comes from its own cast, not from its
					// position.
					case 16:
						if (value == DBNull.Value)
						{
							_calibrationReferenceCompoundID_HasValue = false;
							_calibrationReferenceCompoundID = -1;
						}
						else
						{
							_calibrationReferenceCompoundID = (short)value;
							_calibrationReferenceCompoundID_HasValue = true;
						}
						break;
					case 17:
						if (value == DBNull.Value)
						{
							_capacityFactorLimit_HasValue = false;
							_capacityFactorLimit = -1.0;
						}
						else
						{
							_capacityFactorLimit = (double)value;
							_capacityFactorLimit_HasValue = true;
						}
						break;
					// Ordinal 18 stores its text as given; no length or format check is made on
					// the string.
					case 18:
						if (value == DBNull.Value)
						{
							_cASNumber_HasValue = false;
							_cASNumber = null;
						}
						else
						{
							_cASNumber = (string)value;
							_cASNumber_HasValue = true;
						}
						break;
					case 19:
						if (value == DBNull.Value)
						{
							_cCISTDResponseRatioLimitHigh_HasValue = false;
							_cCISTDResponseRatioLimitHigh = -1.0;
						}
						else
						{
							_cCISTDResponseRatioLimitHigh = (double)value;
							_cCISTDResponseRatioLimitHigh_HasValue = true;
						}
						break;
					case 20:
						if (value == DBNull.Value)
						{
							_cCISTDResponseRatioLimitLow_HasValue = false;
							_cCISTDResponseRatioLimitLow = -1.0;
						}
						else
						{
							_cCISTDResponseRatioLimitLow = (double)value;
							_cCISTDResponseRatioLimitLow_HasValue = true;
						}
						break;
					case 21:
						if (value == DBNull.Value)
						{
							_cCResponseRatioLimitHigh_HasValue = false;
							_cCResponseRatioLimitHigh = -1.0;
						}
						else
						{
							_cCResponseRatioLimitHigh = (double)value;
							_cCResponseRatioLimitHigh_HasValue = true;
						}
						break;
					case 22:
						if (value == DBNull.Value)
						{
							_cCResponseRatioLimitLow_HasValue = false;
							_cCResponseRatioLimitLow = -1.0;
						}
						else
						{
							_cCResponseRatioLimitLow = (double)value;
							_cCResponseRatioLimitLow_HasValue = true;
						}
						break;
					// Ordinals 23, 25 and 26 are doubles, so whole-number values must still be
					// boxed as double, for example 380.0 rather than 380.
					case 23:
						if (value == DBNull.Value)
						{
							_cellAcceleratorVoltage_HasValue = false;
							_cellAcceleratorVoltage = -1.0;
						}
						else
						{
							_cellAcceleratorVoltage = (double)value;
							_cellAcceleratorVoltage_HasValue = true;
						}
						break;
					case 24:
						if (value == DBNull.Value)
						{
							_coelutionScoreLimit_HasValue = false;
							_coelutionScoreLimit = -1.0;
						}
						else
						{
							_coelutionScoreLimit = (double)value;
							_coelutionScoreLimit_HasValue = true;
						}
						break;
					case 25:
						if (value == DBNull.Value)
						{
							_collisionEnergy_HasValue = false;
							_collisionEnergy = -1.0;
						}
						else
						{
							_collisionEnergy = (double)value;
							_collisionEnergy_HasValue = true;
						}
						break;
					case 26:
						if (value == DBNull.Value)
						{
							_collisionEnergyDelta_HasValue = false;
							_collisionEnergyDelta = -1.0;
						}
						else
						{
							_collisionEnergyDelta = (double)value;
							_collisionEnergyDelta_HasValue = true;
						}
						break;
					case 27:
						if (value == DBNull.Value)
						{
							_columnVoidTime_HasValue = false;
							_columnVoidTime = -1.0;
						}
						else
						{
							_columnVoidTime = (double)value;
							_columnVoidTime_HasValue = true;
						}
						break;
					// Ordinal 28 is the first boolean column. Booleans have no reset value:
					// emptying clears only the flag.
					case 28:
						if (value == DBNull.Value)
						{
							// _compoundApproved keeps whatever it held, and the getter returns
							// that. Trace: write true, then DBNull.Value, then read ordinal 28,
							// and the result is still true with _compoundApproved_HasValue false.
							_compoundApproved_HasValue = false;
						}
						else
						{
							// (bool)value needs a boxed bool; a boxed int 1 or the string "true"
							// throws InvalidCastException, leaving the earlier value and flag in
							// place.
							_compoundApproved = (bool)value;
							_compoundApproved_HasValue = true;
						}
						break;
					case 29:
						if (value == DBNull.Value)
						{
							_compoundGroup_HasValue = false;
							_compoundGroup = null;
						}
						else
						{
							_compoundGroup = (string)value;
							_compoundGroup_HasValue = true;
						}
						break;
					case 30:
						if (value == DBNull.Value)
						{
							_compoundMath_HasValue = false;
							_compoundMath = null;
						}
						else
						{
							_compoundMath = (string)value;
							_compoundMath_HasValue = true;
						}
						break;
					case 31:
						if (value == DBNull.Value)
						{
							_compoundName_HasValue = false;
							_compoundName = null;
						}
						else
						{
							_compoundName = (string)value;
							_compoundName_HasValue = true;
						}
						break;
					case 32:
						if (value == DBNull.Value)
						{
							_compoundType_HasValue = false;
							_compoundType = null;
						}
						else
						{
							_compoundType = (string)value;
							_compoundType_HasValue = true;
						}
						break;
					case 33:
						if (value == DBNull.Value)
						{
							_concentrationUnits_HasValue = false;
							_concentrationUnits = null;
						}
						else
						{
							_concentrationUnits = (string)value;
							_concentrationUnits_HasValue = true;
						}
						break;
					case 34:
						if (value == DBNull.Value)
						{
							_curveFit_HasValue = false;
							_curveFit = null;
						}
						else
						{
							_curveFit = (string)value;
							_curveFit_HasValue = true;
						}
						break;
					// The curve-fit group mixes types: ordinals 34, 35, 40, 43 and 44 take
					// strings, while 36 through 39, 41 and 42 take doubles.
					case 35:
						if (value == DBNull.Value)
						{
							_curveFitFormula_HasValue = false;
							_curveFitFormula = null;
						}
						else
						{
							_curveFitFormula = (string)value;
							_curveFitFormula_HasValue = true;
						}
						break;
					case 36:
						if (value == DBNull.Value)
						{
							_curveFitLimitHigh_HasValue = false;
							_curveFitLimitHigh = -1.0;
						}
						else
						{
							_curveFitLimitHigh = (double)value;
							_curveFitLimitHigh_HasValue = true;
						}
						break;
					case 37:
						if (value == DBNull.Value)
						{
							_curveFitLimitLow_HasValue = false;
							_curveFitLimitLow = -1.0;
						}
						else
						{
							_curveFitLimitLow = (double)value;
							_curveFitLimitLow_HasValue = true;
						}
						break;
					// Threshold doubles such as ordinal 38 are stored without range checks; a
					// value of 1.7 is accepted as readily as 0.99.
					case 38:
						if (value == DBNull.Value)
						{
							_curveFitMinimumR_HasValue = false;
							_curveFitMinimumR = -1.0;
						}
						else
						{
							_curveFitMinimumR = (double)value;
							_curveFitMinimumR_HasValue = true;
						}
						break;
					case 39:
						if (value == DBNull.Value)
						{
							_curveFitMinimumR2_HasValue = false;
							_curveFitMinimumR2 = -1.0;
						}
						else
						{
							_curveFitMinimumR2 = (double)value;
							_curveFitMinimumR2_HasValue = true;
						}
						break;
					case 40:
						if (value == DBNull.Value)
						{
							_curveFitOrigin_HasValue = false;
							_curveFitOrigin = null;
						}
						else
						{
							_curveFitOrigin = (string)value;
							_curveFitOrigin_HasValue = true;
						}
						break;
					case 41:
						if (value == DBNull.Value)
						{
							_curveFitR_HasValue = false;
							_curveFitR = -1.0;
						}
						else
						{
							_curveFitR = (double)value;
							_curveFitR_HasValue = true;
						}
						break;
					case 42:
						if (value == DBNull.Value)
						{
							_curveFitR2_HasValue = false;
							_curveFitR2 = -1.0;
						}
						else
						{
							_curveFitR2 = (double)value;
							_curveFitR2_HasValue = true;
						}
						break;
					case 43:
						if (value == DBNull.Value)
						{
							_curveFitStatus_HasValue = false;
							_curveFitStatus = null;
						}
						else
						{
							_curveFitStatus = (string)value;
							_curveFitStatus_HasValue = true;
						}
						break;
					case 44:
						if (value == DBNull.Value)
						{
							_curveFitWeight_HasValue = false;
							_curveFitWeight = null;
						}
						else
						{
							_curveFitWeight = (string)value;
							_curveFitWeight_HasValue = true;
						}
						break;
					case 45:
						if (value == DBNull.Value)
						{
							_dilutionHighestConcentration_HasValue = false;
							_dilutionHighestConcentration = -1.0;
						}
						else
						{
							_dilutionHighestConcentration = (double)value;
							_dilutionHighestConcentration_HasValue = true;
						}
						break;
					case 46:
						if (value == DBNull.Value)
						{
							_dilutionPattern_HasValue = false;
							_dilutionPattern = null;
						}
						else
						{
							_dilutionPattern = (string)value;
							_dilutionPattern_HasValue = true;
						}
						break;
					// Ordinals 47 and 48 are both short; DBNull.Value resets each to -1
					// independently, so emptying one leaves the other untouched.
					case 47:
						if (value == DBNull.Value)
						{
							_dynamicTargetCompoundID_HasValue = false;
							_dynamicTargetCompoundID = -1;
						}
						else
						{
							_dynamicTargetCompoundID = (short)value;
							_dynamicTargetCompoundID_HasValue = true;
						}
						break;
					case 48:
						if (value == DBNull.Value)
						{
							_dynamicTargetRank_HasValue = false;
							_dynamicTargetRank = -1;
						}
						else
						{
							_dynamicTargetRank = (short)value;
							_dynamicTargetRank_HasValue = true;
						}
						break;
					// Trace for ordinal 49: writing 0.0 stores 0.0 and flags it present, so a zero
					// here differs from an emptied column, which holds -1.0 with the flag false.
					case 49:
						if (value == DBNull.Value)
						{
							_expectedConcentration_HasValue = false;
							_expectedConcentration = -1.0;
						}
						else
						{
							_expectedConcentration = (double)value;
							_expectedConcentration_HasValue = true;
						}
						break;
					case 50:
						if (value == DBNull.Value)
						{
							_fragmentorVoltage_HasValue = false;
							_fragmentorVoltage = -1.0;
						}
						else
						{
							_fragmentorVoltage = (double)value;
							_fragmentorVoltage_HasValue = true;
						}
						break;
					case 51:
						if (value == DBNull.Value)
						{
							_fragmentorVoltageDelta_HasValue = false;
							_fragmentorVoltageDelta = -1.0;
						}
						else
						{
							_fragmentorVoltageDelta = (double)value;
							_fragmentorVoltageDelta_HasValue = true;
						}
						break;
					case 52:
						if (value == DBNull.Value)
						{
							_fullWidthHalfMaximumLimitHigh_HasValue = false;
							_fullWidthHalfMaximumLimitHigh = -1.0;
						}
						else
						{
							_fullWidthHalfMaximumLimitHigh = (double)value;
							_fullWidthHalfMaximumLimitHigh_HasValue = true;
						}
						break;
					case 53:
						if (value == DBNull.Value)
						{
							_fullWidthHalfMaximumLimitLow_HasValue = false;
							_fullWidthHalfMaximumLimitLow = -1.0;
						}
						else
						{
							_fullWidthHalfMaximumLimitLow = (double)value;
							_fullWidthHalfMaximumLimitLow_HasValue = true;
						}
						break;
					// Ordinal 54 takes a short although ordinals 52 and 53 just before it are
					// doubles; writing 2.0 throws InvalidCastException, and (short)2 is what it
					// accepts.
					case 54:
						if (value == DBNull.Value)
						{
							_fullWidthHalfMaximumNoiseRangeMultiplier_HasValue = false;
							_fullWidthHalfMaximumNoiseRangeMultiplier = -1;
						}
						else
						{
							// A boxed int 2 fails here too, because unboxing to short accepts only
							// a boxed short.
							_fullWidthHalfMaximumNoiseRangeMultiplier = (short)value;
							_fullWidthHalfMaximumNoiseRangeMultiplier_HasValue = true;
						}
						break;
					// Ordinals 55 through 58 are strings stored verbatim, with no parsing of their
					// content at this point.
					case 55:
						if (value == DBNull.Value)
						{
							_graphicPeakChromatogram_HasValue = false;
							_graphicPeakChromatogram = null;
						}
						else
						{
							_graphicPeakChromatogram = (string)value;
							_graphicPeakChromatogram_HasValue = true;
						}
						break;
					case 56:
						if (value == DBNull.Value)
						{
							_graphicPeakQualifiers_HasValue = false;
							_graphicPeakQualifiers = null;
						}
						else
						{
							_graphicPeakQualifiers = (string)value;
							_graphicPeakQualifiers_HasValue = true;
						}
						break;
					case 57:
						if (value == DBNull.Value)
						{
							_graphicPeakSpectrum_HasValue = false;
							_graphicPeakSpectrum = null;
						}
						else
						{
							_graphicPeakSpectrum = (string)value;
							_graphicPeakSpectrum_HasValue = true;
						}
						break;
					case 58:
						if (value == DBNull.Value)
						{
							_graphicTargetCompoundCalibration_HasValue = false;
							_graphicTargetCompoundCalibration = null;
						}
						else
						{
							_graphicTargetCompoundCalibration = (string)value;
							_graphicTargetCompoundCalibration_HasValue = true;
						}
						break;
					// Ordinal 59 is a short like ordinals 0 to 2, and its reset value -1 follows
					// the same rule.
					case 59:
						if (value == DBNull.Value)
						{
							_iD_HasValue = false;
							_iD = -1;
						}
						else
						{
							_iD = (short)value;
							_iD_HasValue = true;
						}
						break;
					case 60:
						if (value == DBNull.Value)
						{
							_integrationParameters_HasValue = false;
							_integrationParameters = null;
						}
						else
						{
							_integrationParameters = (string)value;
							_integrationParameters_HasValue = true;
						}
						break;
					// Ordinal 61 is a boolean: emptying drops
					// _integrationParametersModified_HasValue alone and leaves the last stored
					// bool for the getter to return.
					case 61:
						if (value == DBNull.Value)
						{
							_integrationParametersModified_HasValue = false;
						}
						else
						{
							_integrationParametersModified = (bool)value;
							_integrationParametersModified_HasValue = true;
						}
						break;
					case 62:
						if (value == DBNull.Value)
						{
							_integrator_HasValue = false;
							_integrator = null;
						}
						else
						{
							_integrator = (string)value;
							_integrator_HasValue = true;
						}
						break;
					case 63:
						if (value == DBNull.Value)
						{
							_ionPolarity_HasValue = false;
							_ionPolarity = null;
						}
						else
						{
							_ionPolarity = (string)value;
							_ionPolarity_HasValue = true;
						}
						break;
					case 64:
						if (value == DBNull.Value)
						{
							_ionSource_HasValue = false;
							_ionSource = null;
						}
						else
						{
							_ionSource = (string)value;
							_ionSource_HasValue = true;
						}
						break;
					// Ordinal 65 is a short identifier column, and ordinal 66 right after it is a
					// double, so the two take different boxed types.
					case 65:
						if (value == DBNull.Value)
						{
							_iSTDCompoundID_HasValue = false;
							_iSTDCompoundID = -1;
						}
						else
						{
							_iSTDCompoundID = (short)value;
							_iSTDCompoundID_HasValue = true;
						}
						break;
					case 66:
						if (value == DBNull.Value)
						{
							_iSTDConcentration_HasValue = false;
							_iSTDConcentration = -1.0;
						}
						else
						{
							_iSTDConcentration = (double)value;
							_iSTDConcentration_HasValue = true;
						}
						break;
					// Ordinal 67 is boolean. Writing false, then DBNull.Value, then true ends with
					// true stored and the flag set, because each non-empty write overwrites the
					// field.
					case 67:
						if (value == DBNull.Value)
						{
							_iSTDFlag_HasValue = false;
						}
						else
						{
							_iSTDFlag = (bool)value;
							_iSTDFlag_HasValue = true;
						}
						break;
					case 68:
						if (value == DBNull.Value)
						{
							_iSTDResponseLimitHigh_HasValue = false;
							_iSTDResponseLimitHigh = -1.0;
						}
						else
						{
							_iSTDResponseLimitHigh = (double)value;
							_iSTDResponseLimitHigh_HasValue = true;
						}
						break;
					case 69:
						if (value == DBNull.Value)
						{
							_iSTDResponseLimitLow_HasValue = false;
							_iSTDResponseLimitLow = -1.0;
						}
						else
						{
							_iSTDResponseLimitLow = (double)value;
							_iSTDResponseLimitLow_HasValue = true;
						}
						break;
					case 70:
						if (value == DBNull.Value)
						{
							_iSTDResponseMaximumPercentDeviation_HasValue = false;
							_iSTDResponseMaximumPercentDeviation = -1.0;
						}
						else
						{
							_iSTDResponseMaximumPercentDeviation = (double)value;
							_iSTDResponseMaximumPercentDeviation_HasValue = true;
						}
						break;
					case 71:
						if (value == DBNull.Value)
						{
							_iSTDResponseMinimumPercentDeviation_HasValue = false;
							_iSTDResponseMinimumPercentDeviation = -1.0;
						}
						else
						{
							_iSTDResponseMinimumPercentDeviation = (double)value;
							_iSTDResponseMinimumPercentDeviation_HasValue = true;
						}
						break;
					case 72:
						if (value == DBNull.Value)
						{
							_kEGGID_HasValue = false;
							_kEGGID = null;
						}
						else
						{
							_kEGGID = (string)value;
							_kEGGID_HasValue = true;
						}
						break;
					case 73:
						if (value == DBNull.Value)
						{
							_leftRetentionTimeDelta_HasValue = false;
							_leftRetentionTimeDelta = -1.0;
						}
						else
						{
							_leftRetentionTimeDelta = (double)value;
							_leftRetentionTimeDelta_HasValue = true;
						}
						break;
					// Ordinals 74 and 75 are both doubles; nothing here compares a stored score
					// with its minimum.
					case 74:
						if (value == DBNull.Value)
						{
							_libraryMatchScore_HasValue = false;
							_libraryMatchScore = -1.0;
						}
						else
						{
							_libraryMatchScore = (double)value;
							_libraryMatchScore_HasValue = true;
						}
						break;
					case 75:
						if (value == DBNull.Value)
						{
							_libraryMatchScoreMinimum_HasValue = false;
							_libraryMatchScoreMinimum = -1.0;
						}
						else
						{
							_libraryMatchScoreMinimum = (double)value;
							_libraryMatchScoreMinimum_HasValue = true;
						}
						break;
					case 76:
						if (value == DBNull.Value)
						{
							_libraryRetentionIndex_HasValue = false;
							_libraryRetentionIndex = -1.0;
						}
						else
						{
							_libraryRetentionIndex = (double)value;
							_libraryRetentionIndex_HasValue = true;
						}
						break;
					case 77:
						if (value == DBNull.Value)
						{
							_libraryRetentionTime_HasValue = false;
							_libraryRetentionTime = -1.0;
						}
						else
						{
							_libraryRetentionTime = (double)value;
							_libraryRetentionTime_HasValue = true;
						}
						break;
					// Ordinals 78 and 79 are doubles set independently; clearing 78 resets only it
					// to -1.0.
					case 78:
						if (value == DBNull.Value)
						{
							_limitOfDetection_HasValue = false;
							_limitOfDetection = -1.0;
						}
						else
						{
							_limitOfDetection = (double)value;
							_limitOfDetection_HasValue = true;
						}
						break;
					case 79:
						if (value == DBNull.Value)
						{
							_limitOfQuantitation_HasValue = false;
							_limitOfQuantitation = -1.0;
						}
						else
						{
							_limitOfQuantitation = (double)value;
							_limitOfQuantitation_HasValue = true;
						}
						break;
					// Ordinals 80 and 81 are set one at a time with no check between them, so a
					// maximum below the minimum is stored as given.
					case 80:
						if (value == DBNull.Value)
						{
							_linearResponseRangeMax_HasValue = false;
							_linearResponseRangeMax = -1.0;
						}
						else
						{
							_linearResponseRangeMax = (double)value;
							_linearResponseRangeMax_HasValue = true;
						}
						break;
					case 81:
						if (value == DBNull.Value)
						{
							_linearResponseRangeMin_HasValue = false;
							_linearResponseRangeMin = -1.0;
						}
						else
						{
							_linearResponseRangeMin = (double)value;
							_linearResponseRangeMin_HasValue = true;
						}
						break;
					case 82:
						if (value == DBNull.Value)
						{
							_massAccuracyLimit_HasValue = false;
							_massAccuracyLimit = -1.0;
						}
						else
						{
							_massAccuracyLimit = (double)value;
							_massAccuracyLimit_HasValue = true;
						}
						break;
					case 83:
						if (value == DBNull.Value)
						{
							_massMatchScoreMinimum_HasValue = false;
							_massMatchScoreMinimum = -1.0;
						}
						else
						{
							_massMatchScoreMinimum = (double)value;
							_massMatchScoreMinimum_HasValue = true;
						}
						break;
					case 84:
						if (value == DBNull.Value)
						{
							_matrixAConcentrationLimitHigh_HasValue = false;
							_matrixAConcentrationLimitHigh = -1.0;
						}
						else
						{
							_matrixAConcentrationLimitHigh = (double)value;
							_matrixAConcentrationLimitHigh_HasValue = true;
						}
						break;
					case 85:
						if (value == DBNull.Value)
						{
							_matrixAConcentrationLimitLow_HasValue = false;
							_matrixAConcentrationLimitLow = -1.0;
						}
						else
						{
							_matrixAConcentrationLimitLow = (double)value;
							_matrixAConcentrationLimitLow_HasValue = true;
						}
						break;
					case 86:
						if (value == DBNull.Value)
						{
							_matrixBConcentrationLimitHigh_HasValue = false;
							_matrixBConcentrationLimitHigh = -1.0;
						}
						else
						{
							_matrixBConcentrationLimitHigh = (double)value;
							_matrixBConcentrationLimitHigh_HasValue = true;
						}
						break;
					case 87:
						if (value == DBNull.Value)
						{
							_matrixBConcentrationLimitLow_HasValue = false;
							_matrixBConcentrationLimitLow = -1.0;
						}
						else
						{
							_matrixBConcentrationLimitLow = (double)value;
							_matrixBConcentrationLimitLow_HasValue = true;
						}
						break;
					case 88:
						if (value == DBNull.Value)
						{
							_matrixSpikeBConcentration_HasValue = false;
							_matrixSpikeBConcentration = -1.0;
						}
						else
						{
							_matrixSpikeBConcentration = (double)value;
							_matrixSpikeBConcentration_HasValue = true;
						}
						break;
					case 89:
						if (value == DBNull.Value)
						{
							_matrixSpikeBPercentRecoveryMaximum_HasValue = false;
							_matrixSpikeBPercentRecoveryMaximum = -1.0;
						}
						else
						{
							_matrixSpikeBPercentRecoveryMaximum = (double)value;
							_matrixSpikeBPercentRecoveryMaximum_HasValue = true;
						}
						break;
					case 90:
						if (value == DBNull.Value)
						{
							_matrixSpikeBPercentRecoveryMinimum_HasValue = false;
							_matrixSpikeBPercentRecoveryMinimum = -1.0;
						}
						else
						{
							_matrixSpikeBPercentRecoveryMinimum = (double)value;
							_matrixSpikeBPercentRecoveryMinimum_HasValue = true;
						}
						break;
					// Ordinals 88 to 95 are doubles whose order is not alphabetical: 91 and 92 sit
					// between the B-named entries 88 to 90 and 93, and renumbering must keep this
					// exact sequence.
					case 91:
						if (value == DBNull.Value)
						{
							_matrixSpikeConcentration_HasValue = false;
							_matrixSpikeConcentration = -1.0;
						}
						else
						{
							_matrixSpikeConcentration = (double)value;
							_matrixSpikeConcentration_HasValue = true;
						}
						break;
					case 92:
						if (value == DBNull.Value)
						{
							_matrixSpikeMaximumPercentDeviation_HasValue = false;
							_matrixSpikeMaximumPercentDeviation = -1.0;
						}
						else
						{
							_matrixSpikeMaximumPercentDeviation = (double)value;
							_matrixSpikeMaximumPercentDeviation_HasValue = true;
						}
						break;
					case 93:
						if (value == DBNull.Value)
						{
							_matrixSpikeBMaximumPercentDeviation_HasValue = false;
							_matrixSpikeBMaximumPercentDeviation = -1.0;
						}
						else
						{
							_matrixSpikeBMaximumPercentDeviation = (double)value;
							_matrixSpikeBMaximumPercentDeviation_HasValue = true;
						}
						break;
					case 94:
						if (value == DBNull.Value)
						{
							_matrixSpikePercentRecoveryMaximum_HasValue = false;
							_matrixSpikePercentRecoveryMaximum = -1.0;
						}
						else
						{
							_matrixSpikePercentRecoveryMaximum = (double)value;
							_matrixSpikePercentRecoveryMaximum_HasValue = true;
						}
						break;
					case 95:
						if (value == DBNull.Value)
						{
							_matrixSpikePercentRecoveryMinimum_HasValue = false;
							_matrixSpikePercentRecoveryMinimum = -1.0;
						}
						else
						{
							_matrixSpikePercentRecoveryMinimum = (double)value;
							_matrixSpikePercentRecoveryMinimum_HasValue = true;
						}
						break;
					case 96:
						if (value == DBNull.Value)
						{
							_matrixTypeOverride_HasValue = false;
							_matrixTypeOverride = null;
						}
						else
						{
							_matrixTypeOverride = (string)value;
							_matrixTypeOverride_HasValue = true;
						}
						break;
					case 97:
						if (value == DBNull.Value)
						{
							_maximumAverageResponseFactorRSD_HasValue = false;
							_maximumAverageResponseFactorRSD = -1.0;
						}
						else
						{
							_maximumAverageResponseFactorRSD = (double)value;
							_maximumAverageResponseFactorRSD_HasValue = true;
						}
						break;
					case 98:
						if (value == DBNull.Value)
						{
							_maximumBlankConcentration_HasValue = false;
							_maximumBlankConcentration = -1.0;
						}
						else
						{
							_maximumBlankConcentration = (double)value;
							_maximumBlankConcentration_HasValue = true;
						}
						break;
					case 99:
						if (value == DBNull.Value)
						{
							_maximumBlankResponse_HasValue = false;
							_maximumBlankResponse = -1.0;
						}
						else
						{
							_maximumBlankResponse = (double)value;
							_maximumBlankResponse_HasValue = true;
						}
						break;
					case 100:
						if (value == DBNull.Value)
						{
							_maximumCCResponseFactorDeviation_HasValue = false;
							_maximumCCResponseFactorDeviation = -1.0;
						}
						else
						{
							_maximumCCResponseFactorDeviation = (double)value;
							_maximumCCResponseFactorDeviation_HasValue = true;
						}
						break;
					// Ordinal 101 unboxes as int, not short: a boxed int 10 is stored, while a
					// boxed short 10 throws InvalidCastException. Ordinals 146, 154, 157, 184,
					// 190, 210 and 212 take int in the same way.
					case 101:
						if (value == DBNull.Value)
						{
							_maximumNumberOfHits_HasValue = false;
							_maximumNumberOfHits = -1;
						}
						else
						{
							// If this cast fails, the flag assignment below never runs, so the
							// previous count and flag survive.
							_maximumNumberOfHits = (int)value;
							_maximumNumberOfHits_HasValue = true;
						}
						break;
					case 102:
						if (value == DBNull.Value)
						{
							_maximumPercentResidual_HasValue = false;
							_maximumPercentResidual = -1.0;
						}
						else
						{
							_maximumPercentResidual = (double)value;
							_maximumPercentResidual_HasValue = true;
						}
						break;
					case 103:
						if (value == DBNull.Value)
						{
							_methodDetectionLimit_HasValue = false;
							_methodDetectionLimit = -1.0;
						}
						else
						{
							_methodDetectionLimit = (double)value;
							_methodDetectionLimit_HasValue = true;
						}
						break;
					case 104:
						if (value == DBNull.Value)
						{
							_minimumAssignedNoise_HasValue = false;
							_minimumAssignedNoise = -1.0;
						}
						else
						{
							_minimumAssignedNoise = (double)value;
							_minimumAssignedNoise_HasValue = true;
						}
						break;
					case 105:
						if (value == DBNull.Value)
						{
							_minimumAverageResponseFactor_HasValue = false;
							_minimumAverageResponseFactor = -1.0;
						}
						else
						{
							_minimumAverageResponseFactor = (double)value;
							_minimumAverageResponseFactor_HasValue = true;
						}
						break;
					case 106:
						if (value == DBNull.Value)
						{
							_minimumCCRelativeResponseFactor_HasValue = false;
							_minimumCCRelativeResponseFactor = -1.0;
						}
						else
						{
							_minimumCCRelativeResponseFactor = (double)value;
							_minimumCCRelativeResponseFactor_HasValue = true;
						}
						break;
					case 107:
						if (value == DBNull.Value)
						{
							_minimumPercentPurity_HasValue = false;
							_minimumPercentPurity = -1.0;
						}
						else
						{
							_minimumPercentPurity = (double)value;
							_minimumPercentPurity_HasValue = true;
						}
						break;
					case 108:
						if (value == DBNull.Value)
						{
							_minimumSignalToNoiseRatio_HasValue = false;
							_minimumSignalToNoiseRatio = -1.0;
						}
						else
						{
							_minimumSignalToNoiseRatio = (double)value;
							_minimumSignalToNoiseRatio_HasValue = true;
						}
						break;
					case 109:
						if (value == DBNull.Value)
						{
							_molecularFormula_HasValue = false;
							_molecularFormula = null;
						}
						else
						{
							_molecularFormula = (string)value;
							_molecularFormula_HasValue = true;
						}
						break;
					// A multiplier of 0.0 is stored as a real value; only DBNull.Value produces
					// the -1.0 reset.
					case 110:
						if (value == DBNull.Value)
						{
							_multiplier_HasValue = false;
							_multiplier = -1.0;
						}
						else
						{
							_multiplier = (double)value;
							_multiplier_HasValue = true;
						}
						break;
					// Ordinal 111 takes a double; 112 just after it takes a string, and 113 and
					// 114 are doubles again.
					case 111:
						if (value == DBNull.Value)
						{
							_mZ_HasValue = false;
							_mZ = -1.0;
						}
						else
						{
							_mZ = (double)value;
							_mZ_HasValue = true;
						}
						break;
					// Ordinal 112 takes the whole value as one string; nothing here splits or
					// validates it.
					case 112:
						if (value == DBNull.Value)
						{
							_mZAdditional_HasValue = false;
							_mZAdditional = null;
						}
						else
						{
							_mZAdditional = (string)value;
							_mZAdditional_HasValue = true;
						}
						break;
					case 113:
						if (value == DBNull.Value)
						{
							_mZExtractionWindowFilterLeft_HasValue = false;
							_mZExtractionWindowFilterLeft = -1.0;
						}
						else
						{
							_mZExtractionWindowFilterLeft = (double)value;
							_mZExtractionWindowFilterLeft_HasValue = true;
						}
						break;
					case 114:
						if (value == DBNull.Value)
						{
							_mZExtractionWindowFilterRight_HasValue = false;
							_mZExtractionWindowFilterRight = -1.0;
						}
						else
						{
							_mZExtractionWindowFilterRight = (double)value;
							_mZExtractionWindowFilterRight_HasValue = true;
						}
						break;
					// Units ordinals 115, 172 and 175 are strings stored as given; the setter does
					// not check them against the numbers in neighbouring columns.
					case 115:
						if (value == DBNull.Value)
						{
							_mZExtractionWindowUnits_HasValue = false;
							_mZExtractionWindowUnits = null;
						}
						else
						{
							_mZExtractionWindowUnits = (string)value;
							_mZExtractionWindowUnits_HasValue = true;
						}
						break;
					case 116:
						if (value == DBNull.Value)
						{
							_mZScanRangeHigh_HasValue = false;
							_mZScanRangeHigh = -1.0;
						}
						else
						{
							_mZScanRangeHigh = (double)value;
							_mZScanRangeHigh_HasValue = true;
						}
						break;
					case 117:
						if (value == DBNull.Value)
						{
							_mZScanRangeLow_HasValue = false;
							_mZScanRangeLow = -1.0;
						}
						else
						{
							_mZScanRangeLow = (double)value;
							_mZScanRangeLow_HasValue = true;
						}
						break;
					case 118:
						if (value == DBNull.Value)
						{
							_neutralLossGain_HasValue = false;
							_neutralLossGain = -1.0;
						}
						else
						{
							_neutralLossGain = (double)value;
							_neutralLossGain_HasValue = true;
						}
						break;
					case 119:
						if (value == DBNull.Value)
						{
							_noiseAlgorithmType_HasValue = false;
							_noiseAlgorithmType = null;
						}
						else
						{
							_noiseAlgorithmType = (string)value;
							_noiseAlgorithmType_HasValue = true;
						}
						break;
					case 120:
						if (value == DBNull.Value)
						{
							_noiseOfRawSignal_HasValue = false;
							_noiseOfRawSignal = -1.0;
						}
						else
						{
							_noiseOfRawSignal = (double)value;
							_noiseOfRawSignal_HasValue = true;
						}
						break;
					case 121:
						if (value == DBNull.Value)
						{
							_noiseReference_HasValue = false;
							_noiseReference = null;
						}
						else
						{
							_noiseReference = (string)value;
							_noiseReference_HasValue = true;
						}
						break;
					case 122:
						if (value == DBNull.Value)
						{
							_noiseRegions_HasValue = false;
							_noiseRegions = null;
						}
						else
						{
							_noiseRegions = (string)value;
							_noiseRegions_HasValue = true;
						}
						break;
					// Ordinal 123 is a double, while 119, 121 and 122 before it are strings and
					// 120 is a double.
					case 123:
						if (value == DBNull.Value)
						{
							_noiseStandardDeviationMultiplier_HasValue = false;
							_noiseStandardDeviationMultiplier = -1.0;
						}
						else
						{
							_noiseStandardDeviationMultiplier = (double)value;
							_noiseStandardDeviationMultiplier_HasValue = true;
						}
						break;
					case 124:
						if (value == DBNull.Value)
						{
							_nonReferenceWindowOverride_HasValue = false;
							_nonReferenceWindowOverride = -1.0;
						}
						else
						{
							_nonReferenceWindowOverride = (double)value;
							_nonReferenceWindowOverride_HasValue = true;
						}
						break;
					case 125:
						if (value == DBNull.Value)
						{
							_nonReferenceWindowPercentOrMinutesOverride_HasValue = false;
							_nonReferenceWindowPercentOrMinutesOverride = null;
						}
						else
						{
							_nonReferenceWindowPercentOrMinutesOverride = (string)value;
							_nonReferenceWindowPercentOrMinutesOverride_HasValue = true;
						}
						break;
					// Ordinal 126 is a short, so a limit of 3 must arrive as (short)3; a boxed int
					// 3 is rejected.
					case 126:
						if (value == DBNull.Value)
						{
							_numberOfVerifiedIonsLimit_HasValue = false;
							_numberOfVerifiedIonsLimit = -1;
						}
						else
						{
							_numberOfVerifiedIonsLimit = (short)value;
							_numberOfVerifiedIonsLimit_HasValue = true;
						}
						break;
					// Ordinals 127 through 141 are all strings; emptying any one sets it to null
					// and clears only its own flag.
					case 127:
						if (value == DBNull.Value)
						{
							_outlierAlternativePeak_HasValue = false;
							_outlierAlternativePeak = null;
						}
						else
						{
							_outlierAlternativePeak = (string)value;
							_outlierAlternativePeak_HasValue = true;
						}
						break;
					case 128:
						if (value == DBNull.Value)
						{
							_outlierAverageResponseFactor_HasValue = false;
							_outlierAverageResponseFactor = null;
						}
						else
						{
							_outlierAverageResponseFactor = (string)value;
							_outlierAverageResponseFactor_HasValue = true;
						}
						break;
					case 129:
						if (value == DBNull.Value)
						{
							_outlierAverageResponseFactorRSD_HasValue = false;
							_outlierAverageResponseFactorRSD = null;
						}
						else
						{
							_outlierAverageResponseFactorRSD = (string)value;
							_outlierAverageResponseFactorRSD_HasValue = true;
						}
						break;
					case 130:
						if (value == DBNull.Value)
						{
							_outlierBlankResponseOutsideLimit_HasValue = false;
							_outlierBlankResponseOutsideLimit = null;
						}
						else
						{
							_outlierBlankResponseOutsideLimit = (string)value;
							_outlierBlankResponseOutsideLimit_HasValue = true;
						}
						break;
					case 131:
						if (value == DBNull.Value)
						{
							_outlierCCAverageResponseFactor_HasValue = false;
							_outlierCCAverageResponseFactor = null;
						}
						else
						{
							_outlierCCAverageResponseFactor = (string)value;
							_outlierCCAverageResponseFactor_HasValue = true;
						}
						break;
					case 132:
						if (value == DBNull.Value)
						{
							_outlierCCRelativeResponseFactor_HasValue = false;
							_outlierCCRelativeResponseFactor = null;
						}
						else
						{
							_outlierCCRelativeResponseFactor = (string)value;
							_outlierCCRelativeResponseFactor_HasValue = true;
						}
						break;
					case 133:
						if (value == DBNull.Value)
						{
							_outlierCurveFitR_HasValue = false;
							_outlierCurveFitR = null;
						}
						else
						{
							_outlierCurveFitR = (string)value;
							_outlierCurveFitR_HasValue = true;
						}
						break;
					case 134:
						if (value == DBNull.Value)
						{
							_outlierCustomCalculation_HasValue = false;
							_outlierCustomCalculation = null;
						}
						else
						{
							_outlierCustomCalculation = (string)value;
							_outlierCustomCalculation_HasValue = true;
						}
						break;
					case 135:
						if (value == DBNull.Value)
						{
							_outlierMethodDetectionLimit_HasValue = false;
							_outlierMethodDetectionLimit = null;
						}
						else
						{
							_outlierMethodDetectionLimit = (string)value;
							_outlierMethodDetectionLimit_HasValue = true;
						}
						break;
					case 136:
						if (value == DBNull.Value)
						{
							_outlierMinimumCurveFitR2_HasValue = false;
							_outlierMinimumCurveFitR2 = null;
						}
						else
						{
							_outlierMinimumCurveFitR2 = (string)value;
							_outlierMinimumCurveFitR2_HasValue = true;
						}
						break;
					case 137:
						if (value == DBNull.Value)
						{
							_outlierPeakNotFound_HasValue = false;
							_outlierPeakNotFound = null;
						}
						else
						{
							_outlierPeakNotFound = (string)value;
							_outlierPeakNotFound_HasValue = true;
						}
						break;
					case 138:
						if (value == DBNull.Value)
						{
							_outlierRelativeResponseFactor_HasValue = false;
							_outlierRelativeResponseFactor = null;
						}
						else
						{
							_outlierRelativeResponseFactor = (string)value;
							_outlierRelativeResponseFactor_HasValue = true;
						}
						break;
					case 139:
						if (value == DBNull.Value)
						{
							_outlierRelativeStandardError_HasValue = false;
							_outlierRelativeStandardError = null;
						}
						else
						{
							_outlierRelativeStandardError = (string)value;
							_outlierRelativeStandardError_HasValue = true;
						}
						break;
					case 140:
						if (value == DBNull.Value)
						{
							_outlierResponseCheckBelowLimit_HasValue = false;
							_outlierResponseCheckBelowLimit = null;
						}
						else
						{
							_outlierResponseCheckBelowLimit = (string)value;
							_outlierResponseCheckBelowLimit_HasValue = true;
						}
						break;
					case 141:
						if (value == DBNull.Value)
						{
							_outlierResponseFactor_HasValue = false;
							_outlierResponseFactor = null;
						}
						else
						{
							_outlierResponseFactor = (string)value;
							_outlierResponseFactor_HasValue = true;
						}
						break;
					// Ordinal 142 takes a string while 143 after it takes a double, so the two
					// similarly named columns need different boxed types.
					case 142:
						if (value == DBNull.Value)
						{
							_peakFilterThreshold_HasValue = false;
							_peakFilterThreshold = null;
						}
						else
						{
							_peakFilterThreshold = (string)value;
							_peakFilterThreshold_HasValue = true;
						}
						break;
					case 143:
						if (value == DBNull.Value)
						{
							_peakFilterThresholdValue_HasValue = false;
							_peakFilterThresholdValue = -1.0;
						}
						else
						{
							_peakFilterThresholdValue = (double)value;
							_peakFilterThresholdValue_HasValue = true;
						}
						break;
					case 144:
						if (value == DBNull.Value)
						{
							_peakSelectionCriterion_HasValue = false;
							_peakSelectionCriterion = null;
						}
						else
						{
							_peakSelectionCriterion = (string)value;
							_peakSelectionCriterion_HasValue = true;
						}
						break;
					case 145:
						if (value == DBNull.Value)
						{
							_platesCalculationType_HasValue = false;
							_platesCalculationType = null;
						}
						else
						{
							_platesCalculationType = (string)value;
							_platesCalculationType_HasValue = true;
						}
						break;
					// Ordinal 146 unboxes as int; a boxed double 5000.0 throws
					// InvalidCastException rather than being truncated.
					case 146:
						if (value == DBNull.Value)
						{
							_platesLimit_HasValue = false;
							_platesLimit = -1;
						}
						else
						{
							_platesLimit = (int)value;
							_platesLimit_HasValue = true;
						}
						break;
					// Ordinal 147 returns to short, so an identifier written here must be a boxed
					// short even though 146 just above takes int.
					case 147:
						if (value == DBNull.Value)
						{
							_primaryHitPeakID_HasValue = false;
							_primaryHitPeakID = -1;
						}
						else
						{
							_primaryHitPeakID = (short)value;
							_primaryHitPeakID_HasValue = true;
						}
						break;
					// Ordinals 148 to 151 run maximum A, maximum B, minimum A, minimum B; each is
					// an independent double with its own flag.
					case 148:
						if (value == DBNull.Value)
						{
							_qCLCSMaximumRecoveryA_HasValue = false;
							_qCLCSMaximumRecoveryA = -1.0;
						}
						else
						{
							_qCLCSMaximumRecoveryA = (double)value;
							_qCLCSMaximumRecoveryA_HasValue = true;
						}
						break;
					case 149:
						if (value == DBNull.Value)
						{
							_qCLCSMaximumRecoveryB_HasValue = false;
							_qCLCSMaximumRecoveryB = -1.0;
						}
						else
						{
							_qCLCSMaximumRecoveryB = (double)value;
							_qCLCSMaximumRecoveryB_HasValue = true;
						}
						break;
					case 150:
						if (value == DBNull.Value)
						{
							_qCLCSMinimumRecoveryA_HasValue = false;
							_qCLCSMinimumRecoveryA = -1.0;
						}
						else
						{
							_qCLCSMinimumRecoveryA = (double)value;
							_qCLCSMinimumRecoveryA_HasValue = true;
						}
						break;
					case 151:
						if (value == DBNull.Value)
						{
							_qCLCSMinimumRecoveryB_HasValue = false;
							_qCLCSMinimumRecoveryB = -1.0;
						}
						else
						{
							_qCLCSMinimumRecoveryB = (double)value;
							_qCLCSMinimumRecoveryB_HasValue = true;
						}
						break;
					case 152:
						if (value == DBNull.Value)
						{
							_qCMaximumDeviation_HasValue = false;
							_qCMaximumDeviation = -1.0;
						}
						else
						{
							_qCMaximumDeviation = (double)value;
							_qCMaximumDeviation_HasValue = true;
						}
						break;
					case 153:
						if (value == DBNull.Value)
						{
							_qCMaximumPercentRSD_HasValue = false;
							_qCMaximumPercentRSD = -1.0;
						}
						else
						{
							_qCMaximumPercentRSD = (double)value;
							_qCMaximumPercentRSD_HasValue = true;
						}
						break;
					// Ordinal 154 takes an int. Emptying it sets -1, which, like the other numeric
					// resets, reads through the getter as if it were a real value.
					case 154:
						if (value == DBNull.Value)
						{
							_qualifierRatioMethod_HasValue = false;
							_qualifierRatioMethod = -1;
						}
						else
						{
							_qualifierRatioMethod = (int)value;
							_qualifierRatioMethod_HasValue = true;
						}
						break;
					// Ordinal 155 is boolean; emptying leaves _quantitateByHeight at its previous
					// true or false.
					case 155:
						if (value == DBNull.Value)
						{
							_quantitateByHeight_HasValue = false;
						}
						else
						{
							_quantitateByHeight = (bool)value;
							_quantitateByHeight_HasValue = true;
						}
						break;
					case 156:
						if (value == DBNull.Value)
						{
							_quantitationMessage_HasValue = false;
							_quantitationMessage = null;
						}
						else
						{
							_quantitationMessage = (string)value;
							_quantitationMessage_HasValue = true;
						}
						break;
					// Ordinal 157 unboxes as int; a boxed short or a boxed long is rejected with
					// InvalidCastException.
					case 157:
						if (value == DBNull.Value)
						{
							_qValueMinimum_HasValue = false;
							_qValueMinimum = -1;
						}
						else
						{
							_qValueMinimum = (int)value;
							_qValueMinimum_HasValue = true;
						}
						break;
					case 158:
						if (value == DBNull.Value)
						{
							_referenceMSPathName_HasValue = false;
							_referenceMSPathName = null;
						}
						else
						{
							_referenceMSPathName = (string)value;
							_referenceMSPathName_HasValue = true;
						}
						break;
					// Ordinal 159 takes a double and 160 a string; emptying either does not touch
					// the other.
					case 159:
						if (value == DBNull.Value)
						{
							_referenceWindowOverride_HasValue = false;
							_referenceWindowOverride = -1.0;
						}
						else
						{
							_referenceWindowOverride = (double)value;
							_referenceWindowOverride_HasValue = true;
						}
						break;
					case 160:
						if (value == DBNull.Value)
						{
							_referenceWindowPercentOrMinutesOverride_HasValue = false;
							_referenceWindowPercentOrMinutesOverride = null;
						}
						else
						{
							_referenceWindowPercentOrMinutesOverride = (string)value;
							_referenceWindowPercentOrMinutesOverride_HasValue = true;
						}
						break;
					case 161:
						if (value == DBNull.Value)
						{
							_relativeISTDMultiplier_HasValue = false;
							_relativeISTDMultiplier = -1.0;
						}
						else
						{
							_relativeISTDMultiplier = (double)value;
							_relativeISTDMultiplier_HasValue = true;
						}
						break;
					case 162:
						if (value == DBNull.Value)
						{
							_relativeResponseFactorMaximumPercentDeviation_HasValue = false;
							_relativeResponseFactorMaximumPercentDeviation = -1.0;
						}
						else
						{
							_relativeResponseFactorMaximumPercentDeviation = (double)value;
							_relativeResponseFactorMaximumPercentDeviation_HasValue = true;
						}
						break;
					case 163:
						if (value == DBNull.Value)
						{
							_relativeRetentionTimeMaximumPercentDeviation_HasValue = false;
							_relativeRetentionTimeMaximumPercentDeviation = -1.0;
						}
						else
						{
							_relativeRetentionTimeMaximumPercentDeviation = (double)value;
							_relativeRetentionTimeMaximumPercentDeviation_HasValue = true;
						}
						break;
					case 164:
						if (value == DBNull.Value)
						{
							_relativeStandardError_HasValue = false;
							_relativeStandardError = -1.0;
						}
						else
						{
							_relativeStandardError = (double)value;
							_relativeStandardError_HasValue = true;
						}
						break;
					// Ordinal 165 is a double set separately from 164, and no comparison between
					// the two is made.
					case 165:
						if (value == DBNull.Value)
						{
							_relativeStandardErrorMaximum_HasValue = false;
							_relativeStandardErrorMaximum = -1.0;
						}
						else
						{
							_relativeStandardErrorMaximum = (double)value;
							_relativeStandardErrorMaximum_HasValue = true;
						}
						break;
					case 166:
						if (value == DBNull.Value)
						{
							_resolutionCalculationType_HasValue = false;
							_resolutionCalculationType = null;
						}
						else
						{
							_resolutionCalculationType = (string)value;
							_resolutionCalculationType_HasValue = true;
						}
						break;
					case 167:
						if (value == DBNull.Value)
						{
							_resolutionLimit_HasValue = false;
							_resolutionLimit = -1.0;
						}
						else
						{
							_resolutionLimit = (double)value;
							_resolutionLimit_HasValue = true;
						}
						break;
					case 168:
						if (value == DBNull.Value)
						{
							_responseCheckMinimum_HasValue = false;
							_responseCheckMinimum = -1.0;
						}
						else
						{
							_responseCheckMinimum = (double)value;
							_responseCheckMinimum_HasValue = true;
						}
						break;
					case 169:
						if (value == DBNull.Value)
						{
							_responseFactorMaximumPercentDeviation_HasValue = false;
							_responseFactorMaximumPercentDeviation = -1.0;
						}
						else
						{
							_responseFactorMaximumPercentDeviation = (double)value;
							_responseFactorMaximumPercentDeviation_HasValue = true;
						}
						break;
					case 170:
						if (value == DBNull.Value)
						{
							_retentionIndex_HasValue = false;
							_retentionIndex = -1.0;
						}
						else
						{
							_retentionIndex = (double)value;
							_retentionIndex_HasValue = true;
						}
						break;
					// Trace for ordinal 171: writing 4.37 stores 4.37 with the flag true. Writing
					// a boxed int 4 then throws and leaves 4.37 and the flag as they were.
					case 171:
						if (value == DBNull.Value)
						{
							_retentionTime_HasValue = false;
							_retentionTime = -1.0;
						}
						else
						{
							_retentionTime = (double)value;
							_retentionTime_HasValue = true;
						}
						break;
					// Ordinal 172 takes a string, while its neighbours 171 and 173 take doubles.
					case 172:
						if (value == DBNull.Value)
						{
							_retentionTimeDeltaUnits_HasValue = false;
							_retentionTimeDeltaUnits = null;
						}
						else
						{
							_retentionTimeDeltaUnits = (string)value;
							_retentionTimeDeltaUnits_HasValue = true;
						}
						break;
					case 173:
						if (value == DBNull.Value)
						{
							_retentionTimeWindow_HasValue = false;
							_retentionTimeWindow = -1.0;
						}
						else
						{
							_retentionTimeWindow = (double)value;
							_retentionTimeWindow_HasValue = true;
						}
						break;
					case 174:
						if (value == DBNull.Value)
						{
							_retentionTimeWindowCC_HasValue = false;
							_retentionTimeWindowCC = -1.0;
						}
						else
						{
							_retentionTimeWindowCC = (double)value;
							_retentionTimeWindowCC_HasValue = true;
						}
						break;
					case 175:
						if (value == DBNull.Value)
						{
							_retentionTimeWindowUnits_HasValue = false;
							_retentionTimeWindowUnits = null;
						}
						else
						{
							_retentionTimeWindowUnits = (string)value;
							_retentionTimeWindowUnits_HasValue = true;
						}
						break;
					case 176:
						if (value == DBNull.Value)
						{
							_rightRetentionTimeDelta_HasValue = false;
							_rightRetentionTimeDelta = -1.0;
						}
						else
						{
							_rightRetentionTimeDelta = (double)value;
							_rightRetentionTimeDelta_HasValue = true;
						}
						break;
					// Ordinals 177 and 178 are separate doubles with separate flags; setting one
					// does not change the other.
					case 177:
						if (value == DBNull.Value)
						{
							_rxUnlabeledIsotopicDilution_HasValue = false;
							_rxUnlabeledIsotopicDilution = -1.0;
						}
						else
						{
							_rxUnlabeledIsotopicDilution = (double)value;
							_rxUnlabeledIsotopicDilution_HasValue = true;
						}
						break;
					case 178:
						if (value == DBNull.Value)
						{
							_ryLabeledIsotopicDilution_HasValue = false;
							_ryLabeledIsotopicDilution = -1.0;
						}
						else
						{
							_ryLabeledIsotopicDilution = (double)value;
							_ryLabeledIsotopicDilution_HasValue = true;
						}
						break;
					case 179:
						if (value == DBNull.Value)
						{
							_sampleAmountLimitHigh_HasValue = false;
							_sampleAmountLimitHigh = -1.0;
						}
						else
						{
							_sampleAmountLimitHigh = (double)value;
							_sampleAmountLimitHigh_HasValue = true;
						}
						break;
					case 180:
						if (value == DBNull.Value)
						{
							_sampleAmountLimitLow_HasValue = false;
							_sampleAmountLimitLow = -1.0;
						}
						else
						{
							_sampleAmountLimitLow = (double)value;
							_sampleAmountLimitLow_HasValue = true;
						}
						break;
					case 181:
						if (value == DBNull.Value)
						{
							_sampleMaximumPercentRSD_HasValue = false;
							_sampleMaximumPercentRSD = -1.0;
						}
						else
						{
							_sampleMaximumPercentRSD = (double)value;
							_sampleMaximumPercentRSD_HasValue = true;
						}
						break;
					case 182:
						if (value == DBNull.Value)
						{
							_scanType_HasValue = false;
							_scanType = null;
						}
						else
						{
							_scanType = (string)value;
							_scanType_HasValue = true;
						}
						break;
					case 183:
						if (value == DBNull.Value)
						{
							_selectedMZ_HasValue = false;
							_selectedMZ = -1.0;
						}
						else
						{
							_selectedMZ = (double)value;
							_selectedMZ_HasValue = true;
						}
						break;
					// Ordinal 184 unboxes as int, while 185 right after it takes a string.
					case 184:
						if (value == DBNull.Value)
						{
							_signalInstance_HasValue = false;
							_signalInstance = -1;
						}
						else
						{
							_signalInstance = (int)value;
							_signalInstance_HasValue = true;
						}
						break;
					case 185:
						if (value == DBNull.Value)
						{
							_signalName_HasValue = false;
							_signalName = null;
						}
						else
						{
							_signalName = (string)value;
							_signalName_HasValue = true;
						}
						break;
					// Ordinal 186 accepts negative doubles such as -0.2, which are stored as
					// given. Only -1.0 overlaps the reset value, and the flag separates the two.
					case 186:
						if (value == DBNull.Value)
						{
							_signalRetentionTimeOffset_HasValue = false;
							_signalRetentionTimeOffset = -1.0;
						}
						else
						{
							_signalRetentionTimeOffset = (double)value;
							_signalRetentionTimeOffset_HasValue = true;
						}
						break;
					case 187:
						if (value == DBNull.Value)
						{
							_signalToNoiseMultiplier_HasValue = false;
							_signalToNoiseMultiplier = -1.0;
						}
						else
						{
							_signalToNoiseMultiplier = (double)value;
							_signalToNoiseMultiplier_HasValue = true;
						}
						break;
					case 188:
						if (value == DBNull.Value)
						{
							_signalType_HasValue = false;
							_signalType = null;
						}
						else
						{
							_signalType = (string)value;
							_signalType_HasValue = true;
						}
						break;
					case 189:
						if (value == DBNull.Value)
						{
							_smoothing_HasValue = false;
							_smoothing = null;
						}
						else
						{
							_smoothing = (string)value;
							_smoothing_HasValue = true;
						}
						break;
					// Ordinal 190 takes an int whereas 191 takes a double, so the two width
					// columns need different boxed types: 7 as an int for one, 7.0 for the other.
					case 190:
						if (value == DBNull.Value)
						{
							_smoothingFunctionWidth_HasValue = false;
							_smoothingFunctionWidth = -1;
						}
						else
						{
							_smoothingFunctionWidth = (int)value;
							_smoothingFunctionWidth_HasValue = true;
						}
						break;
					case 191:
						if (value == DBNull.Value)
						{
							_smoothingGaussianWidth_HasValue = false;
							_smoothingGaussianWidth = -1.0;
						}
						else
						{
							_smoothingGaussianWidth = (double)value;
							_smoothingGaussianWidth_HasValue = true;
						}
						break;
					case 192:
						if (value == DBNull.Value)
						{
							_species_HasValue = false;
							_species = null;
						}
						else
						{
							_species = (string)value;
							_species_HasValue = true;
						}
						break;
					case 193:
						if (value == DBNull.Value)
						{
							_spectrumBaselineThreshold_HasValue = false;
							_spectrumBaselineThreshold = -1.0;
						}
						else
						{
							_spectrumBaselineThreshold = (double)value;
							_spectrumBaselineThreshold_HasValue = true;
						}
						break;
					case 194:
						if (value == DBNull.Value)
						{
							_spectrumExtractionOverride_HasValue = false;
							_spectrumExtractionOverride = null;
						}
						else
						{
							_spectrumExtractionOverride = (string)value;
							_spectrumExtractionOverride_HasValue = true;
						}
						break;
					case 195:
						if (value == DBNull.Value)
						{
							_spectrumExtractionOverrideCollisionEnergy_HasValue = false;
							_spectrumExtractionOverrideCollisionEnergy = -1.0;
						}
						else
						{
							_spectrumExtractionOverrideCollisionEnergy = (double)value;
							_spectrumExtractionOverrideCollisionEnergy_HasValue = true;
						}
						break;
					case 196:
						if (value == DBNull.Value)
						{
							_spectrumScanInclusion_HasValue = false;
							_spectrumScanInclusion = null;
						}
						else
						{
							_spectrumScanInclusion = (string)value;
							_spectrumScanInclusion_HasValue = true;
						}
						break;
					case 197:
						if (value == DBNull.Value)
						{
							_spectrumPeakHeightPercentThreshold_HasValue = false;
							_spectrumPeakHeightPercentThreshold = -1.0;
						}
						else
						{
							_spectrumPeakHeightPercentThreshold = (double)value;
							_spectrumPeakHeightPercentThreshold_HasValue = true;
						}
						break;
					case 198:
						if (value == DBNull.Value)
						{
							_spectrumPercentSaturationThreshold_HasValue = false;
							_spectrumPercentSaturationThreshold = -1.0;
						}
						else
						{
							_spectrumPercentSaturationThreshold = (double)value;
							_spectrumPercentSaturationThreshold_HasValue = true;
						}
						break;
					// Ordinal 199 is boolean; emptying clears only
					// _spectrumQuantifierQualifierOnly_HasValue and keeps the stored bool.
					case 199:
						if (value == DBNull.Value)
						{
							_spectrumQuantifierQualifierOnly_HasValue = false;
						}
						else
						{
							_spectrumQuantifierQualifierOnly = (bool)value;
							_spectrumQuantifierQualifierOnly_HasValue = true;
						}
						break;
					// Ordinal 200 follows the boolean pattern too; the boolean ordinals in this
					// switch are 28, 61, 67, 155, 199, 200 and 211.
					case 200:
						if (value == DBNull.Value)
						{
							_sublist_HasValue = false;
						}
						else
						{
							_sublist = (bool)value;
							_sublist_HasValue = true;
						}
						break;
					// Ordinals 201 to 205 are doubles; writing a boxed int such as 100 to any of
					// them throws InvalidCastException, so such values must be boxed as 100.0.
					case 201:
						if (value == DBNull.Value)
						{
							_surrogateConcentration_HasValue = false;
							_surrogateConcentration = -1.0;
						}
						else
						{
							_surrogateConcentration = (double)value;
							_surrogateConcentration_HasValue = true;
						}
						break;
					case 202:
						if (value == DBNull.Value)
						{
							_surrogateConcentrationLimitHigh_HasValue = false;
							_surrogateConcentrationLimitHigh = -1.0;
						}
						else
						{
							_surrogateConcentrationLimitHigh = (double)value;
							_surrogateConcentrationLimitHigh_HasValue = true;
						}
						break;
					case 203:
						if (value == DBNull.Value)
						{
							_surrogateConcentrationLimitLow_HasValue = false;
							_surrogateConcentrationLimitLow = -1.0;
						}
						else
						{
							_surrogateConcentrationLimitLow = (double)value;
							_surrogateConcentrationLimitLow_HasValue = true;
						}
						break;
					case 204:
						if (value == DBNull.Value)
						{
							_surrogatePercentRecoveryMaximum_HasValue = false;
							_surrogatePercentRecoveryMaximum = -1.0;
						}
						else
						{
							_surrogatePercentRecoveryMaximum = (double)value;
							_surrogatePercentRecoveryMaximum_HasValue = true;
						}
						break;
					case 205:
						if (value == DBNull.Value)
						{
							_surrogatePercentRecoveryMinimum_HasValue = false;
							_surrogatePercentRecoveryMinimum = -1.0;
						}
						else
						{
							_surrogatePercentRecoveryMinimum = (double)value;
							_surrogatePercentRecoveryMinimum_HasValue = true;
						}
						break;
					case 206:
						if (value == DBNull.Value)
						{
							_symmetryCalculationType_HasValue = false;
							_symmetryCalculationType = null;
						}
						else
						{
							_symmetryCalculationType = (string)value;
							_symmetryCalculationType_HasValue = true;
						}
						break;
					case 207:
						if (value == DBNull.Value)
						{
							_symmetryLimitHigh_HasValue = false;
							_symmetryLimitHigh = -1.0;
						}
						else
						{
							_symmetryLimitHigh = (double)value;
							_symmetryLimitHigh_HasValue = true;
						}
						break;
					case 208:
						if (value == DBNull.Value)
						{
							_symmetryLimitLow_HasValue = false;
							_symmetryLimitLow = -1.0;
						}
						else
						{
							_symmetryLimitLow = (double)value;
							_symmetryLimitLow_HasValue = true;
						}
						break;
					case 209:
						if (value == DBNull.Value)
						{
							_targetCompoundIDStatus_HasValue = false;
							_targetCompoundIDStatus = null;
						}
						else
						{
							_targetCompoundIDStatus = (string)value;
							_targetCompoundIDStatus_HasValue = true;
						}
						break;
					// Ordinal 210 unboxes as int; a count of 0 is a real value with the flag set,
					// distinct from the emptied -1.
					case 210:
						if (value == DBNull.Value)
						{
							_thresholdNumberOfPeaks_HasValue = false;
							_thresholdNumberOfPeaks = -1;
						}
						else
						{
							_thresholdNumberOfPeaks = (int)value;
							_thresholdNumberOfPeaks_HasValue = true;
						}
						break;
					// Ordinal 211 is boolean with no reset value; after DBNull.Value, the getter
					// still yields the bool stored last.
					case 211:
						if (value == DBNull.Value)
						{
							_timeReferenceFlag_HasValue = false;
						}
						else
						{
							_timeReferenceFlag = (bool)value;
							_timeReferenceFlag_HasValue = true;
						}
						break;
					// Ordinal 212 takes an int and is the last int column in the switch.
					case 212:
						if (value == DBNull.Value)
						{
							_timeSegment_HasValue = false;
							_timeSegment = -1;
						}
						else
						{
							_timeSegment = (int)value;
							_timeSegment_HasValue = true;
						}
						break;
					case 213:
						if (value == DBNull.Value)
						{
							_transition_HasValue = false;
							_transition = null;
						}
						else
						{
							_transition = (string)value;
							_transition_HasValue = true;
						}
						break;
					case 214:
						if (value == DBNull.Value)
						{
							_triggeredTransitions_HasValue = false;
							_triggeredTransitions = null;
						}
						else
						{
							_triggeredTransitions = (string)value;
							_triggeredTransitions_HasValue = true;
						}
						break;
					case 215:
						if (value == DBNull.Value)
						{
							_uncertaintyRelativeOrAbsolute_HasValue = false;
							_uncertaintyRelativeOrAbsolute = null;
						}
						else
						{
							_uncertaintyRelativeOrAbsolute = (string)value;
							_uncertaintyRelativeOrAbsolute_HasValue = true;
						}
						break;
					case 216:
						if (value == DBNull.Value)
						{
							_userAnnotation_HasValue = false;
							_userAnnotation = null;
						}
						else
						{
							_userAnnotation = (string)value;
							_userAnnotation_HasValue = true;
						}
						break;
					// Ordinals 217 to 219 are doubles set one at a time; the setter makes no check
					// that 217 lies between 219 and 218.
					case 217:
						if (value == DBNull.Value)
						{
							_userCustomCalculation_HasValue = false;
							_userCustomCalculation = -1.0;
						}
						else
						{
							_userCustomCalculation = (double)value;
							_userCustomCalculation_HasValue = true;
						}
						break;
					case 218:
						if (value == DBNull.Value)
						{
							_userCustomCalculationLimitHigh_HasValue = false;
							_userCustomCalculationLimitHigh = -1.0;
						}
						else
						{
							_userCustomCalculationLimitHigh = (double)value;
							_userCustomCalculationLimitHigh_HasValue = true;
						}
						break;
					case 219:
						if (value == DBNull.Value)
						{
							_userCustomCalculationLimitLow_HasValue = false;
							_userCustomCalculationLimitLow = -1.0;
						}
						else
						{
							_userCustomCalculationLimitLow = (double)value;
							_userCustomCalculationLimitLow_HasValue = true;
						}
						break;
					// Ordinals 220 through 229 are all strings handled identically. Text in means
					// the text is stored and the flag set; DBNull.Value in means null is stored
					// and the flag cleared.
					case 220:
						if (value == DBNull.Value)
						{
							_userDefined_HasValue = false;
							_userDefined = null;
						}
						else
						{
							_userDefined = (string)value;
							_userDefined_HasValue = true;
						}
						break;
					case 221:
						if (value == DBNull.Value)
						{
							_userDefined1_HasValue = false;
							_userDefined1 = null;
						}
						else
						{
							_userDefined1 = (string)value;
							_userDefined1_HasValue = true;
						}
						break;
					case 222:
						if (value == DBNull.Value)
						{
							_userDefined2_HasValue = false;
							_userDefined2 = null;
						}
						else
						{
							_userDefined2 = (string)value;
							_userDefined2_HasValue = true;
						}
						break;
					case 223:
						if (value == DBNull.Value)
						{
							_userDefined3_HasValue = false;
							_userDefined3 = null;
						}
						else
						{
							_userDefined3 = (string)value;
							_userDefined3_HasValue = true;
						}
						break;
					case 224:
						if (value == DBNull.Value)
						{
							_userDefined4_HasValue = false;
							_userDefined4 = null;
						}
						else
						{
							_userDefined4 = (string)value;
							_userDefined4_HasValue = true;
						}
						break;
					case 225:
						if (value == DBNull.Value)
						{
							_userDefined5_HasValue = false;
							_userDefined5 = null;
						}
						else
						{
							_userDefined5 = (string)value;
							_userDefined5_HasValue = true;
						}
						break;
					case 226:
						if (value == DBNull.Value)
						{
							_userDefined6_HasValue = false;
							_userDefined6 = null;
						}
						else
						{
							_userDefined6 = (string)value;
							_userDefined6_HasValue = true;
						}
						break;
					case 227:
						if (value == DBNull.Value)
						{
							_userDefined7_HasValue = false;
							_userDefined7 = null;
						}
						else
						{
							_userDefined7 = (string)value;
							_userDefined7_HasValue = true;
						}
						break;
					case 228:
						if (value == DBNull.Value)
						{
							_userDefined8_HasValue = false;
							_userDefined8 = null;
						}
						else
						{
							_userDefined8 = (string)value;
							_userDefined8_HasValue = true;
						}
						break;
					case 229:
						if (value == DBNull.Value)
						{
							_userDefined9_HasValue = false;
							_userDefined9 = null;
						}
						else
						{
							_userDefined9 = (string)value;
							_userDefined9_HasValue = true;
						}
						break;
					// Ordinal 230 is the final short column; (short)0 is stored as a present 0,
					// distinct from the emptied -1.
					case 230:
						if (value == DBNull.Value)
						{
							_userDefinedTargetCompoundID_HasValue = false;
							_userDefinedTargetCompoundID = -1;
						}
						else
						{
							_userDefinedTargetCompoundID = (short)value;
							_userDefinedTargetCompoundID_HasValue = true;
						}
						break;
					// Ordinal 231 is the last string column, and every ordinal after it takes a
					// double.
					case 231:
						if (value == DBNull.Value)
						{
							_verifiedIonType_HasValue = false;
							_verifiedIonType = null;
						}
						else
						{
							_verifiedIonType = (string)value;
							_verifiedIonType_HasValue = true;
						}
						break;
					// Ordinals 232 to 235 are doubles in high-then-low pairs, each stored on its
					// own with no check that high exceeds low.
					case 232:
						if (value == DBNull.Value)
						{
							_wavelengthExtractionRangeHigh_HasValue = false;
							_wavelengthExtractionRangeHigh = -1.0;
						}
						else
						{
							_wavelengthExtractionRangeHigh = (double)value;
							_wavelengthExtractionRangeHigh_HasValue = true;
						}
						break;
					case 233:
						if (value == DBNull.Value)
						{
							_wavelengthExtractionRangeLow_HasValue = false;
							_wavelengthExtractionRangeLow = -1.0;
						}
						else
						{
							_wavelengthExtractionRangeLow = (double)value;
							_wavelengthExtractionRangeLow_HasValue = true;
						}
						break;
					case 234:
						if (value == DBNull.Value)
						{
							_wavelengthReferenceRangeHigh_HasValue = false;
							_wavelengthReferenceRangeHigh = -1.0;
						}
						else
						{
							_wavelengthReferenceRangeHigh = (double)value;
							_wavelengthReferenceRangeHigh_HasValue = true;
						}
						break;
					// Ordinal 235 is the highest value either accessor accepts; a schema with more
					// columns needs new arms in the getter and new cases here.
					case 235:
						if (value == DBNull.Value)
						{
							_wavelengthReferenceRangeLow_HasValue = false;
							_wavelengthReferenceRangeLow = -1.0;
						}
						else
						{
							_wavelengthReferenceRangeLow = (double)value;
							_wavelengthReferenceRangeLow_HasValue = true;
						}
						break;
					// Reached for any ordinal outside 0 to 235, including -1 for a column outside
					// any table; no field or flag changes before the throw.
					default:
						// The message reads column.Table.TableName, so a column with no table
						// throws NullReferenceException here instead of ArgumentException.
						throw new ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
					}
				}
			}
		}
	}
}
