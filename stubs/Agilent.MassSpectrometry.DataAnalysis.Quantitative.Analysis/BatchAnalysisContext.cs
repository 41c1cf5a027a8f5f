// Stands in for the Quant analysis engine's batch context: the one batch of the application that is open for
// analysis (integration, quantitation, calibration), and the look-up of its compounds and qualifiers.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis
{
    using System;

    public static class BatchAnalysisContext
    {
        private static Batch s_current;

        /// <summary>The batch open for analysis, or null.</summary>
        public static Batch CurrentBatch
        {
            get { return s_current; }
        }

        public static void OpenBatch(AppCommandContext context, short batchId)
        {
            s_current = new Batch(context, batchId);
            s_current.SetupCalibrationReferences();
        }

        public static void CloseBatch()
        {
            s_current = null;
            MSDataAccess.CloseAllSamples();
        }

        public static Batch GetActiveBatch()
        {
            if (s_current == null)
                throw new ApplicationCommandException("No batch is open for analysis.");
            return s_current;
        }

        /// <summary>Makes the batch of the given id the active one (of the context the current batch belongs to).</summary>
        public static void ValidateActiveBatch(short batchId)
        {
            Batch batch = GetActiveBatch();
            if (batch.BatchID != batchId)
            {
                if (!batch.Context.BatchDataSet.BatchFiles.Contains(batchId))
                    throw new ApplicationCommandException("Batch " + batchId + " is not open.");
                s_current = new Batch(batch.Context, batchId);
            }
        }

        public static Compound GetCompound(TargetCompoundRowId id)
        {
            Batch batch = GetActiveBatch();
            if (batch.BatchID != id.BatchId)
                throw new ApplicationCommandException("Batch " + id.BatchId + " is not the active batch.");
            return batch.GetSample(id.SampleId).GetCompound(id.CompoundId);
        }

        public static QualifierIon GetQualifier(TargetQualifierRowId id)
        {
            return GetCompound(new TargetCompoundRowId(id.BatchId, id.SampleId, id.CompoundId)).GetQualifier(id.QualifierId);
        }
    }
}
