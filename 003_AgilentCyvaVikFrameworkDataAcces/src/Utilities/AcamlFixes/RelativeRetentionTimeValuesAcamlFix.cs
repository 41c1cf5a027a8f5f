/*
 * Sets to null every peak relative retention time, EP or plain, whose value is -1 in the injection
 * results. NeedsFix builds two deferred peak queries over the document it is given and keeps them
 * in fields. Apply runs those queries and ignores its own acaml argument, so NeedsFix must run
 * first on the same instance.
 */
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    internal class RelativeRetentionTimeValuesAcamlFix : IAcamlFix
    {
        /// <summary>
        /// These hold deferred queries, not lists: each enumeration rescans every result, signal
        /// result and peak, so Apply sees the values as they are when it runs.
        /// </summary>
        private IEnumerable<PeakType> peaksEpToFix;
        private IEnumerable<PeakType> peaksToFix;

        int IAcamlFix.OrderNumber
        {
            get
            {
                return 240;
            }
        }

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            bool modified = false;

            // Clearing a value inside the loop only changes the peak; the collections being walked
            // stay the same. modified becomes true as soon as either query yields a peak.
            foreach (PeakType peak in peaksEpToFix)
            {
                peak.RelativeRetentionTime_EP = null;
                modified = true;
            }

            foreach (PeakType peak in peaksToFix)
            {
                peak.RelativeRetentionTime = null;
                modified = true;
            }


            return modified;
        }

        /// <summary>
        /// Checks whether the fix is needed or not.
        /// </summary>
        /// <param name="pathHelper">A reference to the path helper for the data.</param>
        /// <param name="acaml">A reference to the object model to check.</param>
        /// <returns><c>True</c> if the object model needs fixing; otherwise <c>false</c>.</returns>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "False positive")]
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            //Injection results needs to be available
            if ((acaml.Doc.Content.Injections == null) ||
                (acaml.Doc.Content.Injections.Results == null))
            {
                return false;
            }

            // The EP and plain values are tested separately, so a peak with -1 in only one of them
            // has only that one cleared.
            peaksEpToFix =
                from result in acaml.Doc.Content.Injections.Results
                from signalresult in result.SignalResults
                from peak in signalresult.Peaks
                where peak.RelativeRetentionTime_EP.TryGetValue() == -1
                select peak;

            peaksToFix =
                 from result in acaml.Doc.Content.Injections.Results
                 from signalresult in result.SignalResults
                 from peak in signalresult.Peaks
                 where peak.RelativeRetentionTime.TryGetValue() == -1
                 select peak;

                // Any stops at the first match; Apply later runs both queries again in full.
                return peaksEpToFix.Any() || peaksToFix.Any();
        }
    }
}
