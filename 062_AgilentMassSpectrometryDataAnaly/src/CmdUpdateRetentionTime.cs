namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Quantitation = Agilent.MassSpectrometry.DataAnalysis.Quantitative;

    /// <summary>
    /// command to update the retention time.  The logic is the same as
    /// QuantitationMethodEditor::updateRetentionTime with the primary
    /// difference of not taking a MethodSetup reference but instead retrieving
    /// the method setup from the context
    /// </summary>
    [CommandClass("QuantUpdateRetentionTime")]
    public class CmdUpdateRetentionTime : AppCommandBase
    {
        /// <summary>
        /// Identifies the compound whose expected retention time is refreshed; CompoundId -1 is
        /// shown as updating all retention times.
        /// </summary>
        private TargetCompoundRowId compoundRowId;
        private CmdStartMethodEditing cmdStartMethodEditing;
        private CmdImportMethodFromSample cmdImportMethodFromSample;
        private CmdEndMethodEditing cmdEndMethodEditing;
        private CmdApplyMethodToAllSamples cmdApplyMethodToAllSamples;

        /*
         * this one is used in the GUIs for updating the retention times in the method Setup session
         * should not be used in analysis
         */
        public CmdUpdateRetentionTime(AppCommandContext context, short compoundId)
            : this(context, -1, -1, compoundId)
        {
        }


        /// <summary>
        /// this one used in the analysis to update the retention time for a single sample and compound
        /// </summary>
        [CommandEntry]
        public CmdUpdateRetentionTime(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : base(context)
        {
            // The session-only constructor passes -1 for batch and sample.
            compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);

            // Built eagerly; they only run when no method-setup session is active at Do time.
            cmdStartMethodEditing = new CmdStartMethodEditing(context);
            cmdImportMethodFromSample = new CmdImportMethodFromSample(context, batchId, sampleId);
            cmdApplyMethodToAllSamples = new CmdApplyMethodToAllSamples(context, batchId);
            cmdEndMethodEditing = new CmdEndMethodEditing(context);
        }

        /// <summary>
        /// gets the command type. We set this one as a Data Manipulator
        /// since the change is not considered a change in the method but rather
        /// a change on the data on the method dataset
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.DataManipulation;
            }
        }

        /// <summary>
        /// Executes the commands
        /// </summary>
        /// <returns></returns>
        public override object Do()
        {
            // In an open session only the session's method is changed, and the batch waits for the
            // session to be applied.
            if (MethodSetupSession.IsActive(this.Context))
            {
                MethodSetupSession.GetInstance(this.Context).CompoundSetup.UpdateRetentionTime(compoundRowId.CompoundId);
            }
            else
            {
                // Order is required: open a session, import the method from the sample, update,
                // apply the method to every sample in the batch, close. The apply step is what
                // writes the new time into the batch.
                cmdStartMethodEditing.Do();
                cmdImportMethodFromSample.Do();
                MethodSetupSession.GetInstance(this.Context).CompoundSetup.UpdateRetentionTime(compoundRowId.CompoundId);
                cmdApplyMethodToAllSamples.Do();
                cmdEndMethodEditing.Do();
            }

            return null;
        }

        /// <summary>
        /// Gets the Parameters
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId };
        }

        /// <summary>
        /// Obtains the action string for the current command
        /// </summary>
        /// <returns></returns>
        public override string GetActionString()
        {
            string cmdString = null;

            // CompoundId of -1 needs no row lookup.
            if (-1 == compoundRowId.CompoundId)
            {
                cmdString = ActionStrings.CmdUpdateAllRetentionTimes;
            }
            else
            {
                try
                {
                    Quantitation.QuantitationDataSet.TargetCompoundRow compoundRow = null;

                    // A session's method dataset keys compounds with batch and sample -1.
                    if (MethodSetupSession.IsActive(this.Context))
                    {
                        compoundRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1, compoundRowId.CompoundId);
                    }
                    else
                    {
                        compoundRow = this.Context.BatchDataSet.GetCompoundRow(compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId);
                    }

                    string compoundName = compoundRow.GetCompoundName();

                    cmdString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdUpdateRetentionTime, compoundName);
                }
                catch (Exception) // if it fails to find compound then notify that it fails to update the retention time
                {
                    cmdString = ActionStrings.CmdUpdateRetentionTimeUnknown;
                }
            }

            return cmdString;
        }
    }
}
