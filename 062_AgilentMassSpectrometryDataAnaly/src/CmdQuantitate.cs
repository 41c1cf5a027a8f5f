namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using System;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
    using System.Globalization;

    #endregion 

    /// <summary>
    /// This class implements the command that executes the compound/sample/batch quantitation.
    /// </summary>
    [CommandClass("QuantQuantitate")]
    public class CmdQuantitate : AppCommandBase
    {
        #region Fields
        
        /// <summary>
        /// This is the current compound row identifier.
        /// </summary>
        private TargetCompoundRowId compoundRowId;

        #endregion

        #region Constructors

        /// <summary>
        /// Create an instance of command CmdQuantitate.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="batchId">The batch identifier.</param>
        public CmdQuantitate(AppCommandContext context, Int16 batchId) 
            : this(context, batchId, -1)
        {
        }

        /// <summary>
        /// Create an instance of command CmdQuantitate.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="batchId">The batch identifier.</param>
        /// <param name="sampleId">The sample identifier.</param>
        public CmdQuantitate(AppCommandContext context, Int16 batchId, Int16 sampleId) 
            : this(context, batchId, sampleId, -1)
        {
        }

        /// <summary>
        /// Create an instance of command CmdQuantitate.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="batchId">The batch identifier.</param>
        /// <param name="sampleId">The sample identifier.</param>
        /// <param name="compoundId">The compound identifier.</param>
        [CommandEntry]
        public CmdQuantitate(AppCommandContext context, Int16 batchId, Int16 sampleId, Int16 compoundId)
            : base(context)
        {
            this.compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
        }

        #endregion Constructors

        #region Methods

        #region AppCommandBase Members

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <value>The command type.</value>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>Null.</returns>
        public override object Do()
        {
            // The scope is chosen by sign: a non-negative compound id means a compound, otherwise
            // a non-negative sample id means a sample, otherwise the batch. For example, (1,-1,-1)
            // quantitates batch 1.
            if (0 <= compoundRowId.CompoundId)
            {
                return this.QuantitateCompound(compoundRowId);
            }
            else if (0 <= compoundRowId.SampleId)
            {
                return this.QuantitateSample(compoundRowId.BatchId, compoundRowId.SampleId);
            }
            else
            {
                return this.QuantitateBatch(compoundRowId.BatchId);
            }
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // Sentinel -1 values are persisted as given, so a replayed command keeps the same
            // scope.
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId };
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                // Uses the same scope tests as Do, so the description matches what runs.
                if (0 <= compoundRowId.CompoundId)
                {
                    // Thing to quantitate is one compound in this batch's sample
                    Compound compound = BatchAnalysisContext.GetCompound(this.compoundRowId);
                    String displayName = compound.CompoundRow.GetCompoundName();
                    String dataFileName = compound.Sample.SampleRow.IsDataFileNameNull() ?
                        String.Empty : compound.Sample.SampleRow.DataFileName;
                    actionString = String.Format(
                        CultureInfo.CurrentUICulture, ActionStrings.CmdQuantitateCompound, displayName, dataFileName);
                }
                else if (0 <= compoundRowId.SampleId)
                {
                    // Thing to quantitate is one of this batch's samples
                    Sample sample = BatchAnalysisContext.CurrentBatch.GetSample(this.compoundRowId.SampleId);
                    String dataFileName = sample.SampleRow.IsDataFileNameNull() ?
                        String.Empty : sample.SampleRow.DataFileName;
                    actionString = String.Format(
                        CultureInfo.CurrentUICulture, ActionStrings.CmdQuantitateSample, dataFileName);
                }
                else
                {
                    // Thing to quantitate is this batch
                    actionString = ActionStrings.CmdQuantitateBatch;
                }
            }
            catch (Exception)
            {
                // Any failure to look up names gives the generic text rather than an exception.
                actionString = ActionStrings.CmdQuantitateUnknown;
            }
            return actionString;
        }

        #endregion AppCommandBase Members

        #region Helper Methods
        
        /// <summary>
        /// Executes the quantitation of batch.
        /// </summary>
        /// <param name="batchId">Id of the batch record to quantitate</param>
        /// <returns>Null.</returns>
        private object QuantitateBatch(Int16 batchId)
        {
            // Each scope turns outlier auto-updates back on first, since another command may have
            // left them suspended.
            OutlierDetector.GetInstance(Context.BatchDataSet).EnableAutoUpdates();
            // Preparation runs before validation, and the batch must be active before any
            // quantitation.
            Context.PrepareForQuantitation(batchId);
            BatchAnalysisContext.ValidateActiveBatch(batchId);
            BatchAnalysisContext.GetActiveBatch().Quantitate();
            // End-of-batch handling runs only for a whole-batch run, not for a sample or compound
            // run.
            Context.EndOfBatchQuantitation(batchId);
            return null;
        }

        /// <summary>
        /// Executes the quantitation of sample.
        /// </summary>
        /// <param name="batchId">Id of the batch record to quantitate</param>
        /// <param name="sampleId">Id of the sample to quantitate.</param>
        /// <returns>Null.</returns>
        private object QuantitateSample(Int16 batchId, Int16 sampleId)
        {
            OutlierDetector.GetInstance(Context.BatchDataSet).EnableAutoUpdates();
            Context.PrepareForQuantitation(batchId);
            BatchAnalysisContext.ValidateActiveBatch(batchId);
            BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);
            // The sample comes from CurrentBatch, while the type check uses GetActiveBatch.
            BatchAnalysisContext.CurrentBatch.GetSample(sampleId).Quantitate();
            return null;
        }

        /// <summary>
        /// Executes the quantitation of compound.
        /// </summary>
        /// <param name="compoundRowId">
        /// Id of the batch, sample and compound record to quantitate.
        /// </param>
        /// <returns>Null.</returns>
        private object QuantitateCompound(TargetCompoundRowId compoundRowId)
        {
            OutlierDetector.GetInstance(Context.BatchDataSet).EnableAutoUpdates();
            Int16 batchId = compoundRowId.BatchId;
            Context.PrepareForQuantitation(batchId);
            BatchAnalysisContext.ValidateActiveBatch(batchId);
            // A compound id with sample -1 means the compound is quantitated in every sample.
            if (compoundRowId.SampleId >= 0)
            {
                BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(compoundRowId.SampleId);
                BatchAnalysisContext.GetCompound(compoundRowId).Quantitate();
            }
            else
            {
                // quantitate the compound in all samples of this batch
                foreach (Sample sample in BatchAnalysisContext.GetActiveBatch().GetSamples())
                {
                    // The first sample with a disallowed type throws and stops the loop, leaving
                    // earlier samples already quantitated.
                    BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sample.SampleID);
                    sample.GetCompound(compoundRowId.CompoundId).Quantitate();
                }
            }
            return null;
        }
        #endregion

        #endregion Methods
    }
}
