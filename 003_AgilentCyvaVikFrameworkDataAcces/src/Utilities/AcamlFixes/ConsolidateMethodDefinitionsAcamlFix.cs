namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System;
    using System.Linq;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Merges method definitions whose first data file reference is the same ".pmx" file, keeps the
    /// first one and re-links setups and injections to it.
    /// </summary>
    public class ConsolidateMethodDefinitionsAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Gets the order number.
        /// </summary>
        public int OrderNumber
        {
            // Runs after the signal fixes (150 to 170) and before the application stamp (990).
            get { return 180; }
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

            // Find all method definitions which reference a datafile and ...
            var methodTypesWithDataFileReference =
                acaml.Doc.Content.Methods.Select(methodType => new { methodType, dataFileReference = methodType.BinaryData.GetRelativeDataFileReferences().FirstOrDefault()}).Where(a => !string.IsNullOrEmpty(a.dataFileReference) && a.dataFileReference.EndsWith(".pmx",StringComparison.OrdinalIgnoreCase)).Select(a => a.methodType);

            var guidsWhichWouldBeRemoved = new System.Collections.Generic.List<Guid>();
            // Grouping uses the same first reference as the filter above; the string comparison is
            // exact, so references that differ only in case form separate groups.
            var results = methodTypesWithDataFileReference.GroupBy(m => m.BinaryData.GetRelativeDataFileReferences().FirstOrDefault());
            foreach (var methodDefinitionsWithSameDataFileReferences in results)
            {
                // Check that item is part of a list -> only then consider it
                if (methodDefinitionsWithSameDataFileReferences.Count() > 1)
                {
                    // We need to remove one entry, so set the "reference"-ID for all the others
                    var referenceMethodDefinition = methodDefinitionsWithSameDataFileReferences.ElementAt(0);
                    // Index 0 stays as the target; every later definition in the group is
                    // re-linked to it and queued for removal.
                    for (int i = 1; i <= methodDefinitionsWithSameDataFileReferences.Count() - 1; i++)
                    {
                        var currentMethod = methodDefinitionsWithSameDataFileReferences.ElementAt(i);
                        ReplaceMethodLinkInDaParams(acaml, referenceMethodDefinition, currentMethod);
                        guidsWhichWouldBeRemoved.Add(currentMethod.GetGuid());
                    }
                }
            }

            // Removal is done after all groups are processed, so the Methods list is not changed
            // while the lazy query above is still being enumerated.
            foreach (var methodId in guidsWhichWouldBeRemoved)
            {
                acaml.Doc.Content.Methods.RemoveAll(m => m.GetGuid() == methodId);
            }

            // Returns true even when nothing was merged.
            return true;    // Allow for reading after switching reference only
        }

        /// <summary>
        /// Determines whether this fix is applicable for the specified datafile.
        /// </summary>
        /// <param name="pathHelper">The path helper.</param>
        /// <param name="acaml">The ACAML.</param>
        /// <returns>'true' if this fix should be applied, otherwise 'false'.</returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            return true;
        }

        private static void ReplaceMethodLinkInDaParams(IACAML acaml, IMethodType referenceMethodDefinition,IMethodType currentMethodDefinition)
        {
            // Only DAParam entries with a Method_ID are looked at; matching is by Id, not by guid.
            var listOfSameDaParams = acaml.Doc.Content.Samples.Setups.Select(s => s.DAParam).Where(p => p.Method_ID != null && p.Method_ID.Id == currentMethodDefinition.Id);
            foreach (var daParam in listOfSameDaParams)
            {
                daParam.Method_ID.Id = referenceMethodDefinition.Id;
            }

            if (acaml.Doc.Content.Injections == null)
            {
                return;
            }

            // Injection results need the same re-link, or they would still point to a definition
            // that is removed.
            var listOfSameDaParamsOfInjections = acaml.Doc.Content.Injections.Results.Select(s => s.DAParam).Where(p => p.Method_ID != null && p.Method_ID.Id == currentMethodDefinition.Id);
            foreach (var daParam in listOfSameDaParamsOfInjections)
            {
                daParam.Method_ID.Id = referenceMethodDefinition.Id;
            }
        }
    }
}
