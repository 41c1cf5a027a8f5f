// Stands in for the report viewer control of Microsoft.Reporting.WinForms (not on the package list,
// does not run on Mono): shows the local report's name, parameters and data rows as plain text.
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox m_text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Controls.Add(m_text);
        }

        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Builds the text at once and ignores any report definition, whereas the real control
        /// processes and renders the report's layout in the background.
        /// </summary>
        public void RefreshReport()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(LocalReport.DisplayName);
            foreach (ReportParameter parameter in LocalReport.Parameters)
            {
                text.AppendLine(parameter.Name + ": " + string.Join(", ", System.Linq.Enumerable.Cast<string>(parameter.Values)));
            }
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                text.AppendLine().AppendLine(source.Name);
                IEnumerable rows = source.Value is DataTable ? (IEnumerable)((DataTable)source.Value).Rows : source.Value as IEnumerable;
                foreach (object row in rows ?? new object[0])
                {
                    DataRow dataRow = row as DataRow;
                    text.AppendLine(dataRow != null ? string.Join("\t", dataRow.ItemArray) : row.ToString());
                }
            }
            m_text.Text = text.ToString();
        }
    }
}
