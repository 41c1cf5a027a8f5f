namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// This class encapsulates the fix for storing the correct application name and version in the ACAML CreatedByApplication properties.
    /// </summary>
    internal sealed class ApplicationTypeAcamlFix : IAcamlFix
    {
        #region I/F IAcamlFix

        /// <summary>
        /// Gets the order number.
        /// </summary>
        public int OrderNumber
        {
            // Highest order number among these fixes, so if fixes run in ascending order this
            // stamp comes after all the others.
            get { return 990; }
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

            #region Keep backup
            // The backup must be taken before the assignment below, or the name from the original
            // writer is lost.
            acaml.Doc.DocInfo.BackupOriginalApplicationName();
            #endregion Keep backup

            #region Store new
            // Replaces any existing value every time, so loading an already upgraded file stamps
            // the current version again.
            acaml.Doc.DocInfo.CreatedByApplication = new CreatedByApplicationType()
            {
                Item = new AgilentAppType()
                {
                    Name = AgilentApplicationEnum.CyvaVik,
                    Version = AppInfo.FullVersion
                }
            };
            #endregion Store new

            return true;
        }

        /// <summary>
        /// Determines whether this fix is applicable for the specified datafile.
        /// </summary>
        /// <param name="pathHelper">The path helper.</param>
        /// <param name="acaml">The ACAML.</param>
        /// <returns>'true' if this fix should be applied, otherwise 'false'.</returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            // Always applicable; there is no check for a document already carrying the current
            // name and version.
            return true;
        }

        #endregion I/F IAcamlFix
    }
}
