// Stands in for Microsoft.Reporting.WinForms.SubreportProcessingEventArgs: the sub-report asking for data.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Parameters is a ReportParameter list here; the library uses ReportParameterInfoCollection.
    /// </summary>
    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, IList<ReportParameter> parameters)
        {
            ReportPath = reportPath;
            Parameters = parameters;
        }

        public string ReportPath { get; private set; }
        public IList<ReportParameter> Parameters { get; private set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
    }
}
