// Stands in for the Quant audit-trail viewer's factory. Its window is WPF, which does not run here: asking for it
// reports that, and the callers show their error message.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView
{
    public static class AuditTrailWindowFactory
    {
        public static IAuditTrailWindow CreateWindow()
        {
            throw new NotSupportedException("The audit trail viewer window is WPF and does not run here.");
        }
    }
}
