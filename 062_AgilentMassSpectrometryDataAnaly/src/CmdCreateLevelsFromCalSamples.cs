/*
 * Creates calibration levels for the method from the calibration samples of one batch. It does
 * this by handing the context's batch data set and the batch id to the session's calibration
 * setup. The batch id is the only state; it is also the single parameter, and the action text is
 * fixed.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCreateLevelsFromCalSamples")]
    public sealed class CmdCreateLevelsFromCalSamples : AppCommandBase
    {
        #region Private Members

        private Int16 batchId;

        #endregion


        #region Constructors

        [CommandEntry]
        public CmdCreateLevelsFromCalSamples(AppCommandContext context, Int16 batchId)
            : base (context)
        {
            this.batchId = batchId;
        }

        #endregion


        #region AppCommandBase Overrides

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        public override object Do()
        {
            // The batch data set is read from the context when Do runs, not when the command is
            // built.
            MethodSetupSession.GetInstance(Context).CalibrationSetup.CreateCalibrationLevelsFromCalSamples(Context.BatchDataSet, batchId);
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[1];
            parameters[0] = batchId;
            return parameters;
        }

        public override string GetActionString()
        {
            return ActionStrings.CmdCreateLevelsFromCalSamples;
        }
        #endregion
    }
}
