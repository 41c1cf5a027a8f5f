namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;

    using Agilent.MassSpectrometry.CommandModel;

    /// <summary>
    /// Implements undo/redo-able command addition of Method.Calibration row.
    /// </summary>
    [CommandClass("QuantAddMethodCalibration")]
    public sealed class CmdAddMethodCalibration : CmdAddRowBase
    {
        private CalibrationRowId rowId;

        /// <summary>
        /// Create command to add special Calibration row containing only compound
        /// ID and next unused level ID.
        /// </summary>
        public CmdAddMethodCalibration(AppCommandContext context, short compoundId) :
            this(context, compoundId, context.MethodDataSet.GetUniqueLevelId(compoundId))
        {
        }

        /// <summary>
        /// Create command to add special Calibration row containing compound ID,
        /// next unused level ID, and the specified column name/value pairs.
        /// </summary>
        public CmdAddMethodCalibration(AppCommandContext context, short compoundId,
            NameValue[] attributes) : this(context, compoundId,
            context.MethodDataSet.GetUniqueLevelId(compoundId), attributes)
        {
        }

        /// <summary>
        /// Create command to add special Calibration row containing only
        /// compound ID and specified level ID
        /// </summary>
        public CmdAddMethodCalibration(AppCommandContext context, short compoundId,
            short levelId) : this(context, compoundId, levelId, null)
        {
        }

        /// <summary>
        /// Create command to add Calibration row containing specified compound ID, level
        /// ID and columns names-value pairs.
        /// </summary>
        [CommandEntry]
        public CmdAddMethodCalibration(AppCommandContext context, short compoundId,
            short levelId, NameValue[] attributes) :
            base(context, attributes)
        {
            // Batch and sample IDs are -1 because a method calibration row is addressed only by
            // compound and level.
            rowId = new CalibrationRowId(-1, -1, compoundId, levelId);
        }

        internal override DataSetBase DataSet
        {
            get
            {
                // Calibration rows are added to the method data set, not the batch data set.
                return this.Context.MethodDataSet;
            }
        }

        public override RowIdBase RowId
        {
            get { return rowId; }
        }

        /// <summary>
        /// The parameter order must match the [CommandEntry] constructor after the context:
        /// compoundId, levelId, attributes.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] {
                rowId.CompoundId,
                rowId.LevelId,
                new NameValuesParameter(Attributes),
            };
        }

        public override string GetActionString()
        {
            string str = null;
            // Describing the command must never throw. If the compound row cannot be found or
            // named, the fallback text shows the raw compound ID instead.
            try
            {
                string n = this.Context.MethodDataSet.FindCompoundRow(
                    this.Context.MethodDataSet.SampleRow, rowId.CompoundId).GetCompoundName();
                str = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdAddMethodCalibration, rowId.LevelId, n);
            }
            catch (Exception)
            {
                str = string.Format(CultureInfo.CurrentUICulture,
                     ActionStrings.CmdAddMethodCalibrationUnknown, rowId.LevelId, rowId.CompoundId);
            }
            return str;
        }
    }
}
