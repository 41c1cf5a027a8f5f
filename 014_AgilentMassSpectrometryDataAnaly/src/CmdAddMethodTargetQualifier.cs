namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

    /// <summary>
    /// Implements undo/redo-able command addition of Method.PeakQualifier row.
    ///
    /// Supported only when used within a Quant Method Editing session.
    /// </summary>
    [CommandClass("QuantAddMethodTargetQualifier")]
    public sealed class CmdAddMethodTargetQualifier : CmdAddRowBase
    {
        private TargetQualifierRowId rowId;

        /// <summary>
        /// Create command to add special PeakQualifier row containing only
        /// compound ID and next unused qualifier ID.
        /// </summary>
        public CmdAddMethodTargetQualifier(
            AppCommandContext context, short compoundId) :
            this(context, compoundId,
            context.MethodDataSet.GetUniqueTargetQualifierId(compoundId))
        {
        }

        /// <summary>
        /// Create command to add special PeakQualifier row containing compound ID,
        /// next unused qualifier ID, and the specified column name/value pairs.
        /// </summary>
        public CmdAddMethodTargetQualifier(
            AppCommandContext context, short compoundId,
            NameValue[] attributes) :
            this(context, compoundId,
            context.MethodDataSet.GetUniqueTargetQualifierId(compoundId), attributes)
        {
        }

        /// <summary>
        /// Create command to add special PeakQualifier row containing only
        /// compound ID and specified qualifier ID
        /// </summary>
        public CmdAddMethodTargetQualifier(
            AppCommandContext context, short compoundId, short qualifierId) :
            this(context, compoundId, qualifierId, null)
        {
        }
        
        /// <summary>
        /// Create command to add PeakQualifier row containing specified compound ID,
        /// qualifier ID and columns names-value pairs.
        /// </summary>
        [CommandEntry]
        public CmdAddMethodTargetQualifier(
            AppCommandContext context, short compoundId,
            short qualifierId, NameValue[] attributes) :
            base(context, attributes)
        {
            // As with the other method rows, batch and sample are -1 and the row is keyed by
            // compound and qualifier ID.
            rowId = new TargetQualifierRowId(-1, -1, compoundId, qualifierId);
        }

        internal override DataSetBase DataSet
        {
            get { return this.Context.MethodDataSet; }
        }

        public override RowIdBase RowId
        {
            get { return rowId; }
        }

        public override object Do()
        {
            // throw exception here instead of OnDo() to keep undo/redo logic same as for other commands.
            short maxQualifierCount = QuantitationConfig.MaxNumberOfQualifiersPerCompound;

            // Method qualifier rows are counted per compound, and the count is taken when the
            // command runs, not when it is built. Rows added since construction therefore count
            // toward the limit.
            int tgtCount = Context.MethodDataSet.TargetQualifier.Select("CompoundID=" + rowId.CompoundId).Length;
            // When the compound already holds the maximum number of qualifiers, the command throws
            // before any row is added, so there is nothing to undo.
            if (tgtCount >= maxQualifierCount)
            {
                // do not support more than maxQualifierCount qualifier per compound
               throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture,
                   Resources.ErrMsg_TooManyQualifiers, maxQualifierCount));
            }

            return base.Do();
        }

        /// <summary>
        /// The parameter order must match the [CommandEntry] constructor: compoundId, qualifierId,
        /// attributes.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] {
                rowId.CompoundId,
                rowId.QualifierId,
                new NameValuesParameter(Attributes),
            };
        }

        public override string GetActionString()
        {
            string str = null;
            // The compound name lookup is wrapped so that describing the command never throws. On
            // failure, the text falls back to the numeric compound ID.
            try
            {
                string n = this.Context.MethodDataSet.FindCompoundRow(
                    this.Context.MethodDataSet.SampleRow, rowId.CompoundId).GetCompoundName();
                str = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdAddMethodTargetQualifier, rowId.QualifierId, n);
            }
            catch (Exception)
            {
                str = string.Format(CultureInfo.CurrentUICulture,
                     ActionStrings.CmdAddMethodTargetQualifierUnknown, rowId.QualifierId, rowId.CompoundId);
            }
            return str;
        }
    }
}
