// Stands in for the Quant audit-trail viewer's command names checked against the compliance permissions.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView
{
    public static class PermissionNames
    {
        public const string PermissionView = "AuditTrailView";
        public const string PermissionCopy = "AuditTrailCopy";
        public const string PermissionExport = "AuditTrailExport";
        public const string PermissionPrint = "AuditTrailPrint";
        public const string PermissionReview = "AuditTrailReview";
    }
}
