// Stands in for the quantitative compliance assembly's IAuditTrailSettings contract, written from its local implementer (066 AuditTrailSettings) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Audit trail settings.</summary>
    public interface IAuditTrailSettings
    {
        bool AllowApplyReasonToAllFiles(AuditTrailTarget target);
        bool AllowCustomReason(AuditTrailTarget target);
        string[] GetPresetReasons(AuditTrailTarget target);
        bool IsAlwaysEnabled(AuditTrailTarget target);
        bool RequireReasonWhenSaving(AuditTrailTarget target);
    }
}
