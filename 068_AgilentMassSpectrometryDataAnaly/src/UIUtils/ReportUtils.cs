/*
 * Fills a report context with the current user and compliance details.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

using Agilent.MassHunter.ReportBuilder.Common;
using Agilent.MassHunter.ReportBuilder.Engine;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public static class ReportUtils
    {
        public static void SetupContext(IReportContext context, ICompliance compliance)
        {
            // With no compliance object, the user name comes from the operating-system account and
            // the three compliance fields are set to null; otherwise all four values are copied
            // from the compliance object.
            context.UserName = null == compliance ? Environment.UserName : compliance.UserName;
            context.ComplianceName = null == compliance ? null : compliance.Name;
            context.ComplianceDisplayName = null == compliance ? null : compliance.DisplayName;
            context.ComplianceServer = null == compliance ? null : compliance.Server;
        }
    }
}
