/*
 * Renames every injection signal whose name ends in "baluv", ignoring case, to "bal" and sets its
 * type to "Unknown". NeedsFix only checks that measurement data exists, while Apply reports
 * whether any signal was actually changed.
 */
using System;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using System.Linq;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// Renames signals ending with 'baluv' to 'bal' and sets their type to Unknown
    /// </summary>
    internal sealed class IgnoreChemStationUvBalanceSignalEntryAcamlFix : IAcamlFix
    {
        public int OrderNumber
        {
            get { return 60; }
        }

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            var result = false;
            // Measurement entries with a null Signals list are skipped, and the suffix test
            // ignores case, so "DAD1BALUV" matches as well.
            var uvBalSignals = from injectionMeasData in acaml.Doc.Content.Injections.MeasData
                               where injectionMeasData.Signals != null
                               from signalType in injectionMeasData.Signals
                               where signalType.Name.EndsWith("baluv", StringComparison.OrdinalIgnoreCase)
                               select signalType;
            foreach (SignalType signalType in uvBalSignals)
            {
                // The whole name is replaced, not just the suffix: "DAD1baluv" becomes "bal".
                signalType.Name = "bal";
                signalType.Type = "Unknown";
                // Apply returns true only if at least one signal matched.
                result = true;
            }
            return result;
        }

        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            // NeedsFix never looks for "baluv" signals, so any ACAML with measurement data passes.
            return acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.MeasData != null;
        }
    }
}
