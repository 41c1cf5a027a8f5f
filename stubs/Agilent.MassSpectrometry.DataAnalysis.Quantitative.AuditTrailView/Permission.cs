// Stands in for the Quant audit-trail viewer's permissions of the viewing user.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView
{
    [Flags]
    public enum Permission
    {
        None = 0,
        View = 1,
        Copy = 2,
        Export = 4,
        Print = 8,
        Review = 16,
    }
}
