/*
 * Holds one qualifier row of the quantitation data set in plain typed fields, each paired with a
 * HasValue flag that takes the place of DBNull. Data comes in through CopyFrom, which reads a
 * QuantitationDataSet row, or through the column indexers. The string and int indexers resolve a
 * DataColumn from the owning table and pass it on to the DataColumn indexer, which switches on the
 * column ordinal. CopyTo and CopyResultColumnsTo write values back out and skip any field whose
 * flag is false. The row also reaches its parent compound row through a lazy, cached lookup on the
 * data set, and keeps a list of peak qualifier child rows filled through AddPeakQualifierChildRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml.Schema;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// An API similar to the parts of QuantitationDataSet that we need here, optimized for speed and memory size.
   /// </summary>
   public partial class OptimizedQuantDataSet : IQuantDataSet
   {
       #region TargetQualifierRow

       public partial class TargetQualifierRow : ITargetQualifierRow
       {
           /// <summary>
           /// Copy data from a QuantitationDataSet version of this row.
           /// </summary>
           public void CopyFrom(QuantitationDataSet.TargetQualifierRow sourceRow)
           {
               // The four key columns are read without any Is...Null check, unlike every column
               // after them, so this method relies on the source row having all four keys set.
               BatchID = sourceRow.BatchID;
               SampleID = sourceRow.SampleID;
               CompoundID = sourceRow.CompoundID;
               QualifierID = sourceRow.QualifierID;
               // Each remaining column is copied only when the source holds a value. A null source
               // column leaves this row's field as it was, so calling CopyFrom on a row that
               // already holds data merges rather than replaces. For example, if this row has MZ
               // 150.0 and the source MZ is DBNull, MZ stays 150.0.
               if (!sourceRow.IsAreaSumNull()) { AreaSum = sourceRow.AreaSum; }
               if (!sourceRow.IsCellAcceleratorVoltageNull()) { CellAcceleratorVoltage = sourceRow.CellAcceleratorVoltage; }
               if (!sourceRow.IsCollisionEnergyNull()) { CollisionEnergy = sourceRow.CollisionEnergy; }
               if (!sourceRow.IsCollisionEnergyDeltaNull()) { CollisionEnergyDelta = sourceRow.CollisionEnergyDelta; }
               if (!sourceRow.IsFragmentorVoltageNull()) { FragmentorVoltage = sourceRow.FragmentorVoltage; }
               if (!sourceRow.IsFragmentorVoltageDeltaNull()) { FragmentorVoltageDelta = sourceRow.FragmentorVoltageDelta; }
               if (!sourceRow.IsGraphicPeakQualifierChromatogramNull()) { GraphicPeakQualifierChromatogram = sourceRow.GraphicPeakQualifierChromatogram; }
               if (!sourceRow.IsIntegrationParametersNull()) { IntegrationParameters = sourceRow.IntegrationParameters; }
               if (!sourceRow.IsIntegrationParametersModifiedNull()) { IntegrationParametersModified = sourceRow.IntegrationParametersModified; }
               if (!sourceRow.IsIonPolarityNull()) { IonPolarity = sourceRow.IonPolarity; }
               if (!sourceRow.IsMassAccuracyLimitNull()) { MassAccuracyLimit = sourceRow.MassAccuracyLimit; }
               if (!sourceRow.IsMZNull()) { MZ = sourceRow.MZ; }
               if (!sourceRow.IsMZExtractionWindowFilterLeftNull()) { MZExtractionWindowFilterLeft = sourceRow.MZExtractionWindowFilterLeft; }
               if (!sourceRow.IsMZExtractionWindowFilterRightNull()) { MZExtractionWindowFilterRight = sourceRow.MZExtractionWindowFilterRight; }
               if (!sourceRow.IsMZExtractionWindowUnitsNull()) { MZExtractionWindowUnits = sourceRow.MZExtractionWindowUnits; }
               if (!sourceRow.IsOutlierPeakNotFoundNull()) { OutlierPeakNotFound = sourceRow.OutlierPeakNotFound; }
               if (!sourceRow.IsPeakFilterThresholdNull()) { PeakFilterThreshold = sourceRow.PeakFilterThreshold; }
               if (!sourceRow.IsPeakFilterThresholdValueNull()) { PeakFilterThresholdValue = sourceRow.PeakFilterThresholdValue; }
               if (!sourceRow.IsQualifierNameNull()) { QualifierName = sourceRow.QualifierName; }
               if (!sourceRow.IsQualifierRangeMaximumNull()) { QualifierRangeMaximum = sourceRow.QualifierRangeMaximum; }
               if (!sourceRow.IsQualifierRangeMinimumNull()) { QualifierRangeMinimum = sourceRow.QualifierRangeMinimum; }
               if (!sourceRow.IsQuantitationMessageNull()) { QuantitationMessage = sourceRow.QuantitationMessage; }
               if (!sourceRow.IsRelativeResponseNull()) { RelativeResponse = sourceRow.RelativeResponse; }
               if (!sourceRow.IsScanTypeNull()) { ScanType = sourceRow.ScanType; }
               if (!sourceRow.IsSelectedMZNull()) { SelectedMZ = sourceRow.SelectedMZ; }
               if (!sourceRow.IsThresholdNumberOfPeaksNull()) { ThresholdNumberOfPeaks = sourceRow.ThresholdNumberOfPeaks; }
               if (!sourceRow.IsTransitionNull()) { Transition = sourceRow.Transition; }
               if (!sourceRow.IsUncertaintyNull()) { Uncertainty = sourceRow.Uncertainty; }
               if (!sourceRow.IsUserDefinedNull()) { UserDefined = sourceRow.UserDefined; }
           }

           /// <summary>
           /// Copy data into a QuantitationDataSet version of this row.
           /// </summary>
           public void CopyTo(QuantitationDataSet.TargetQualifierRow destRow)
           {
               // Every column, keys included, is written only when its HasValue flag is set. A
               // field that was never assigned, or that was set to DBNull through the indexer,
               // leaves the destination's current value alone instead of writing the -1 or null
               // placeholder held in the field.
               if (_batchID_HasValue) { destRow.BatchID = _batchID; }
               if (_sampleID_HasValue) { destRow.SampleID = _sampleID; }
               if (_compoundID_HasValue) { destRow.CompoundID = _compoundID; }
               if (_qualifierID_HasValue) { destRow.QualifierID = _qualifierID; }
               if (_areaSum_HasValue){ destRow.AreaSum = _areaSum; }
               if (_cellAcceleratorVoltage_HasValue) { destRow.CellAcceleratorVoltage = _cellAcceleratorVoltage; }
               if (_collisionEnergy_HasValue) { destRow.CollisionEnergy = _collisionEnergy; }
               if (_collisionEnergyDelta_HasValue) { destRow.CollisionEnergyDelta = _collisionEnergyDelta; }
               if (_fragmentorVoltage_HasValue) { destRow.FragmentorVoltage = _fragmentorVoltage; }
               if (_fragmentorVoltageDelta_HasValue) { destRow.FragmentorVoltageDelta = _fragmentorVoltageDelta; }
               if (_graphicPeakQualifierChromatogram_HasValue) { destRow.GraphicPeakQualifierChromatogram = _graphicPeakQualifierChromatogram; }
               if (_integrationParameters_HasValue) { destRow.IntegrationParameters = _integrationParameters; }
               if (_integrationParametersModified_HasValue) { destRow.IntegrationParametersModified= _integrationParametersModified; }
               if (_ionPolarity_HasValue) { destRow.IonPolarity = _ionPolarity; }
               if (_massAccuracyLimit_HasValue) { destRow.MassAccuracyLimit = _massAccuracyLimit; }
               if (_mZ_HasValue) { destRow.MZ = _mZ; }
               if (_mZExtractionWindowFilterLeft_HasValue) { destRow.MZExtractionWindowFilterLeft = _mZExtractionWindowFilterLeft; }
               if (_mZExtractionWindowFilterRight_HasValue) { destRow.MZExtractionWindowFilterRight = _mZExtractionWindowFilterRight; }
               if (_mZExtractionWindowUnits_HasValue) { destRow.MZExtractionWindowUnits = _mZExtractionWindowUnits; }
               if (_outlierPeakNotFound_HasValue) { destRow.OutlierPeakNotFound = _outlierPeakNotFound; }
               if (_peakFilterThreshold_HasValue) { destRow.PeakFilterThreshold= _peakFilterThreshold; }
               if (_peakFilterThresholdValue_HasValue) { destRow.PeakFilterThresholdValue = _peakFilterThresholdValue; }
               if (_qualifierName_HasValue) { destRow.QualifierName = _qualifierName; }
               if (_qualifierRangeMaximum_HasValue) { destRow.QualifierRangeMaximum = _qualifierRangeMaximum; }
               if (_qualifierRangeMinimum_HasValue) { destRow.QualifierRangeMinimum = _qualifierRangeMinimum; }
               if (_quantitationMessage_HasValue) { destRow.QuantitationMessage = _quantitationMessage; }
               if (_relativeResponse_HasValue) { destRow.RelativeResponse = _relativeResponse; }
               if (_scanType_HasValue) { destRow.ScanType = _scanType; }
               if (_selectedMZ_HasValue) { destRow.SelectedMZ = _selectedMZ; }
               if (_thresholdNumberOfPeaks_HasValue) { destRow.ThresholdNumberOfPeaks= _thresholdNumberOfPeaks; }
               if (_transition_HasValue) { destRow.Transition = _transition; }
               if (_uncertainty_HasValue) { destRow.Uncertainty = _uncertainty; }
               if  (_userDefined_HasValue) { destRow.UserDefined= _userDefined; }    
           }

           /// <summary>
           /// Reads and writes fields by the column's Ordinal, so the case numbers must match the
           /// column order of the table that owns the DataColumn. Ordinals 0 to 32 each map to
           /// exactly one field, and the getter and setter use the same mapping.
           /// </summary>
           public object this[DataColumn column]
           {
               get
               {
                   // The getter returns the raw field and does not consult its HasValue flag, so a
                   // null column comes back as its placeholder instead of DBNull.Value. For
                   // example, after this[column 5] = DBNull.Value, this[column 5] returns the
                   // boxed double -1. The bool columns 4 and 12 return whatever bool their field
                   // last held.
                   switch (column.Ordinal)
                   {
                       case 0: return _batchID;
                       case 1: return _sampleID;
                       case 2: return _compoundID;
                       case 3: return _qualifierID;
                       case 4: return _areaSum;
                       case 5: return _cellAcceleratorVoltage;
                       case 6: return _collisionEnergy;
                       case 7: return _collisionEnergyDelta;
                       case 8: return _fragmentorVoltage;
                       case 9: return _fragmentorVoltageDelta;
                       case 10: return _graphicPeakQualifierChromatogram;
                       case 11: return _integrationParameters;
                       case 12: return _integrationParametersModified;
                       case 13: return _ionPolarity;
                       case 14: return _massAccuracyLimit;
                       case 15: return _mZ;
                       case 16: return _mZExtractionWindowFilterLeft;
                       case 17: return _mZExtractionWindowFilterRight;
                       case 18: return _mZExtractionWindowUnits;
                       case 19: return _outlierPeakNotFound;
                       case 20: return _peakFilterThreshold;
                       case 21: return _peakFilterThresholdValue;
                       case 22: return _qualifierName;
                       case 23: return _qualifierRangeMaximum;
                       case 24: return _qualifierRangeMinimum;
                       case 25: return _quantitationMessage;
                       case 26: return _relativeResponse;
                       case 27: return _scanType;
                       case 28: return _selectedMZ;
                       case 29: return _thresholdNumberOfPeaks;
                       case 30: return _transition;
                       case 31: return _uncertainty;
                       case 32: return _userDefined;
                   }
                   // Reached only for an ordinal outside 0 to 32, since every case in that range
                   // returns.
                   throw new ArgumentException(String.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
               }
               set
               {
                   // Each case handles DBNull.Value by clearing the flag and, for most columns,
                   // resetting the field to -1 for numbers or null for strings. Any other value is
                   // unboxed with an exact cast, so the boxed type must match the field. Passing a
                   // boxed int 5 for column 0 throws InvalidCastException, because a (short)
                   // unboxing cast accepts only a boxed short. A null reference throws
                   // NullReferenceException for the value-type columns.
                   switch (column.Ordinal)
                   {
                       // Key columns 0 to 3 store short values and use -1 as the placeholder when
                       // cleared.
                       case 0: if (value == System.DBNull.Value) { _batchID_HasValue = false; _batchID = -1; }
                               else { _batchID = (short)value; _batchID_HasValue = true;}
                               break;
                       case 1: if (value == System.DBNull.Value) { _sampleID_HasValue = false; _sampleID = -1; }
                               else { _sampleID = (short)value; _sampleID_HasValue = true;}
                               break;
                       case 2: if (value == System.DBNull.Value) { _compoundID_HasValue = false; _compoundID = -1; }
                               else { _compoundID = (short)value; _compoundID_HasValue = true;}
                               break;
                       case 3: if (value == System.DBNull.Value) { _qualifierID_HasValue = false; _qualifierID = -1; }
                               else
                               {
                                   // The cast runs before the flag is set, so if it throws, the
                                   // field and the flag both keep their earlier state.
                                   _qualifierID = (short)value;
                                   _qualifierID_HasValue = true;
                               }
                           break;
                        // The DBNull branch for the two bool columns, 4 and 12, only clears the
                        // flag. The bool field keeps its previous value, which the getter still
                        // returns.
                        case 4: if (value == System.DBNull.Value) { _areaSum_HasValue = false;}
                               else 
                               { 
                                   _areaSum = (bool)value;
                                   _areaSum_HasValue = true;
                               }
                               break;
                       case 5: if (value == System.DBNull.Value) { _cellAcceleratorVoltage_HasValue = false; _cellAcceleratorVoltage = -1;}
                               else 
                               { 
                                   // Columns 5 to 9, 14 to 17, 21, 23, 24, 26, 28 and 31 hold
                                   // doubles and need a boxed double. Setting one of them to the
                                   // int literal 12 throws InvalidCastException, while 12.0
                                   // succeeds.
                                   _cellAcceleratorVoltage = (double)value;
                                   _cellAcceleratorVoltage_HasValue = true;
                               }
                               break;
                       case 6: if (value == System.DBNull.Value) { _collisionEnergy_HasValue = false; _collisionEnergy = -1; }
                               else 
                               { 
                                   _collisionEnergy = (double)value;
                                   _collisionEnergy_HasValue = true;
                               }
                               break;
                       case 7: if (value == System.DBNull.Value) { _collisionEnergyDelta_HasValue = false; _collisionEnergyDelta = -1;}
                               else 
                               { 
                                   _collisionEnergyDelta = (double)value;
                                   _collisionEnergyDelta_HasValue = true;
                               }
                               break;
                       case 8: if (value == System.DBNull.Value) { _fragmentorVoltage_HasValue = false; _fragmentorVoltage = -1;}
                               else 
                               { 
                                   _fragmentorVoltage = (double)value;
                                   _fragmentorVoltage_HasValue = true;
                               }
                               break;
                       case 9: if (value == System.DBNull.Value) { _fragmentorVoltageDelta_HasValue = false; _fragmentorVoltageDelta = -1;}
                               else
                               {
                                   _fragmentorVoltageDelta = (double)value;
                                   _fragmentorVoltageDelta_HasValue = true;
                               }
                               break;
                       // String columns are cleared to null on DBNull.Value. A null reference
                       // passed instead of DBNull.Value fails the DBNull test but passes the
                       // (string) cast, so the flag becomes true while the stored string is null.
                       case 10: if (value == System.DBNull.Value) { _graphicPeakQualifierChromatogram_HasValue = false; _graphicPeakQualifierChromatogram = null;}
                                else 
                                { 
                                    _graphicPeakQualifierChromatogram = (string)value;
                                    _graphicPeakQualifierChromatogram_HasValue = true;
                                }
                                break;
                       case 11: if (value == System.DBNull.Value) { _integrationParameters_HasValue = false; _integrationParameters = null;}
                                else 
                                { 
                                    _integrationParameters = (string)value;
                                    _integrationParameters_HasValue = true;
                                }
                                break;
                       case 12: if (value == System.DBNull.Value) { _integrationParametersModified_HasValue = false;}
                                else 
                                { 
                                    _integrationParametersModified = (bool)value;
                                    _integrationParametersModified_HasValue = true;
                                }
                                break;
                       case 13: if (value == System.DBNull.Value) { _ionPolarity_HasValue = false; _ionPolarity = null;}
                                else { _ionPolarity = (string)value;
                                    _ionPolarity_HasValue = true;
                                }
                                break;
                       case 14: if (value == System.DBNull.Value) { _massAccuracyLimit_HasValue = false; _massAccuracyLimit = -1;}
                                else 
                                { _massAccuracyLimit = (double)value;
                                    _massAccuracyLimit_HasValue = true;
                                }
                                break;
                       case 15: if (value == System.DBNull.Value) { _mZ_HasValue = false; _mZ = -1; }
                                else 
                                { _mZ = (double)value;
                                    _mZ_HasValue = true;
                                }
                                break;
                       case 16: if (value == System.DBNull.Value) { _mZExtractionWindowFilterLeft_HasValue = false; _mZExtractionWindowFilterLeft = -1; }
                                else 
                                { _mZExtractionWindowFilterLeft = (double)value;
                                    _mZExtractionWindowFilterLeft_HasValue = true;
                                }
                                break;
                       case 17: if (value == System.DBNull.Value) { _mZExtractionWindowFilterRight_HasValue = false; _mZExtractionWindowFilterRight = -1; }
                                else 
                                { _mZExtractionWindowFilterRight = (double)value;
                                    _mZExtractionWindowFilterRight_HasValue = true;
                                }
                                break;
                       case 18: if (value == System.DBNull.Value) { _mZExtractionWindowUnits_HasValue = false;  _mZExtractionWindowUnits = null; }
                                else 
                                {_mZExtractionWindowUnits = (string)value;
                                    _mZExtractionWindowUnits_HasValue = true;
                                }
                                break;
                       case 19: if (value == System.DBNull.Value) { _outlierPeakNotFound_HasValue = false; _outlierPeakNotFound = null; }
                                else 
                                { _outlierPeakNotFound = (string)value;
                                    _outlierPeakNotFound_HasValue = true;
                                }
                                break;
                       case 20: if (value == System.DBNull.Value) { _peakFilterThreshold_HasValue = false; _peakFilterThreshold = null; }
                                else 
                                { _peakFilterThreshold = (string)value;
                                    _peakFilterThreshold_HasValue = true;
                                }
                                break;
                       case 21: if (value == System.DBNull.Value) { _peakFilterThresholdValue_HasValue = false; _peakFilterThresholdValue = -1; }
                                else 
                                { _peakFilterThresholdValue = (double)value;
                                    _peakFilterThresholdValue_HasValue = true;
                                }
                                break;
                       case 22: if (value == System.DBNull.Value) { _qualifierName_HasValue = false; _qualifierName = null; }
                                  else 
                                { _qualifierName = (string)value;
                                    _qualifierName_HasValue = true;
                                }
                                break;
                       case 23: if (value == System.DBNull.Value) { _qualifierRangeMaximum_HasValue = false; _qualifierRangeMaximum = -1; }
                                  else 
                                { _qualifierRangeMaximum = (double)value;
                                    _qualifierRangeMaximum_HasValue = true;
                                }
                                break;
                       case 24: if (value == System.DBNull.Value) { _qualifierRangeMinimum_HasValue = false; _qualifierRangeMinimum = -1; }
                                  else 
                                { _qualifierRangeMinimum = (double)value;
                                    _qualifierRangeMinimum_HasValue = true;
                                }
                                break;
                       case 25: if (value == System.DBNull.Value) { _quantitationMessage_HasValue = false; _quantitationMessage = null; }
                                  else 
                                { _quantitationMessage = (string)value;
                                    _quantitationMessage_HasValue = true;
                                }
                                break;
                       case 26: if (value == System.DBNull.Value) { _relativeResponse_HasValue = false; _relativeResponse = -1; }
                                else 
                                { _relativeResponse = (double)value;
                                    _relativeResponse_HasValue = true;
                                }
                                break;
                       case 27: if (value == System.DBNull.Value) { _scanType_HasValue = false; _scanType = null; }
                                else 
                                { _scanType = (string)value;
                                    _scanType_HasValue = true;
                                }
                                break;
                       case 28: if (value == System.DBNull.Value) { _selectedMZ_HasValue = false; _selectedMZ = -1; }
                                else 
                                { _selectedMZ = (double)value;
                                    _selectedMZ_HasValue = true;
                                }
                                break;
                       // Column 29 is the only int column, so a boxed short or double here throws
                       // InvalidCastException.
                       case 29: if (value == System.DBNull.Value) { _thresholdNumberOfPeaks_HasValue = false; _thresholdNumberOfPeaks = -1; }
                                else 
                                { _thresholdNumberOfPeaks = (int)value;
                                    _thresholdNumberOfPeaks_HasValue = true;
                                }
                                break;
                       case 30: if (value == System.DBNull.Value) { _transition_HasValue = false; _transition = null; }
                                  else 
                                { _transition = (string)value;
                                    _transition_HasValue = true;
                                }
                           break;
                       case 31: if (value == System.DBNull.Value) { _uncertainty_HasValue = false; _uncertainty = -1; }
                                else 
                                { _uncertainty = (double)value;
                                    _uncertainty_HasValue = true;
                                }
                                break;
                       case 32: if (value == System.DBNull.Value) { _userDefined_HasValue = false; _userDefined = null; }
                                else 
                                { _userDefined = (string)value;
                                    _userDefined_HasValue = true;
                                }
                                break;
                       // Any ordinal past 32 lands here. The message reads column.Table.TableName,
                       // so the column passed in is expected to belong to a table.
                       default:
                                throw new ArgumentException(String.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
                   }
			   }
           }

           /// <summary>
           /// The name is resolved through the owning table's Columns and then handed to the
           /// DataColumn indexer. The name-to-field mapping therefore lives only in the ordinal
           /// switch, and the getter and setter share it.
           /// </summary>
           public object this[string columnName]
           {
               get
               {
                   return this[TargetQualifier.Columns[columnName]];
               }
               set
               {
                   this[TargetQualifier.Columns[columnName]] = value;
               }
           }

           /// <summary>
           /// Follows the same path as the name form, resolving the column by position before
           /// switching on its Ordinal.
           /// </summary>
           public object this[int columnIndex]
           {
               get
               {
                   return this[TargetQualifier.Columns[columnIndex]];
               }
               set
               {
                    this[TargetQualifier.Columns[columnIndex]] = value;
               }
           }

           /// <summary>
           /// Only code in this assembly can create the row, and it must supply the owning table.
           /// The name and index indexers, QuantDataSet and the parent lookup all dereference
           /// _table.
           /// </summary>
           internal TargetQualifierRow(TargetQualifierRowTable rowTable) 
           {
               _table = rowTable;
           }

           /// <summary>
           /// Gives the owning table to the name and index indexers so they can turn a name or
           /// position into a DataColumn.
           /// </summary>
           internal TargetQualifierRowTable TargetQualifier
           {
               get
               {
                   return this._table;
               }
           }

           /// <summary>
           /// The parent is fetched from the data set on first access and cached in
           /// _compoundRowParent. If the lookup returns null, nothing is cached and every later
           /// access repeats the lookup.
           /// </summary>
           internal TargetCompoundRow TargetCompoundRowParent
           {
               get
               {
                   if (_compoundRowParent == null)
                   {
                       _compoundRowParent = this._table.QuantDataSet.GetCompoundRowParent(this);
                   }
                   return this._compoundRowParent;
               }
           }

           /// <summary>
           /// Returns a new array copied from the child list on each call, so callers can change
           /// the array without affecting this row. A row that never had a child added gets an
           /// empty array instead of null.
           /// </summary>
           internal PeakQualifierRow[] PeakQualifierRows
           {
               get
               {
                   if (_peakQualifierRows != null)
                       return _peakQualifierRows.ToArray();
                   return new PeakQualifierRow[0];
               }
           }

           /// <summary>
           /// The child list is created on the first add, so rows without children never allocate
           /// one. Nothing checks for duplicates, so adding the same child twice makes it appear
           /// twice in PeakQualifierRows.
           /// </summary>
           internal void AddPeakQualifierChildRow(PeakQualifierRow childRow)
           {
               if (_peakQualifierRows == null)
               {
                   _peakQualifierRows = new List<PeakQualifierRow>();
               }
               _peakQualifierRows.Add(childRow);
           }

           /// <summary>
           /// Empties the list but keeps it allocated for later adds. If no child was ever added
           /// there is no list and nothing happens. Either way, PeakQualifierRows afterwards
           /// returns an empty array.
           /// </summary>
           internal void ClearPeakQualifierRows()
           {
               if (_peakQualifierRows != null)
               {
                   _peakQualifierRows.Clear();
               }
           }

           /// <summary>
           /// Writes back only OutlierPeakNotFound, and only when it is not null, so the
           /// destination keeps its own value otherwise. Every other column of the destination row
           /// is left alone.
           /// </summary>
           internal void CopyResultColumnsTo(QuantitationDataSet.TargetQualifierRow qualifierRow)
           {
               if (!IsOutlierPeakNotFoundNull()) { qualifierRow.OutlierPeakNotFound = _outlierPeakNotFound; }
           }

           #region ITargetQualifierRow Members

           /// <summary>
           /// Exposes the data set that owns this row's table, typed as the interface. This is the
           /// same object that the parent lookup uses.
           /// </summary>
           public IQuantDataSet QuantDataSet
           {
               get { return _table.QuantDataSet; }
           }

           /// <summary>
           /// The interface form of TargetCompoundRowParent, so it shares the same lazy lookup and
           /// cache.
           /// </summary>
           public ITargetCompoundRow GetTargetCompoundRowParent()
           {
               return TargetCompoundRowParent;
           }

           /// <summary>
           /// Array covariance lets the PeakQualifierRow[] copy be returned as IPeakQualifierRow[].
           /// Because the runtime array type is still PeakQualifierRow[], storing a different
           /// IPeakQualifierRow implementation into it throws ArrayTypeMismatchException.
           /// </summary>
           public IPeakQualifierRow[] GetQualifierPeakRows()
           {
               IPeakQualifierRow[] rows = PeakQualifierRows;
               return rows;
           }
           #endregion
       }


       #endregion
   }
}
