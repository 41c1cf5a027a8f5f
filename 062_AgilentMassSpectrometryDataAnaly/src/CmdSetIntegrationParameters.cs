using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Businesses;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Sets the integration parameters attribute of a target compound.
    /// </summary>
    [CommandClass("SetIntegrationParameters")]
    public sealed class CmdSetIntegrationParameters : AppCommandBase
    {
        /// <summary>
        /// Column name written alongside the parameters so the row records that its integration
        /// parameters were edited by hand.
        /// </summary>
        internal const string IntegrationParametersModified = "IntegrationParametersModified";

        private TargetCompoundRowId compoundRowId;
        private string integrationParams;

        string m_action;
        // Set only the integration parameters attribute of the target compound:
        CmdSetTargetCompoundAttribute cmdSetIntegrationParams;
        // set the modified attribute to "true", if needed (traditionally this was affected manually):
        CmdSetTargetCompoundAttribute cmdSetIntegrationParamsModified;


        /// <summary>
        /// Command constructor.
        /// </summary>
        /// <param name="context">The context used to execute the command.</param>
        /// <param name="batchId">The id of the batch to which the command applies.</param>
        /// <param name="sampleId">Not used for method. The sample id of the target compound.</param>
        /// <param name="compoundId">The id of the compound to which the command applies.</param>
        /// <param name="integrationParams">The values.</param>
        [CommandEntry]
        public CmdSetIntegrationParameters(
            AppCommandContext context,
            Int16 batchId,
            Int16 sampleId,
            Int16 compoundId,
            string integrationParams) : base(context)
        {
            // Kept as a row id rather than a row reference, so the compound row is looked up again
            // whenever it is needed.
            this.compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
            this.integrationParams = integrationParams;

            // The child command does the actual attribute write and holds the old value that
            // GetActionString compares against.
            this.cmdSetIntegrationParams = new CmdSetTargetCompoundAttribute(
                    context, batchId, sampleId, compoundId,
                    "IntegrationParameters",
                    integrationParams, false);

            // The modified flag is checked here, at construction, so the flag command exists only
            // when the flag is null or false at that moment.
            QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)
                this.compoundRowId.FindRow(base.Context.BatchDataSet);
            if (null != compoundRow)
            {
                // When the row already carries the flag as true, no second command is made and Do
                // and Dispose skip it.
                if (compoundRow.IsIntegrationParametersModifiedNull() || !compoundRow.IntegrationParametersModified)
                {
                    this.cmdSetIntegrationParamsModified = new CmdSetTargetCompoundAttribute(
                        context, batchId, sampleId, compoundId,
                        CmdSetIntegrationParameters.IntegrationParametersModified,
                        true, false);
                }
            }
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">true if disposing resources too, false if just doing
        /// garbage collection cleanup.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False Positive (bug in ca2007)")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The parameters command is always created in the constructor, so it needs no null
                // check here, unlike the optional flag command.
                this.cmdSetIntegrationParams.Dispose();
                this.cmdSetIntegrationParams = null;
                if (null != this.cmdSetIntegrationParamsModified)
                {
                    this.cmdSetIntegrationParamsModified.Dispose();
                    this.cmdSetIntegrationParamsModified = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The type of this command (update).
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.UpdateDataSet;
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Not used.</returns>
        public override object Do()
        {
            try
            {
                // The batch is marked dirty before the write, so a failing write still leaves the
                // batch marked as changed.
                base.Context.SetBatchDirty(this.compoundRowId.BatchId, true);

                // First, do the integration params:
                this.cmdSetIntegrationParams.Do();
            }
            finally
            {
                // Then, do the "modified" attribute:
                if (null != this.cmdSetIntegrationParamsModified)
                {
                    // Sits in the finally block, so the flag is set even when writing the
                    // parameters throws.
                    this.cmdSetIntegrationParamsModified.Do();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] {
                this.compoundRowId.BatchId, 
                this.compoundRowId.SampleId,
                this.compoundRowId.CompoundId, 
                this.integrationParams };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
        public override string GetActionString()
        {
            // Cached, so the text is built only once, from the old value captured by the first Do.
            if (null == m_action)
            {
                try
                {
                    // if the integrator type has changed, no string will be generated:
                    string oldParams = (string)this.cmdSetIntegrationParams.OldValue;
                    string newParams = this.integrationParams;
                    // A null on either side or a change of integrator type gets the child
                    // command's generic text in place of a per-parameter diff.
                    if (   (null == oldParams) 
                        || (null == newParams) 
                        || (!GeneralIntegrator.AreParametersOfSameIntegratorType(oldParams, newParams)))
                    {
                        m_action = this.cmdSetIntegrationParams.GetActionString();
                    }
                    else
                    {
                        // Determine which parameter values changed..
                        QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)
                            this.compoundRowId.FindRow(base.Context.BatchDataSet);

                        // Only parameters whose values differ are listed; an empty or null result
                        // leaves m_action null, so the next call tries again.
                        Dictionary<string, object[]> diffs = GeneralIntegrator.GetParameterDiffs(compoundRow.Integrator, oldParams, newParams);
                        if ((null != diffs) && (diffs.Count > 0))
                        {
                            string compoundName = compoundRow.GetCompoundName();
                            QuantitationDataSet.BatchRow batchRow = compoundRow.BatchRowParent;
                            // A null data file name is shown as an empty string, so the format
                            // call never gets a null argument.
                            string dataFileName = batchRow.IsDataFileNameNull() ? String.Empty : batchRow.DataFileName;
                            m_action = String.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdSetIntegrationParameters,
                                compoundName,
                                dataFileName,
                                GeneralIntegrator.GetDiffsActionString(diffs));
                        }
                    }
                }
                catch (Exception) // Best effort.
                {
                    // Any failure while building the diff text falls back to the generic text of
                    // the child command.
                    m_action = this.cmdSetIntegrationParams.GetActionString();
                }
            }
            return m_action;
        }
    }
}
