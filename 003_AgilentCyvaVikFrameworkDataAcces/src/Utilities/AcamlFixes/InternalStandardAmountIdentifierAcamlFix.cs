using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// This fix validates ACAMLs from DAD 3.4. and lower concerning a workaround for tr243532 and tr245209. 
    /// </summary>
    /// <remarks>
    /// InternalStandardAmounts saved in the ACQDATA files and DAREPORT files created by DAD34 (or earlier)
    /// contain string typed Identifiers. The import of such files into Labstore fails, if the ACAML will be verified against the ACAML schema.
    /// This fix replaces these string typed identifiers with numeric identifiers. Thus, the schema validation of the ACAML file will succeed.   
    /// </remarks>
    public class InternalStandardAmountIdentifierAcamlFix : IAcamlFix
    {
        public int OrderNumber
        {
            get { return 100; }
        }

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            if (acaml.Doc.Content.Samples == null)
            {
                return false;
            }

            // Non-short-circuiting | makes every setup get processed even after one has already
            // changed.
            var result = acaml.Doc.Content.Samples.Setups.Select(s => s.DAParam).Where(p => p.InternalStandards != null)
                .Aggregate(false, (current, dataAnalysisParam) => current | SetNumericIdentifier(dataAnalysisParam.InternalStandards));
            // Samples is checked first, so Results are fixed only when Samples is present.
            if (acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.Results != null)
            {
                result = acaml.Doc.Content.Injections.Results.Select(s => s.DAParam).Where(p => p.InternalStandards != null)
                                .Aggregate(result, (current, dataAnalysisParam) => current | SetNumericIdentifier(dataAnalysisParam.InternalStandards));
            }
            return result;
        }

        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            if (acaml.Doc.Content.Samples == null)
            {
                return false;
            }

            // Only the Setups are checked first; Results are examined only when Setups need
            // nothing.
            var needsFix = acaml.Doc.Content.Samples.Setups.Select(s => s.DAParam).Where(p => p.InternalStandards != null && p.InternalStandards.Count > 0)
                                .Any(p => p.InternalStandards.Any(i => i.Identifier.Item is string));
            if (!needsFix && acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.Results!=null)
            {
                // The identifier in Setups are equal to those in Results - we don't need to check both
                needsFix = acaml.Doc.Content.Injections.Results.Select(s => s.DAParam).Where(p => p.InternalStandards != null && p.InternalStandards.Count > 0)
                                .Any(p => p.InternalStandards.Any(i => i.Identifier.Item is string));
            }
            return needsFix;
        }

        private static bool SetNumericIdentifier(IEnumerable<StandardCompoundAmountType> istdAmounts)
        {
            var result = false;
            var identifier = 1;
            foreach (var istdAmount in istdAmounts)
            {
                // Items that are not strings keep their value but still use up a number.
                if (istdAmount.Identifier.Item is string)
                {
                    istdAmount.Identifier.Item = new IntegerType { Val = identifier };
                    result = true;
                }
                // Numbers come from the position in the list, starting at 1: the third entry
                // becomes 3 even when it is the only string one.
                identifier++;
            }
            return result;
        }
    }
}
