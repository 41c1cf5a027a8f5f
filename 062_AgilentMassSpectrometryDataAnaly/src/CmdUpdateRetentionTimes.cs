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
    /// 
    /// This one takes an array of compoundIds and updates in one pass all the compounds
    /// </summary>
    [CommandClass("QuantUpdateRetentionTimes")]
    public class CmdUpdateRetentionTimes : AppCommandBase
    {
        private short batchId;
        private short sampleId;
        
        /// <summary>
        /// All compounds are updated in one session, so the import and the apply run once for the
        /// whole set instead of once per compound.
        /// </summary>
        private short[] compoundIds;
        
        private CmdStartMethodEditing cmdStartMethodEditing;
        private CmdImportMethodFromSample cmdImportMethodFromSample;
        private CmdEndMethodEditing cmdEndMethodEditing;
        private CmdApplyMethodToAllSamples cmdApplyMethodToAllSamples;

        /*
         * this one is used in the GUIs for updating the retention times in the method Setup session
         * should not be used in analysis
         */
        public CmdUpdateRetentionTimes(AppCommandContext context, short[] compoundIds)
            : this(context, -1, -1, compoundIds)
        {
        }


        /// <summary>
        /// this one used in the analysis to update the retention times for a single sample and a set of compounds
        /// </summary>
        [CommandEntry]
        public CmdUpdateRetentionTimes(AppCommandContext context, short batchId, short sampleId, short[] compoundIds)
            : base(context)
        {
            this.batchId = batchId;
            this.sampleId = sampleId;
            // Sub-commands are not created here but in Do, so they stay null until a Do runs
            // outside a session.
            this.compoundIds = compoundIds;

        }

        /// <summary>
        /// Dispsose of the object.  We need to override because we are storing a set of CmdUndoRedo that
        /// are stored in the AnnotatedCommandManager (and will be disposed), and our sub commands
        /// may not exist in the command manager but we store them so tehy need also to be disposed
        /// else the command manager might thrown an exception like CmdStartMethodEditing is already disposed.
        /// </summary>        
        protected override void Dispose(bool disposing)
        {
            // Any sub-command may be null if Do never ran, or ran inside a session.
            if (disposing)
            {
                if (cmdStartMethodEditing != null)
                {
                    cmdStartMethodEditing.Dispose();
                    cmdStartMethodEditing = null;
                }
                if (cmdImportMethodFromSample != null)
                {
                    cmdImportMethodFromSample.Dispose();
                    cmdImportMethodFromSample = null;
                }
                if (cmdEndMethodEditing != null)
                {
                    cmdEndMethodEditing.Dispose();
                    cmdEndMethodEditing = null;
                }
                if (cmdApplyMethodToAllSamples != null)
                {
                    cmdApplyMethodToAllSamples.Dispose();
                    cmdApplyMethodToAllSamples = null;
                }
            }

            // Base disposal comes after the sub-commands are released.
            base.Dispose(disposing);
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
            object retVal = null;

            // If the method session is active do not start method editing
            bool methodSessionIsActive = MethodSetupSession.IsActive(this.Context);

            // The session state is read once so that starting and ending stay paired across the
            // loop.
            if (!methodSessionIsActive)
            {
                // New sub-command instances on every Do; earlier ones are overwritten without
                // being disposed here.
                cmdStartMethodEditing = new CmdStartMethodEditing(this.Context);
                cmdImportMethodFromSample = new CmdImportMethodFromSample(this.Context, batchId, sampleId);
                cmdApplyMethodToAllSamples = new CmdApplyMethodToAllSamples(this.Context, batchId);
                cmdEndMethodEditing = new CmdEndMethodEditing(this.Context);

                // The import has to finish before the loop, since UpdateRetentionTime edits the
                // session's method.
                cmdStartMethodEditing.Do();
                cmdImportMethodFromSample.Do();
            }

            // With an empty array, outside a session the method is still imported and then
            // reapplied to the batch.
            for (int i = 0; i < compoundIds.Length; i++)
            {
                MethodSetupSession.GetInstance(this.Context).CompoundSetup.UpdateRetentionTime(compoundIds[i]);
            }

            if (!methodSessionIsActive)
            {
                // Applying to all samples carries the new retention times into the batch.
                cmdApplyMethodToAllSamples.Do();
                cmdEndMethodEditing.Do();
            }

            return retVal;
        }

        /// <summary>
        /// Gets the Parameters
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] { batchId, sampleId, compoundIds };
        }

        /// <summary>
        /// Obtains the action string for the current command
        /// </summary>
        /// <returns></returns>
        public override string GetActionString()
        {
            string cmdString = null;
            // Compound names are joined as "A; B; " and placed into one format string for the
            // whole set.
            string cmdCompoundsString = null;

            try
            {
                Quantitation.QuantitationDataSet.TargetCompoundRow compoundRow = null;
                foreach (short compoundId in compoundIds)
                {
                    if (MethodSetupSession.IsActive(this.Context))
                    {
                        compoundRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1, compoundId);
                    }
                    else
                    {
                        compoundRow = this.Context.BatchDataSet.GetCompoundRow(batchId, sampleId, compoundId);
                    }

                    // Concatenating onto null yields just the right side, so the first name needs
                    // no special case.
                    cmdCompoundsString += compoundRow.GetCompoundName() + "; ";
                }
                // An empty compound array formats an empty list, because concatenating nothing
                // leaves null and string.Format treats a null argument as empty.
                cmdString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdUpdateRetentionTime, cmdCompoundsString);
            }
            catch (Exception) // if it fails to find compound then notify that it fails to update the retention time
            {
                cmdString = ActionStrings.CmdUpdateRetentionTimeUnknown;
            }

            return cmdString;
        }
    }
}
