// Stands in for the local report of Microsoft.Reporting.WinForms: holds the report path, name,
// data sources and parameters; Render produces no pages (no report renderer here).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        public string ReportPath { get; set; }
        public string DisplayName { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        internal List<ReportParameter> Parameters { get; } = new List<ReportParameter>();
        public event SubreportProcessingEventHandler SubreportProcessing;

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            Parameters.Clear();
            Parameters.AddRange(parameters);
        }

        /// <summary>
        /// Never calls createStream, so nothing is written, unlike the real LocalReport, which
        /// renders into the streams that callback returns.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            warnings = new Warning[0];
        }
    }

    public delegate System.IO.Stream CreateStreamCallback(string name, string extension, System.Text.Encoding encoding, string mimeType, bool willSeek);

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class Warning
    {
        public string Message { get; set; }
    }
}
