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
    /// </summary>
    [CommandClass("QuantUpdateQualifierRatio")]
    public class CmdUpdateQualifierRatio : AppCommandBase
    {
        /// <summary>
        /// Identifies the target compound and qualifier; -1 in CompoundId means every compound and
        /// -1 in QualifierId means every qualifier of that compound, as GetActionString reads them.
        /// </summary>
        private TargetQualifierRowId qualifierRowId;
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
        public CmdUpdateQualifierRatio(AppCommandContext context, short compoundId)
            : this(context, -1, -1, compoundId, -1)
        {
        }

        /// <summary>
        /// Update qualifier ratio for the given qualifier.  This is used by the method setup session
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        /// <param name="qualifierId"></param>
        public CmdUpdateQualifierRatio(AppCommandContext context, short compoundId, short qualifierId)
            : this(context, -1, -1, compoundId, qualifierId)
        {
        }

        /// <summary>
        /// used from the analysis
        /// </summary>
        /// <param name="context"></param>
        public CmdUpdateQualifierRatio(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : this(context, batchId, sampleId, compoundId, -1)
        {
        }

        /// <summary>
        /// Used when we will update the qualifier ratio from the analysis
        /// </summary>
        /// <param name="context"></param>
        /// <param name="compoundId"></param>
        /// <param name="qualifierId"></param>
        [CommandEntry]
        public CmdUpdateQualifierRatio(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId)
            : base(context)
        {
            // The method-session constructors pass -1 for batch and sample, so the row id then
            // carries only compound and qualifier keys.
            qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);

            // The four sub-commands are built up front whether or not a session turns out to be
            // active at Do time; they are only run on the no-session path.
            cmdStartMethodEditing = new CmdStartMethodEditing(context);
            cmdImportMethodFromSample = new CmdImportMethodFromSample(context, batchId, sampleId);
            cmdApplyMethodToAllSamples = new CmdApplyMethodToAllSamples(context, batchId);
            cmdEndMethodEditing = new CmdEndMethodEditing(context);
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
            // Inside an open method-setup session the ratio is changed directly in the session's
            // compound setup, with no import or apply, so the batch is left untouched until the
            // session itself is applied.
            if (MethodSetupSession.IsActive(this.Context))
            {
                MethodSetupSession.GetInstance(this.Context).CompoundSetup.UpdateQualifierRatios(qualifierRowId.CompoundId, qualifierRowId.QualifierId);
            }
            else
            {
                // Outside a session the order matters: start a session, load the method from the
                // given sample, update ratios in that method, push the method back to every sample
                // in the batch, then close the session. Updating before the import would act on an
                // empty or stale method, and skipping the apply would leave the batch unchanged.
                cmdStartMethodEditing.Do();
                cmdImportMethodFromSample.Do();
                MethodSetupSession.GetInstance(this.Context).CompoundSetup.UpdateQualifierRatios(qualifierRowId.CompoundId,
                    qualifierRowId.QualifierId);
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
            // Parameter order must match the five-argument CommandEntry constructor so the command
            // can be rebuilt from these values.
            return new object[] { qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId };
        }

        /// <summary>
        /// Obtains the action string for the current command
        /// </summary>
        /// <returns></returns>
        public override string GetActionString()
        {
            string cmdString = null;
            // The String for updating all the qualifier ratios
            if (-1 == qualifierRowId.CompoundId)
            {
                cmdString = ActionStrings.CmdUpdateAllQualifierRatios;
            }
            else
            {
                try
                {
                    // If the action is updating all the qualifier ratios for a given compound
                    Quantitation.QuantitationDataSet.TargetCompoundRow compoundRow = null;
                    // QualifierId of -1 means all qualifiers of one compound, so the compound row
                    // names the action.
                    if (-1 == qualifierRowId.QualifierId)
                    {
                        // In a session the method dataset holds the compound under batch and
                        // sample -1; otherwise the row is read from the batch at the stored
                        // sample.
                        if (MethodSetupSession.IsActive(this.Context))
                        {
                            compoundRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1, qualifierRowId.CompoundId);
                        }
                        else
                        {
                            compoundRow = this.Context.BatchDataSet.GetCompoundRow(qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId);
                        }
                        string compoundName = compoundRow.GetCompoundName();
                        cmdString = string.Format(CultureInfo.CurrentUICulture,ActionStrings.CmdUpdateQualifierRatiosForCompound, compoundName);
                    }
                    else
                    {
                        //  if the modified qualifier is given the compoundId and the qualifierId
                        Quantitation.QuantitationDataSet.TargetQualifierRow qualifierRow 
                            = (Quantitation.QuantitationDataSet.TargetQualifierRow)qualifierRowId.FindRow(this.Context.MethodDataSet);
                        // A missing transition is shown as an empty string rather than failing the
                        // lookup.
                        string transition = qualifierRow.IsTransitionNull() ? string.Empty : qualifierRow.Transition;
                        string pCompoundName = qualifierRow.TargetCompoundRowParent.GetCompoundName();
                        cmdString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdUpdateQualifierRatio, transition, pCompoundName);
                    }
                }
                catch (Exception) // if it fails to find qualifier, then notify that it fails to update the ratios.
                {
                    cmdString = ActionStrings.CmdUpdateQualifierRatiosUnknown;
                }
            }
            return cmdString;
        }

    }
}
