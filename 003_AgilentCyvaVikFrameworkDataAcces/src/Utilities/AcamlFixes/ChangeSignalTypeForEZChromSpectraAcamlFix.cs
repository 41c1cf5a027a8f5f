namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System;
    using System.Linq;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// This class encapsulates the fix for changing the signal types from 'Spectrum' to 'Spectra' for EZChrom PDA data.
    /// Please see the defect #DE7195 and #DE7186 for more info...
    /// </summary>
    public class ChangeSignalTypeForEZChromSpectraAcamlFix : IAcamlFix
    {
        #region I/F IAcamlFix
        /// <summary>
        /// Gets the order number.
        /// </summary>
        public int OrderNumber
        {
            // Runs after the ChemStation type fix (150), which may already have changed "UV..."
            // signals; those no longer match the "Spectrum" type test here.
            get { return 160; }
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

            if (acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.MeasData == null)
            {
                return false;
            }

            // Add UV information
            var signals =
                from inj in acaml.Doc.Content.Injections.MeasData.Where(i => i != null)
                from s in inj.Signals.Where(s => s != null)
                where (s.Name.Equals("dad - spectra", StringComparison.OrdinalIgnoreCase) ||
                       s.Name.Equals("uvdad - spectra",StringComparison.OrdinalIgnoreCase) ||
                       s.Name.Equals("dad: spectrum", StringComparison.OrdinalIgnoreCase) ||
                       s.Name.StartsWith("pda", StringComparison.OrdinalIgnoreCase))
                      && s.Type == "Spectrum"
                select s;

            foreach (SignalType signal in signals)
            {
                signal.Type = "Spectra";
                wasFixed = true;

                // Names starting with "pda" keep their name and description; only their type
                // changes.
                if (!signal.Name.StartsWith("pda", StringComparison.OrdinalIgnoreCase))
                {
                    // Add new name
                    if (signal.Name.StartsWith("uv", StringComparison.OrdinalIgnoreCase))
                    {
                        signal.Name = signal.Name.Remove(0, 2);
                    }

                    // Example: "uvDAD - Spectra" loses "uv", becomes "DAD - SPECTRA", then "DAD"
                    // and finally "DAD-UV". "DAD: Spectrum" does not contain " - SPECTRA" and
                    // becomes "DAD: SPECTRUM-UV".
                    signal.Name = signal.Name.ToUpperInvariant().Replace(" - SPECTRA", string.Empty) + "-UV";

                    // Add new description
                    signal.Description = signal.Name + " Spectra";
                }
            }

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

            // For all EZChrom entries
            var application = acaml.Doc.DocInfo.CreatedByApplication.Item as AgilentAppType;
            // If the creating application is not an AgilentAppType, the fix still applies; only a
            // known non-EZChrom application is skipped. This test reads the value before
            // ApplicationTypeAcamlFix (990) overwrites it.
            if (application != null && application.Name != AgilentApplicationEnum.EZChrom)
            {
                return false;
            }

            return (acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.MeasData != null);
        }
        #endregion I/F IAcamlFix
    }
}
