/*
 * Passes a compound ID together with a shift and a scale to the compound setup of the method setup
 * session, which adjusts retention times. The action text formats both numbers with the
 * RetentionTime number format of the context. When it can, it names the compound from the method
 * data set. The only constructor has no CommandEntry attribute.
 */
using System;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using CommandModel.Model;

    [CommandClass("QuantShiftRetentionTime")]
    public class CmdShiftRetentionTime : AppCommandBase
    {
        private short compoundId;
        private double shift;
        private double scale;

        public CmdShiftRetentionTime(AppCommandContext context, short compoundId, double shift, double scale)
            : base(context)
        {
            this.compoundId = compoundId;
            this.shift = shift;
            this.scale = scale;
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        public override object Do()
        {
            MethodSetupSession.GetInstance(Context).CompoundSetup.ShiftRetentionTime(compoundId, shift, scale);

            return null;
        }

        /// <summary>
        /// In both the named and the unknown texts, scale is passed before shift. A compound ID of
        /// -1, or any failure in the lookup, gives the unknown text.
        /// </summary>
        public override string GetActionString()
        {
            String result = null;

            INumericCustomFormat format = Context.NumberFormat.GetFormat("RetentionTime");
            string scaleString = StringUtil.FormatValue(scale, format);
            string shiftString = StringUtil.FormatValue(shift, format);

            if (-1 == compoundId)
            {
                result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdShiftRetentionTimeUnknown, scaleString, shiftString);
            }
            else
            {
                try
                {
                    // The row is addressed with batch and sample IDs of -1.
                    QuantitationDataSet.TargetCompoundRow row = Context.MethodDataSet.GetCompoundRow(-1, -1, compoundId);

                    result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdShiftRetentionTime, row.CompoundName,
                        scaleString, shiftString);
                }
                catch (System.Exception)
                {
                    result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdShiftRetentionTimeUnknown, scaleString, shiftString);
                }
            }
            return result;
        }
        /// <summary>
        /// The values are returned in the constructor's order after the context: compound ID,
        /// shift, scale.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] {compoundId, shift, scale};
        }
   }
}
