namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        /// <summary>
        /// Bundles the per-sample data sets and the full result store so both can be passed as one
        /// state object.
        /// </summary>
#if false // one copy: ParallelCopyArgs is built from OptimizedQuantDataSet.cs
        private class ParallelCopyArgs
        {
            internal System.Collections.Generic.List<OptimizedQuantDataSet> _sampleDataSets;
            internal QuantitationDataSet _dataSet;

            internal ParallelCopyArgs(System.Collections.Generic.List<OptimizedQuantDataSet> sampleDataSets, QuantitationDataSet dataSet)
            {
                _sampleDataSets = sampleDataSets;
                _dataSet = dataSet;
            }
        }
#endif

#region BatchChildrenTables

#region CalibrationRowTable

        /// <summary>
        /// Calibration row held in plain fields. Each column has a flag marking null instead of
        /// DBNull boxing. Typed getters throw StrongTypingException on a null column, as typed
        /// DataSet rows do.
        /// </summary>
        public class CalibrationRow : ICalibrationRow
        {
            private OptimizedQuantDataSet.CalibrationRowTable _table;
            private OptimizedQuantDataSet.TargetCompoundRow _compoundRowParent;

            private short _batchID;
            private bool _batchID_HasValue;
            private short _sampleID;
            private bool _sampleID_HasValue;
            private short _compoundID;
            private bool _compoundID_HasValue;
            private short _levelID;
            private bool _levelID_HasValue;
            private System.DateTime _calibrationSTDAcquisitionDateTime;
            private bool _calibrationSTDAcquisitionDateTime_HasValue;
            private string _calibrationSTDPathName;
            private bool _calibrationSTDPathName_HasValue;
            private string _calibrationType;
            private bool _calibrationType_HasValue;
            private double _levelAverageCounter;
            private bool _levelAverageCounter_HasValue;
            private double _levelConcentration;
            private bool _levelConcentration_HasValue;
            private bool _levelEnable;
            private bool _levelEnable_HasValue;
            private System.DateTime _levelLastUpdateTime;
            private bool _levelLastUpdateTime_HasValue;
            private string _levelName;
            private bool _levelName_HasValue;
            private double _levelResponse;
            private bool _levelResponse_HasValue;
            private double _levelResponseFactor;
            private bool _levelResponseFactor_HasValue;
            private double _levelRSD;
            private bool _levelRSD_HasValue;

            public short BatchID
            {
                get
                {
                    if (_batchID_HasValue)
                        return _batchID;
                    throw new System.Data.StrongTypingException("The value for column \'BatchID\' in table \'Calibration\' is null.");
                }
                set
                {
                    _batchID = value;
                    _batchID_HasValue = true;
                }
            }

            public bool IsBatchIDNull()
            {
                return !_batchID_HasValue;
            }

            public void SetBatchIDNull()
            {
                _batchID_HasValue = false;
            }

            public short SampleID
            {
                get
                {
                    if (_sampleID_HasValue)
                        return _sampleID;
                    throw new System.Data.StrongTypingException("The value for column \'SampleID\' in table \'Calibration\' is null.");
                }
                set
                {
                    _sampleID = value;
                    _sampleID_HasValue = true;
                }
            }

            public bool IsSampleIDNull()
            {
                return !_sampleID_HasValue;
            }

            public void SetSampleIDNull()
            {
                _sampleID_HasValue = false;
            }

            public short CompoundID
            {
                get
                {
                    if (_compoundID_HasValue)
                        return _compoundID;
                    throw new System.Data.StrongTypingException("The value for column \'CompoundID\' in table \'Calibration\' is null.");
                }
                set
                {
                    _compoundID = value;
                    _compoundID_HasValue = true;
                }
            }

            public bool IsCompoundIDNull()
            {
                return !_compoundID_HasValue;
            }

            public void SetCompoundIDNull()
            {
                _compoundID_HasValue = false;
            }

            public short LevelID
            {
                get
                {
                    if (_levelID_HasValue)
                        return _levelID;
                    throw new System.Data.StrongTypingException("The value for column \'LevelID\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelID = value;
                    _levelID_HasValue = true;
                }
            }

            public bool IsLevelIDNull()
            {
                return !_levelID_HasValue;
            }

            public void SetLevelIDNull()
            {
                _levelID_HasValue = false;
            }

            public System.DateTime CalibrationSTDAcquisitionDateTime
            {
                get
                {
                    if (_calibrationSTDAcquisitionDateTime_HasValue)
                        return _calibrationSTDAcquisitionDateTime;
                    throw new System.Data.StrongTypingException("The value for column \'CalibrationSTDAcquisitionDateTime\' in table \'Calibration\' is null.");
                }
                set
                {
                    _calibrationSTDAcquisitionDateTime = value;
                    _calibrationSTDAcquisitionDateTime_HasValue = true;
                }
            }

            public bool IsCalibrationSTDAcquisitionDateTimeNull()
            {
                return !_calibrationSTDAcquisitionDateTime_HasValue;
            }

            public void SetCalibrationSTDAcquisitionDateTimeNull()
            {
                _calibrationSTDAcquisitionDateTime_HasValue = false;
            }

            public string CalibrationSTDPathName
            {
                get
                {
                    if (_calibrationSTDPathName_HasValue)
                        return _calibrationSTDPathName;
                    throw new System.Data.StrongTypingException("The value for column \'CalibrationSTDPathName\' in table \'Calibration\' is null.");
                }
                set
                {
                    _calibrationSTDPathName = value;
                    // Assigning null marks the column null, so the getter then throws rather than
                    // returning null.
                    _calibrationSTDPathName_HasValue = (value != null);
                }
            }

            public bool IsCalibrationSTDPathNameNull()
            {
                return !_calibrationSTDPathName_HasValue;
            }

            public void SetCalibrationSTDPathNameNull()
            {
                _calibrationSTDPathName_HasValue = false;
            }

            public string CalibrationType
            {
                get
                {
                    if (_calibrationType_HasValue)
                        return _calibrationType;
                    throw new System.Data.StrongTypingException("The value for column \'CalibrationType\' in table \'Calibration\' is null.");
                }
                set
                {
                    _calibrationType = value;
                    _calibrationType_HasValue = (value != null);
                }
            }

            public bool IsCalibrationTypeNull()
            {
                return !_calibrationType_HasValue;
            }

            public void SetCalibrationTypeNull()
            {
                _calibrationType_HasValue = false;
            }

            public double LevelAverageCounter
            {
                get
                {
                    if (_levelAverageCounter_HasValue)
                        return _levelAverageCounter;
                    throw new System.Data.StrongTypingException("The value for column \'LevelAverageCounter\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelAverageCounter = value;
                    _levelAverageCounter_HasValue = true;
                }
            }

            public bool IsLevelAverageCounterNull()
            {
                return !_levelAverageCounter_HasValue;
            }

            public void SetLevelAverageCounterNull()
            {
                _levelAverageCounter_HasValue = false;
            }

            public double LevelConcentration
            {
                get
                {
                    if (_levelConcentration_HasValue)
                        return _levelConcentration;
                    throw new System.Data.StrongTypingException("The value for column \'LevelConcentration\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelConcentration = value;
                    _levelConcentration_HasValue = true;
                }
            }

            public bool IsLevelConcentrationNull()
            {
                return !_levelConcentration_HasValue;
            }

            public void SetLevelConcentrationNull()
            {
                _levelConcentration_HasValue = false;
            }

            public bool LevelEnable
            {
                get
                {
                    if (_levelEnable_HasValue)
                        return _levelEnable;
                    throw new System.Data.StrongTypingException("The value for column \'LevelEnable\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelEnable = value;
                    _levelEnable_HasValue = true;
                }
            }

            public bool IsLevelEnableNull()
            {
                return !_levelEnable_HasValue;
            }

            public void SetLevelEnableNull()
            {
                _levelEnable_HasValue = false;
            }

            public System.DateTime LevelLastUpdateTime
            {
                get
                {
                    if (_levelLastUpdateTime_HasValue)
                        return _levelLastUpdateTime;
                    throw new System.Data.StrongTypingException("The value for column \'LevelLastUpdateTime\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelLastUpdateTime = value;
                    _levelLastUpdateTime_HasValue = true;
                }
            }

            public bool IsLevelLastUpdateTimeNull()
            {
                return !_levelLastUpdateTime_HasValue;
            }

            public void SetLevelLastUpdateTimeNull()
            {
                _levelLastUpdateTime_HasValue = false;
            }

            public string LevelName
            {
                get
                {
                    if (_levelName_HasValue)
                        return _levelName;
                    throw new System.Data.StrongTypingException("The value for column \'LevelName\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelName = value;
                    _levelName_HasValue = (value != null);
                }
            }

            public bool IsLevelNameNull()
            {
                return !_levelName_HasValue;
            }

            public void SetLevelNameNull()
            {
                _levelName_HasValue = false;
            }

            public double LevelResponse
            {
                get
                {
                    if (_levelResponse_HasValue)
                        return _levelResponse;
                    throw new System.Data.StrongTypingException("The value for column \'LevelResponse\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelResponse = value;
                    _levelResponse_HasValue = true;
                }
            }

            public bool IsLevelResponseNull()
            {
                return !_levelResponse_HasValue;
            }

            public void SetLevelResponseNull()
            {
                _levelResponse_HasValue = false;
            }

            public double LevelResponseFactor
            {
                get
                {
                    if (_levelResponseFactor_HasValue)
                        return _levelResponseFactor;
                    throw new System.Data.StrongTypingException("The value for column \'LevelResponseFactor\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelResponseFactor = value;
                    _levelResponseFactor_HasValue = true;
                }
            }

            public bool IsLevelResponseFactorNull()
            {
                return !_levelResponseFactor_HasValue;
            }

            public void SetLevelResponseFactorNull()
            {
                _levelResponseFactor_HasValue = false;
            }

            public double LevelRSD
            {
                get
                {
                    if (_levelRSD_HasValue)
                        return _levelRSD;
                    throw new System.Data.StrongTypingException("The value for column \'LevelRSD\' in table \'Calibration\' is null.");
                }
                set
                {
                    _levelRSD = value;
                    _levelRSD_HasValue = true;
                }
            }

            public bool IsLevelRSDNull()
            {
                return !_levelRSD_HasValue;
            }

            public void SetLevelRSDNull()
            {
                _levelRSD_HasValue = false;
            }

            /// <summary>
            /// The four ID columns are copied unconditionally. The source's typed getters throw
            /// StrongTypingException if any of them is null. Other columns are copied only when
            /// present, and columns absent in the source keep their current value here.
            /// </summary>
            public void CopyFrom(QuantitationDataSet.CalibrationRow sourceRow)
            {
                ((ICalibrationRow)this).BatchID = sourceRow.BatchID;
                ((ICalibrationRow)this).SampleID = sourceRow.SampleID;
                ((ICalibrationRow)this).CompoundID = sourceRow.CompoundID;
                ((ICalibrationRow)this).LevelID = sourceRow.LevelID;
                if (!sourceRow.IsCalibrationSTDAcquisitionDateTimeNull())
                    ((ICalibrationRow)this).CalibrationSTDAcquisitionDateTime = sourceRow.CalibrationSTDAcquisitionDateTime;
                if (!sourceRow.IsCalibrationSTDPathNameNull())
                    ((ICalibrationRow)this).CalibrationSTDPathName = sourceRow.CalibrationSTDPathName;
                if (!sourceRow.IsCalibrationTypeNull())
                    ((ICalibrationRow)this).CalibrationType = sourceRow.CalibrationType;
                if (!sourceRow.IsLevelAverageCounterNull())
                    ((ICalibrationRow)this).LevelAverageCounter = sourceRow.LevelAverageCounter;
                if (!sourceRow.IsLevelConcentrationNull())
                    ((ICalibrationRow)this).LevelConcentration = sourceRow.LevelConcentration;
                if (!sourceRow.IsLevelEnableNull())
                    ((ICalibrationRow)this).LevelEnable = sourceRow.LevelEnable;
                if (!sourceRow.IsLevelLastUpdateTimeNull())
                    ((ICalibrationRow)this).LevelLastUpdateTime = sourceRow.LevelLastUpdateTime;
                if (!sourceRow.IsLevelNameNull())
                    ((ICalibrationRow)this).LevelName = sourceRow.LevelName;
                if (!sourceRow.IsLevelResponseNull())
                    ((ICalibrationRow)this).LevelResponse = sourceRow.LevelResponse;
                if (!sourceRow.IsLevelResponseFactorNull())
                    ((ICalibrationRow)this).LevelResponseFactor = sourceRow.LevelResponseFactor;
                if (!sourceRow.IsLevelRSDNull())
                    ((ICalibrationRow)this).LevelRSD = sourceRow.LevelRSD;
            }

            /// <summary>
            /// Copies only columns that have a value. A destination column whose source column is
            /// null keeps whatever it held. A fresh row is needed for an exact copy.
            /// </summary>
            public void CopyTo(ICalibrationRow destRow)
            {
                if (_batchID_HasValue)
                    destRow.BatchID = _batchID;
                if (_sampleID_HasValue)
                    destRow.SampleID = _sampleID;
                if (_compoundID_HasValue)
                    destRow.CompoundID = _compoundID;
                if (_levelID_HasValue)
                    destRow.LevelID = _levelID;
                if (_calibrationSTDAcquisitionDateTime_HasValue)
                    destRow.CalibrationSTDAcquisitionDateTime = _calibrationSTDAcquisitionDateTime;
                if (_calibrationSTDPathName_HasValue)
                    destRow.CalibrationSTDPathName = _calibrationSTDPathName;
                if (_calibrationType_HasValue)
                    destRow.CalibrationType = _calibrationType;
                if (_levelAverageCounter_HasValue)
                    destRow.LevelAverageCounter = _levelAverageCounter;
                if (_levelConcentration_HasValue)
                    destRow.LevelConcentration = _levelConcentration;
                if (_levelEnable_HasValue)
                    destRow.LevelEnable = _levelEnable;
                if (_levelLastUpdateTime_HasValue)
                    destRow.LevelLastUpdateTime = _levelLastUpdateTime;
                if (_levelName_HasValue)
                    destRow.LevelName = _levelName;
                if (_levelResponse_HasValue)
                    destRow.LevelResponse = _levelResponse;
                if (_levelResponseFactor_HasValue)
                    destRow.LevelResponseFactor = _levelResponseFactor;
                if (_levelRSD_HasValue)
                    destRow.LevelRSD = _levelRSD;
            }

#region Indexers

            /// <summary>
            /// Returns the stored field without checking its has-value flag, never DBNull. A null
            /// column reads back as the placeholder left by the setter: -1 for numbers, null for
            /// strings. DateTime and bool keep their last value.
            /// </summary>
            public object this[System.Data.DataColumn column]
            {
                get
                {
                    // Ordinals must follow the Calibration table's column order. Reordering the
                    // schema would map values to the wrong fields.
                    switch (column.Ordinal)
                    {
                        case 0: return _batchID; // Type = Int16
                        case 1: return _sampleID; // Type = Int16
                        case 2: return _compoundID; // Type = Int16
                        case 3: return _levelID; // Type = Int16
                        case 4: return _calibrationSTDAcquisitionDateTime; // Type = DateTime
                        case 5: return _calibrationSTDPathName; // Type = String
                        case 6: return _calibrationType; // Type = String
                        case 7: return _levelAverageCounter; // Type = Double
                        case 8: return _levelConcentration; // Type = Double
                        case 9: return _levelEnable; // Type = Boolean
                        case 10: return _levelLastUpdateTime; // Type = DateTime
                        case 11: return _levelName; // Type = String
                        case 12: return _levelResponse; // Type = Double
                        case 13: return _levelResponseFactor; // Type = Double
                        case 14: return _levelRSD; // Type = Double
                        default: throw new System.ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
                    }
                }
                set
                {
                    switch (column.Ordinal)
                    {
                        case 0: // Type = Int16
                            // DBNull clears the flag and stores -1 as a placeholder. Any other
                            // value must already be a boxed short, or the unboxing cast throws
                            // InvalidCastException.
                            if (value == System.DBNull.Value)
                            {
                                _batchID_HasValue = false;
                                _batchID = -1;
                            }
                            else
                            {
                                _batchID = (short)value;
                                _batchID_HasValue = true;
                            }
                            break;

                        case 1: // Type = Int16
                            if (value == System.DBNull.Value)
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

                        case 2: // Type = Int16
                            if (value == System.DBNull.Value)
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

                        case 3: // Type = Int16
                            if (value == System.DBNull.Value)
                            {
                                _levelID_HasValue = false;
                                _levelID = -1;
                            }
                            else
                            {
                                _levelID = (short)value;
                                _levelID_HasValue = true;
                            }
                            break;

                        case 4: // Type = DateTime
                            if (value == System.DBNull.Value)
                            {
                                // DateTime keeps its previous value on DBNull; only the flag is
                                // cleared.
                                _calibrationSTDAcquisitionDateTime_HasValue = false;
                            }
                            else
                            {
                                _calibrationSTDAcquisitionDateTime = (System.DateTime)value;
                                _calibrationSTDAcquisitionDateTime_HasValue = true;
                            }
                            break;

                        case 5: // Type = String
                            if (value == System.DBNull.Value)
                            {
                                _calibrationSTDPathName_HasValue = false;
                                _calibrationSTDPathName = null;
                            }
                            else
                            {
                                _calibrationSTDPathName = (string)value;
                                _calibrationSTDPathName_HasValue = true;
                            }
                            break;

                        case 6: // Type = String
                            if (value == System.DBNull.Value)
                            {
                                _calibrationType_HasValue = false;
                                _calibrationType = null;
                            }
                            else
                            {
                                _calibrationType = (string)value;
                                _calibrationType_HasValue = true;
                            }
                            break;

                        case 7: // Type = Double
                            if (value == System.DBNull.Value)
                            {
                                _levelAverageCounter_HasValue = false;
                                _levelAverageCounter = -1;
                            }
                            else
                            {
                                _levelAverageCounter = (double)value;
                                _levelAverageCounter_HasValue = true;
                            }
                            break;

                        case 8: // Type = Double
                            if (value == System.DBNull.Value)
                            {
                                _levelConcentration_HasValue = false;
                                _levelConcentration = -1;
                            }
                            else
                            {
                                _levelConcentration = (double)value;
                                _levelConcentration_HasValue = true;
                            }
                            break;

                        case 9: // Type = Boolean
                            if (value == System.DBNull.Value)
                            {
                                // The bool keeps its previous value on DBNull; only the flag is
                                // cleared.
                                _levelEnable_HasValue = false;
                            }
                            else
                            {
                                _levelEnable = (bool)value;
                                _levelEnable_HasValue = true;
                            }
                            break;

                        case 10: // Type = DateTime
                            if (value == System.DBNull.Value)
                            {
                                _levelLastUpdateTime_HasValue = false;
                            }
                            else
                            {
                                _levelLastUpdateTime = (System.DateTime)value;
                                _levelLastUpdateTime_HasValue = true;
                            }
                            break;

                        case 11: // Type = String
                            if (value == System.DBNull.Value)
                            {
                                _levelName_HasValue = false;
                                _levelName = null;
                            }
                            else
                            {
                                _levelName = (string)value;
                                _levelName_HasValue = true;
                            }
                            break;

                        case 12: // Type = Double
                            if (value == System.DBNull.Value)
                            {
                                _levelResponse_HasValue = false;
                                _levelResponse = -1;
                            }
                            else
                            {
                                _levelResponse = (double)value;
                                _levelResponse_HasValue = true;
                            }
                            break;

                        case 13: // Type = Double
                            if (value == System.DBNull.Value)
                            {
                                _levelResponseFactor_HasValue = false;
                                _levelResponseFactor = -1;
                            }
                            else
                            {
                                _levelResponseFactor = (double)value;
                                _levelResponseFactor_HasValue = true;
                            }
                            break;

                        case 14: // Type = Double
                            if (value == System.DBNull.Value)
                            {
                                _levelRSD_HasValue = false;
                                _levelRSD = -1;
                            }
                            else
                            {
                                _levelRSD = (double)value;
                                _levelRSD_HasValue = true;
                            }
                            break;

                        default: throw new System.ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", column.ColumnName, column.Table.TableName));
                    }
                }
            }

            /// <summary>
            /// Resolves the name through the source table's columns. An unknown name makes the
            /// column null, so the ordinal indexer fails on it.
            /// </summary>
            public object this[string columnName]
            {
                get
                {
                    return this[Calibration.Columns[columnName]];
                }
                set
                {
                    this[Calibration.Columns[columnName]] = value;
                }
            }

            /// <summary>
            /// Resolves by position through the source table's columns. An index out of range
            /// throws from the column collection.
            /// </summary>
            public object this[int columnIndex]
            {
                get
                {
                    return this[Calibration.Columns[columnIndex]];
                }
                set
                {
                    this[Calibration.Columns[columnIndex]] = value;
                }
            }

#endregion // Indexers

            internal CalibrationRow(OptimizedQuantDataSet.CalibrationRowTable rowTable)
            {
                _table = rowTable;
            }

            internal OptimizedQuantDataSet.CalibrationRowTable Calibration
            {
                get { return _table; }
            }

            /// <summary>
            /// Looked up once and cached. If the lookup returns null, it is repeated on every
            /// access.
            /// </summary>
            internal OptimizedQuantDataSet.TargetCompoundRow TargetCompoundRowParent
            {
                get
                {
                    if (_compoundRowParent == null)
                        _compoundRowParent = _table.QuantDataSet.GetCompoundRowParent(this);
                    return _compoundRowParent;
                }
            }

            #region IRows

            public IQuantDataSet QuantDataSet
            {
                get { return _table.QuantDataSet; }
            }

            public ITargetCompoundRow GetTargetCompoundRowParent()
            {
                return this.TargetCompoundRowParent;
            }

            /// <summary>
            /// The new row comes from this row's table and receives only the non-null columns.
            /// </summary>
            public ICalibrationRow Clone()
            {
                ICalibrationRow newRow = this.Calibration.NewCalibrationRow();
                this.CopyTo(newRow);
                return newRow;
            }

            #endregion // IRows

        }

#endregion // CalibrationRowTable

#region PeakQualifierRow

        public partial class PeakQualifierRow : IPeakQualifierRow
        {
            /// <summary>
            /// Copies only the IDs, peak boundaries and integration times plus the manual flag.
            /// Area and other results are left alone.
            /// </summary>
            internal void CopyManualIntegrationFrom(QuantitationDataSet.PeakQualifierRow sourceRow)
            {
                this.BatchID = sourceRow.BatchID;
                this.SampleID = sourceRow.SampleID;
                this.CompoundID = sourceRow.CompoundID;
                this.QualifierID = sourceRow.QualifierID;
                this.PeakID = sourceRow.PeakID;
                this.BaselineStart = sourceRow.BaselineStart;
                this.BaselineEnd = sourceRow.BaselineEnd;
                this.IntegrationStartTime = sourceRow.IntegrationStartTime;
                this.IntegrationEndTime = sourceRow.IntegrationEndTime;

                // BaselineStartOriginal being non-null is taken as the sign that the whole group
                // of original values is set. Any of the others that is null throws from its typed
                // getter.
                if (!sourceRow.IsBaselineStartOriginalNull())
                {
                    this.BaselineStartOriginal = sourceRow.BaselineStartOriginal;
                    this.BaselineEndOriginal = sourceRow.BaselineEndOriginal;
                    this.IntegrationStartTimeOriginal = sourceRow.IntegrationStartTimeOriginal;
                    this.IntegrationEndTimeOriginal = sourceRow.IntegrationEndTimeOriginal;
                    this.QualifierResponseRatioOriginal = sourceRow.QualifierResponseRatioOriginal;
                    this.RetentionTimeOriginal = sourceRow.RetentionTimeOriginal;
                }

                // Set last, after the boundaries it describes have been copied.
                this.ManuallyIntegrated = sourceRow.ManuallyIntegrated;
            }

            #region IPeakQualifierRow

            public IQuantDataSet QuantDataSet
            {
                get { return _table.QuantDataSet; }
            }

            public ITargetQualifierRow GetTargetQualifierRowParent()
            {
                return this.TargetQualifierRowParent;
            }

            public IPeakRow GetPeakRowParent()
            {
                return this.PeakRowParent;
            }

            /// <summary>
            /// True only for a manually integrated peak whose area is exactly 0.0. It is false when
            /// either column is null.
            /// </summary>
            public bool IsZeroPeaked
            {
                get { return (!this.IsManuallyIntegratedNull() && this.ManuallyIntegrated && !this.IsAreaNull() && this.Area == 0.0); }
            }

#endregion // IPeakQualifierRow

        }

#endregion // PeakQualifierRow

#region BatchRowTable

        public class BatchRowTable : IBatchTable
        {
            private OptimizedQuantDataSet _dataSet;
            private QuantitationDataSet.BatchDataTable _sourceTable;
            /// <summary>
            /// Usually holds very few rows; a plain list is enough for scans.
            /// </summary>
            private System.Collections.Generic.List<BatchRow> _rows = null; // This will generally be very short
            private IBatchRowIndex _index;

            /// <summary>
            /// Handlers are ignored and never raised, so subscribers to these change events get no
            /// notifications from this table.
            /// </summary>
            event System.Data.DataColumnChangeEventHandler IBatchTable.LevelNameChanged { add { } remove { } }
            event System.Data.DataColumnChangeEventHandler IBatchTable.MatrixSpikeDilutionChanged { add { } remove { } }
            event System.Data.DataColumnChangeEventHandler IBatchTable.MatrixSpikeGroupChanged { add { } remove { } }
            event System.Data.DataColumnChangeEventHandler IBatchTable.MatrixTypeChanged { add { } remove { } }
            event System.Data.DataColumnChangeEventHandler IBatchTable.SampleInformationChanged { add { } remove { } }
            event System.Data.DataColumnChangeEventHandler IBatchTable.SampleTypeChanged { add { } remove { } }
            event System.Data.DataColumnChangeEventHandler IBatchTable.SurrogateDilutionChanged { add { } remove { } }

            internal BatchRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.BatchDataTable sourceTable)
            {
                _dataSet = dataSet;
                _sourceTable = sourceTable;

                // Select() with no filter returns every current row of the source table. Each one
                // is copied into a new optimized row.
                QuantitationDataSet.BatchRow[] srcSampleRows = (QuantitationDataSet.BatchRow[])sourceTable.Select();
                InitRows(srcSampleRows);
                // The index is built after the rows are copied, so it sees every copied row. A
                // duplicate sample ID in the source throws here.
                _index = new OptimizedQuantDataSet.BatchRowIndex(_rows);
            }

            /// <summary>
            /// Builds a table holding only the one given batch row. The schema table supplies the
            /// columns but no rows. No index is built, so lookups fall back to the single row.
            /// </summary>
            internal BatchRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.BatchDataTable schemaTable, QuantitationDataSet.BatchRow sourceBatchRow)
            {
                _dataSet = dataSet;
                _sourceTable = schemaTable;

                QuantitationDataSet.BatchRow[] srcSampleRows = { sourceBatchRow };
                InitRows(srcSampleRows);
            }

            private void InitRows(QuantitationDataSet.BatchRow[] sourceRows)
            {
                _rows = new System.Collections.Generic.List<BatchRow>(sourceRows.Length);
                foreach (QuantitationDataSet.BatchRow sourceRow in sourceRows)
                {
                    BatchRow optimizedSamplerow = new BatchRow(this);
                    optimizedSamplerow.CopyFrom(sourceRow);
                    this._rows.Add(optimizedSamplerow);
                }
            }

            internal OptimizedQuantDataSet QuantDataSet
            {
                get { return _dataSet; }
            }

            internal int SampleRowCount
            {
                get { return _rows == null ? 0 : _rows.Count; }
            }

            internal System.Data.DataColumnCollection Columns
            {
                get { return _sourceTable.Columns; }
            }

            internal System.Collections.Generic.List<BatchRow> Rows
            {
                get { return _rows; }
            }

            public BatchRow NewBatchRow()
            {
                return new BatchRow(this);
            }

            /// <summary>
            /// The index is checked first, so a duplicate sample ID throws and the list is left
            /// unchanged.
            /// </summary>
            public void AddBatchDataRow(BatchRow row)
            {
                if (_index == null)
                    _index = new OptimizedQuantDataSet.BatchRowIndex(_rows);
                if (_index.AddRow(row))
                    _rows.Add(row);
                else
                    throw new System.ArgumentException("A BatchRow with this ID has already been added");
            }

            /// <summary>
            /// The index entry is removed only when the row was actually in the list.
            /// </summary>
            public void RemoveBatchRow(BatchRow row)
            {
                if (_index == null)
                    _index = new OptimizedQuantDataSet.BatchRowIndex(_rows);
                if (_rows.Remove(row))
                    _index.RemoveRow(row);
            }

            /// <summary>
            /// A batch ID other than the data set's own is never found, whatever the sample ID.
            /// </summary>
            internal BatchRow FindByBatchIDSampleID(short batchID, short sampleID)
            {
                if(batchID != _dataSet.BatchID)
                    return null;
                // The single-row constructor builds no index. Then the only row is compared
                // directly, and a missing match returns null.
                if (_index == null)
                    return _rows[0].SampleID == sampleID ? _rows[0] : null;
                else
                    return _index.Lookup(sampleID);
            }

            /// <summary>
            /// Rows whose reference-calibration sample ID is null are skipped. An empty list, never
            /// null, is returned when nothing matches.
            /// </summary>
            public System.Collections.Generic.List<IBatchRow> SelectByReferenceCalibrationSampleID(short refCalSampleID)
            {
                System.Collections.Generic.List<IBatchRow> refCalSampleRows = new System.Collections.Generic.List<IBatchRow>();
                foreach (BatchRow br in _rows)
                {
                    if (!br.IsCalibrationReferenceSampleIDNull() && br.CalibrationReferenceSampleID == refCalSampleID)
                        refCalSampleRows.Add(br);
                }
                return refCalSampleRows;
            }
        }

        /// <summary>
        /// Maps sample ID to batch row within one batch. The batch ID isn't part of the key;
        /// BatchRowTable checks it before lookup.
        /// </summary>
        internal class BatchRowIndex : IBatchRowIndex
        {
            private System.Collections.Generic.Dictionary<short, BatchRow> _indexBySampleID;

            /// <summary>
            /// Throws if two rows share a sample ID.
            /// </summary>
            internal BatchRowIndex(System.Collections.Generic.List<BatchRow> rows)
            {
                _indexBySampleID = new System.Collections.Generic.Dictionary<short, BatchRow>(rows.Count);
                foreach (BatchRow r in rows)
                    _indexBySampleID.Add(r.SampleID, r);
            }

            /// <summary>
            /// Returns false, leaving the index unchanged, when the sample ID is already present.
            /// The caller uses this to reject duplicates.
            /// </summary>
            bool IBatchRowIndex.AddRow(BatchRow row)
            {
                if (_indexBySampleID.ContainsKey(row.SampleID))
                    return false;
                _indexBySampleID.Add(row.SampleID, row);
                return true;
            }

            void IBatchRowIndex.RemoveRow(BatchRow row)
            {
                _indexBySampleID.Remove(row.SampleID);
            }

            BatchRow IBatchRowIndex.Lookup(short sampleID)
            {
                BatchRow value;
                if (_indexBySampleID.TryGetValue(sampleID, out value))
                    return value;
                else
                    return null;
            }
        }

#endregion // BatchRowTable

#region CompoundRowIndex

        /// <summary>
        /// Looks up compound rows across many samples by (sample ID, compound ID). Adding a
        /// duplicate pair is refused and reported as false, never overwritten.
        /// </summary>
        internal class CompoundRowIndex : ICompoundRowIndex
        {
            private System.Collections.Generic.Dictionary<uint, TargetCompoundRow> _indexBySampleIDCompoundID;

            /// <summary>
            /// Dictionary.Add throws on a duplicate key, so the source rows must hold each (sample,
            /// compound) pair only once.
            /// </summary>
            internal CompoundRowIndex(System.Collections.Generic.List<TargetCompoundRow> rows)
            {
                _indexBySampleIDCompoundID = new System.Collections.Generic.Dictionary<uint, TargetCompoundRow>(rows.Count);
                foreach (TargetCompoundRow r in rows)
                    _indexBySampleIDCompoundID.Add(GetKey(r), r);
            }

            private uint GetKey(TargetCompoundRow row)
            {
                return GetKey(row.SampleID, row.CompoundID);
            }

            /// <summary>
            /// Packs the two IDs into one key: sample ID in the upper 16 bits, compound ID in the
            /// lower 16. Example: sample 2, compound 5 gives 0x00020005 (131077). The compound ID
            /// is cast through ushort so a negative value can't sign-extend into the sample half.
            /// The sample's sign-extended high bits are shifted out, so every pair still gets its
            /// own key.
            /// </summary>
            private uint GetKey(short sampleID, short compoundID)
            {
                uint uSampleID = (uint)sampleID;
                ushort uCompoundID = (ushort)compoundID;
                uSampleID <<= 16;
                return uSampleID | uCompoundID;
            }

            bool ICompoundRowIndex.AddRow(TargetCompoundRow row)
            {
                uint key = GetKey(row);
                if (_indexBySampleIDCompoundID.ContainsKey(key))
                    return false;
                _indexBySampleIDCompoundID.Add(key, row);
                return true;
            }

            void ICompoundRowIndex.RemoveRow(TargetCompoundRow row)
            {
                _indexBySampleIDCompoundID.Remove(GetKey(row));
            }

            TargetCompoundRow ICompoundRowIndex.Lookup(short sampleID, short compoundID)
            {
                TargetCompoundRow value;
                if (_indexBySampleIDCompoundID.TryGetValue(GetKey(sampleID, compoundID), out value))
                    return value;
                else
                    return null;
            }
        }

#endregion // CompoundRowIndex

#region CompoundRowIndex_SingleSample

        /// <summary>
        /// Index for a data set holding one sample. It keys on compound ID alone, so two samples
        /// sharing a compound ID would collide here.
        /// </summary>
        internal class CompoundRowIndex_SingleSample : ICompoundRowIndex
        {
            private System.Collections.Generic.Dictionary<short, TargetCompoundRow> _indexByCompoundID;

            /// <summary>
            /// Throws if two rows share a compound ID.
            /// </summary>
            internal CompoundRowIndex_SingleSample(System.Collections.Generic.List<TargetCompoundRow> rows)
            {
                _indexByCompoundID = new System.Collections.Generic.Dictionary<short, TargetCompoundRow>(rows.Count);
                foreach (TargetCompoundRow r in rows)
                    _indexByCompoundID.Add(r.CompoundID, r);
            }

            bool ICompoundRowIndex.AddRow(TargetCompoundRow row)
            {
                if (_indexByCompoundID.ContainsKey(row.CompoundID))
                    return false;
                _indexByCompoundID.Add(row.CompoundID, row);
                return true;
            }

            void ICompoundRowIndex.RemoveRow(TargetCompoundRow row)
            {
                _indexByCompoundID.Remove(row.CompoundID);
            }

            /// <summary>
            /// The sample ID is ignored, and any sample ID matches. Callers must already know the
            /// row belongs to the single sample held.
            /// </summary>
            TargetCompoundRow ICompoundRowIndex.Lookup(short sampleID, short compoundID)
            {
                TargetCompoundRow value;
                if (_indexByCompoundID.TryGetValue(compoundID, out value))
                    return value;
                else
                    return null;
            }
        }

#endregion // CompoundRowIndex_SingleSample

#region QualifierRowIndex

        internal partial class QualifierRowIndex : IQualifierRowIndex
        {
            /// <summary>
            /// Keyed by the packed (sample, compound, qualifier) value from GetKey.
            /// </summary>
            private System.Collections.Generic.Dictionary<ulong, TargetQualifierRow> _index;

            /// <summary>
            /// Throws if two rows share the same sample, compound and qualifier.
            /// </summary>
            internal QualifierRowIndex(System.Collections.Generic.List<TargetQualifierRow> rows)
            {
                _index = new System.Collections.Generic.Dictionary<ulong, TargetQualifierRow>(rows.Count);
                foreach (TargetQualifierRow r in rows)
                    _index.Add(GetKey(r), r);
            }

            private ulong GetKey(TargetQualifierRow row)
            {
                return GetKey(row.SampleID, row.CompoundID, row.QualifierID);
            }

            /// <summary>
            /// Packs three IDs into one 64-bit key: sample in bits 32 and up, compound in bits
            /// 16–31, qualifier in bits 0–15. Example: sample 1, compound 2, qualifier 3 gives
            /// 0x0000000100020003. The qualifier goes through ushort so a negative value stays in
            /// its own 16 bits.
            /// </summary>
            private ulong GetKey(short sampleID, short compoundID, short qualifierID)
            {
                ulong uSampleID = (ulong)sampleID;
                uint uCompoundID = (uint)compoundID;
                ushort uQualifierID = (ushort)qualifierID;

                // A negative sample ID also fills bits 48–63 with its sign. Those bits depend only
                // on the sample value, so distinct triples still map to distinct keys.
                uSampleID <<= 32;
                // Shifting a uint drops the sign-extended upper half of a negative compound ID, so
                // it can't spill into the sample bits.
                uCompoundID <<= 16;
                
                return uSampleID | uCompoundID | uQualifierID;
            }
        }

#endregion // QualifierRowIndex

#endregion // BatchChildrenTables
    }
}
