/*
 * Exposes the typed tables of the quantitation data set through the IQuantDataSet interface. Row
 * counts and row arrays come straight from each table, single rows are found by their composite
 * primary keys, and parent/child navigation is passed to the generated relation accessors on each
 * row class. Reading calibration rows for a compound goes through GetCalReferenceForCompound, so
 * it follows the sample's calibration reference, while creating, adding and deleting rows act on
 * the compound passed in. The nested partial row classes add the interface members to the typed
 * rows and reach the owning data set through their table.
 */
using System;
using System.Data;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// IQuantDataSet over the typed tables, the counterpart of OptimizedQuantDataSet's row-object
    /// implementation: the same lookups, answered by the tables' primary keys and relations.
    /// </summary>
    public partial class QuantitationDataSet : DataSet, IQuantDataSet
    {
        /// <summary>
        /// Mirrors the last value given to ColumnEventsDisabled; the tables keep their own flags,
        /// which the getter does not read back.
        /// </summary>
        private bool m_columnEventsDisabled;

        /// <summary>
        /// Returns the data set's own ExtendedProperties collection, so entries added through it
        /// are stored on this data set.
        /// </summary>
        public PropertyCollection BatchProperties
        {
            get { return this.ExtendedProperties; }
        }

        /// <summary>
        /// Number formats belong to the application; the command layer's data sets override this.
        /// </summary>
        public virtual INumericFormat NumberFormat
        {
            get { return null; }
        }

        /// <summary>
        /// Rows.Count also counts rows marked Deleted that have not been accepted yet.
        /// </summary>
        public int BatchRowCount { get { return this.Batch.Rows.Count; } }
        public int TargetCompoundRowCount { get { return this.TargetCompound.Rows.Count; } }
        public int TargetQualifierRowCount { get { return this.TargetQualifier.Rows.Count; } }
        public int CalibrationRowCount { get { return this.Calibration.Rows.Count; } }
        public int PeakRowCount { get { return this.Peak.Rows.Count; } }
        public int PeakQualifierRowCount { get { return this.PeakQualifier.Rows.Count; } }

        /// <summary>
        /// Each call builds a new array, so rows added or deleted afterwards do not change an array
        /// already returned.
        /// </summary>
        public IBatchRow[] GetBatchRows() { return this.Batch.Cast<IBatchRow>().ToArray(); }
        public ITargetCompoundRow[] GetTargetCompoundRows() { return this.TargetCompound.Cast<ITargetCompoundRow>().ToArray(); }
        public ITargetQualifierRow[] GetTargetQualifierRows() { return this.TargetQualifier.Cast<ITargetQualifierRow>().ToArray(); }
        public ICalibrationRow[] GetCalibrationRows() { return this.Calibration.Cast<ICalibrationRow>().ToArray(); }
        public IPeakRow[] GetPeakRows() { return this.Peak.Cast<IPeakRow>().ToArray(); }
        public IPeakQualifierRow[] GetPeakQualifierRows() { return this.PeakQualifier.Cast<IPeakQualifierRow>().ToArray(); }

        /// <summary>
        /// Calibration rows come from the reference compound, which may belong to another sample.
        /// </summary>
        public ICalibrationRow[] GetCalibrationRowsForCompound(ITargetCompoundRow compoundRow)
        {
            // For example, compound 7 of sample 5, whose reference sample is 2, gets the
            // calibration rows of compound 7 in sample 2.
            return GetCalReferenceForCompound(compoundRow).GetCalRows();
        }

        public ITargetCompoundRow GetCalReferenceForCompound(ITargetCompoundRow compoundRow)
        {
            // A sample that names itself as calibration reference is its own reference. Otherwise
            // only the sample ID is swapped: batch 1, sample 5, reference 2, compound 7 looks up
            // (1, 2, 7), which gives null if that row does not exist.
            IBatchRow sampleRow = compoundRow.GetBatchRowParent();
            if (sampleRow.CalibrationReferenceSampleID != sampleRow.SampleID)
                return FindTargetCompoundRow(compoundRow.BatchID, sampleRow.CalibrationReferenceSampleID, compoundRow.CompoundID);
            return compoundRow;
        }

        /// <summary>
        /// The new row gets the compound's keys and the next free level; it is not added here.
        /// </summary>
        public ICalibrationRow CreateCalibrationRowForCompound(ITargetCompoundRow compoundRow)
        {
            // The new row is detached until AddCalRow adds it. Two rows created before either is
            // added both get the same level.
            CalibrationRow calRow = this.Calibration.NewCalibrationRow();
            calRow.BatchID = compoundRow.BatchID;
            calRow.SampleID = compoundRow.SampleID;
            calRow.CompoundID = compoundRow.CompoundID;
            // Starting at -1 makes the first level 0. Existing levels 0, 1 and 4 give 5, so gaps
            // are not filled. Only this compound's own rows are scanned, not the reference
            // compound's.
            short lastLevel = -1;
            foreach (ICalibrationRow row in compoundRow.GetCalRows())
                lastLevel = Math.Max(lastLevel, row.LevelID);
            calRow.LevelID = ++lastLevel;
            return calRow;
        }

        public void DeleteAllCalibrationRows()
        {
            // The rows are copied to an array first so that deleting does not change the
            // collection while it is enumerated. Rows still in the Added state are removed; other
            // rows stay marked Deleted until changes are accepted.
            foreach (CalibrationRow row in this.Calibration.ToArray())
                row.Delete();
        }

        public IBatchRow FindBatchRow(short batchID, short sampleID)
        {
            // The Find methods search by primary key and return null when no row matches.
            return this.Batch.FindByBatchIDSampleID(batchID, sampleID);
        }

        public ITargetCompoundRow FindTargetCompoundRow(short batchID, short sampleID, short compoundID)
        {
            return this.TargetCompound.FindByBatchIDSampleIDCompoundID(batchID, sampleID, compoundID);
        }

        public ITargetQualifierRow FindTargetQualifierRow(short batchID, short sampleID, short compoundID, short qualifierID)
        {
            return this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchID, sampleID, compoundID, qualifierID);
        }

        public ICalibrationRow FindCalibrationRow(short batchID, short sampleID, short compoundID, short levelID)
        {
            return this.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(batchID, sampleID, compoundID, levelID);
        }

        public IPeakRow FindPeakRow(short batchID, short sampleID, short compoundID, short peakID)
        {
            return this.Peak.FindByBatchIDSampleIDCompoundIDPeakID(batchID, sampleID, compoundID, peakID);
        }

        public IPeakQualifierRow FindPeakQualifierRow(short batchID, short sampleID, short compoundID, short qualifierID, short peakID)
        {
            return this.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(batchID, sampleID, compoundID, qualifierID, peakID);
        }

        public IPeakRow FindPrimaryPeakRow(ITargetCompoundRow compoundRow)
        {
            // A null PrimaryHitPeakID means no primary hit. It is checked first because the typed
            // property throws when read on DBNull.
            if (compoundRow.IsPrimaryHitPeakIDNull())
                return null;
            return FindPeakRow(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);
        }

        public ITargetCompoundRow FindRelatedISTDCompound(ITargetCompoundRow compoundRow)
        {
            // The internal standard is looked up in the same batch and sample as the compound.
            if (compoundRow == null || compoundRow.IsISTDCompoundIDNull())
                return null;
            return FindTargetCompoundRow(compoundRow.BatchID, compoundRow.SampleID, compoundRow.ISTDCompoundID);
        }

        /// <summary>
        /// Switches the per-column Changing/Changed events of every table on or off together.
        /// </summary>
        public bool ColumnEventsDisabled
        {
            get { return m_columnEventsDisabled; }
            set
            {
                // Every assignment is pushed to all six tables, even if the value has not changed.
                m_columnEventsDisabled = value;
                this.Batch.ColumnEventsDisabled = value;
                this.TargetCompound.ColumnEventsDisabled = value;
                this.TargetQualifier.ColumnEventsDisabled = value;
                this.Peak.ColumnEventsDisabled = value;
                this.PeakQualifier.ColumnEventsDisabled = value;
                this.Calibration.ColumnEventsDisabled = value;
            }
        }

        public IBatchTable BatchTable
        {
            get { return this.Batch; }
        }

        public partial class BatchRow
        {
            /// <summary>
            /// The row reaches its data set through its table, so this works for detached rows too.
            /// </summary>
            public IQuantDataSet QuantDataSet { get { return this.Table.DataSet as IQuantDataSet; } }
            public ITargetCompoundRow[] GetCompoundRows() { return this.GetTargetCompoundRows(); }
        }

        public partial class TargetCompoundRow
        {
            public IQuantDataSet QuantDataSet { get { return this.Table.DataSet as IQuantDataSet; } }
            public IBatchRow GetBatchRowParent() { return this.BatchRowParent; }
            public ITargetQualifierRow[] GetQualifierRows() { return this.GetTargetQualifierRows(); }
            public ICalibrationRow[] GetCalRows() { return this.GetCalibrationRows(); }
            /// <summary>
            /// Peak children come through the FK_TargetCompound_Peak relation.
            /// </summary>
            public IPeakRow[] GetPeakRows() { return this.GetPeakRowsByFK_TargetCompound_Peak(); }

            /// <summary>
            /// The row joins the Calibration table; its keys tie it to this compound.
            /// </summary>
            public void AddCalRow(ICalibrationRow calibrationRow)
            {
                // The row is added to the table found by name in this compound's data set. Its own
                // key values decide which compound it belongs to; they are not checked against
                // this compound. A key that already exists raises a ConstraintException.
                this.tableTargetCompound.DataSet.Tables["Calibration"].Rows.Add((CalibrationRow)calibrationRow);
            }

            public void DeleteCalRow(ICalibrationRow calibrationRow)
            {
                ((CalibrationRow)calibrationRow).Delete();
            }

            public IPeakRow GetPrimaryPeakRow()
            {
                if (this.IsPrimaryHitPeakIDNull())
                    return null;
                // Same rule as FindPrimaryPeakRow, read straight from the Peak table of the owning
                // data set.
                return ((QuantitationDataSet)this.Table.DataSet).Peak.FindByBatchIDSampleIDCompoundIDPeakID(this.BatchID, this.SampleID, this.CompoundID, this.PrimaryHitPeakID);
            }

            public string GetCompoundName()
            {
                // A null name becomes an empty string, so callers never get null.
                return this.IsCompoundNameNull() ? String.Empty : this.CompoundName;
            }
        }

        public partial class TargetQualifierRow
        {
            public IQuantDataSet QuantDataSet { get { return this.Table.DataSet as IQuantDataSet; } }
            public ITargetCompoundRow GetTargetCompoundRowParent() { return this.TargetCompoundRowParent; }
            public IPeakQualifierRow[] GetQualifierPeakRows() { return this.GetPeakQualifierRows(); }
        }

        public partial class PeakRow
        {
            public IQuantDataSet QuantDataSet { get { return this.Table.DataSet as IQuantDataSet; } }
            public ITargetCompoundRow GetTargetCompoundRowParent() { return this.TargetCompoundRowParent; }
            public IPeakQualifierRow[] GetQualifierPeakRows() { return this.GetPeakQualifierRows(); }

            /// <summary>
            /// True only for a peak integrated by hand whose response came out as exactly zero.
            /// </summary>
            public bool IsZeroPeaked
            {
                // Each nullable column is tested for null before it is read. Manual integration
                // with response 0.0 gives true; a null response or an automatic integration gives
                // false.
                get { return (!IsManuallyIntegratedNull() && ManuallyIntegrated && !IsTargetResponseNull() && TargetResponse == 0.0); }
            }
        }

        public partial class PeakQualifierRow
        {
            public IQuantDataSet QuantDataSet { get { return this.Table.DataSet as IQuantDataSet; } }
            public ITargetQualifierRow GetTargetQualifierRowParent() { return this.TargetQualifierRowParent; }
            public IPeakRow GetPeakRowParent() { return this.PeakRowParent; }

            public bool IsZeroPeaked
            {
                // Same rule as the peak row, using Area in place of TargetResponse.
                get { return (!this.IsManuallyIntegratedNull() && this.ManuallyIntegrated && !this.IsAreaNull() && this.Area == 0.0); }
            }
        }

        public partial class CalibrationRow
        {
            public IQuantDataSet QuantDataSet { get { return this.Table.DataSet as IQuantDataSet; } }
            public ITargetCompoundRow GetTargetCompoundRowParent() { return this.TargetCompoundRowParent; }

            /// <summary>
            /// A new row of the same table holding this row's values; it is not added.
            /// </summary>
            public ICalibrationRow Clone()
            {
                CalibrationRow newRow = this.tableCalibration.NewCalibrationRow();
                // ItemArray copies every column, key columns included. The clone therefore
                // collides with this row's primary key if it is added without changing its keys.
                newRow.ItemArray = this.ItemArray;
                return newRow;
            }
        }
    }
}
