namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The typed row look-ups the Quant application logic (014 BatchDataSet, MethodDataSet, MethodSetupContext) calls by
    /// these names; they hand on to the IQuantDataSet look-ups where one exists.
    /// </summary>
    public partial class QuantitationDataSet
    {
        public void InitQuantDataSetReference()
        {
            this.Batch.InitQuantDataSetReference();
        }

        public PeakRow FindPrimaryPeak(TargetCompoundRow compoundRow)
        {
            return (PeakRow)FindPrimaryPeakRow(compoundRow);
        }

        public TargetCompoundRow FindRelatedISTDCompoundRow(TargetCompoundRow compoundRow)
        {
            return (TargetCompoundRow)FindRelatedISTDCompound(compoundRow);
        }

        public TargetCompoundRow GetCalReferenceCompoundRow(TargetCompoundRow compoundRow)
        {
            return (TargetCompoundRow)GetCalReferenceForCompound(compoundRow);
        }

        public TargetCompoundRow GetCompoundRow(short batchId, short sampleId, short compoundId)
        {
            return this.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
        }

        public TargetCompoundRow FindCompoundRow(BatchRow sampleRow, short compoundId)
        {
            return GetCompoundRow(sampleRow.BatchID, sampleRow.SampleID, compoundId);
        }

        public TargetQualifierRow GetTargetQualifierRow(short batchId, short sampleId, short compoundId, short qualifierId)
        {
            return this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
        }

        /// <summary>The compounds of the sample whose ISTD is the given compound.</summary>
        public TargetCompoundRow[] GetDependentTargetCompounds(short batchId, short sampleId, short istdCompoundId)
        {
            return this.TargetCompound.Where(r => r.RowState != System.Data.DataRowState.Deleted &&
                r.BatchID == batchId && r.SampleID == sampleId && !r.IsISTDCompoundIDNull() &&
                r.ISTDCompoundID == istdCompoundId && r.CompoundID != istdCompoundId).ToArray();
        }

        /// <summary>The smallest sample ID from 1 up that no sample of the batch has.</summary>
        public short FindUnusedSampleID(short batchId)
        {
            return SmallestUnused(this.Batch.Where(r => r.RowState != System.Data.DataRowState.Deleted && r.BatchID == batchId)
                .Select(r => r.SampleID));
        }

        /// <summary>The smallest compound ID from 1 up that no compound of the sample has.</summary>
        public short FindUnusedCompoundID(short batchId, short sampleId)
        {
            return SmallestUnused(this.TargetCompound.Where(r => r.RowState != System.Data.DataRowState.Deleted &&
                r.BatchID == batchId && r.SampleID == sampleId).Select(r => r.CompoundID));
        }

        /// <summary>Gives the sample row a new ID; its child rows follow through the cascading relations.</summary>
        public void AssignSampleID(BatchRow sampleRow, short sampleId)
        {
            sampleRow.SampleID = sampleId;
        }

        public partial class BatchRow
        {
            /// <summary>The typed table of the row (SampleInfo reads its column objects).</summary>
            public new BatchDataTable Table { get { return (BatchDataTable)base.Table; } }
        }

        private static short SmallestUnused(IEnumerable<short> ids)
        {
            var used = new HashSet<short>(ids);
            short id = 1;
            while (used.Contains(id))
                id++;
            return id;
        }
    }
}
