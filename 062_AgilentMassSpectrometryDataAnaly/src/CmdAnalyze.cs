/*
 * Runs quantitation for one batch: Do turns on outlier auto updates, prepares the context,
 * activates the batch, then either analyzes the whole batch or calibrates and quantitates only the
 * chosen compounds, and finally ends the batch quantitation through the context. The batch id and
 * the optional compound array are the only state. GetParameters returns them in the order of the
 * [CommandEntry] constructor's parameters, and the action text is fixed.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using System;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantAnalyze")]
    public class CmdAnalyze : AppCommandBase
    {
        #region Private Members

        private Int16 batchId;
        /// <summary>
        /// Null selects the whole-batch Analyze path in Do; otherwise only these compound ids are
        /// calibrated and quantitated.
        /// </summary>
        private Int16[] compoundIds;

        #endregion


        #region Constructors

        /// <summary>
        /// Chains with a null compound list, so Do takes the whole-batch path.
        /// </summary>
        public CmdAnalyze(AppCommandContext context, Int16 batchId)
            : this(context, batchId, null)
        {
            this.batchId = batchId;
        }

        [CommandEntry]
        public CmdAnalyze(AppCommandContext context, Int16 batchId, Int16[] compoundIds) : base(context)
        {
            this.batchId = batchId;
            this.compoundIds = compoundIds;
        }

        #endregion


        #region AppCommandBase Overrides

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        /// <summary>
        /// Executes this solver command.
        /// </summary>
        public override object Do()
        {
            DateTime methodStart = DateTime.Now;

            // Start OutlierDetector before calling the solver
            OutlierDetector.GetInstance((QuantitationDataSet)Context.BatchDataSet).EnableAutoUpdates();

            // If this or any later step throws, EndOfBatchQuantitation and the timing trace are
            // not reached.
            Context.PrepareForQuantitation(batchId);

            // Force activation of the desired batch.
            BatchAnalysisContext.ValidateActiveBatch(batchId);

            if (compoundIds != null)
            {
                // All listed compounds are calibrated in one call before any quantitation starts;
                // the nulls and false sit where CmdCalibrate passes level concentrations, sample
                // ids and the averaging flag. Example: ids {3, 5} on a batch of 4 samples give one
                // Calibrate call and 8 Quantitate calls, worked sample by sample.
                BatchAnalysisContext.GetActiveBatch().Calibrate(compoundIds, null, null, false);
                foreach (Sample sample in BatchAnalysisContext.GetActiveBatch().GetSamples())
                {
                    foreach (Int16 compoundId in compoundIds)
                    {
                        sample.GetCompound(compoundId).Quantitate();
                    }
                }
            }
            else
            {
                BatchAnalysisContext.GetActiveBatch().Analyze();
            }

            Context.EndOfBatchQuantitation(batchId);

            Trace.WriteLine("Total analysis time=" + (DateTime.Now - methodStart), "[VERBOSE] CmdAnalyse");

            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[2];
            parameters[0] = batchId;
            parameters[1] = compoundIds;
            return parameters;
        }

        public override string GetActionString()
        {
            return ActionStrings.CmdAnalyze;
        }

        #endregion
    }
}
