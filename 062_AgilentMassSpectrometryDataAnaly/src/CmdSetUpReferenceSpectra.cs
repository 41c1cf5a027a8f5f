using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
#pragma warning disable 1591
    // for historical reasons name does not follow naming rules 
    // so we don not need to improve the documentation
    /// <summary>
    /// Performs setup of Reference Spectra
    /// </summary>
    [CommandClass("QuantSetUpReferenceSpectra")]
    public sealed class CmdSetUpReferenceSpectra : AppCommandBase
#pragma warning restore 1591
    {
        /// <summary>
        /// A null lookup library path chooses setup from data in Do, and a different text in
        /// GetActionString.
        /// </summary>
        private string m_refLibraryPath;
        private string m_lookupLibraryPath;

        /// <summary>
        /// CmdSetUpReferenceSpectra constructor.
        /// <param name="context"></param>
        /// <param name="refLibraryPath">The path of the reference library to lookup.</param>
        /// <param name="lookupLibraryPath">Optional library to use for lookup. Can be null.</param>
        /// </summary>
        [CommandEntry()] // note - no Reversible attribute defaults to false
        public CmdSetUpReferenceSpectra(AppCommandContext context, String refLibraryPath, String lookupLibraryPath)
            : base(context)
        {
            m_refLibraryPath = refLibraryPath;
            m_lookupLibraryPath= lookupLibraryPath;
        }

        /// <summary>
        /// The type of this command (update).
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.UpdateDataSet;
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Status message.</returns>
        public override object Do()
        {
            try
            {
                // The setup works on the current method session from the context.
                ReferenceSpectrumSetup spectrumSetup = new ReferenceSpectrumSetup(MethodSetupSession.GetInstance(this.Context));
                Object returnValue;
                // Checks only for null; an empty string takes the lookup-library path.
                if (m_lookupLibraryPath == null)
                {
                    returnValue = spectrumSetup.SetUpReferenceSpectraFromData(m_refLibraryPath);
                }
                else
                {
                    returnValue = spectrumSetup.SetUpReferenceSpectra(m_refLibraryPath, m_lookupLibraryPath);
                }

                return returnValue;
            }
            catch (System.Exception)
            {
                // Rethrows unchanged, so the caller sees the exception and LogActivity receives
                // it.
                throw;
            }
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters (path of the reference library and lookup library).</returns>
        public override object[] GetParameters()
        {
            return new object[] { m_refLibraryPath, m_lookupLibraryPath };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        public override string GetActionString()
        {
            if (m_lookupLibraryPath == null)
            {
                return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetUpReferenceSpectraFromData,
                    m_refLibraryPath);
            }
            else
            {
                return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetUpReferenceSpectra,
                    m_refLibraryPath, m_lookupLibraryPath);
            }
        }

        /// <summary>
        /// Creates a log activity based on the command
        /// </summary>
        /// <param name="ex">Exception that occurred or null if no error</param>
        public override void LogActivity(Exception ex)
        {
            // Logged against the reference library path, whether the setup succeeded or failed.
            if (ex == null)
            {
                ActivityLogUtils.LogSaveFile(Context.Compliance, m_refLibraryPath);
            }
            else
            {
                ActivityLogUtils.LogFailedToSaveFile(Context.Compliance, m_refLibraryPath, ex.Message);
            }
        }
    }
}
