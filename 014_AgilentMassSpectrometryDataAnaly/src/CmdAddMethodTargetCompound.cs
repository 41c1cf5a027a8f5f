namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Diagnostics;
    using System.Globalization;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;

    /// <summary>
    /// Implements undo/redo-able command addition of Method.TargetCompound row.
    /// </summary>
    [CommandClass("QuantAddMethodTargetCompound")]
    public sealed class CmdAddMethodTargetCompound : CmdAddRowBase
    {
        private const string CatBase = "AppCommand.AddTargetCompoundCmd";
        private const string CatVerbose = "[VERBOSE] AppCommand.AddTargetCompoundCmd";

        private TargetCompoundRowId rowId;

        /// <summary>
        /// Create command to add special TargetCompound row containing only
        /// an appropriate new compound ID.
        /// </summary>
        public CmdAddMethodTargetCompound(
            AppCommandContext context)
            : this(context,
            context.MethodDataSet.GetUniqueTargetCompoundId())
        {
        }

        /// <summary>
        /// Create command to add special TargetCompound row containing appropriate
        /// new compound ID and defined column name/value pairs.
        /// </summary>
        public CmdAddMethodTargetCompound(
            AppCommandContext context,
            NameValue[] attributes)
            : this(context, context.MethodDataSet.GetUniqueTargetCompoundId(),
            attributes)
        {
        }

        /// <summary>
        /// Create command to add special TargetCompound row containing specified
        /// compound ID.
        /// </summary>
        public CmdAddMethodTargetCompound(
            AppCommandContext context,
            short id)
            : this(context, id, null)
        {
        }

        /// <summary>
        /// Create command to add TargetCompound row containing specified compound ID
        /// and specified columns names-value pairs.
        /// </summary>
        [CommandEntry]
        public CmdAddMethodTargetCompound(
            AppCommandContext context,
            short id,
            NameValue[] attributes)
            : base(context, attributes)
        {
            Trace.WriteLineIf(
                ts.TraceVerbose,
                "Constructor",
                CatVerbose);

            // Target compound rows in the method are keyed by compound ID only, so batch and
            // sample IDs are set to -1.
            rowId = new TargetCompoundRowId(-1, -1, id /*compoundId*/);
        }

        internal override DataSetBase DataSet
        {
            get
            {
                return this.Context.MethodDataSet;
            }
        }

        public override RowIdBase RowId
        {
            get { return rowId; }
        }

        /// <summary>
        /// The parameter order must match the [CommandEntry] constructor: id, attributes.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] {
                rowId.CompoundId,
                new NameValuesParameter(Attributes),
            };
        }

        public override string GetActionString()
        {
            return string.Format(CultureInfo.CurrentUICulture,
                ActionStrings.CmdAddMethodTargetCompound, rowId.CompoundId);
        }
    }
}
