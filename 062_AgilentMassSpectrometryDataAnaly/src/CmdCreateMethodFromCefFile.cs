/*
 * Builds or extends the method from a CEF file. One flag decides both whether the session appends
 * to the current method and which action text template is used. The path and the flag are the only
 * state, and GetParameters returns them in constructor order.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCreateMethodFromCEFFile")]
    public sealed class CmdCreateMethodFromCefFile : AppCommandBase
    {
        private string cefFilePath;
        private bool appendToCurrentMethod;

        [CommandEntry]
        public CmdCreateMethodFromCefFile(AppCommandContext context, string cefFilePath, bool appendToCurrentMethod)
            : base(context)
        {
            this.cefFilePath = cefFilePath;
            this.appendToCurrentMethod = appendToCurrentMethod;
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
            // The flag goes through unchanged, so create versus append is decided inside the
            // session method.
            MethodSetupSession.GetInstance(Context).CreateMethodFromCEFFile(cefFilePath, appendToCurrentMethod);
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[2];
            parameters[0] = cefFilePath;
            parameters[1] = appendToCurrentMethod;
            return parameters;
        }

        public override string GetActionString()
        {
            // The template follows the same flag as Do: true reads as an append and false as a
            // create, and both show the file path.
            if (appendToCurrentMethod)
            {
                return String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAppendMethodFromCEFFile, cefFilePath);
            }
            else
            {
                return String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCreateMethodFromCEFFile, cefFilePath); 
            }
        }
    }
}
