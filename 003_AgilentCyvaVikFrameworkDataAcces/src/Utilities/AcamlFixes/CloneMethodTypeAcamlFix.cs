 using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using System;
using System.Linq;
using System.Threading;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// In some cases (multiple injections for one sample using the same method) the same <see cref="MethodType"/> can be used in more than one injection.
    /// For example LC sample goes through the autosampler twice (by mistake) and there two injections for it that use the same method.
    /// If that sample is converted through CyvaVik Data Import (due to its raw format) then the Method can be referenced by multiple
    /// <see cref="InjectionMeasDataType"/> elements.
    /// 
    /// This causes problems for Instrument Diagnostics PlugIns to which that elements are passed. They assume that one instance of Method
    /// can be used only by one injection.
    /// Therefore we split such shared Method. The acquisition parameters keep referencing the original Method entry and the injection
    /// results that reference it are pointed to a new Method entry created by making a copy.
    /// </summary>
    internal sealed class CloneMethodTypeAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Gets a value indicating the execution order of the <see cref="CloneMethodTypeAcamlFix"/> class compared to other <see cref="IAcamlFix"/> components.
        /// </summary>
        public int OrderNumber
        {
            get
            {
                // Fixes run by ascending order number, so this runs after the separation media fix
                // (230) and before the relative retention time fix (240).
                return 220;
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
            // The document path is not needed here; only the ACAML content is inspected and
            // changed.
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));

            bool modified = false;
            // Any missing collection means there is nothing to relink, so the document is reported
            // as unchanged.
            if (acaml.Doc.Content.Injections == null ||
                acaml.Doc.Content.Injections.MeasData == null ||
                acaml.Doc.Content.Injections.Results == null ||
                acaml.Doc.Content.Methods == null)
            {
                return false;
            }

            //Handle all injections that have MeasData with an AcqParam.
            foreach (var injectionMeasData in acaml.Doc.Content.Injections.MeasData.Where(i =>
                i != null && i.AcqParam != null && i.AcqParam.Method_ID != null))
            {
                //Find the injection Result for this injectionMeasData.
                InjectionResultType injectionResult = acaml.Doc.Content.Injections.Results.FirstOrDefault(i =>
                    i.InjectionMeasData_ID.Id == injectionMeasData.Id);

                //Try to fix only if IDs are not null.
                if (injectionResult != null && injectionResult.DAParam != null && injectionResult.DAParam.Method_ID != null)
                {
                    // The flags are combined with OR so that one injection left unchanged does not
                    // hide an earlier change.
                    modified |= TryApplyFix(acaml, injectionMeasData, injectionResult);
                }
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

            return acaml.Doc.Content.Injections != null &&
                   acaml.Doc.Content.Injections.MeasData != null &&
                   acaml.Doc.Content.Injections.Results != null &&
                   acaml.Doc.Content.Methods != null;
        }

        private static bool TryApplyFix(IACAML acaml, InjectionMeasDataType injectionMeasData, InjectionResultType injectionResult)
        {
            // This ID is captured before any relinking, so later comparisons still refer to the
            // method that acquisition keeps.
            string acquisitionMethodId = injectionMeasData.AcqParam.Method_ID.Id;

            //Only fix the method (clone) if the actual injection method and result method is the same.
            if (injectionResult.DAParam.Method_ID.Id != injectionMeasData.AcqParam.Method_ID.Id)
            {
                // A result that already points to a different method needs no copy.
                return false;
            }

            //Find the acquisition method.
            MethodType originalMethodType = acaml.Doc.Content.Methods.FirstOrDefault(m => m.Id == acquisitionMethodId);
            if (originalMethodType == null)
            {
                return false;
            }

            //Clone the object to produce an exact copy.
            MethodType clonedMethodType = originalMethodType.Clone(false, CancellationToken.None) as MethodType;
            // If the clone is not a MethodType, nothing is added or relinked and the document
            // stays as it was.
            if (clonedMethodType == null)
            {
                return false;
            }

            //Update the cloned object identifier so that a new Method instance will be added in the ACAML document for the injection Result.
            string newMethodId = Guid.NewGuid().ToString();
            // A new GUID keeps the copy's ID distinct from every existing method entry.
            clonedMethodType.Id = newMethodId;
            acaml.Doc.Content.Methods.Add(clonedMethodType);

            //Change the injection result method reference to the new cloned method.
            injectionResult.DAParam.Method_ID.Id = newMethodId;

            //Change the injection results that use the original acquisition method to use the new cloned method.
            foreach (var sequenceTableEntry in acaml.Doc.Content.Injections.Results.Where(injectionResultType =>
                injectionResultType.DAParam != null &&
                injectionResultType.DAParam.Method_ID != null).Where(injectionResultType =>
                injectionResultType.DAParam.Method_ID.Id == acquisitionMethodId))
            {
                // Every result that shares the acquisition method is moved to the one copy, so
                // later injections that share that method find no match and add no further copies.
                sequenceTableEntry.DAParam.Method_ID.Id = newMethodId;
            }

            return true;
        }
    }
}
