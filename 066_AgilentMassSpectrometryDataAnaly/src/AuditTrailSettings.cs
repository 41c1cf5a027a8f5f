/*
 * Reports per-target audit trail policy: fixed answers for reason handling, project auditing
 * always on, and DaFile, XsdSfd and XsdRfd auditing forced on only when the compliance permission
 * map sets AlwaysAuditTrail.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    public class AuditTrailSettings : IAuditTrailSettings
    {
        private ComplianceLocal m_compliance;

        public AuditTrailSettings(ComplianceLocal compliance)
        {
            m_compliance = compliance;
        }

        public bool AllowApplyReasonToAllFiles(AuditTrailTarget target)
        {
            return false;
        }

        public bool AllowCustomReason(AuditTrailTarget target)
        {
            return true;
        }

        public string[] GetPresetReasons(AuditTrailTarget target)
        {
            // Gives null, not an empty array, for every target.
            return null;
        }

        public bool IsAlwaysEnabled(AuditTrailTarget target)
        {
            if (target == AuditTrailTarget.Project)
                return true;
            else if (target == AuditTrailTarget.DaFile 
                || target == AuditTrailTarget.XsdSfd
                || target == AuditTrailTarget.XsdRfd)
                return m_compliance._CommandPermission.PermissionMap.AlwaysAuditTrail;
            return false;
        }

        public bool RequireReasonWhenSaving(AuditTrailTarget target)
        {
            return false;
        }
    }
}
