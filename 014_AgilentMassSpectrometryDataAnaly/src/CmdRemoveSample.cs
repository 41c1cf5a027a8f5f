using System;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an app command object to remove a sample from the 
    /// batch datatable.
    /// </summary>
    [CommandClass( "QuantRemoveSample" )]
    public sealed class CmdRemoveSample : CmdRemoveRowBase
    {
        /// <summary>
        /// Constructor for command object to remove samples.
        /// 
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="batchId">Batch ID of batch to remove sample from</param>
        /// <param name="sampleId">Sample ID of sample to remove from batch</param>
        [CommandEntry]
        public CmdRemoveSample( AppCommandContext context, short batchId, short sampleId )
            : base( context, context.BatchDataSet, new SampleRowId( batchId, sampleId ) )
        {
        }

        /// <summary>
        /// Restore this sample from the saved data
        /// </summary>
        /// <returns>None</returns>
        public override object Undo()
        {
            // Adds nothing to the base restore; the base result is returned unchanged.
            return base.Undo();
        }

        /// <summary>
        /// Gets the command paramaters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            SampleRowId rowId = ( SampleRowId )RowId;
            return new object[] { rowId.BatchId, rowId.SampleId };
        }

        /// <summary>
        /// Gets the action string for this command
        /// </summary>
        /// <returns>Action string</returns>
        public override string GetActionString()
        {
            string actionString = null;

            // A missing row or a failed cast falls back to the generic message, which has no
            // placeholders.
            try
            {
                // get the actual batch ID 
                QuantitationDataSet.BatchRow row = ( QuantitationDataSet.BatchRow )RowId.FindRow( Context.BatchDataSet );

                // Null columns are shown as empty text in the message.
                String dataFileName = ( row.IsDataFileNameNull() ) ? String.Empty : row.DataFileName;
                String sampleName = ( row.IsSampleNameNull() ) ? String.Empty : row.SampleName;
                String sampleType = ( row.IsSampleTypeNull() ) ? String.Empty : row.SampleType;
                // build action string
                actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveSample, sampleType, sampleName, dataFileName );
            }
            catch( Exception )
            {
                actionString = ActionStrings.CmdRemoveSampleUnknown;
            }

            return actionString;
        }
    }
}
