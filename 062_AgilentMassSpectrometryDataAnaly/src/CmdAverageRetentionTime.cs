/*
 * Averages the retention time of one compound by forwarding the batch, the compound, the cal and
 * QC sample flags, the weighting flag and a weight to the compound setup of the method session. An
 * id of -1 is described as averaging all retention times. The six values are captured at
 * construction, passed unchanged to Do, and returned by GetParameters in the [CommandEntry]
 * constructor's order.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantAverageRetentionTime")]
    public class CmdAverageRetentionTime : AppCommandBase
    {
        #region Private Members

        private Int16 batchId;
        private Int16 compoundId;
        private Boolean useCals;
        private Boolean useQCs;
        private Boolean useWeighting;
        /// <summary>
        /// Stored and passed on whatever the value of useWeighting.
        /// </summary>
        private Double weight;

        #endregion


        #region Constructors

        /// <summary>
        /// Takes the weight from MethodSetupConfig.RTAverageWeightFactor, read when the command is
        /// built, so GetParameters records the value that was in effect at that moment.
        /// </summary>
        public CmdAverageRetentionTime(AppCommandContext context, Int16 batchId, Int16 compoundId, Boolean useCals, Boolean useQCs, Boolean useWeighting)
            : this(context, batchId, compoundId, useCals, useQCs, useWeighting, MethodSetupConfig.RTAverageWeightFactor)
        {
        }

        [CommandEntry]
        public CmdAverageRetentionTime(AppCommandContext context, Int16 batchId, Int16 compoundId, Boolean useCals, Boolean useQCs, Boolean useWeighting, Double weight)
            : base (context)
        {
            this.batchId = batchId;
            this.compoundId = compoundId;
            this.useCals = useCals;
            this.useQCs = useQCs;
            this.useWeighting = useWeighting;
            this.weight = weight;
        }

        #endregion


        #region AppCommandBase Overrides

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        /// <summary>
        /// Executes this solver command.
        /// </summary>
        public override object Do()
        {
            // compoundId goes through as given, so -1 reaches AverageRetentionTime unchanged; the
            // batch data set is read from the context when Do runs.
            MethodSetupSession.GetInstance(Context).CompoundSetup.AverageRetentionTime(Context.BatchDataSet, batchId, compoundId,
                useCals, useQCs, useWeighting, weight);
            return null;
        }

        public override string GetActionString()
        {
            string actionString = null;
            // -1 is described as the all-compounds case, with no name lookup.
            if (-1 == compoundId)
            {
                actionString = ActionStrings.CmdAverageAllRetentionTimes;
            }
            else
            {
                try
                {
                    // Any exception from the lookup falls to a generic text, which, unlike the
                    // text in CmdAverageCalibrationReplicates, carries no id.
                    String compoundName = Context.MethodDataSet.GetCompoundRow(-1, -1, compoundId).GetCompoundName();
                    actionString = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAverageRetentionTime, compoundName);
                }
                catch (Exception)
                {
                    actionString = ActionStrings.CmdAverageRetentionTimeUnknown;
                }
            }
            return actionString;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[6];
            parameters[0] = batchId;
            parameters[1] = compoundId;
            parameters[2] = useCals;
            parameters[3] = useQCs;
            parameters[4] = useWeighting;
            parameters[5] = weight;
            return parameters;
        }

        #endregion
    }
}
