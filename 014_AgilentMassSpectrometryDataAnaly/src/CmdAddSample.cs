namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;

    using Agilent.MassSpectrometry.CommandModel;

    /// <summary>
    /// Add a sample row into the batch data set for the most potent of the
    /// Agilent.MassSpectrometry.DataAnalysis.Quantitative apps applications. Does not add
    /// any columns, just adds a row for the specified sample ID in the specified
    /// batch.
    /// </summary>
    [SDKVisible(SDKVisibility.Never)]
    [CommandClass("QuantAddSample")]
    public sealed class CmdAddSample : CmdAddRowBase
    {
        private const string CatBase = "AppCommand.AddSampleCmd";
        private const string CatVerbose = "[VERBOSE] AppCommand.AddSampleCmd";

        /// <summary>
        /// A negative m_sampleId means "not chosen yet". Do assigns the real ID when the command
        /// runs.
        /// </summary>
        private short m_batchId, m_sampleId;

        /// <summary>
        /// Create command to add sample row to specified batch. Assigns
        /// sample ID when command is performed according to convention.
        /// </summary>
        public CmdAddSample(AppCommandContext context, short batchId) :
            this(context, batchId, -1)
        {
        }

        /// <summary>
        /// Create command to add sample row to specified batch containing specified
        /// name/value pairs as columns. Assigns sample ID according to convention
        /// when command is performed.
        /// </summary>
        public CmdAddSample(AppCommandContext context, short batchId,
            NameValue[] attributes) : this(context, batchId, -1, attributes)
        {
        }

        /// <summary>
        /// Create command to add sample row to specified batch. Uses specified
        /// sample ID forthwith.
        /// </summary>
        public CmdAddSample(AppCommandContext context, short batchId,
            short sampleId) : this(context, batchId, sampleId, null)
        {
        }

        /// <summary>
        /// Create command to add sample row to specified batch containing specified
        /// name/value columns, using specified sample ID forthwith.
        /// </summary>
        [CommandEntry]
        public CmdAddSample(AppCommandContext context, short batchId, short sampleId,
            NameValue[] attributes) : base(context, attributes)
        {
            m_batchId = batchId;
            m_sampleId = sampleId;
        }

        internal override DataSetBase DataSet
        {
            get
            {
                return this.Context.BatchDataSet;
            }
        }

        public override RowIdBase RowId
        {
            get
            {
                // A new id object is built on each read, so RowId always reflects the current
                // m_sampleId, including after Do has assigned one.
                return new SampleRowId(m_batchId, m_sampleId);
            }
        }

        /// <summary>
        /// Ensure that sample to be added to batch is given a non-duplicate ID
        /// consistent with existing sample at time of insertion rather than at time
        /// of command construction. This is because the command may have been
        /// constructed earlier, meanwhile another sample was added.
        /// </summary>
        public override object Do()
        {
            // The ID is chosen only on the first Do. Later runs reuse the stored ID, so redo
            // re-creates the same sample.
            if (0 > m_sampleId)
            {
                m_sampleId = Context.BatchDataSet.GetNewSampleId(m_batchId);
            }

            // base.Do returns null. This override returns the sample ID instead, so callers
            // receive the ID that was assigned.
            base.Do();

            return m_sampleId;
        }

        /// <summary>
        /// Override to return sample ID of added to avoid extra row lookup.
        /// </summary>
        public override object Redo()
        {
            // Redo re-adds the row under the ID fixed by the first Do and does not allocate a new
            // one.
            DataSet.AddRow(RowId);
            DataSet.SetColumnValues(RowId, this.nameValues);
            return m_sampleId;
        }

        /// <summary>
        /// Return command parameters to provide serializer with information to
        /// recreate this command objecg upon de-serialization
        /// </summary>
        public override object[] GetParameters()
        {
            // GetParameters is called after Do, so it records the assigned sample ID rather than
            // -1. Replaying the command then uses that same ID.
            return new object[] 
            { 
                m_batchId, 
                m_sampleId, 
                new NameValuesParameter(Attributes),
            };
        }

        public override string GetActionString()
        {
            string str = null;
            try
            {
                string df = string.Empty, sn = string.Empty, st = string.Empty;
                BatchDataSet bds = this.Context.BatchDataSet;
                string dfc = bds.Batch.DataFileNameColumn.ColumnName;
                string snc = bds.Batch.SampleNameColumn.ColumnName;
                string stc = bds.Batch.SampleTypeColumn.ColumnName;
                // Only the data file, sample name and sample type attributes appear in the
                // description. Any that are missing, or are not strings, show as empty or null.
                foreach (NameValue parm in Attributes)
                {
                    if (dfc == parm.Name)
                    {
                        df = parm.Value as string;
                    }
                    else if (snc == parm.Name)
                    {
                        sn = parm.Value as string;
                    }
                    else if (stc == parm.Name)
                    {
                        st = parm.Value as string;
                    }
                }
                str = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                    ActionStrings.CmdAddSample, m_sampleId, sn, df, st);
            }
            catch (Exception)
            {
                str = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                    ActionStrings.CmdAddSampleUnknown, m_sampleId);
            }
            return str;
        }
    }
}
