using System;
using System.Linq;
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using Agilent.CyvaVik.Framework.Common.Utilities;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// Rewrites stored correction factors so that a value of zero and a value of -1 both mean
    /// "default", then fills default result factors from the setup.
    /// </summary>
    internal sealed class CorrectionFactorsAcamlFix : IAcamlFix
    {
        #region IAcamlFix

        /// <summary>
        /// Runs at position 10 among the fixes, ahead of higher order numbers such as the run type
        /// fix at 80.
        /// </summary>
        public int OrderNumber { get { return 10; } }

        /// <summary>
        /// Apply the fixes
        /// </summary>
        /// <param name="pathHelper">The path helper that contains references to the files of the AC results</param>
        /// <param name="acaml">The Acaml object containing the data the fix has to apply on</param>
        /// <returns>True if the Acaml object has been changed because of the fixes</returns>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            var changed = false;

            // A document with no injections has no results to unify, so the setups are left
            // untouched as well.
            if (acaml.Doc.Content.Injections == null)
                return false;

            var results = from InjectionResultType s in acaml.Doc.Content.Injections.Results select s.DAParam;

            // Every result's dilution factors and multipliers are normalized before any
            // comparison, so a stored zero counts as default (-1) further down.
            foreach (var result in results)
            {
                if (result == null)
                {
                    continue;
                }

                if (result.DilutionFactors != null)
                {
                    changed |= UnifyDefaultValue(result.DilutionFactors);
                }

                if (result.Multipliers != null)
                {
                    changed |= UnifyDefaultValue(result.Multipliers);
                }
            }

            var setups = from SampleSetupType s in acaml.Doc.Content.Samples.Setups select s.DAParam;
            foreach (var setup in setups)
            {
                if (setup.DilutionFactors != null)
                {
                    changed |= UnifyDefaultValue(setup.DilutionFactors);
                }

                if (setup.Multipliers != null)
                {
                    changed |= UnifyDefaultValue(setup.Multipliers);
                }
            }

            // This must run after the unify loops, because it only recognizes defaults written as
            // -1.
            changed |= ReplaceResultDefaultWithSetupValue(acaml);

            return changed;
        }

        /// <summary>
        /// Check if this fix needs to be applied
        /// </summary>
        /// <param name="pathHelper">The path helper that contains references to the files of the AC results</param>
        /// <param name="acaml">The Acaml object containing the data the fix has to apply on</param>
        /// <returns>True if the Acaml object will be changed because of the fix; otherwise false</returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            // Always reports that a fix is needed; Apply decides whether anything actually
            // changed.
            return true;
        }
        #endregion IAcamlFix

        /// <summary>
        /// Compare the setuip and result correction factors and replace the result value if it is default (-1) by the setup if
        /// the former exists
        /// </summary>
        /// <param name="setupFactors">The setip correction factors</param>
        /// <param name="resultFactors">The result correction factors</param>
        private static bool CompareAndReplaceCorrectionFactors(List<CorrectionFactorType> setupFactors, List<CorrectionFactorType> resultFactors)
        {
            var changed = false;
            if (setupFactors == null || resultFactors == null)
            {
                return false;
            }

            // Factors are matched by index, so the setup list must be in the same order as the
            // result list. Result entries beyond the setup count keep their -1.
            for (int i = 0; i < resultFactors.Count; i++)
            {
                if (resultFactors[i].CorrectionFactor.Val.Equals(-1) && setupFactors.Count > i)
                {
                    // A setup value that is itself default is not copied, so the result keeps -1
                    // and changed stays false.
                    if (!setupFactors[i].CorrectionFactor.Val.Equals(-1))
                    {
                        resultFactors[i].CorrectionFactor.Val = setupFactors[i].CorrectionFactor.Val;
                        changed = true;
                    }
                }
            }

            return changed;
        }

        private static bool ReplaceResultDefaultWithSetupValue(IACAML acaml)
        {
            var changed = false;
            var results = acaml.Doc.Content.Injections.Results;

            foreach (var result in results)
            {
                if (result.DAParam == null)
                {
                    continue;
                }

                // A result is skipped only when neither its dilution factors nor its multipliers
                // contain a -1 entry.
                if (result.DAParam.DilutionFactors == null
                    || result.DAParam.DilutionFactors.Count <= 0
                    || !(result.DAParam.DilutionFactors.Any(x => x.CorrectionFactor.Val.Equals(-1))))
                {
                    if (result.DAParam.Multipliers == null
                        || result.DAParam.Multipliers.Count <= 0
                        || !(result.DAParam.Multipliers.Any(x => x.CorrectionFactor.Val.Equals(-1))))
                    {
                        continue;
                    }
                }

                // The setup is the one of the sample whose measurement refers to the result's injection.
                var setup = acaml.GetSampleSetups().FindById(acaml.GetSampleMeasData()
                    .Where(m => m.InjectionMeasData_IDs != null && m.InjectionMeasData_IDs.Any(i => i.TryGetGuid() == result.InjectionMeasData_ID.TryGetGuid()))
                    .Select(m => m.SampleSetup_ID.TryGetGuid()).FirstOrDefault());
                changed |= CompareAndReplaceCorrectionFactors(setup?.DAParam?.DilutionFactors, result.DAParam.DilutionFactors);
                changed |= CompareAndReplaceCorrectionFactors(setup?.DAParam?.Multipliers, result.DAParam.Multipliers);
            }

            return changed;
        }

        /// <summary>
        /// Unify the default value to -1
        /// </summary>
        /// <param name="correctionFactors">List of correction factor</param>
        /// <returns>True if the document of the correction factor was modified; otherwise false</returns>
        private static bool UnifyDefaultValue(IEnumerable<CorrectionFactorType> correctionFactors)
        {
            var changed = false;
            // Only an exact 0 is rewritten. For example, factors 0, 2.5 and 0 become -1, 2.5 and
            // -1.
            foreach (var correctionFactor in correctionFactors.Where(correctionFactor => correctionFactor.CorrectionFactor.Val.Equals(0)))
            {
                correctionFactor.CorrectionFactor.Val = -1;
                changed = true;
            }

            return changed;
        }
    }
}
