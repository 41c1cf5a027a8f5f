/*
 * Wraps appending a method file to the current method setup as an app command. The path given to
 * the constructor is stored once, forwarded unchanged to the session's AppendMethodFromFile when
 * Do runs, returned as the single parameter, and shown in the action text.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantAppendMethodFromFile")]
    public sealed class CmdAppendMethodFromFile : AppCommandBase
    {
        private string methodFilePath;

        [CommandEntry]
        public CmdAppendMethodFromFile(AppCommandContext context, string methodFile) : base(context)
        {
            methodFilePath = methodFile;
        }

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        /// <summary>
        /// Executes this solver command.
        /// </summary>
        public override object Do()
        {
            // The session is looked up from the command context on each run and is not kept in a
            // field.
            MethodSetupSession.GetInstance(Context).AppendMethodFromFile(methodFilePath);
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[1];
            parameters[0] = methodFilePath;
            return parameters;
        }

        public override string GetActionString()
        {
            return String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAppendMethodFromFile, methodFilePath); 
        }
    }
}
