/*
 * Records a sample directory path when the command is built. When the command runs, it asks the
 * method setup session of the context to append method content taken from that sample's
 * acquisition. The same path is also returned as the only parameter and is formatted into the
 * action text, so these three uses always agree.
 */
using System;
using System.Globalization;

using Agilent.CommonUtilities.Utilities;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using CommandModel.Model;

    [CommandClass("QuantAppendMethodFromAcquisition")]
    public sealed class CmdAppendMethodFromAcquisition : AppCommandBase
    {
        /// <summary>
        /// The path is stored as given and passed on unchanged; it is not checked for null or
        /// existence.
        /// </summary>
        string sampleDirPath;

        /// <summary>
        /// Constructor that initializes the class instance.
        /// </summary>
        /// <param name="context">The working application command context.</param>
        [CommandEntry]
        public CmdAppendMethodFromAcquisition(AppCommandContext context, string sampleDirPath)
            : base(context)
        {
            this.sampleDirPath = sampleDirPath;
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        public override object Do()
        {
            // No session is started here, unlike the open-and-apply command, which calls IsActive
            // before GetInstance. Do always returns null.
            MethodSetupSession.GetInstance(Context).AppendMethodFromAcquisition(sampleDirPath);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { sampleDirPath };
        }

        public override string GetActionString()
        {
            return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdAppendMethodFromAcquisition, this.sampleDirPath);
        }
    }
}
