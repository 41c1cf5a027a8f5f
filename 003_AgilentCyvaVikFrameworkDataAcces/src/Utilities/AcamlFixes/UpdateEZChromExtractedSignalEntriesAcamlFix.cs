using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// Updates entries of the type <see cref="SignalType"/> that have a trace identifier longer than 6 characters
    /// (except spectrum max plots) to an ExtractedChromatogram since this is how EZChrom does it.
    /// </summary>
    internal sealed class UpdateEZChromExtractedSignalEntriesAcamlFix : IAcamlFix
    {
        /// <summary>
        /// This literal replaces the signal type, so it must match the type name the readers
        /// expect.
        /// </summary>
        private const string ExtractedChromatogram = "ExtractedChromatogram";

        /// <summary>
        /// Gets a value indicating the execution order of the <see cref="UpdateEZChromExtractedSignalEntriesAcamlFix"/> class compared to other <see cref="IAcamlFix"/> components.
        /// </summary>
        public int OrderNumber
        {
            get 
            { 
                // Runs before the fixes numbered 220, 230 and 240.
                return 190;
            }
        }

        /// <summary>
        /// Fixes an ACAML object model.
        /// </summary>
        /// <param name="pathHelper">A reference to the path helper for the data.</param>
        /// <param name="acaml">An instance of <see cref="IACAML"/> to fix.</param>
        /// <returns><c>True</c> if the ACAML was changed; otherwise <c>false</c>.</returns>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            bool modified = false;

            // Apply does not check Injections or MeasData for null, so it relies on NeedsFix
            // having returned true first.
            foreach (SignalType signalType in acaml.Doc.Content.Injections.MeasData.Where(
                                                injectionMeasData => (null != injectionMeasData)).SelectMany(
                                                    injectionMeasData => injectionMeasData.Signals.Where(
                                                        signalType => (null != signalType.TraceID && 
                                                        signalType.TraceID.Length > 6 && 
                                                        false == signalType.Name.Contains("Spectrum Max Plot")))))
            {
                // Setting the same type again is harmless, but modified is still reported as true
                // on every run.
                signalType.Type = ExtractedChromatogram;
                modified = true;
            }

            return modified;
        }

        /// <summary>
        /// Determines whether fix is needed or not.
        /// </summary>
        /// <param name="pathHelper">A reference to the path helper for the data.</param>
        /// <param name="acaml">An instance of <see cref="IACAML"/> to fix.</param>
        /// <returns><c>True</c> if the ACAML objects needs fixing; otherwise <c>false</c>.</returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            // The fix applies only to documents that a BrandedChemStation or EzChrom application
            // created.
            IAgilentAppType agilentAppType = acaml.Doc.DocInfo.CreatedByApplication.Item as IAgilentAppType;
            return null != agilentAppType && 
                (agilentAppType.Name == AgilentApplicationEnum.BrandedChemStation || 
                    agilentAppType.Name == AgilentApplicationEnum.EzChrom) &&
                    null != acaml.Doc.Content.Injections && 
                    null != acaml.Doc.Content.Injections.MeasData;
        }
    }
}
