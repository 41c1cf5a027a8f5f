/*
 * Asks the compound setup of the method setup session to update the mass assignment for one
 * compound ID. Batch and sample IDs are kept in a TargetCompoundRowId only so that GetParameters
 * can return them; Do uses the compound ID alone. The short constructor fills batch and sample
 * with -1.
 */
using System;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using CommandModel.Model;

    [CommandClass("QuantUpdateMassAssignment")]
    public class CmdUpdateMassAssignment : AppCommandBase
    {
        private TargetCompoundRowId compoundRowId;

        // For users to create instances of this class
        public CmdUpdateMassAssignment(AppCommandContext context, short compoundId)
            : this(context, -1, -1, compoundId)
        {
        }

        [CommandEntry]
        public CmdUpdateMassAssignment(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : base(context)
        {
            this.compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        public override object Do()
        {
            // Batch and sample are not passed on, so two commands that differ only in batch or
            // sample make the same call.
            MethodSetupSession.GetInstance(Context).CompoundSetup.UpdateMassAssignment(compoundRowId.CompoundId);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId };
        }

        public override string GetActionString()
        {
            string result = null;

            // A compound ID of -1 gives the all-compounds text without any lookup. Otherwise the
            // method row's name is used, and any lookup failure gives the unknown text.
            if (-1 == compoundRowId.CompoundId)
            {
                result = ActionStrings.CmdUpdateAllMassAssignments;
            }
            else
            {
                try
                {
                    string compoundName = Context.MethodDataSet.GetCompoundRow(-1, -1, compoundRowId.CompoundId).GetCompoundName();
                    result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdUpdateMassAssignment, compoundName);
                }
                catch (System.Exception)
                {
                    result = ActionStrings.CmdUpdateMassAssignmentUnknown;
                }
            }

            return result;
        }
    }
}
