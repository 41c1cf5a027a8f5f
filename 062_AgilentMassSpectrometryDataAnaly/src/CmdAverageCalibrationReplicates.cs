/*
 * Asks the method setup session to combine calibration replicates for one compound id, and
 * describes that action by compound name when the name can be found. The id is the only stored
 * state: Do forwards it, GetParameters returns it as the single parameter, and GetActionString
 * uses it for the name lookup.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantAverageCalibrationReplicates")]
    public sealed class CmdAverageCalibrationReplicates : AppCommandBase
    {
        #region Private Members

        private Int16 compoundId;

        #endregion


        #region Constructors

        /// <summary>
        /// This is the only constructor, so every instance targets exactly one compound.
        /// </summary>
        [CommandEntry]
        public CmdAverageCalibrationReplicates(AppCommandContext context, Int16 compoundId)
            : base (context)
        {
            this.compoundId = compoundId;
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
            MethodSetupSession.GetInstance(Context).CombineCalibrationReplicates(compoundId);
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[1];
            parameters[0] = compoundId;
            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                // Looks the name up in the method data set; any exception here, such as there
                // being no row for the id, drops to the catch, which shows the numeric id instead
                // of a name.
                String compoundName = Context.MethodDataSet.GetCompoundRow(-1, -1, compoundId).GetCompoundName();
                actionString = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAverageCalibrationReplicates, compoundName); 
            }
            catch (Exception)
            {
                actionString = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAverageCalibrationReplicatesUnknown, compoundId);
            }
            return actionString;
        }

        #endregion
    }
}
