using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Swaps the properties of the quantifier peak and specific qualifier peak, including peak integration parameters
    /// and peak result state.  Peak groups for the quantifier peak and the qualifier peak are also swapped.
    /// </summary>
    [CommandClass("QuantSwapQualifierWithQuantifier")]
    public sealed class CmdSwapQualifierWithQuantifier : AppCommandBase
    {
        private Int16 compoundId;
        private Int16 qualifierId;

        /// <summary>
        /// Initializes a new instance of the CmdSwapQualifierWithQuantifier class.
        /// </summary>
        /// <param name="context">The context used to execute the command.</param>
        /// <param name="compoundId">The target compound id of the quantifier peak to which the command applies.</param>
        /// <param name="qualifierId">The qualifier id to which the command applies.</param>
        [CommandEntry]
        public CmdSwapQualifierWithQuantifier(AppCommandContext context, 
            Int16 compoundId, Int16 qualifierId) : base(context)
        {
            this.compoundId = compoundId;
            this.qualifierId = qualifierId;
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
            // Throws NullReferenceException when no method setup session is active; there is no
            // null check.
            MethodSetupSession.GetInstance(this.Context).SwapQualifierWithQuantifier(this.compoundId, this.qualifierId);

            return null;
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] { compoundId, qualifierId };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                // Batch and sample ids of -1 select the method rows.
                QuantitationDataSet.TargetCompoundRow compoundDataRow = Context.MethodDataSet.GetCompoundRow(-1, -1, compoundId);
                QuantitationDataSet.TargetQualifierRow qualifierDataRow = Context.MethodDataSet.GetTargetQualifierRow(-1, -1, compoundId, qualifierId);

                // A null transition is passed as null, and String.Format prints it as empty.
                string cmpdTransition = compoundDataRow.IsTransitionNull() ? null : compoundDataRow.Transition;
                string qualTransition = qualifierDataRow.IsTransitionNull() ? null : qualifierDataRow.Transition;
                string compoundName = compoundDataRow.GetCompoundName();

                // The qualifier transition comes before the compound transition in the format
                // arguments.
                actionString = String.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdSwapQualifierWithQuantifier,
                    qualTransition,
                    cmpdTransition,
                    compoundName );
            }
            catch (System.Exception) // Provide a simple default string:
            {
                // Falls back to the numeric ids when the rows cannot be read.
                actionString = String.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdSwapQualifierWithQuantifierUnknown,
                    this.compoundId, this.qualifierId);
            }


            return actionString;
        }
    }
}
