using System;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an app command object to remove a target qualifier from the 
    /// method datatable.
    /// </summary>
    [CommandClass( "QuantRemoveMethodTargetQualifier" )]
    public sealed class CmdRemoveMethodTargetQualifier : CmdRemoveRowBase
    {
        /// <summary>
        /// Constructor for command object to remove a target qualifier.
        /// 
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="compoundId">ID of the target compound the qualifier belongs to</param>
        /// <param name="qualifierId">ID of the qualifier to remove</param>
        [CommandEntry]
        public CmdRemoveMethodTargetQualifier( AppCommandContext context, short compoundId, short qualifierId )
            : base( context, context.MethodDataSet, new TargetQualifierRowId( -1, -1, compoundId, qualifierId ) )
        {
        }

        /// <summary>
        /// Gets the command paramaters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            TargetQualifierRowId rowId = ( TargetQualifierRowId )RowId;
            return new object[] { rowId.CompoundId, rowId.QualifierId };
        }

        /// <summary>
        /// Gets the action string for this command
        /// </summary>
        /// <returns>Action string</returns>
        public override string GetActionString()
        {
            string actionString = null;

            // Qualifier text and parent compound name both come from the live row; if either
            // lookup fails, the IDs-only message is used.
            try
            {
                // Get the target qualifier that is being removed
                QuantitationDataSet.TargetQualifierRow targetQualifierRow = ( QuantitationDataSet.TargetQualifierRow )RowId.FindRow( Context.MethodDataSet );

                // Get the name of the target compound that the target qualifier belongs to.
                string compoundName = targetQualifierRow.TargetCompoundRowParent.GetCompoundName();
                // A null transition is shown as empty text.
                string targetTransition = targetQualifierRow.IsTransitionNull() ? String.Empty : targetQualifierRow.Transition;

                // build action string
                actionString = string.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetQualifier, targetTransition, compoundName );
            }
            catch( System.Exception )
            {
                // Qualifier ID goes first and compound ID second, matching the order of the format
                // arguments.
                TargetQualifierRowId rowId = ( TargetQualifierRowId )RowId;

                // row not found for some reason
                actionString = string.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetQualifierUnknown, rowId.QualifierId, rowId.CompoundId );
            }

            return actionString;
        }
    }
}
