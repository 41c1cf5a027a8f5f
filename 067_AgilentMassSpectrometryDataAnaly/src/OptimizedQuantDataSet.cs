/*
 * Builds an in-memory working copy of quantitation data taken from a QuantitationDataSet: the
 * whole data set, one batch sample row or one batch/sample key pair. It exposes the copy through
 * IQuantDataSet, and the result tables are later written back to a QuantitationDataSet. Six
 * wrapper tables hold the Batch, TargetCompound, TargetQualifier, Calibration, Peak and
 * PeakQualifier rows. Each wrapper gets this object as owner, and the internal Get...Parent
 * methods resolve parent rows through key lookups in these same tables. Results return either
 * through CopyResultsTo for one set, or through ParallelCopyResultsTo for many sets. Both write
 * result columns into rows that must already exist in the target and append the Peak,
 * PeakQualifier and Calibration rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        /// <summary>
        /// Taken from the constructor argument or the sample row and returned as is by BatchID; it
        /// is not checked against the batch IDs of the rows held in the tables.
        /// </summary>
        private short _batchID;
        /// <summary>
        /// Wraps the Batch table; the sample-scoped constructors give it only the one selected
        /// sample row.
        /// </summary>
        private BatchRowTable _sampleRowTable;
        private TargetCompoundRowTable _compoundRowTable;
        private TargetQualifierRowTable _qualifierRowTable;
        private CalibrationRowTable _calRowTable;
        private PeakRowTable _peakRowTable;
        private PeakQualifierRowTable _peakQualifierRowTable;
        /// <summary>
        /// Holds the same PropertyCollection object as the source data set, not a copy, so changes
        /// made through BatchProperties show in the source as well.
        /// </summary>
        private PropertyCollection _extendedProperties;
        /// <summary>
        /// Shares the source's number format object in the same way as the extended properties.
        /// </summary>
        private INumericFormat _numberFormat;

        /// <summary>
        /// Wraps every table of the source data set with no row filter; batchID is stored as given
        /// and does not restrict which rows are included.
        /// </summary>
        public OptimizedQuantDataSet(QuantitationDataSet quantDataSet, Int16 batchID)
        {
            _batchID = batchID;
            _sampleRowTable = new BatchRowTable(this, quantDataSet.Batch);
            _compoundRowTable = new TargetCompoundRowTable(this, quantDataSet.TargetCompound);
            _qualifierRowTable = new TargetQualifierRowTable(this, quantDataSet.TargetQualifier);
            _calRowTable = new CalibrationRowTable(this, quantDataSet.Calibration);
            _peakRowTable = new PeakRowTable(this, quantDataSet.Peak);
            _peakQualifierRowTable = new PeakQualifierRowTable(this, quantDataSet.PeakQualifier);
            _extendedProperties = quantDataSet.ExtendedProperties;
            _numberFormat = quantDataSet.NumberFormat;
        }

        /// <summary>
        /// Scopes the copy to one sample by walking its typed relations: the compound rows of the
        /// sample, then the qualifier, calibration and peak rows of each compound, then the peak
        /// qualifier rows of each qualifier.
        /// </summary>
        public OptimizedQuantDataSet(QuantitationDataSet quantDataSet, QuantitationDataSet.BatchRow sampleRow)
        {
            _batchID = sampleRow.BatchID;
            _sampleRowTable = new BatchRowTable(this, quantDataSet.Batch, sampleRow);
            var compoundRows = sampleRow.GetTargetCompoundRows();
            _compoundRowTable = new TargetCompoundRowTable(this, quantDataSet.TargetCompound, compoundRows);

            // Lists gather child rows across all compounds so that each wrapper table is built
            // once, from a single array.
            var qualRows = new List<QuantitationDataSet.TargetQualifierRow>();
            var calRows = new List<QuantitationDataSet.CalibrationRow>();
            var peakRows = new List<QuantitationDataSet.PeakRow>();
            var peakQualRows = new List<QuantitationDataSet.PeakQualifierRow>();
            foreach (var compoundRow in compoundRows)
            {
                qualRows.AddRange(compoundRow.GetTargetQualifierRows());
                calRows.AddRange(compoundRow.GetCalibrationRows());
                // Peak rows are reached through the relation between TargetCompound and Peak, so
                // only peaks attached to one of this sample's compounds are included.
                peakRows.AddRange(compoundRow.GetPeakRowsByFK_TargetCompound_Peak());
                // Peak qualifier rows are collected through the qualifier rows, not through the
                // peaks, so a peak qualifier is included when its qualifier belongs to this
                // sample.
                foreach (var qualRow in compoundRow.GetTargetQualifierRows())
                {
                    peakQualRows.AddRange(qualRow.GetPeakQualifierRows());
                }
            }
            _qualifierRowTable = new TargetQualifierRowTable(this, quantDataSet.TargetQualifier, qualRows.ToArray());
            _calRowTable = new CalibrationRowTable(this, quantDataSet.Calibration, calRows.ToArray());

            _peakRowTable = new PeakRowTable(this, quantDataSet.Peak, peakRows.ToArray(), true);
            _peakQualifierRowTable = new PeakQualifierRowTable(this, quantDataSet.PeakQualifier, peakQualRows.ToArray(), true);
            _extendedProperties = quantDataSet.ExtendedProperties;
            _numberFormat = quantDataSet.NumberFormat;
        }

        /// <summary>
        /// Scopes the copy to one sample by key instead of by relation, running the same
        /// BatchID/SampleID filter expression against each child table.
        /// </summary>
        public OptimizedQuantDataSet(QuantitationDataSet quantDataSet, short batchID, short sampleID)
        {
            _batchID = batchID;
            // The sample row is found by primary key and passed on without a null check, so the
            // result for a key with no Batch row depends on how BatchRowTable handles a null row.
            var sampleRow = quantDataSet.Batch.FindByBatchIDSampleID(batchID, sampleID);
            _sampleRowTable = new BatchRowTable(this, quantDataSet.Batch, sampleRow);

            // For example, batchID 3 and sampleID 7 give "BatchID = 3 AND SampleID = 7", which
            // DataTable.Select evaluates against each child table's BatchID and SampleID columns.
            string filter = string.Format("BatchID = {0} AND SampleID = {1}", batchID, sampleID);

            // compound rows
            QuantitationDataSet.TargetCompoundRow[] compoundRows = (QuantitationDataSet.TargetCompoundRow[]) quantDataSet.TargetCompound.Select(filter);
            // The array cast relies on the typed table's Select returning an array of its own row
            // class; a plain DataRow[] would throw InvalidCastException here.
            _compoundRowTable = new TargetCompoundRowTable(this, quantDataSet.TargetCompound, compoundRows);

            // qualifier rows
            QuantitationDataSet.TargetQualifierRow[] qualRows = (QuantitationDataSet.TargetQualifierRow[]) quantDataSet.TargetQualifier.Select(filter);
            _qualifierRowTable = new TargetQualifierRowTable(this, quantDataSet.TargetQualifier, qualRows);

            // calibration rows
            QuantitationDataSet.CalibrationRow[] calRows = (QuantitationDataSet.CalibrationRow[]) quantDataSet.Calibration.Select(filter);
            _calRowTable = new CalibrationRowTable(this, quantDataSet.Calibration, calRows);

            // peak rows
            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[]) quantDataSet.Peak.Select(filter);
            _peakRowTable = new PeakRowTable(this, quantDataSet.Peak, peakRows, true);

            // peak qualifier rows
            QuantitationDataSet.PeakQualifierRow[] peakQualRows = (QuantitationDataSet.PeakQualifierRow[]) quantDataSet.PeakQualifier.Select(filter);
            _peakQualifierRowTable = new PeakQualifierRowTable(this, quantDataSet.PeakQualifier, peakQualRows, true);

            _extendedProperties = quantDataSet.ExtendedProperties;
            _numberFormat = quantDataSet.NumberFormat;
        }

        /// <summary>
        /// Returns the wrapper type; BatchTable returns the same object typed as IBatchTable.
        /// </summary>
        public BatchRowTable Batch
        {
            get
            {
                return _sampleRowTable;
            }
        }

        public short BatchID
        {
            get
            {
                return _batchID;
            }
        }

        public TargetCompoundRowTable TargetCompound
        {
            get
            {
                return _compoundRowTable;
            }
        }

        public TargetQualifierRowTable TargetQualifier
        {
            get
            {
                return _qualifierRowTable;
            }
        }

        public CalibrationRowTable Calibration
        {
            get
            {
                return _calRowTable;
            }
        }

        public PeakRowTable Peak
        {
            get
            {
                return _peakRowTable;
            }
        }

        public PeakQualifierRowTable PeakQualifier
        {
            get
            {
                return _peakQualifierRowTable;
            }
        }

        public PropertyCollection BatchProperties
        {
            get
            {
                return _extendedProperties;
            }
        }

        public INumericFormat NumberFormat
        {
            get
            {
                return _numberFormat;
            }
        }

        #region IQuantDataSet Row methods

        /// <summary>
        /// The row counts read the wrapper tables' current Rows collections, so they follow any
        /// rows added or deleted since construction.
        /// </summary>
        public int BatchRowCount
        {
            get
            {
                return _sampleRowTable.Rows.Count;
            }
        }

        public int TargetCompoundRowCount
        {
            get
            {
                return _compoundRowTable.Rows.Count;
            }
        }

        public int TargetQualifierRowCount
        {
            get
            {
                return _qualifierRowTable.Rows.Count;
            }
        }

        public int CalibrationRowCount
        {
            get
            {
                return _calRowTable.Rows.Count;
            }
        }

        public int PeakRowCount
        {
            get
            {
                return _peakRowTable.Rows.Count;
            }
        }

        public int PeakQualifierRowCount
        {
            get
            {
                return _peakQualifierRowTable.Rows.Count;
            }
        }

        /// <summary>
        /// The Get...Rows methods convert each wrapper's Rows collection into a new interface-typed
        /// array with LINQ ToArray, so changing the returned array does not change the table.
        /// </summary>
        public IBatchRow[] GetBatchRows()
        {
            var rows = _sampleRowTable.Rows;
            IBatchRow[] convertedRows = rows.ToArray();
            return convertedRows;
        }

        public ITargetCompoundRow[] GetTargetCompoundRows()
        {
            var rows = _compoundRowTable.Rows;
            ITargetCompoundRow[] convertedRows = rows.ToArray();
            return convertedRows;
        }

        public ITargetQualifierRow[] GetTargetQualifierRows()
        {
            var rows = _qualifierRowTable.Rows;
            ITargetQualifierRow[] convertedRows = rows.ToArray();
            return convertedRows;
        }

        public ICalibrationRow[] GetCalibrationRows()
        {
            var rows = _calRowTable.Rows;
            ICalibrationRow[] convertedRows = rows.ToArray();
            return convertedRows;
        }

        /// <summary>
        /// Calibration rows come from the calibration reference compound rather than from
        /// compoundRow, so a sample that points to another reference sample gets that sample's
        /// calibration levels.
        /// </summary>
        public ICalibrationRow[] GetCalibrationRowsForCompound(ITargetCompoundRow compoundRow)
        {
            var calRefRow = GetCalReferenceForCompound(compoundRow);
            return calRefRow.GetCalRows();
        }

        /// <summary>
        /// Resolves which compound row holds the calibration for compoundRow by reading the
        /// CalibrationReferenceSampleID of its parent Batch row.
        /// </summary>
        public ITargetCompoundRow GetCalReferenceForCompound(ITargetCompoundRow compoundRow)
        {
            ITargetCompoundRow calReferenceRow;
            var sampleRow = compoundRow.GetBatchRowParent();
            // If sample 5 names reference sample 2, the lookup uses key (batch, 2, compound); if
            // sample 5 names itself, compoundRow is returned.
            if (sampleRow.CalibrationReferenceSampleID != sampleRow.SampleID)
                // use the calibration sample
            {
                // The lookup searches only this set's compound table, so a reference sample
                // outside the rows loaded here yields whatever the table's find method returns for
                // a missing key.
                calReferenceRow = FindTargetCompoundRow(compoundRow.BatchID, sampleRow.CalibrationReferenceSampleID,
                    compoundRow.CompoundID);
            }
            else
                // use the same sample
            {
                calReferenceRow = compoundRow;
            }
            return calReferenceRow;
        }

        /// <summary>
        /// Creates a calibration row keyed by the compound's batch, sample and compound IDs, with
        /// the next free level ID. The code shown here does not add the row to the table.
        /// </summary>
        public ICalibrationRow CreateCalibrationRowForCompound(ITargetCompoundRow compoundRow)
        {
            CalibrationRow calRow = _calRowTable.NewCalibrationRow();
            calRow.BatchID = compoundRow.BatchID;
            calRow.SampleID = compoundRow.SampleID;
            calRow.CompoundID = compoundRow.CompoundID;
            calRow.LevelID = FindUnusedCalibrationLevelID(compoundRow);
            return calRow;
        }

        /// <summary>
        /// Returns one more than the highest LevelID among the compound's calibration rows; gaps
        /// are not reused. Levels 0, 2 and 5 give 6, and no rows or a null array give 0.
        /// </summary>
        public Int16 FindUnusedCalibrationLevelID(ITargetCompoundRow compoundRow)
        {
            Int16 lastLevel = -1;
            var calRows = compoundRow.GetCalRows();
            if (calRows != null)
            {
                foreach (var calRow in calRows)
                {
                    lastLevel = Math.Max(lastLevel, calRow.LevelID);
                }
            }
            // The pre-increment turns the -1 start into 0 when no levels were found.
            return ++lastLevel;
        }

        /// <summary>
        /// Deletes only the calibration rows held in this set's wrapper table; the source data set
        /// is changed only if the wrapper passes the deletes on.
        /// </summary>
        public void DeleteAllCalibrationRows()
        {
            _calRowTable.DeleteCalibrationRows();
        }

        public IPeakRow[] GetPeakRows()
        {
            var rows = _peakRowTable.Rows;
            IPeakRow[] convertedRows = rows.ToArray();
            return convertedRows;
        }

        public IPeakQualifierRow[] GetPeakQualifierRows()
        {
            var rows = _peakQualifierRowTable.Rows;
            IPeakQualifierRow[] convertedRows = rows.ToArray();
            return convertedRows;
        }

        /// <summary>
        /// The Find... methods are direct primary-key lookups in the matching wrapper table, with
        /// the key parts in the same order as the table's key.
        /// </summary>
        public IBatchRow FindBatchRow(Int16 batchID, Int16 sampleID)
        {
            return _sampleRowTable.FindByBatchIDSampleID(batchID, sampleID);
        }

        public ITargetCompoundRow FindTargetCompoundRow(Int16 batchID, Int16 sampleID, Int16 compoundID)
        {
            return _compoundRowTable.FindByBatchIDSampleIDCompoundID(batchID, sampleID, compoundID);
        }

        public ITargetQualifierRow FindTargetQualifierRow(Int16 batchID, Int16 sampleID, Int16 compoundID, Int16 qualifierID)
        {
            return _qualifierRowTable.FindByBatchIDSampleIDCompoundIDQualifierID(batchID, sampleID, compoundID, qualifierID);
        }

        public ICalibrationRow FindCalibrationRow(Int16 batchID, Int16 sampleID, Int16 compoundID, Int16 levelID)
        {
            return _calRowTable.FindByBatchIDSampleIDCompoundIDLevelID(batchID, sampleID, compoundID, levelID);
        }

        public IPeakRow FindPeakRow(Int16 batchID, Int16 sampleID, Int16 compoundID, Int16 peakID)
        {
            return _peakRowTable.FindByBatchIDSampleIDCompoundIDPeakID(batchID, sampleID, compoundID, peakID);
        }

        public IPeakQualifierRow FindPeakQualifierRow(Int16 batchID, Int16 sampleID, Int16 compoundID, Int16 qualifierID, Int16 peakID)
        {
            return _peakQualifierRowTable.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(batchID, sampleID, compoundID, qualifierID, peakID);
        }

        /// <summary>
        /// Returns null when the compound has no PrimaryHitPeakID; otherwise it looks up the peak
        /// with the compound's own batch, sample and compound IDs and that peak ID.
        /// </summary>
        public IPeakRow FindPrimaryPeakRow(ITargetCompoundRow compoundRow)
        {
            IPeakRow peakRow = null;
            if (!compoundRow.IsPrimaryHitPeakIDNull())
            {
                peakRow = FindPeakRow(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);
            }
            return peakRow;
        }

        /// <summary>
        /// Accepts a null compoundRow and returns null, as it does when ISTDCompoundID is null;
        /// otherwise it finds the ISTD compound in the same batch and sample.
        /// </summary>
        public ITargetCompoundRow FindRelatedISTDCompound(ITargetCompoundRow compoundRow)
        {
            ITargetCompoundRow istdRow = null;
            if (compoundRow != null && !compoundRow.IsISTDCompoundIDNull())
            {
                istdRow = FindTargetCompoundRow(compoundRow.BatchID, compoundRow.SampleID, compoundRow.ISTDCompoundID);
            }
            return istdRow;
        }

        #endregion

        /// <summary>
        /// Reads as true and ignores any assigned value.
        /// </summary>
        public bool ColumnEventsDisabled
        {
            get { return true; }
            set { }
        }

        public IBatchTable BatchTable
        {
            get { return _sampleRowTable; }
        }

        /// <summary>
        /// Appends every held row to quantDataSet as new rows, turning EnforceConstraints off
        /// first. Because constraints are off, PeakQualifier rows can be added before their Peak
        /// parents. The method leaves EnforceConstraints off on return.
        /// </summary>
        public void CopyTo(QuantitationDataSet quantDataSet)
        {
            quantDataSet.EnforceConstraints = false;

            // Batch table
            foreach (BatchRow sampleRow in _sampleRowTable.Rows)
            {
                // Each row is created by the target table so it has the target's schema, filled by
                // the wrapper row's CopyTo, and only then added.
                QuantitationDataSet.BatchRow newSampleRow = quantDataSet.Batch.NewBatchRow();
                sampleRow.CopyTo(newSampleRow);
                quantDataSet.Batch.AddBatchRow(newSampleRow);
            }
            // Target Compound table
            foreach (TargetCompoundRow compoundRow in _compoundRowTable.Rows)
            {
                QuantitationDataSet.TargetCompoundRow newCompoundRow = quantDataSet.TargetCompound.NewTargetCompoundRow();
                compoundRow.CopyTo(newCompoundRow);
                quantDataSet.TargetCompound.AddTargetCompoundRow(newCompoundRow);
            }
            // Target Qualifier table
            foreach (TargetQualifierRow qualifierRow in _qualifierRowTable.Rows)
            {
                QuantitationDataSet.TargetQualifierRow newQualifierRow = quantDataSet.TargetQualifier.NewTargetQualifierRow();
                qualifierRow.CopyTo(newQualifierRow);
                quantDataSet.TargetQualifier.AddTargetQualifierRow(newQualifierRow);
            }
            // Peak Qualifier table
            foreach (PeakQualifierRow peakQualRow in _peakQualifierRowTable.Rows)
            {
                QuantitationDataSet.PeakQualifierRow newPeakQualRow = quantDataSet.PeakQualifier.NewPeakQualifierRow();
                peakQualRow.CopyTo(newPeakQualRow);
                quantDataSet.PeakQualifier.AddPeakQualifierRow(newPeakQualRow);
            }
            // Calibration table
            foreach (CalibrationRow calRow in _calRowTable.Rows)
            {
                QuantitationDataSet.CalibrationRow newCalRow = quantDataSet.Calibration.NewCalibrationRow();
                calRow.CopyTo(newCalRow);
                quantDataSet.Calibration.AddCalibrationRow(newCalRow);
            }
            // Peak table
            foreach (PeakRow peakRow in _peakRowTable.Rows)
            {
                QuantitationDataSet.PeakRow newPeakRow = quantDataSet.Peak.NewPeakRow();
                peakRow.CopyTo(newPeakRow);
                quantDataSet.Peak.AddPeakRow(newPeakRow);
            }
        }

        /// <summary>
        /// Writes back only what quantitation produces: result columns go into existing Batch,
        /// TargetCompound and TargetQualifier rows, and Peak, PeakQualifier and Calibration rows
        /// are appended as new rows. Calling it twice appends those rows twice.
        /// </summary>
        public void CopyResultsTo(QuantitationDataSet dataSet)
        {
            CopyNonPeakResultsTo(dataSet);
            CopyPeakRowsTo(dataSet);
            CopyPeakQualifierRowsTo(dataSet);
            CopyCalibrationRowsTo(dataSet);
        }

        /// <summary>
        /// Walks the target's Batch rows and updates those whose key exists in this set; target
        /// samples that were not loaded here are skipped.
        /// </summary>
        private void CopyNonPeakResultsTo(QuantitationDataSet dataSet)
        {
            // Select() returns a snapshot array, so the loop does not depend on the live row
            // collection.
            foreach (QuantitationDataSet.BatchRow apexSampleRow in dataSet.Batch.Select())
            {
                var sampleRow = _sampleRowTable.FindByBatchIDSampleID(apexSampleRow.BatchID, apexSampleRow.SampleID);
                if (sampleRow != null)
                {
                    // A null QuantitationMessage here leaves the target's existing message
                    // unchanged rather than clearing it.
                    if (!sampleRow.IsQuantitationMessageNull())
                        apexSampleRow.QuantitationMessage = sampleRow.QuantitationMessage;

                    // Each compound row under a matched sample in the target must exist in this
                    // set as well; the first missing compound or qualifier stops the copy with an
                    // ApplicationException, after earlier rows have already been updated.
                    var apexCompoundRows = apexSampleRow.GetTargetCompoundRows();
                    foreach (var apexCompoundRow in apexCompoundRows)
                    {
                        var compoundRow = _compoundRowTable.FindByBatchIDSampleIDCompoundID(apexCompoundRow.BatchID, apexCompoundRow.SampleID, apexCompoundRow.CompoundID);
                        if (compoundRow != null)
                        {
                            compoundRow.CopyResultColumnsTo(apexCompoundRow);
                        }
                        else
                        {
                            throw new ApplicationException(string.Format(
                                "OptimizationDataSet error: cannot find target compound row with primary key = [{0}, {1}, {2}]",
                                apexCompoundRow.BatchID, apexCompoundRow.SampleID, apexCompoundRow.CompoundID));
                        }

                        var apexQualRows = apexCompoundRow.GetTargetQualifierRows();
                        foreach (var apexQualRow in apexQualRows)
                        {
                            // The qualifier key is built from compoundRow, whose batch, sample and
                            // compound IDs equal the target compound's because compoundRow was
                            // found by them.
                            var qualRow = _qualifierRowTable.FindByBatchIDSampleIDCompoundIDQualifierID(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, apexQualRow.QualifierID);
                            if (qualRow != null)
                            {
                                qualRow.CopyResultColumnsTo(apexQualRow);
                            }
                            else
                            {
                                throw new ApplicationException(string.Format(
                                    "OptimizationDataSet error: cannot find target qualifier row with primary key = [{0}, {1}, {2}, {3}]",
                                    compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, apexQualRow.QualifierID));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends each held peak row to the target without checking for an existing row with the
        /// same key.
        /// </summary>
        private void CopyPeakRowsTo(QuantitationDataSet dataSet)
        {
            foreach (PeakRow peakRow in _peakRowTable.Rows)
            {
                QuantitationDataSet.PeakRow newPeakRow = dataSet.Peak.NewPeakRow();
                peakRow.CopyTo(newPeakRow);
                dataSet.Peak.AddPeakRow(newPeakRow);
            }
        }

        private void CopyPeakQualifierRowsTo(QuantitationDataSet dataSet)
        {
            foreach (PeakQualifierRow peakQualifierRow in _peakQualifierRowTable.Rows)
            {
                QuantitationDataSet.PeakQualifierRow newPeakQualifierRow = dataSet.PeakQualifier.NewPeakQualifierRow();
                peakQualifierRow.CopyTo(newPeakQualifierRow);
                dataSet.PeakQualifier.AddPeakQualifierRow(newPeakQualifierRow);
            }
        }

        private void CopyCalibrationRowsTo(QuantitationDataSet dataSet)
        {
            foreach (CalibrationRow calRow in _calRowTable.Rows)
            {
                QuantitationDataSet.CalibrationRow newCalRow = dataSet.Calibration.NewCalibrationRow();
                calRow.CopyTo(newCalRow);
                dataSet.Calibration.AddCalibrationRow(newCalRow);
            }
        }

        /// <summary>
        /// Carries both arguments in one object, because ParameterizedThreadStart passes a single
        /// object parameter to the thread method.
        /// </summary>
        public class ParallelCopyArgs
        {
            public ParallelCopyArgs(List<OptimizedQuantDataSet> sampleDataSets, QuantitationDataSet dataSet)
            {
                _sampleDataSets = sampleDataSets;
                _dataSet = dataSet;
            }
            public List<OptimizedQuantDataSet> _sampleDataSets;
            public QuantitationDataSet _dataSet;
        }

        /// <summary>
        /// Three worker threads each append to a single table (Peak, PeakQualifier or Calibration)
        /// across all sample sets, run one after another in that order, so parents are added before
        /// their children. Afterwards the calling thread writes result columns into Batch,
        /// TargetCompound and TargetQualifier rows. No two threads ever add rows to the same table.
        /// </summary>
        public static void ParallelCopyResultsTo(List<OptimizedQuantDataSet> sampleDataSets, QuantitationDataSet dataSet)
        {
            // All three workers share one args instance, and each reads only the list and writes
            // only its own target table.
            ParallelCopyArgs args = new ParallelCopyArgs(sampleDataSets, dataSet);
            ParameterizedThreadStart mergePeakRowsStart = new ParameterizedThreadStart(MergePeakRows);
            ParameterizedThreadStart mergePeakQualifierRowsStart = new ParameterizedThreadStart(MergePeakQualifierRows);
            ParameterizedThreadStart mergeCalibrationRowsStart = new ParameterizedThreadStart(MergeCalibrationRows);

            Thread peakRowsThread = new Thread(mergePeakRowsStart);
            Thread peakQualifierRowsThread = new Thread(mergePeakQualifierRowsStart);
            Thread calibrationRowsThread = new Thread(mergeCalibrationRowsStart);

            // Each Join blocks until that worker ends before the next thread starts, so the three
            // tables are filled in the order Peak, PeakQualifier, Calibration.
            peakRowsThread.Start(args);
            peakRowsThread.Join();
            peakQualifierRowsThread.Start(args);
            peakQualifierRowsThread.Join();
            calibrationRowsThread.Start(args);
            calibrationRowsThread.Join();

            // Non-peak results are written on the calling thread, one sample set at a time in list
            // order, after all three workers have finished.
            try
            {
                foreach (OptimizedQuantDataSet sampleDataSet in sampleDataSets)
                {
                    sampleDataSet.CopyNonPeakResultsTo(dataSet);
                }
            }
            finally
            {
                // join threads
                peakRowsThread.Join();
                peakQualifierRowsThread.Join();
                calibrationRowsThread.Join();
            }
        }

        /// <summary>
        /// Copies peak rows from every sample set, in list order, into the one shared target Peak
        /// table.
        /// </summary>
        private static void MergePeakRows(object argsObj)
        {
            // The 'as' cast yields null if the thread was started with anything other than a
            // ParallelCopyArgs.
            ParallelCopyArgs args = argsObj as ParallelCopyArgs;
            foreach (OptimizedQuantDataSet sampleDataSet in args._sampleDataSets)
            {
                sampleDataSet.CopyPeakRowsTo(args._dataSet);
            }
        }

        private static void MergePeakQualifierRows(object argsObj)
        {
            ParallelCopyArgs args = argsObj as ParallelCopyArgs;
            foreach (OptimizedQuantDataSet sampleDataSet in args._sampleDataSets)
            {
                sampleDataSet.CopyPeakQualifierRowsTo(args._dataSet);
            }
        }

        private static void MergeCalibrationRows(object argsObj)
        {
            ParallelCopyArgs args = argsObj as ParallelCopyArgs;
            foreach (OptimizedQuantDataSet sampleDataSet in args._sampleDataSets)
            {
                sampleDataSet.CopyCalibrationRowsTo(args._dataSet);
            }
        }

        /// <summary>
        /// The Get...Parent methods find a row's parent by key in this set's own tables; they do
        /// not follow DataRelations, so they see only rows loaded into this set.
        /// </summary>
        internal BatchRow GetBatchRowParent(TargetCompoundRow compoundRow)
        {
            return _sampleRowTable.FindByBatchIDSampleID(compoundRow.BatchID, compoundRow.SampleID);
        }

        internal TargetCompoundRow GetCompoundRowParent(CalibrationRow calRow)
        {
            return _compoundRowTable.FindByBatchIDSampleIDCompoundID(calRow.BatchID, calRow.SampleID, calRow.CompoundID);
        }

        internal TargetCompoundRow GetCompoundRowParent(PeakRow peakRow)
        {
            return _compoundRowTable.FindByBatchIDSampleIDCompoundID(peakRow.BatchID, peakRow.SampleID, peakRow.CompoundID);
        }

        internal TargetCompoundRow GetCompoundRowParent(TargetQualifierRow qualifierRow)
        {
            return _compoundRowTable.FindByBatchIDSampleIDCompoundID(qualifierRow.BatchID, qualifierRow.SampleID, qualifierRow.CompoundID);
        }

        internal TargetQualifierRow GetQualifierRowParent(PeakQualifierRow peakQualifierRow)
        {
            return _qualifierRowTable.FindByBatchIDSampleIDCompoundIDQualifierID(peakQualifierRow.BatchID, peakQualifierRow.SampleID, peakQualifierRow.CompoundID, peakQualifierRow.QualifierID);
        }

        /// <summary>
        /// A peak qualifier's parent peak is keyed by batch, sample, compound and its PeakID; its
        /// QualifierID is not part of the peak key.
        /// </summary>
        internal PeakRow GetPeakRowParent(PeakQualifierRow peakQualifierRow)
        {
            return _peakRowTable.FindByBatchIDSampleIDCompoundIDPeakID(peakQualifierRow.BatchID, peakQualifierRow.SampleID, peakQualifierRow.CompoundID, peakQualifierRow.PeakID);
        }

        #region Debugging Code


        /// <summary>
        /// Compares the TargetCompound, TargetQualifier, Peak and PeakQualifier tables, in that
        /// order, and returns a message for the first difference found. Batch and Calibration rows
        /// are not compared.
        /// </summary>
        public static string DebugCompare(IQuantDataSet a, IQuantDataSet b)
        {
            // Used to compare results in two QuantitationDataSets - useful for debugging parallelization problems
            // Returns null if the two datasets are the same.
            QuantitationDataSet dummyDS = new QuantitationDataSet();

            // Checking counts first means that, with unique keys, finding every row of a in b
            // shows both hold the same rows.
            if (a.TargetCompoundRowCount != b.TargetCompoundRowCount)
            {
                return string.Format("Different Target Compound row counts: a = {0}, b = {1}",
                    a.TargetCompoundRowCount, b.TargetCompoundRowCount);
            }

            // Rows are matched by primary key, so the order of the rows in the two sets does not
            // matter.
            foreach (ITargetCompoundRow ac in a.GetTargetCompoundRows())
            {
                ITargetCompoundRow bc = b.FindTargetCompoundRow(ac.BatchID, ac.SampleID, ac.CompoundID);
                if (bc == null)
                {
                    return string.Format("Cannot find matching Target Compound row in b for a row with (sampleID,compoundID)=({0},{1})",
                        ac.SampleID, ac.CompoundID);
                }

                // compare result columns in ac, bc
                foreach (DataColumn column in dummyDS.TargetCompound.Columns)
                {
                    // A value counts as different when only a's value is null, or when a's value
                    // is non-null and not Equal to b's. Both null counts as equal, and a non-null
                    // a with a null b fails Equals and is reported.
                    if ((ac[column.ColumnName] == DBNull.Value && (bc[column.ColumnName] != DBNull.Value)) ||
                        ((ac[column.ColumnName] != DBNull.Value) && (!ac[column.ColumnName].Equals(bc[column.ColumnName]))))
                    {
                        // columns are different
                        if (column.DataType == typeof(double) &&
                            bc[column.ColumnName] != DBNull.Value &&
                            Math.Abs(((double)ac[column.ColumnName]/(double)bc[column.ColumnName]) - 1) < 1e-10)
                        {
                            // ignore this case
                        }
                        else
                        {
                            return string.Format("Different values found in Target Compound (SampleID={0}, CompoundID={1}):", ac.SampleID, ac.CompoundID) +
                                   Environment.NewLine +
                                   string.Format("a.{0} = {1}{2}b.{0} = {3}", column.ColumnName, ac[column.ColumnName], Environment.NewLine, bc[column.ColumnName]);
                        }
                    }
                }
            }


            // target qualifiers
            if (a.TargetQualifierRowCount != b.TargetQualifierRowCount)
            {
                return string.Format("Different Target Qualifier row counts: a = {0}, b = {1}",
                    a.TargetQualifierRowCount, b.TargetQualifierRowCount);
            }

            foreach (ITargetQualifierRow aq in a.GetTargetQualifierRows())
            {
                ITargetQualifierRow bq = b.FindTargetQualifierRow(aq.BatchID, aq.SampleID, aq.CompoundID, aq.QualifierID);
                if (bq == null)
                {
                    return string.Format("Cannot find matching Target Qualifier row in b for a row with (sampleID,compoundID)=({0},{1},{2})",
                        aq.SampleID, aq.CompoundID, aq.QualifierID);
                }

                // compare result columns in aq, bq
                foreach (DataColumn column in dummyDS.TargetQualifier.Columns)
                {
                    // A double pair is accepted when their ratio is within 1e-10 of 1, so 1.0 and
                    // 1.00000000001 pass. A non-zero value against 0 gives an infinite ratio and
                    // is reported.
                    if ((aq[column.ColumnName] == DBNull.Value && (bq[column.ColumnName] != DBNull.Value)) ||
                        ((aq[column.ColumnName] != DBNull.Value) && (!aq[column.ColumnName].Equals(bq[column.ColumnName]))))
                    {
                        // columns are different
                        if (column.DataType == typeof(double) &&
                            bq[column.ColumnName] != DBNull.Value &&
                            Math.Abs(((double)aq[column.ColumnName] / (double)bq[column.ColumnName]) - 1) < 1e-10)
                        {
                            // ignore this case
                        }
                        else
                        {
                            return string.Format("Different values found in Target Qualifier (SampleID={0}, CompoundID={1}, QualifierID={2}):", aq.SampleID, aq.CompoundID, aq.QualifierID) +
                                   Environment.NewLine +
                                   string.Format("a.{0} = {1}{2}b.{0} = {3}", column.ColumnName, aq[column.ColumnName], Environment.NewLine, bq[column.ColumnName]);
                        }
                    }
                }
            }

            // peaks
            if (a.PeakRowCount != b.PeakRowCount)
            {
                return string.Format("Different Peak row counts: a = {0}, b = {1}",
                    a.PeakRowCount, b.PeakRowCount);
            }

            foreach (IPeakRow ap in a.GetPeakRows())
            {
                IPeakRow bp = b.FindPeakRow(ap.BatchID, ap.SampleID, ap.CompoundID, ap.PeakID);
                if (bp == null)
                {
                    return string.Format("Cannot find matching Peak row in b for a row with (sampleID,compoundID,peakID)=({0},{1},{2})",
                        ap.SampleID, ap.CompoundID, ap.PeakID);
                }

                // compare result columns in ap, bp
                foreach (DataColumn column in dummyDS.Peak.Columns)
                {
                    if ((ap[column.ColumnName] == DBNull.Value && (bp[column.ColumnName] != DBNull.Value)) ||
                        ((ap[column.ColumnName] != DBNull.Value) && (!ap[column.ColumnName].Equals(bp[column.ColumnName]))))
                    {
                        // columns are different
                        if (column.DataType == typeof(double) &&
                            bp[column.ColumnName] != DBNull.Value &&
                            Math.Abs(((double)ap[column.ColumnName] / (double)bp[column.ColumnName]) - 1) < 1e-10)
                        {
                            // ignore this case
                        }
                        else
                        {
                            return string.Format("Different values found in Peak (SampleID={0}, CompoundID={1}, PeakID={2}):", ap.SampleID, ap.CompoundID, ap.PeakID) +
                                   Environment.NewLine +
                                   string.Format("a.{0} = {1}{2}b.{0} = {3}", column.ColumnName, ap[column.ColumnName], Environment.NewLine, bp[column.ColumnName]);
                        }
                    }
                }
            }

            // peak qualifiers
            if (a.PeakQualifierRowCount != b.PeakQualifierRowCount)
            {
                return string.Format("Different Peak Qualifier row counts: a = {0}, b = {1}",
                    a.PeakQualifierRowCount, b.PeakQualifierRowCount);
            }

            // Peak qualifier rows need the full five-part key, so two peak qualifiers that differ
            // only in QualifierID are matched separately.
            foreach (IPeakQualifierRow aq in a.GetPeakQualifierRows())
            {
                IPeakQualifierRow bq = b.FindPeakQualifierRow(aq.BatchID, aq.SampleID, aq.CompoundID, aq.QualifierID, aq.PeakID);
                if (bq == null)
                {
                    return string.Format("Cannot find matching Peak Qualifier row in bfor a row with (sampleID,compoundID,peakID)=({0},{1},{2})",
                        aq.SampleID, aq.CompoundID, aq.PeakID);
                }

                // compare result columns in aq, bq
                foreach (DataColumn column in dummyDS.PeakQualifier.Columns)
                {
                    if ((aq[column.ColumnName] == DBNull.Value && (bq[column.ColumnName] != DBNull.Value)) ||
                        ((aq[column.ColumnName] != DBNull.Value) && (!aq[column.ColumnName].Equals(bq[column.ColumnName]))))
                    {
                        // columns are different
                        if (column.DataType == typeof(double) &&
                            bq[column.ColumnName] != DBNull.Value &&
                            Math.Abs(((double)aq[column.ColumnName] / (double)bq[column.ColumnName]) - 1) < 1e-10)
                        {
                            // ignore this case
                        }
                        else
                        {
                            return string.Format("Different values found in Peak Qualifier (SampleID={0}, CompoundID={1}, QualifierID={2}, PeakID={3}):",
                                                 aq.SampleID, aq.CompoundID, aq.QualifierID, aq.PeakID) +
                                   Environment.NewLine +
                                   string.Format("a.{0} = {1}{2}b.{0} = {3}", column.ColumnName, aq[column.ColumnName], Environment.NewLine, bq[column.ColumnName]);
                        }
                    }
                }
            }

            // Null means no difference was found in any compared table.
            return null;
        }

        #endregion
    }
}
