// Stands in for the Quant audit-trail viewer's window contract (a WPF window).
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView
{
    public interface IAuditTrailWindow
    {
        System.Windows.Window Window { get; }

        Permission Permissions { get; set; }

        event EventHandler Reviewed;

        void SetAuditTrail(IAuditTrailFile file);

        void SetDefaultEntryForReview(string userName, string userFullName, string hostName, int projectId, string projectName,
            string appName, string appVersion, string dataPathName, string dataRevisionNumber, string dataAppVersion);

        bool? ShowDialog();
    }
}
