/*
 * Makes signal descriptions unique within each injection's measurement data by prefixing every
 * signal in a group of equal descriptions with its name. A running index is also appended when
 * that injection has signals with duplicate names. NeedsFix only detects the condition. Apply
 * rewrites the descriptions and reports whether any signal changed.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System.Linq;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    internal class UniqueSignalDescriptionAcamlFix : IAcamlFix
    {
        public int OrderNumber
        {
            get
            {
                return 70;
            }
        }

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            bool fixApplied = false;
            // Unlike NeedsFix, this does not check Injections or MeasData for null and depends on
            // them being set.
            foreach (var injections in acaml.Doc.Content.Injections.MeasData)
            {
                var signalsWithDuplicateDescription =
                    injections.Signals
                        .GroupBy(s => s.Description)
                        .Where(g => g.Count() > 1);

                foreach (var duplicateSignals in signalsWithDuplicateDescription)
                {
                    // The index restarts at 1 for each group of equal descriptions.
                    var i = 1;
                    foreach (var signal in duplicateSignals)
                    {
                        // This is true if any two signals in the injection share a Name,
                        // regardless of which signal is being renamed.
                        var unqiueDescription = injections.Signals.GroupBy(s => s.Name)
                            .Where(g => g.Count() > 1)
                            .Select(g => g.Key)
                            .Any(nameDuplicates => nameDuplicates.Any());

                        // For example, the second signal named "DAD1" with description "Sig A"
                        // becomes "DAD1 Sig A_2" when names repeat, and "DAD1 Sig A" otherwise.
                        // Trim drops the joining space when the name is empty.
                        signal.Description = unqiueDescription ? (signal.Name + " " + signal.Description + "_" + i).Trim() : (signal.Name + " " + signal.Description).Trim();
                        fixApplied = true;

                        ++i;
                    }
                }
            }

            return fixApplied;
        }

        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            if (acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.MeasData == null)
            {
                return false;
            }

            // This returns true as soon as any one injection has two signals with equal
            // descriptions.
            return acaml.Doc.Content.Injections.MeasData.Select(injectionMeasData => injectionMeasData.Signals.GroupBy(s => s.Description)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key))
                .Any(duplicates => duplicates.Any());
        }
    }
}
