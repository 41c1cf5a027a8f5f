/*
 * Finds sample setups whose response factor update is set to replace, and marks the injection
 * results linked to them as quantification runs. Setups are matched to sample measurement data by
 * GUID, and each measurement's injection references are then matched to injection results by GUID.
 * The replace flag on each matching setup is cleared as a side effect of the selection predicate,
 * so running the fix twice does not change the result again.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    public class CreateRunTypesAcamlFix : IAcamlFix
    {
        #region IAcamlFix
        public int OrderNumber { get { return 80; } }

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            bool changed = false;

            if (acaml.Doc.Content.Samples == null || acaml.Doc.Content.Samples.Setups == null || acaml.Doc.Content.Injections == null)
            {
                return false;
            }

            // This query is lazy, so the predicate's flag reset runs only while the foreach below
            // enumerates it. A setup with no matching measurement data still gets its flag
            // cleared.
            var replaceSetups =
                acaml.Doc.Content.Samples.Setups
                    .Where(HasResponseFactorUpdateSetToReplace)
                    .Select(sampleSetupType => acaml.Doc.Content.Samples.MeasData
                        .FirstOrDefault(s => s.SampleSetup_ID.GetGuid() == sampleSetupType.GetGuid()))
                    .Where(sampleMeasDataType => sampleMeasDataType != null);

            foreach ( var sampleMeasDataType in replaceSetups)
            {
                // The changed result only counts updated injection results, not cleared setup
                // flags.
                changed |= UpdateInjectionDaParams(acaml, sampleMeasDataType);
            }

            return changed;
        }
        
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            if (acaml.Doc.Content.Samples == null)
            {
                return false;
            }
            var sampleDaParams = 
                from SampleSetupType s in acaml.Doc.Content.Samples.Setups
                select s.DAParam;

            
            // This returns true if at least one setup still requests replace. Once Apply has run
            // and cleared those flags, it returns false for the same document.
            return sampleDaParams
                .Any(sampleDataAnalysisParamType => sampleDataAnalysisParamType != null && sampleDataAnalysisParamType.ResponseFactorUpdate == ResponseFactorUpdateEnum.RESPONSE_FACTOR_REPLACE);
        }
        #endregion

        private static bool HasResponseFactorUpdateSetToReplace(ISampleSetupType sampleSetup)
        {
            if (sampleSetup.DAParam != null
                && sampleSetup.DAParam != null
                && sampleSetup.DAParam.ResponseFactorUpdate == ResponseFactorUpdateEnum.RESPONSE_FACTOR_REPLACE)
            {
                // The flag is reset so the replace request is used once, and the Specified flag is
                // turned off alongside it.
                sampleSetup.DAParam.ResponseFactorUpdate = ResponseFactorUpdateEnum.NotChanged;
                sampleSetup.DAParam.ResponseFactorUpdateSpecified = false;
                return true;
            }

            return false;
        }

        private static bool UpdateInjectionDaParams(IACAML acaml, ISampleMeasDataType sampleMeasData)
        {
            bool changed = false;

            if (sampleMeasData.InjectionMeasData_IDs != null && acaml.Doc.Content.Injections.Results != null)
            {
                // Each referenced ID maps to the first result whose injection measurement GUID
                // matches it. Any ID with no match yields null, which the filter below drops.
                var measurements = from referenceType in sampleMeasData.InjectionMeasData_IDs
                                   select acaml.Doc.Content.Injections.Results.FirstOrDefault(r => r.InjectionMeasData_ID != null &&
                                                                                                   r.InjectionMeasData_ID.GetGuid() == referenceType.GetGuid());
                foreach (var injectionResult in measurements.Where(injectionResult => injectionResult != null))
                {
                    // This replaces any existing run types with a single quantification entry.
                    injectionResult.DAParam.RunTypes = new List<RunTypeAndReplicationType> { (new RunTypeAndReplicationType { Val = RunTypeEnum.QUANTIFICATION }) };
                    changed = true;
                }
            }

            return changed;
        }
    }
}
