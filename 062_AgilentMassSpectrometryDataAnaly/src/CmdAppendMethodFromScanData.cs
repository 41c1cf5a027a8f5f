/*
 * Appends compounds to the method from a sample's scan data, with the option handling done by
 * CmdMethodFromScanDataBase. The three constructors only forward to the base. The first two differ
 * by the SIM flag, which the first sets to false. The third passes ion selection settings instead
 * of a SIM flag. Do reads the values the base stored, including IonSelectionRules, and hands them
 * to AppendMethodFromScanData on the session of the context.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using CommandModel.Model;

    [CommandClass("QuantAppendMethodFromScanData")]
    public sealed class CmdAppendMethodFromScanData : CmdMethodFromScanDataBase
    {
        /// <summary>
        /// Constructor that initializes the class instance.
        /// </summary>
        /// <param name="context">The working application command context.</param>
        [CommandEntry]
        public CmdAppendMethodFromScanData(AppCommandContext context,
            string sampleDirPath, string libMethodPath, bool withLibrarySearch, int numberOfQualifiers)
            : base(context, sampleDirPath, libMethodPath, withLibrarySearch, numberOfQualifiers, false)
        {
        }

        [CommandEntry]
        public CmdAppendMethodFromScanData(AppCommandContext context,
            string sampleDirPath, string libMethodPath, bool withLibrarySearch, int numberOfQualifiers,
            bool createSIMMethod)
            : base(context, sampleDirPath, libMethodPath, withLibrarySearch, numberOfQualifiers, createSIMMethod)
        {
        }

        /// <summary>
        /// Unlike the other two constructors, this one has no CommandEntry attribute. It passes the
        /// minimum m/z, minimum relative abundance, ion quality metric, mass weighting, m/z
        /// exclusion list and the at-least-one-qualifier flag to the base in place of the SIM flag.
        /// </summary>
        public CmdAppendMethodFromScanData(AppCommandContext context,
            string sampleDirPath, string libMethodPath, bool withLibSearch, int numberOfQualifiers,
            double minMz, double minRelAbundance, string ionQualityMetric, string massWeighting, double[] mzExclusionList, bool needAtLeastOneQualifier
            )
            : base(context, sampleDirPath, libMethodPath, withLibSearch, numberOfQualifiers,
             minMz, minRelAbundance, ionQualityMetric, massWeighting, mzExclusionList, needAtLeastOneQualifier)
        {
        }

        public override object Do()
        {
            // The final true is a fixed argument to the session call, not a constructor option, so
            // every instance passes it.
            MethodSetupSession.GetInstance(Context).AppendMethodFromScanData(SampleDirPath, LibraryMethodPath, WithLibrarySearch, CreateSIMMethod, this.IonSelectionRules, true);
            return null;
        }

        public override string GetActionString()
        {
            // The with-library-search text is used whatever WithLibrarySearch holds. Only the
            // sample path and the library method path fill it.
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAppendMethodFromScanDataWithLibrarySearch, SampleDirPath, LibraryMethodPath);
        }
    }
}
