namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System.Linq;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Change all SampleType 'Unspecified' elements to 'Sample'.
    /// </summary>
    internal sealed class ChangeSampleTypeUnspecifiedToSampleAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Gets the order number of this fix
        /// </summary>
        public int OrderNumber
        {
            // Order number among the document fixes.
            get { return 250; }
        }

        /// <summary>
        /// Applies the fix to the input file
        /// </summary>
        /// <param name="pathHelper">
        /// The path helper
        /// </param>
        /// <param name="acaml">
        /// The acaml to apply the fix to
        /// </param>
        /// <returns>
        /// True if fix was applied else false
        /// </returns>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            bool replaced = false;
            // With no sample setups there is nothing to change, and the fix reports that it was
            // not applied.
            if (acaml.Doc.Content.Samples == null || acaml.Doc.Content.Samples.Setups == null)
            {
                return false;
            }

            // Null setups and setups without data analysis parameters are skipped.
            foreach (var sample in acaml.Doc.Content.Samples.Setups.Where(s => s != null).Where(s => s.DAParam != null).Where(s => s.DAParam.Type == SampleTypeEnum.Unspecified))
            {
                sample.DAParam.Type = SampleTypeEnum.Sample;
                replaced = true;
            }

            // True only if at least one sample type was actually changed.
            return replaced;
        }

        /// <summary>
        /// Determines whether the fix needs to be applied to the input file
        /// </summary>
        /// <param name="pathHelper">
        /// The path helper
        /// </param>
        /// <param name="acaml">
        /// The acaml
        /// </param>
        /// <returns>
        /// True if file needs fix else false
        /// </returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            // Returns true whenever sample setups exist, even if none are Unspecified; Apply then
            // decides whether anything changes.
            return acaml.Doc.Content.Samples != null && acaml.Doc.Content.Samples.Setups != null;
        }
    }
}
