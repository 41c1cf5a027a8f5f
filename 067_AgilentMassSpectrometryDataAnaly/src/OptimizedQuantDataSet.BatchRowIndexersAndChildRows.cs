/*
 * Gives a batch row read and write access to its 77 columns by column, by name or by position, and
 * keeps the list of target compound rows that belong to it. The column indexer switches on the
 * column's ordinal, 0 through 76, to pick a backing field. The name and position indexers resolve
 * a column through the owning table and then hand it to that column indexer. Writing DBNull clears
 * a per-field HasValue flag and resets number and string fields to -1 or null, while reads return
 * the stored field as it is. Child compound rows go into a list created on first add, and the
 * count, qualifier-total and array accessors all read that list.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public partial class OptimizedQuantDataSet  : IQuantDataSet
	{
	public partial class BatchRow : IBatchRow 
	{
			#region Properties

			/// <summary>
			/// Maps a DataColumn to its backing field by column.Ordinal alone. Nothing checks that
			/// the column belongs to Batch, so a column from another table with ordinal 5 reads and
			/// writes the field at case 5. A null column throws NullReferenceException as soon as
			/// Ordinal is read.
			/// </summary>
			public object this[DataColumn column]
			{
				get
				{
					// The getter returns the stored field boxed as object and never looks at the
					// matching HasValue flag. A cleared field therefore reads back as its sentinel
					// (-1 or null), not as DBNull.Value. Value-type fields come back boxed, so
					// case 17, for example, yields a boxed double.
					switch (column.Ordinal)
					{
		// Case numbers are the column ordinals of the Batch table. The table's column order and
		// these cases must stay in step, or reads and writes reach the wrong field.
		case 0:
							return _batchID;
		case 1:
							return _sampleID;
		case 2:
							// Date, DateTimeOffset and bool fields have no sentinel. After a
							// DBNull write, their getter still returns whatever value was last
							// assigned to the field.
							return _acqDateTime;
		case 3:
							return _acqDateTimeLocal;
		case 4:
							return _acqMethodFileName;
		case 5:
							return _acqMethodPathName;
		case 6:
							return _acqOperator;
		case 7:
							return _balanceOverride;
		case 8:
							return _barcode;
		case 9:
							return _calibrationReferenceSampleID;
		case 10:
							return _comment;
		case 11:
							return _completed;
		case 12:
							return _dADateTime;
		case 13:
							return _dAMethodFileName;
		case 14:
							return _dAMethodPathName;
		case 15:
							return _dataFileName;
		case 16:
							return _dataPathName;
		case 17:
							return _dilution;
		case 18:
							return _dualInjector;
		case 19:
							return _dualInjectorAcqDateTime;
		case 20:
							return _dualInjectorBarcode;
		case 21:
							return _dualInjectorExpectedBarcode;
		case 22:
							return _dualInjectorVial;
		case 23:
							return _dualInjectorVolume;
		case 24:
							return _equilibrationTime;
		case 25:
							return _expectedBarcode;
		case 26:
							return _graphicSampleChromatogram;
		case 27:
							return _injectionsPerPosition;
		case 28:
							return _injectorVolume;
		case 29:
							return _instrumentName;
		case 30:
							return _instrumentType;
		case 31:
							return _iSTDDilution;
		case 32:
							return _levelName;
		case 33:
							return _locked;
		case 34:
							return _matrixSpikeDilution;
		case 35:
							return _matrixSpikeGroup;
		case 36:
							return _matrixType;
		case 37:
							return _outlierCCTime;
		case 38:
							return _plateCode;
		case 39:
							return _platePosition;
		case 40:
							return _quantitationMessage;
		case 41:
							return _rackCode;
		case 42:
							return _rackPosition;
		case 43:
							return _runStartValvePositionDescription;
		case 44:
							return _runStartValvePositionNumber;
		case 45:
							return _runStopValvePositionDescription;
		case 46:
							return _runStopValvePositionNumber;
		case 47:
							return _sampleAmount;
		case 48:
							return _sampleApproved;
		case 49:
							return _sampleGroup;
		case 50:
							return _sampleInformation;
		case 51:
							return _sampleName;
		case 52:
							return _samplePosition;
		case 53:
							return _samplePrepFileName;
		case 54:
							return _samplePrepPathName;
		case 55:
							return _sampleType;
		case 56:
							return _samplingDateTime;
		case 57:
							return _samplingTime;
		case 58:
							return _sequenceFileName;
		case 59:
							return _sequencePathName;
		case 60:
							return _surrogateDilution;
		case 61:
							return _totalSampleAmount;
		case 62:
							return _tuneFileLastTimeStamp;
		case 63:
							return _tuneFileName;
		case 64:
							return _tunePathName;
		case 65:
							return _trayName;
		case 66:
							return _userDefined;
		case 67:
							return _userDefined1;
		case 68:
							return _userDefined2;
		case 69:
							return _userDefined3;
		case 70:
							return _userDefined4;
		case 71:
							return _userDefined5;
		case 72:
							return _userDefined6;
		case 73:
							return _userDefined7;
		case 74:
							return _userDefined8;
		case 75:
							return _userDefined9;
		case 76:
							return _vial;
					// Any ordinal outside 0..76 lands here. The message reads
					// column.Table.TableName, so a column that is not attached to a table throws
					// NullReferenceException while the arguments are built, instead of this
					// ArgumentException.
					default:
						throw new ArgumentException(String.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
					}
				}
				set
				{
					// Every setter case follows one pattern. DBNull.Value clears the HasValue flag
					// and resets numeric fields to -1 and string fields to null. Any other value
					// is unboxed or cast to the field's exact type and sets the flag to true. The
					// test is a reference comparison with DBNull.Value, so a C# null does not
					// count as missing: it is stored as null for string columns and throws
					// NullReferenceException when unboxed for value-type columns.
					switch (column.Ordinal)
					{
		case 0:
                            // The flag, not the -1, records that the batch ID is missing. The -1
                            // is only what the getter hands back afterwards.
                            if (value == DBNull.Value)
							{
							_batchID_HasValue = false;
							_batchID = -1;
							}
							else
							{
							// Unboxing requires the exact boxed type. A boxed Int32 such as 5
							// throws InvalidCastException here, so callers must pass a short for
							// columns 0, 1 and 9.
							_batchID = (Int16) value;
							// The flag is set only after the cast succeeds, so a failed cast
							// leaves both the field and the flag as they were.
							_batchID_HasValue = true;
							}
							break;
		case 1:
                            if (value == DBNull.Value)
							{
							_sampleID_HasValue = false;
							_sampleID = -1;
							}
							else
							{
							_sampleID = (Int16) value;
							_sampleID_HasValue = true;
							}
							break;
		case 2:
                            if (value == DBNull.Value)
							{
							// Only the flag is cleared here. _acqDateTime keeps its previous
							// value, and the getter still returns it.
							_acqDateTime_HasValue = false;
							}
							else
							{
							_acqDateTime = (DateTime) value;
							_acqDateTime_HasValue = true;
							}
							break;
		case 3:
                            if (value == DBNull.Value)
							{
							_acqDateTimeLocal_HasValue = false;
							}
							else
							{
							// Column 3 is the only one stored as DateTimeOffset. A boxed DateTime
							// passed here throws InvalidCastException; it is not converted.
							_acqDateTimeLocal = (DateTimeOffset) value;
							_acqDateTimeLocal_HasValue = true;
							}
							break;
		case 4:
                            if (value == DBNull.Value)
							{
						// String columns reset to null on DBNull, so the getter returns null, not
						// DBNull.Value, for a missing string.
						_acqMethodFileName_HasValue = false;
						_acqMethodFileName = null;
							}
							else
						{
							// The String cast accepts any string, including the empty one. An
							// empty string sets the flag true, unlike DBNull.
							_acqMethodFileName = (String) value;
							_acqMethodFileName_HasValue = true;
							}
							break;
		case 5:
                            if (value == DBNull.Value)
							{
						_acqMethodPathName_HasValue = false;
						_acqMethodPathName = null;
							}
							else
						{
							_acqMethodPathName = (String) value;
							_acqMethodPathName_HasValue = true;
							}
							break;
		case 6:
                            if (value == DBNull.Value)
							{
						_acqOperator_HasValue = false;
						_acqOperator = null;
							}
							else
						{
							_acqOperator = (String) value;
							_acqOperator_HasValue = true;
							}
							break;
		case 7:
                            if (value == DBNull.Value)
							{
						_balanceOverride_HasValue = false;
						_balanceOverride = null;
							}
							else
						{
							_balanceOverride = (String) value;
							_balanceOverride_HasValue = true;
							}
							break;
		case 8:
                            if (value == DBNull.Value)
							{
						_barcode_HasValue = false;
						_barcode = null;
							}
							else
						{
							_barcode = (String) value;
							_barcode_HasValue = true;
							}
							break;
		case 9:
                            if (value == DBNull.Value)
							{
							_calibrationReferenceSampleID_HasValue = false;
							_calibrationReferenceSampleID = -1;
							}
							else
							{
							// Column 9 follows the same Int16 rule as columns 0 and 1, with -1 as
							// its cleared value.
							_calibrationReferenceSampleID = (Int16) value;
							_calibrationReferenceSampleID_HasValue = true;
							}
							break;
		case 10:
                            if (value == DBNull.Value)
							{
						_comment_HasValue = false;
						_comment = null;
							}
							else
						{
							_comment = (String) value;
							_comment_HasValue = true;
							}
							break;
		case 11:
                            if (value == DBNull.Value)
							{
							// The bool columns (11, 18, 33 and 48) keep their last assigned value
							// when cleared. Only the flag shows that the value is missing.
							_completed_HasValue = false;
							}
							else
							{
							_completed = (bool) value;
							_completed_HasValue = true;
							}
							break;
		case 12:
                            if (value == DBNull.Value)
							{
							_dADateTime_HasValue = false;
							}
							else
							{
							_dADateTime = (DateTime) value;
							_dADateTime_HasValue = true;
							}
							break;
		case 13:
                            if (value == DBNull.Value)
							{
						_dAMethodFileName_HasValue = false;
						_dAMethodFileName = null;
							}
							else
						{
							_dAMethodFileName = (String) value;
							_dAMethodFileName_HasValue = true;
							}
							break;
		case 14:
                            if (value == DBNull.Value)
							{
						_dAMethodPathName_HasValue = false;
						_dAMethodPathName = null;
							}
							else
						{
							_dAMethodPathName = (String) value;
							_dAMethodPathName_HasValue = true;
							}
							break;
		case 15:
                            if (value == DBNull.Value)
							{
						_dataFileName_HasValue = false;
						_dataFileName = null;
							}
							else
						{
							_dataFileName = (String) value;
							_dataFileName_HasValue = true;
							}
							break;
		case 16:
                            if (value == DBNull.Value)
							{
						_dataPathName_HasValue = false;
						_dataPathName = null;
							}
							else
						{
							_dataPathName = (String) value;
							_dataPathName_HasValue = true;
							}
							break;
		case 17:
                            if (value == DBNull.Value)
							{
							_dilution_HasValue = false;
							// Double columns also use -1 as the cleared value. A read of -1.0
							// cannot by itself tell a cleared dilution from a stored -1; only the
							// flag tells them apart.
							_dilution = -1;
							}
							else
							{
							// Needs a boxed double. A boxed int 2 or a float throws
							// InvalidCastException, because unboxing does no numeric conversion.
							_dilution = (double) value;
							_dilution_HasValue = true;
							}
							break;
		case 18:
                            if (value == DBNull.Value)
							{
							_dualInjector_HasValue = false;
							}
							else
							{
							_dualInjector = (bool) value;
							_dualInjector_HasValue = true;
							}
							break;
		case 19:
                            if (value == DBNull.Value)
							{
							_dualInjectorAcqDateTime_HasValue = false;
							}
							else
							{
							_dualInjectorAcqDateTime = (DateTime) value;
							_dualInjectorAcqDateTime_HasValue = true;
							}
							break;
		case 20:
                            if (value == DBNull.Value)
							{
						_dualInjectorBarcode_HasValue = false;
						_dualInjectorBarcode = null;
							}
							else
						{
							_dualInjectorBarcode = (String) value;
							_dualInjectorBarcode_HasValue = true;
							}
							break;
		case 21:
                            if (value == DBNull.Value)
							{
						_dualInjectorExpectedBarcode_HasValue = false;
						_dualInjectorExpectedBarcode = null;
							}
							else
						{
							_dualInjectorExpectedBarcode = (String) value;
							_dualInjectorExpectedBarcode_HasValue = true;
							}
							break;
		case 22:
                            if (value == DBNull.Value)
							{
							_dualInjectorVial_HasValue = false;
							_dualInjectorVial = -1;
							}
							else
							{
							// The Int32 columns (22, 27 and 76) must receive a boxed int. A boxed
							// short or long throws InvalidCastException.
							_dualInjectorVial = (Int32) value;
							_dualInjectorVial_HasValue = true;
							}
							break;
		case 23:
                            if (value == DBNull.Value)
							{
							_dualInjectorVolume_HasValue = false;
							_dualInjectorVolume = -1;
							}
							else
							{
							_dualInjectorVolume = (double) value;
							_dualInjectorVolume_HasValue = true;
							}
							break;
		case 24:
                            if (value == DBNull.Value)
							{
							_equilibrationTime_HasValue = false;
							_equilibrationTime = -1;
							}
							else
							{
							_equilibrationTime = (double) value;
							_equilibrationTime_HasValue = true;
							}
							break;
		case 25:
                            if (value == DBNull.Value)
							{
						_expectedBarcode_HasValue = false;
						_expectedBarcode = null;
							}
							else
						{
							_expectedBarcode = (String) value;
							_expectedBarcode_HasValue = true;
							}
							break;
		case 26:
                            if (value == DBNull.Value)
							{
						_graphicSampleChromatogram_HasValue = false;
						_graphicSampleChromatogram = null;
							}
							else
						{
							// Column 26 is held as a String, and DBNull resets it to null like the
							// other text columns.
							_graphicSampleChromatogram = (String) value;
							_graphicSampleChromatogram_HasValue = true;
							}
							break;
		case 27:
                            if (value == DBNull.Value)
							{
							_injectionsPerPosition_HasValue = false;
							_injectionsPerPosition = -1;
							}
							else
							{
							_injectionsPerPosition = (Int32) value;
							_injectionsPerPosition_HasValue = true;
							}
							break;
		case 28:
                            if (value == DBNull.Value)
							{
							_injectorVolume_HasValue = false;
							_injectorVolume = -1;
							}
							else
							{
							_injectorVolume = (double) value;
							_injectorVolume_HasValue = true;
							}
							break;
		case 29:
                            if (value == DBNull.Value)
							{
						_instrumentName_HasValue = false;
						_instrumentName = null;
							}
							else
						{
							_instrumentName = (String) value;
							_instrumentName_HasValue = true;
							}
							break;
		case 30:
                            if (value == DBNull.Value)
							{
						_instrumentType_HasValue = false;
						_instrumentType = null;
							}
							else
						{
							_instrumentType = (String) value;
							_instrumentType_HasValue = true;
							}
							break;
		case 31:
                            if (value == DBNull.Value)
							{
							_iSTDDilution_HasValue = false;
							_iSTDDilution = -1;
							}
							else
							{
							_iSTDDilution = (double) value;
							_iSTDDilution_HasValue = true;
							}
							break;
		case 32:
                            if (value == DBNull.Value)
							{
						_levelName_HasValue = false;
						_levelName = null;
							}
							else
						{
							_levelName = (String) value;
							_levelName_HasValue = true;
							}
							break;
		case 33:
                            if (value == DBNull.Value)
							{
							_locked_HasValue = false;
							}
							else
							{
							_locked = (bool) value;
							_locked_HasValue = true;
							}
							break;
		case 34:
                            if (value == DBNull.Value)
							{
							_matrixSpikeDilution_HasValue = false;
							_matrixSpikeDilution = -1;
							}
							else
							{
							_matrixSpikeDilution = (double) value;
							_matrixSpikeDilution_HasValue = true;
							}
							break;
		case 35:
                            if (value == DBNull.Value)
							{
						_matrixSpikeGroup_HasValue = false;
						_matrixSpikeGroup = null;
							}
							else
						{
							_matrixSpikeGroup = (String) value;
							_matrixSpikeGroup_HasValue = true;
							}
							break;
		case 36:
                            if (value == DBNull.Value)
							{
						_matrixType_HasValue = false;
						_matrixType = null;
							}
							else
						{
							_matrixType = (String) value;
							_matrixType_HasValue = true;
							}
							break;
		case 37:
                            if (value == DBNull.Value)
							{
						_outlierCCTime_HasValue = false;
						_outlierCCTime = null;
							}
							else
						{
							_outlierCCTime = (String) value;
							_outlierCCTime_HasValue = true;
							}
							break;
		case 38:
                            if (value == DBNull.Value)
							{
						_plateCode_HasValue = false;
						_plateCode = null;
							}
							else
						{
							_plateCode = (String) value;
							_plateCode_HasValue = true;
							}
							break;
		case 39:
                            if (value == DBNull.Value)
							{
						_platePosition_HasValue = false;
						_platePosition = null;
							}
							else
						{
							_platePosition = (String) value;
							_platePosition_HasValue = true;
							}
							break;
		case 40:
                            if (value == DBNull.Value)
							{
						_quantitationMessage_HasValue = false;
						_quantitationMessage = null;
							}
							else
						{
							_quantitationMessage = (String) value;
							_quantitationMessage_HasValue = true;
							}
							break;
		case 41:
                            if (value == DBNull.Value)
							{
						_rackCode_HasValue = false;
						_rackCode = null;
							}
							else
						{
							_rackCode = (String) value;
							_rackCode_HasValue = true;
							}
							break;
		case 42:
                            if (value == DBNull.Value)
							{
						_rackPosition_HasValue = false;
						_rackPosition = null;
							}
							else
						{
							_rackPosition = (String) value;
							_rackPosition_HasValue = true;
							}
							break;
		case 43:
                            if (value == DBNull.Value)
							{
						_runStartValvePositionDescription_HasValue = false;
						_runStartValvePositionDescription = null;
							}
							else
						{
							_runStartValvePositionDescription = (String) value;
							_runStartValvePositionDescription_HasValue = true;
							}
							break;
		case 44:
                            if (value == DBNull.Value)
							{
						_runStartValvePositionNumber_HasValue = false;
						_runStartValvePositionNumber = null;
							}
							else
						{
							// Columns 44 and 46 take a String, so a boxed int throws
							// InvalidCastException here.
							_runStartValvePositionNumber = (String) value;
							_runStartValvePositionNumber_HasValue = true;
							}
							break;
		case 45:
                            if (value == DBNull.Value)
							{
						_runStopValvePositionDescription_HasValue = false;
						_runStopValvePositionDescription = null;
							}
							else
						{
							_runStopValvePositionDescription = (String) value;
							_runStopValvePositionDescription_HasValue = true;
							}
							break;
		case 46:
                            if (value == DBNull.Value)
							{
						_runStopValvePositionNumber_HasValue = false;
						_runStopValvePositionNumber = null;
							}
							else
						{
							_runStopValvePositionNumber = (String) value;
							_runStopValvePositionNumber_HasValue = true;
							}
							break;
		case 47:
                            if (value == DBNull.Value)
							{
							_sampleAmount_HasValue = false;
							_sampleAmount = -1;
							}
							else
							{
							// Same double rule as dilution: -1 on DBNull, and an exact boxed
							// double otherwise.
							_sampleAmount = (double) value;
							_sampleAmount_HasValue = true;
							}
							break;
		case 48:
                            if (value == DBNull.Value)
							{
							_sampleApproved_HasValue = false;
							}
							else
							{
							_sampleApproved = (bool) value;
							_sampleApproved_HasValue = true;
							}
							break;
		case 49:
                            if (value == DBNull.Value)
							{
						_sampleGroup_HasValue = false;
						_sampleGroup = null;
							}
							else
						{
							_sampleGroup = (String) value;
							_sampleGroup_HasValue = true;
							}
							break;
		case 50:
                            if (value == DBNull.Value)
							{
						_sampleInformation_HasValue = false;
						_sampleInformation = null;
							}
							else
						{
							_sampleInformation = (String) value;
							_sampleInformation_HasValue = true;
							}
							break;
		case 51:
                            if (value == DBNull.Value)
							{
						_sampleName_HasValue = false;
						_sampleName = null;
							}
							else
						{
							_sampleName = (String) value;
							_sampleName_HasValue = true;
							}
							break;
		case 52:
                            if (value == DBNull.Value)
							{
						_samplePosition_HasValue = false;
						_samplePosition = null;
							}
							else
						{
							_samplePosition = (String) value;
							_samplePosition_HasValue = true;
							}
							break;
		case 53:
                            if (value == DBNull.Value)
							{
						_samplePrepFileName_HasValue = false;
						_samplePrepFileName = null;
							}
							else
						{
							_samplePrepFileName = (String) value;
							_samplePrepFileName_HasValue = true;
							}
							break;
		case 54:
                            if (value == DBNull.Value)
							{
						_samplePrepPathName_HasValue = false;
						_samplePrepPathName = null;
							}
							else
						{
							_samplePrepPathName = (String) value;
							_samplePrepPathName_HasValue = true;
							}
							break;
		case 55:
                            if (value == DBNull.Value)
							{
						_sampleType_HasValue = false;
						_sampleType = null;
							}
							else
						{
							_sampleType = (String) value;
							_sampleType_HasValue = true;
							}
							break;
		case 56:
                            if (value == DBNull.Value)
							{
							_samplingDateTime_HasValue = false;
							}
							else
							{
							_samplingDateTime = (DateTime) value;
							_samplingDateTime_HasValue = true;
							}
							break;
		case 57:
                            if (value == DBNull.Value)
							{
							_samplingTime_HasValue = false;
							// Column 57 is a double that resets to -1. Column 56, just before it,
							// is a DateTime that keeps its old value when cleared.
							_samplingTime = -1;
							}
							else
							{
							_samplingTime = (double) value;
							_samplingTime_HasValue = true;
							}
							break;
		case 58:
                            if (value == DBNull.Value)
							{
						_sequenceFileName_HasValue = false;
						_sequenceFileName = null;
							}
							else
						{
							_sequenceFileName = (String) value;
							_sequenceFileName_HasValue = true;
							}
							break;
		case 59:
                            if (value == DBNull.Value)
							{
						_sequencePathName_HasValue = false;
						_sequencePathName = null;
							}
							else
						{
							_sequencePathName = (String) value;
							_sequencePathName_HasValue = true;
							}
							break;
		case 60:
                            if (value == DBNull.Value)
							{
							_surrogateDilution_HasValue = false;
							_surrogateDilution = -1;
							}
							else
							{
							_surrogateDilution = (double) value;
							_surrogateDilution_HasValue = true;
							}
							break;
		case 61:
                            if (value == DBNull.Value)
							{
							_totalSampleAmount_HasValue = false;
							_totalSampleAmount = -1;
							}
							else
							{
							_totalSampleAmount = (double) value;
							_totalSampleAmount_HasValue = true;
							}
							break;
		case 62:
                            if (value == DBNull.Value)
							{
							_tuneFileLastTimeStamp_HasValue = false;
							}
							else
							{
							// As with the other DateTime columns, only a successful assignment
							// sets the flag; DBNull leaves the old timestamp in place.
							_tuneFileLastTimeStamp = (DateTime) value;
							_tuneFileLastTimeStamp_HasValue = true;
							}
							break;
		case 63:
                            if (value == DBNull.Value)
							{
						_tuneFileName_HasValue = false;
						_tuneFileName = null;
							}
							else
						{
							_tuneFileName = (String) value;
							_tuneFileName_HasValue = true;
							}
							break;
		case 64:
                            if (value == DBNull.Value)
							{
						_tunePathName_HasValue = false;
						_tunePathName = null;
							}
							else
						{
							_tunePathName = (String) value;
							_tunePathName_HasValue = true;
							}
							break;
		case 65:
                            if (value == DBNull.Value)
							{
						_trayName_HasValue = false;
						_trayName = null;
							}
							else
						{
							_trayName = (String) value;
							_trayName_HasValue = true;
							}
							break;
		// Columns 66 through 75 are ten separate string fields, all handled the same way.
		// Inserting a table column before them would shift their ordinals and send writes to the
		// neighbouring field.
		case 66:
                            if (value == DBNull.Value)
							{
						_userDefined_HasValue = false;
						_userDefined = null;
							}
							else
						{
							_userDefined = (String) value;
							_userDefined_HasValue = true;
							}
							break;
		case 67:
                            if (value == DBNull.Value)
							{
						_userDefined1_HasValue = false;
						_userDefined1 = null;
							}
							else
						{
							_userDefined1 = (String) value;
							_userDefined1_HasValue = true;
							}
							break;
		case 68:
                            if (value == DBNull.Value)
							{
						_userDefined2_HasValue = false;
						_userDefined2 = null;
							}
							else
						{
							_userDefined2 = (String) value;
							_userDefined2_HasValue = true;
							}
							break;
		case 69:
                            if (value == DBNull.Value)
							{
						_userDefined3_HasValue = false;
						_userDefined3 = null;
							}
							else
						{
							_userDefined3 = (String) value;
							_userDefined3_HasValue = true;
							}
							break;
		case 70:
                            if (value == DBNull.Value)
							{
						_userDefined4_HasValue = false;
						_userDefined4 = null;
							}
							else
						{
							_userDefined4 = (String) value;
							_userDefined4_HasValue = true;
							}
							break;
		case 71:
                            if (value == DBNull.Value)
							{
						_userDefined5_HasValue = false;
						_userDefined5 = null;
							}
							else
						{
							_userDefined5 = (String) value;
							_userDefined5_HasValue = true;
							}
							break;
		case 72:
                            if (value == DBNull.Value)
							{
						_userDefined6_HasValue = false;
						_userDefined6 = null;
							}
							else
						{
							_userDefined6 = (String) value;
							_userDefined6_HasValue = true;
							}
							break;
		case 73:
                            if (value == DBNull.Value)
							{
						_userDefined7_HasValue = false;
						_userDefined7 = null;
							}
							else
						{
							_userDefined7 = (String) value;
							_userDefined7_HasValue = true;
							}
							break;
		case 74:
                            if (value == DBNull.Value)
							{
						_userDefined8_HasValue = false;
						_userDefined8 = null;
							}
							else
						{
							_userDefined8 = (String) value;
							_userDefined8_HasValue = true;
							}
							break;
		case 75:
                            if (value == DBNull.Value)
							{
						_userDefined9_HasValue = false;
						_userDefined9 = null;
							}
							else
						{
							_userDefined9 = (String) value;
							_userDefined9_HasValue = true;
							}
							break;
		case 76:
                            if (value == DBNull.Value)
							{
							// Last ordinal handled. A new column needs both a getter case and a
							// setter case, or it reaches the default branch and throws.
							_vial_HasValue = false;
							_vial = -1;
							}
							else
							{
							_vial = (Int32) value;
							_vial_HasValue = true;
							}
							break;

					// Throws the same exception as the getter, so an unknown ordinal fails before
					// any field or flag is touched.
					default:
						throw new ArgumentException(String.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
					}
				}
			}

			/// <summary>
			/// Resolves the name through the owning table's Columns collection, then dispatches on
			/// that column's ordinal. What an unknown name yields, and any matching rules, come
			/// from Batch.Columns.
			/// </summary>
			public object this[string columnName]
			{
				get
				{
					return this[Batch.Columns[columnName]];
				}
				set
				{
					// Writes go through the same ordinal switch. A name that resolves to the
					// column with ordinal 17 is stored in the dilution field under that case's
					// double cast and DBNull rules.
					this[Batch.Columns[columnName]] = value;
				}
			}

			/// <summary>
			/// The integer is only used to fetch a column from Batch.Columns; the column's Ordinal
			/// then chooses the field. Position-based access is correct only while the table's
			/// column order matches cases 0 to 76.
			/// </summary>
			public object this[int columnIndex]
			{
				get
				{
					return this[Batch.Columns[columnIndex]];
				}
				set
				{
					this[Batch.Columns[columnIndex]] = value;
				}
			}

			#endregion

			/// <summary>
			/// A row is bound to one table when it is constructed. The name and position indexers
			/// and QuantDataSet all read through this reference.
			/// </summary>
			internal BatchRow(BatchRowTable rowTable)
			{
				_table = rowTable;
			}

			/// <summary>
			/// Exposes the owning table that the indexers use to resolve columns by name or
			/// position.
			/// </summary>
			internal BatchRowTable Batch
			{
				get
				{
					return _table;
				}
			}



			/// <summary>
			/// Returns zero when no compound row has been added, since only
			/// AddTargetCompoundChildRow creates the list.
			/// </summary>
			internal int TargetCompoundRowCount
			{
				get
				{
					if(_compoundRows != null)
					{
						return _compoundRows.Count;
					}
					return 0;
				}
			}

			/// <summary>
			/// Sums each child's TargetQualifierRowCount, so children with 2, 0 and 4 qualifiers
			/// give 6. Returns 0 when there are no children. A null child added earlier makes this
			/// throw NullReferenceException when its count is read.
			/// </summary>
			internal int GetTotalQualifierRowCount()
			{
				int total = 0;

				if(_compoundRows != null)
				{
					foreach(TargetCompoundRow row in _compoundRows)
					{
						total += row.TargetQualifierRowCount;
					}
				}

				return total;
			}

			/// <summary>
			/// Returns a new array on every call. List.ToArray copies the references, so callers
			/// can replace slots in the array without changing this row's list, but the row objects
			/// themselves are shared.
			/// </summary>
			internal TargetCompoundRow[] TargetCompoundRows
			{
				get
				{
					if(_compoundRows != null)
					{
						return _compoundRows.ToArray();
					}
					// Returns an empty array, not null, when there are no children, so callers can
					// loop without a null check.
					return new TargetCompoundRow[0];
				}
			}

			/// <summary>
			/// Appends rows in call order with no null or duplicate check. A row added twice
			/// appears twice in TargetCompoundRows and is counted twice in both counts.
			/// </summary>
			internal void AddTargetCompoundChildRow(TargetCompoundRow childRow)
			{
				// The list is created on first add, so a row without children holds no list, and
				// every reader checks for null first.
				if(_compoundRows == null)
				{
					_compoundRows = new List<TargetCompoundRow>();
				}
				_compoundRows.Add(childRow);
			}

			// Implement IBatchRow for Optimized row

			#region IBatchRow Members
			public IQuantDataSet QuantDataSet
			{
				// Delegates to the owning table; the row keeps no data set reference of its own.
				get
				{
					return _table.QuantDataSet;
				}
			}

			/// <summary>
			/// Satisfies IBatchRow by returning the copy built by TargetCompoundRows.
			/// </summary>
			public ITargetCompoundRow[] GetCompoundRows()
			{
				// Array covariance lets the TargetCompoundRow[] be returned as
				// ITargetCompoundRow[] without another copy. Storing a different
				// ITargetCompoundRow implementation into the returned array throws
				// ArrayTypeMismatchException.
				ITargetCompoundRow[] rows = this.TargetCompoundRows;
				return rows;
			}
			#endregion
		}
	}
}
