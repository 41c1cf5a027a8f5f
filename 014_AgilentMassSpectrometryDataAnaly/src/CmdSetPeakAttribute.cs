namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Temporal;

    /// <summary>
    /// A command to set an attribute of a peak.
    /// </summary>
    [CommandClass("QuantSetPeakAttribute")]
    public sealed class CmdSetPeakAttribute : CmdSetColumnValueBase
    {
        private const string CatError = "[ERROR] CmdSetPeakAttribute";
        /// <summary>
        /// Name of the default custom calculation column; the numbered variants add an index suffix
        /// to it.
        /// </summary>
        internal const string _UserCustomCalculation = "UserCustomCalculation";

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="batchId">Batch ID to identify the batch containing the peak</param>
        /// <param name="sampleId">Sample ID to identify the sample containing the peak</param>
        /// <param name="compoundId">Compound ID to identify the target compound containing the peak</param>
        /// <param name="peakId">Peak ID to identify the peak</param>
        /// <param name="name">Name of attribute (data column) to set</param>
        /// <param name="value">New value</param>
        [CommandEntry]
        public CmdSetPeakAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId, short peakId, string name, object value)
            : base(context, context.BatchDataSet, new PeakRowId(batchId, sampleId, compoundId, peakId), name, value)
        {
        }
        
        /// <summary>
        /// Constructor to update the custom calculation.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="batchId">Batch ID to identify the batch containing the peak</param>
        /// <param name="sampleId">Sample ID to identify the sample containing the peak</param>
        /// <param name="compoundId">Compound ID to identify the target compound containing the peak</param>
        /// <param name="peakId">Peak ID to identify the peak</param>
        /// <param name="value">New value of the custom calculation</param>
        public CmdSetPeakAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId, short peakId, object value) 
            : this(context, batchId, sampleId, compoundId, peakId, _UserCustomCalculation, value)
        {
        }

        /// <summary>
        /// Constructor to update the custom calculation.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="batchId">Batch ID to identify the batch containing the peak</param>
        /// <param name="sampleId">Sample ID to identify the sample containing the peak</param>
        /// <param name="compoundId">Compound ID to identify the target compound containing the peak</param>
        /// <param name="peakId">Peak ID to identify the peak</param>
        /// <param name="userCustomCalculationIndex">Index of user-defined custom calculations</param>
        /// <param name="value">New value of the custom calculation</param>
        public CmdSetPeakAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId, short peakId, short userCustomCalculationIndex, object value)
            : this(context, batchId, sampleId, compoundId, peakId, "UserCustomCalculation" + userCustomCalculationIndex.ToString(CultureInfo.InvariantCulture), value)
        {
        }
       #endregion

        #region Overrides of CmdSetColumnValueBase
        /// <summary>
        /// Implement the "Do" semantics in the derived class.
        /// </summary>
        /// <returns>Return value from the inner commands this command works with</returns>
        public override object Do()
        {
            // Only custom calculation columns and PromoteHit may be changed on a peak; any other
            // column is rejected before the base command writes.
            switch (Name)
            {
                case _UserCustomCalculation:
                case "UserCustomCalculation1":        // User-defined custom calculation
                case "UserCustomCalculation2":        // User-defined custom calculation
                case "UserCustomCalculation3":        // User-defined custom calculation
                case "UserCustomCalculation4":        // User-defined custom calculation
                case "PromoteHit":                    // Promote single hit
                    // Normal custom calculation processing
                    break;                                    
                default:
                    throw new ApplicationCommandException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.Exp_ColumnCannotBeChanged, Name));
            }
            return base.Do();
        }
        #endregion

        #region Overrides of AppCommandBase

        /// <summary>
        /// Get all parameters.
        /// </summary>
        /// <returns>Array of parameters</returns>
        public override object[] GetParameters()
        {
            PeakRowId rowId = (PeakRowId)RowId;
            return new object[] { rowId.BatchId, rowId.SampleId, rowId.CompoundId, rowId.PeakId, Name, Value };
        }

        /// <summary>
        /// Get a human-readable string describing the action of this command.
        /// </summary>
        /// <returns>String</returns>
        public override string GetActionString()
        {
            string action = null;
            // Null and DBNull show as "<null>", so a cleared value still reads clearly in the
            // audit trail.
            object newValue = (Value == null || Value is DBNull) ? "<null>" : Value;
            object oldValue = (OldValue == null || OldValue is DBNull) ? "<null>" : OldValue;
            PeakRowId rowId = (PeakRowId)RowId;
            try
            {
                QuantitationDataSet.PeakRow peakRow = RowId.FindRow(DataSet) as QuantitationDataSet.PeakRow;
                QuantitationDataSet.TargetCompoundRow compoundRow = (peakRow != null) ? peakRow.TargetCompoundRowParent : null;
                QuantitationDataSet.BatchRow batchRow = (compoundRow != null) ? compoundRow.BatchRowParent : null;
                string compoundName = (compoundRow != null && !compoundRow.IsCompoundNameNull()) ? compoundRow.CompoundName : null;
                string dataFileName = (batchRow != null && !batchRow.IsDataFileNameNull()) ? batchRow.DataFileName : null;
                // The named form is used only when both the compound name and the batch data file
                // name are present; otherwise the ID-based fallback below is used.
                if (!string.IsNullOrEmpty(compoundName) && !string.IsNullOrEmpty(dataFileName))
                {
                    action = string.Format(CultureInfo.CurrentCulture, ActionStrings.CmdSetPeakAttribute, Name, newValue, compoundName, dataFileName, oldValue);
                }
            }
            catch (Exception ex)
            {
                // Lookup failures are traced and left for the fallback, so this method does not
                // throw on a missing row.
                Trace.WriteLine(ex, CatError);
            }
            if (string.IsNullOrEmpty(action))
            {
                // The fallback reuses the same format and puts IDs where the names would go, for
                // example "(CompoundID=5)" and "(SampleID=3)".
                action = string.Format(CultureInfo.CurrentCulture, ActionStrings.CmdSetPeakAttribute,
                    Name, newValue, 
                    string.Format(CultureInfo.InvariantCulture, "(CompoundID={0})", rowId.CompoundId),
                    string.Format(CultureInfo.InvariantCulture, "(SampleID={0})", rowId.SampleId),
                    oldValue);
            }
            return action;
        }
        #endregion
    }
}
