namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Quantitation = Agilent.MassSpectrometry.DataAnalysis.Quantitative;

    /// <summary>
    /// command to update the ratio for a compound qualifier.
    /// the set of qualifiers to be updated must be contained in the same sample.
    /// The function of this command is the same as that of
    /// QuantitationMethodEditor::updateQualifierRatios, with the
    /// primary difference of not taking a MethodSetup reference but instead
    /// retrieving the MethodSetup using the context.
    /// 
    /// It takes a list of compoundIds and updates the qualifier ratio for each of them
    /// One command is created for all the samples contained in the same batch.
    /// So each command is expected to contain all the compounds that need to be updated across
    /// all the samples contained in the same batch
    /// </summary>
    [CommandClass("QuantUpdateQualifierRatios")]
    public class CmdUpdateQualifierRatios : AppCommandBase
    {
        private short batchId;
        private short sampleId;
        /// <summary>
        /// Every id here is updated with the same qualifierId; -1 as qualifierId updates all
        /// qualifiers of each compound.
        /// </summary>
        private short[] compoundIds;
        private short qualifierId;

        private CmdStartMethodEditing cmdStartMethodEditing;
        private CmdImportMethodFromSample cmdImportMethodFromSample;
        private CmdEndMethodEditing cmdEndMethodEditing;
        private CmdApplyMethodToAllSamples cmdApplyMethodToAllSamples;

        /// <summary>
        /// the new one is created to take into account the new CompositeKeys
        /// This is used in the method setup session
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        public CmdUpdateQualifierRatios(AppCommandContext context, short[] compoundIds)
            : this(context, -1, -1, compoundIds, -1)
        {
        }

        /// <summary>
        /// Update qualifier ratio for the given qualifier.  This is used by the method setup session
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        /// <param name="qualifierId"></param>
        public CmdUpdateQualifierRatios(AppCommandContext context, short[] compoundIds, short qualifierId)
            : this(context, -1, -1, compoundIds, qualifierId)
        {
        }

        /// <summary>
        /// used from the analysis
        /// </summary>
        /// <param name="context"></param>
        public CmdUpdateQualifierRatios(AppCommandContext context, short batchId, short sampleId, short[] compoundIds)
            : this(context, batchId, sampleId, compoundIds, -1)
        {
        }

        /// <summary>
        /// Used when we will update the qualifier ratio from the analysis
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        /// <param name="qualifierId"></param>
        [CommandEntry]
        public CmdUpdateQualifierRatios(AppCommandContext context, short batchId, short sampleId, short[] compoundIds, short qualifierId)
            : base(context)
        {
            this.batchId = batchId;
            this.sampleId = sampleId;
            // The array is kept by reference; Do and GetActionString read it later, so changes by
            // the caller after construction show up here.
            this.compoundIds = compoundIds;
            this.qualifierId = qualifierId;
        }

        
        /// <summary>
        /// Dispsose of the object.  We need to override because we are storing a set of CmdUndoRedo that
        /// are stored in the AnnotatedCommandManager (and will be disposed), and our sub commands
        /// may not exist in the command manager but we store them so tehy need also to be disposed
        /// else the command manager might thrown an exception like CmdStartMethodEditing is already disposed.
        /// </summary>        
        protected override void Dispose(bool disposing)
        {
            // Sub-commands are only created in Do on the no-session path, so any of them may still
            // be null here.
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

            // Base disposal runs last so the sub-commands are released first.
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// gets the command type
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
            
            if ( !methodSessionIsActive)
            {
                // Sub-commands are created fresh on each Do, so a redo does not reuse instances
                // already run; the previous ones are replaced without being disposed here.
                cmdStartMethodEditing = new CmdStartMethodEditing(this.Context);
                cmdImportMethodFromSample = new CmdImportMethodFromSample(this.Context, batchId,sampleId);
                cmdApplyMethodToAllSamples = new CmdApplyMethodToAllSamples(this.Context, batchId);
                cmdEndMethodEditing = new CmdEndMethodEditing(this.Context);

                // The method must be imported from the sample before the loop, because the loop
                // edits the session's method.
                cmdStartMethodEditing.Do();
                cmdImportMethodFromSample.Do();
            }

            // An empty compoundIds array still starts, imports, applies and ends a session when
            // none was open.
            for (int i = 0; i < compoundIds.Length; i++)
            {
                MethodSetupSession.GetInstance(this.Context).CompoundSetup.UpdateQualifierRatios(compoundIds[i], qualifierId);
            }

            if (!methodSessionIsActive)
            {
                // Applying to all samples of the batch is what carries the new ratios back from
                // the method into the batch data.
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
            // qualifierId is included, so rebuilding from these values goes through the
            // command entry constructor and keeps the single qualifier.
            return new object[] { batchId, sampleId, compoundIds, qualifierId };
        }

        /// <summary>
        /// Obtains the action string for the current command
        /// </summary>
        /// <returns></returns>
        public override string GetActionString()
        {
            // Starts null; with an empty compoundIds array the method returns null.
            string cmdString = null;

            try
            {
                // If the action is updating all the qualifier ratios for a given compound
                Quantitation.QuantitationDataSet.TargetCompoundRow compoundRow = null;
                Quantitation.QuantitationDataSet.TargetQualifierRow qualifierRow = null;
                // Each compound adds its own text plus "; ", so two compounds give "A; B; " with a
                // trailing separator.
                foreach(short compoundId in compoundIds)
                { 
                    if (-1 == qualifierId)
                    {
                        if (MethodSetupSession.IsActive(this.Context))
                        {
                            compoundRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1, compoundId);
                        }
                        else
                        {
                            compoundRow = this.Context.BatchDataSet.GetCompoundRow(batchId, sampleId, compoundId);
                        }
                        string compoundName = compoundRow.GetCompoundName();
                        cmdString += string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdUpdateQualifierRatiosForCompound, compoundName) + "; ";
                    }
                    else
                    {
                        //  if the modified qualifier is given the compoundId and the qualifierId
                        qualifierRow = this.Context.BatchDataSet.GetTargetQualifierRow(batchId,sampleId, compoundId, qualifierId);
                        string transition = qualifierRow.IsTransitionNull() ? string.Empty : qualifierRow.Transition;
                        string pCompoundName = qualifierRow.TargetCompoundRowParent.GetCompoundName();
                        cmdString += string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdUpdateQualifierRatio, transition, pCompoundName) + "; ";
                    }
                }
            }
            catch (Exception) // if it fails to find qualifier, then notify that it fails to update the ratios.
            {
                cmdString = ActionStrings.CmdUpdateQualifierRatiosUnknown;
            }
            
            return cmdString;
        }

    }
}
