using System;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an app command object to remove a target compound from the 
    /// method datatable.
    /// </summary>
    [CommandClass( "QuantRemoveMethodTargetCompound" )]
    public sealed class CmdRemoveMethodTargetCompound : CmdRemoveRowBase
    {
        #region Private Constants

        private const string CatBase = "RemoveTargetCompoundCmd";
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor for command object to remove a target compound.
        /// 
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="targetCompoundId">ID of the target compound to remove</param>
        [CommandEntry]
        public CmdRemoveMethodTargetCompound( AppCommandContext context, short targetCompoundId )
            : base( context, context.MethodDataSet, new TargetCompoundRowId( -1, -1, targetCompoundId ) )
        {
        }

        /// <summary>
        /// Gets the command paramaters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            TargetCompoundRowId rowId = ( TargetCompoundRowId )RowId;
            return new object[] { rowId.CompoundId };
        }

        /// <summary>
        /// Gets the action string for this command
        /// </summary>
        /// <returns>Action string</returns>
        public override string GetActionString()
        {
            string actionString = null;

            // Any failure while finding or casting the row falls back to a message built from the
            // compound ID alone.
            try
            {
                // Get the name of the target compound that is being removed.
                string compoundName = ( ( QuantitationDataSet.TargetCompoundRow )RowId.FindRow( Context.MethodDataSet ) ).GetCompoundName();

                // build action string
                actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetCompound, compoundName );
            }
            catch( Exception )
            {
                // Only the ID is used here because the row could not be read.
                TargetCompoundRowId rowId = ( TargetCompoundRowId )RowId;

                // row not found for some reason
                actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetCompoundUnknown, rowId.CompoundId );
            }

            return actionString;
        }

        #endregion
    }
}
