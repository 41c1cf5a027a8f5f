/*
 * Records a change to one column of a target compound row, found by batch, sample and compound id,
 * so that it can be applied, reverted and applied again. Do must run before Undo, since only Do
 * captures the previous value. Every call looks the row up again and throws
 * ApplicationCommandException if the row is gone.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Commands
{
    using System;

    /// <summary>
    /// Sets one column of one target compound row of the batch and remembers the old value,
    /// so CmdSetTargetCompoundAttribute can undo and redo it row by row.
    /// </summary>
    public sealed class SetCompoundAttribute : IDisposable
    {
        private readonly short m_batchId, m_sampleId, m_compoundId;
        private readonly string m_name;
        private readonly object m_value;
        /// <summary>
        /// Filled only by Do; before that it is null, and Undo would then write DBNull.
        /// </summary>
        private object m_oldValue;

        public SetCompoundAttribute(short batchId, short sampleId, short compoundId, string name, object value)
        {
            m_batchId = batchId;
            m_sampleId = sampleId;
            m_compoundId = compoundId;
            m_name = name;
            m_value = value;
        }

        private QuantitationDataSet.TargetCompoundRow FindRow(AppCommandContext context)
        {
            QuantitationDataSet.TargetCompoundRow row = (QuantitationDataSet.TargetCompoundRow)
                new TargetCompoundRowId(m_batchId, m_sampleId, m_compoundId).FindRow(context.BatchDataSet);
            if (row == null)
                throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
            return row;
        }

        public void Do(AppCommandContext context)
        {
            QuantitationDataSet.TargetCompoundRow row = FindRow(context);
            // Read before the write so that Undo can restore exactly what was there, including
            // DBNull.
            m_oldValue = row[m_name];
            // A null value is stored as DBNull, the value a DataRow uses for a missing column.
            row[m_name] = m_value ?? DBNull.Value;
        }

        public void Undo(AppCommandContext context)
        {
            FindRow(context)[m_name] = m_oldValue ?? DBNull.Value;
        }

        public void Redo(AppCommandContext context)
        {
            // Writes the new value again without touching m_oldValue, so repeated undo and redo
            // keep the value first captured by Do.
            FindRow(context)[m_name] = m_value ?? DBNull.Value;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
