namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Temporal;

    /// <summary>
    /// A command to set an attribute of a sample in the batch dataset.
    /// </summary>
    [CommandClass("QuantSetSampleAttribute")]
    public sealed class CmdSetSampleAttribute : CmdSetColumnValueBase
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="batchId">Batch ID to identify the batch containing the sample</param>
        /// <param name="sampleId">Sample ID to identify the sample</param>
        /// <param name="name">Name of attribute (data column) to set</param>
        /// <param name="value">New value</param>
        [CommandEntry]
        public CmdSetSampleAttribute(AppCommandContext context, short batchId, short sampleId, string name, object value)
            : base(context, context.BatchDataSet, new SampleRowId(batchId, sampleId), name, value)
        {
        }
        #endregion

        #region Overrides of AppCommandBase

        /// <summary>
        /// Get all parameters.
        /// </summary>
        /// <returns>Array of parameters</returns>
        public override object[] GetParameters()
        {
            // The batch ID is returned first, matching the order of the command entry constructor.
            SampleRowId rowId = (SampleRowId)RowId;
            return new object[] { rowId.BatchId, rowId.SampleId, this.Name, this.Value };
        }

        /// <summary>
        /// Get a human-readable string describing the action of this command.
        /// </summary>
        /// <returns>String</returns>
        public override string GetActionString()
        {
            string action = null;
            
            try
            {
                // The row is cast to a batch row; any other row type throws and falls to the
                // ID-based text.
                QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)RowId.FindRow(DataSet);
                string batchId = batchRow.IsDataFileNameNull() ? string.Empty : batchRow.DataFileName;
                // The batch data file name fills the batch slot, and an empty string is used when
                // it is null.
                action = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetSampleAttribute,
                        Name, Value, batchId, OldValue);
            }
            catch (Exception)
            {
                action = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetSampleAttributeUnknown,
                        Name, Value, RowId.SampleId);
            }
            return action;
        }
        #endregion
    }
}
