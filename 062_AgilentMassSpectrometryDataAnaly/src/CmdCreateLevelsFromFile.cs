/*
 * Reads calibration levels from a file into the method's calibration setup. The path given to the
 * constructor is the only state: Do forwards it to ReadCalibrationLevelsFromFile, GetParameters
 * returns it as the single parameter, and the action text embeds it.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCreateLevelsFromFile")]
    public sealed class CmdCreateLevelsFromFile : AppCommandBase
    {
        #region Private Members

        private string levelFile;

        #endregion


        #region Constructors

        [CommandEntry]
        public CmdCreateLevelsFromFile(AppCommandContext context, string levelFile)
            : base (context)
        {
            this.levelFile = levelFile;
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
            // The session is taken from the context at run time, and the path is passed exactly as
            // it was given.
            MethodSetupSession.GetInstance(Context).CalibrationSetup.ReadCalibrationLevelsFromFile(levelFile);
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[1];
            parameters[0] = levelFile;
            return parameters;
        }

        public override string GetActionString()
        {
            return String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCreateLevelsFromFile, levelFile);
        }

        #endregion
    }
}
