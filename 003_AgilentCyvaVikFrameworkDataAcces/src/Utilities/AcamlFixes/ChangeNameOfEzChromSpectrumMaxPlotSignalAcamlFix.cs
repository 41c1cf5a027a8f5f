namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System;
    using System.Linq;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// This class encapsulates the fix for prefixing the wavelength of the spectra signal to the name of the spectrum max plot signal.
    /// </summary>
    internal sealed class ChangeNameOfEzChromSpectrumMaxPlotSignalAcamlFix : IAcamlFix
    {
        #region I/F IAcamlFix
        /// <summary>
        /// Gets the order number.
        /// </summary>
        public int OrderNumber
        {
            // Runs after both signal type fixes (150 and 160), so the spectra lookup below can
            // find signals whose type was already changed to "Spectra".
            get { return 170; }
        }

        /// <summary>
        /// Applies the fix.
        /// </summary>
        /// <param name="pathHelper">The path helper.</param>
        /// <param name="acaml">The ACAML.</param>
        /// <returns>On success 'true' otherwise 'false'.</returns>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            bool wasFixed = false;
            // A document without injections or measurement data has nothing to rename and reports
            // no change.
            if (acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.MeasData == null)
            {
                return false;
            }

            // Add UV information
            foreach (InjectionMeasDataType injectionMeasData in acaml.Doc.Content.Injections.MeasData.Where(i => i != null && i.Signals != null))
            {
                // Only the first signal named "Spectrum Max Plot" in each injection is renamed;
                // the match ignores case.
                SignalType oldPlot = injectionMeasData.Signals.FirstOrDefault(s =>
                    s.Name.Equals("Spectrum Max Plot", StringComparison.OrdinalIgnoreCase));

                if (oldPlot != null)
                {
                    // Takes the first spectra signal whose name contains "SPECTRA" or "UV" as the
                    // source of the wavelength prefix.
                    SignalType oldSpectra = injectionMeasData.Signals.FirstOrDefault(s =>
                        (s.Type == "Spectra" || s.Type == "Spectrum") &&
                          (s.Name.ToUpperInvariant().Contains("SPECTRA") || s.Name.ToUpperInvariant().Contains("UV")));

                    if (oldSpectra != null)
                    {
                        // Takes three characters, skipping a leading "uv": "UV254" gives "254",
                        // which yields "254-Spectrum Max Plot". A shorter name yields fewer
                        // characters, and a name with none left is not used.
                        int start = oldSpectra.Name.StartsWith("uv", StringComparison.OrdinalIgnoreCase) ? 2 : 0;
                        string wavelength = oldSpectra.Name.Substring(start, Math.Min(3, oldSpectra.Name.Length - start));
                        if (wavelength.Length == 0)
                        {
                            continue;
                        }

                        // We are not sure whether to prefix UV, because this is a spectrum max plot and should also be applicable to DAD 3D data not just UV/VIS single wavelengths
                        oldPlot.Name = $"{wavelength}-{oldPlot.Name}";

                        wasFixed = true;
                    }
                }
            }

            // True only if at least one plot in some injection was renamed.
            return wasFixed;
        }

        /// <summary>
        /// Determines whether this fix is applicable for the specified datafile.
        /// </summary>
        /// <param name="pathHelper">The path helper.</param>
        /// <param name="acaml">The ACAML.</param>
        /// <returns>'true' if this fix should be applied, otherwise 'false'.</returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            return (acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.MeasData != null);
        }

        #endregion I/F IAcamlFix
    }
}
