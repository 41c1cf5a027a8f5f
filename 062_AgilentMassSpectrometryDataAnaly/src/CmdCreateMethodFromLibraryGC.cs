/*
 * Builds or extends a GC method from a library file, using an RT calibration file, a target list,
 * a qualifier count, an ion mode and an append flag. The ion mode arrives as a string and is
 * parsed once, in the constructor. Do forwards the stored values to the session's
 * CreateMethodFromLibrary_GC. GetParameters turns the mode back into its name, so the array
 * matches the [CommandEntry] constructor.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCreateMethodFromLibraryGC")]
    public sealed class CmdCreateMethodFromLibraryGC : AppCommandBase 
    {
        #region  Private Members

        private string m_libraryFile;
        private string m_rtCalFile;
        private string m_targetListFile;
        private int m_numQualifiers;
        private bool m_sumQualifiersFromAdditionalSpectra; // obsolete
        private MethodFromLibraryIonMode m_ionMode;
        private bool m_updateRetentionTimeFromData;
        private bool m_append;

        #endregion


        #region Constructors

        [CommandEntry]
        public CmdCreateMethodFromLibraryGC(AppCommandContext context, string libraryFile, string rtCalibrationFile, string targetListFile,
            int numQualifiers, bool sumQualifiersFromAdditionalSpectra, string ionMode, bool appendToCurrentMethod)
            : base(context)
        {
            this.m_libraryFile = libraryFile;
            this.m_rtCalFile = rtCalibrationFile;
            this.m_targetListFile = targetListFile;
            this.m_numQualifiers = numQualifiers;
            this.m_sumQualifiersFromAdditionalSpectra = sumQualifiersFromAdditionalSpectra;
            this.m_append = appendToCurrentMethod;

            MethodFromLibraryIonMode parsedIonMode;
            // Parsing is case-sensitive; a null, empty or unknown name leaves
            // default(MethodFromLibraryIonMode), the enum's zero value, and raises no error.
            if (!string.IsNullOrEmpty(ionMode) && Enum.TryParse(ionMode, out parsedIonMode))
            {
                this.m_ionMode = parsedIonMode;
            }
            else
            {
                this.m_ionMode = default(MethodFromLibraryIonMode);
            }
        }

        #endregion

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        public override object Do()
        {
            // Note: not passing sumQualifiersFromAdditionalSpectra as this is obsolete
            MethodSetupSession.GetInstance(Context).CreateMethodFromLibrary_GC(this.m_libraryFile, this.m_rtCalFile, this.m_targetListFile,
                this.m_numQualifiers, this.m_ionMode, this.m_append);
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // The ion mode is returned as its name, so passing this array back through the
            // constructor parses it to the same value. A mode that fell back to the default comes
            // back as that default's name, not as the original text.
            object[] parameters = new object[]
            {
                this.m_libraryFile,
                this.m_rtCalFile,
                this.m_targetListFile,
                this.m_numQualifiers,
                this.m_sumQualifiersFromAdditionalSpectra,
                this.m_ionMode.ToString(),
                this.m_append
            };
            return parameters;
        }

        public override string GetActionString()
        {
            if (this.m_append)
            {
                // Only the library file appears in either text; the append flag picks the
                // template.
                return String.Format(CultureInfo.CurrentCulture, ActionStrings.CmdAppendMethodFromLibrary, this.m_libraryFile);
            }
            else
            {
                return String.Format(CultureInfo.CurrentCulture, ActionStrings.CmdCreateMethodFromLibrary, this.m_libraryFile);
            }
        }
    }
}
