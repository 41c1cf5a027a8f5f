namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System;
    using System.Linq;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// This class encapsulates the fix for changing the signal types from 'Spectrum' to 'Spectra' for Chemstation spectra entries.
    /// Please see the defect #DE7341 - DAIC upgrades wrongly spectra signal types  and 15759 SP2 - Loading Chemstation-omnidriver hybrid (pnp PDA) files gives low wavelengths data errors
    /// for more info...
    /// </summary>
    internal sealed class ChangeSignalTypeForChemStationSpectraEntriesAcamlFix : IAcamlFix
    {
        #region I/F IAcamlFix

        /// <summary>
        /// Gets the order number.
        /// </summary>
        public int OrderNumber
        {
            // Runs before the EZChrom type fix (160) and the max plot rename (170).
            get { return 150; }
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
            // No injections or measurement data means no signals to change, so the result is
            // false.
            if (acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.MeasData == null)
            {
                return false;
            }

            // Add UV information
            foreach (SignalType signal in acaml.Doc.Content.Injections.MeasData.Where(i => i != null).SelectMany(i => i.Signals).Where(s => s != null).Where(
                signal => (signal.Name.ToUpperInvariant().Contains("UV") || signal.Name.StartsWith("msd", StringComparison.OrdinalIgnoreCase)) && signal.Type == "Spectrum"))
            {
                // Only signals whose type is exactly "Spectrum" (case sensitive) and whose name
                // contains "UV" or starts with "msd" are changed, so a second run finds nothing
                // and returns false.
                signal.Type = "Spectra";
                wasFixed = true;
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

            return (acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.MeasData != null);
        }

        #endregion I/F IAcamlFix
    }
}
