/*
 * Displays and prints an audit-trail log from an AuditTrailDataSet as an RDLC report in a
 * ReportViewer control. The constructor stores the data set, report file name, detail flag, type
 * and title, then builds the controls and hooks sub-report processing. GenerateAuditTrailLogReport
 * picks the detailed or summary template, binds the AuditTrailEntry table and sets three report
 * parameters, and PrintAuditTrailLogReport calls it before printing. When the layout reaches its
 * "LoggableModificationReport" sub-report, the handler feeds it one entry row and that entry's
 * supporting rows, located by a row index passed down from the parent report.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class FormAuditTrailLogReportViewer : Form
    {
        /// <summary>
        /// Source of the main report's rows and, by row index, of each sub-report's rows.
        /// </summary>
        private AuditTrailDataSet m_auditTrailDataSet;
        private string m_strReportFileName;
        /// <summary>
        /// Selects between the detailed and summary template settings in
        /// GenerateAuditTrailLogReport.
        /// </summary>
        private bool m_bDoDetailedReport;
        private string m_strReportType;
        private string m_strReportTitle;
        private Size m_parentFormSize;
        private ReportViewerCleaner m_cleaner;
        private IContainer components;
        private ReportViewer reportViewerAuditTrailLog;

        public FormAuditTrailLogReportViewer(Size parentFormSize, AuditTrailDataSet auditTrailDataSet, string strReportFileName, bool bDoDetailedReport,
                                                                                    string strReportType, string strReportTitle)
        {
            m_cleaner = new ReportViewerCleaner();
            m_auditTrailDataSet = auditTrailDataSet;
            m_strReportFileName = strReportFileName;
            m_bDoDetailedReport = bDoDetailedReport;
            m_strReportType     = strReportType;
            m_strReportTitle    = strReportTitle;            
            m_parentFormSize    = parentFormSize;
            // The viewer exists only after InitializeComponent, so the handler collection and the
            // SubreportProcessing subscription must come after it.
            InitializeComponent();
            this.m_cleaner.CollectHandlers();
            reportViewerAuditTrailLog.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_AuditTrailLogSubreportProcessing);
        }

        #region WinForm Events
        /// <summary>
        /// Sizes the form to its parent and refreshes the report viewer.
        /// </summary>
        private void FormAuditTrailLogReportViewer_Load(object sender, EventArgs e)
        {
            // The viewer is anchored to all four edges, so it grows with the form to the parent's
            // size. RefreshReport renders whatever template, data sources and parameters
            // GenerateAuditTrailLogReport has set on the local report.
            this.Size = m_parentFormSize;
            reportViewerAuditTrailLog.RefreshReport();
        }
        #endregion

        #region Print Audit-trail Log
        /// <summary>
        /// Generates the report in the report viewer and prints the audit-trail log report
        /// using the given report document.
        /// </summary>
        public void PrintAuditTrailLogReport(RDLCReportDocument doc)
        {
            // Binds template, data and parameters first so the viewer holds a complete report when
            // the document prints it.
            GenerateAuditTrailLogReport();
            doc.PrintReport(reportViewerAuditTrailLog);
        }
        #endregion

        #region Generate Audit-trail Log Report
        /// <summary>
        /// Generates the Audit-trail Log Report RDLC file into the Report Viewer 
        /// control for display (or printing).
        /// </summary>
        internal void GenerateAuditTrailLogReport()
        {
            this.reportViewerAuditTrailLog.Visible = true; // Show  report in report viewer control

            // Get location of report template file
            string strReportTemplateFile = m_bDoDetailedReport ? Properties.Settings.Default.AuditTrailLogDetailedReportTemplatePath :
                                                                 Properties.Settings.Default.AuditTrailLogSummaryReportTemplatePath;

            // First time through, set the full path to the audit-trail log report.
            if (this.reportViewerAuditTrailLog.LocalReport.ReportPath == null)
            {
                // Because this runs only while ReportPath is null, later calls keep the first
                // template, even if the detail flag would select the other one.
                string reportTemplate = MSDChemUtil.GetRDLCTemplate(null, strReportTemplateFile);
                this.reportViewerAuditTrailLog.LocalReport.ReportPath = reportTemplate;
            }
            this.reportViewerAuditTrailLog.LocalReport.DisplayName = Properties.Resources.IDS_AUDIT_TRAIL_LOG_DISPLAY_NAME;
            // Clearing first keeps repeated calls from stacking duplicate "AuditTrailEntry"
            // sources.
            this.reportViewerAuditTrailLog.LocalReport.DataSources.Clear();
            this.reportViewerAuditTrailLog.LocalReport.DataSources.Add(new ReportDataSource("AuditTrailEntry", (DataTable)m_auditTrailDataSet.AuditTrailEntry));

            ReportParameter reportTitle = new ReportParameter("ReportTitle", m_strReportTitle);
            ReportParameter reportType  = new ReportParameter("ReportType", m_strReportType);

            string auditTargetFileName;
            // Without a Globals row or description, the name of the folder holding the report file
            // is used: for "C:\data\sample.D\audit.xml", GetDirectoryName gives "C:\data\sample.D"
            // and GetFileName then gives "sample.D".
            if (m_auditTrailDataSet.Globals.Count == 0 || String.IsNullOrEmpty(m_auditTrailDataSet.Globals[0].AuditTargetDescription))
            {
                auditTargetFileName = Path.GetDirectoryName(m_strReportFileName);
                auditTargetFileName = Path.GetFileName(auditTargetFileName);
            }
            else
            {
                auditTargetFileName = m_auditTrailDataSet.Globals[0].AuditTargetDescription;
            }
            ReportParameter reportDataSetFileName = new ReportParameter("ReportDataSetFileName", auditTargetFileName);

            List<ReportParameter> parameters = new List<ReportParameter>(2);
            parameters.Add(reportTitle);
            parameters.Add(reportType);
            parameters.Add(reportDataSetFileName);

            // The three parameter names must match those declared in the RDLC template.
            this.reportViewerAuditTrailLog.LocalReport.SetParameters(parameters);
        }
        #endregion

        #region Local Report Events
        /// <summary>
        /// Event is raised for each sub-report element in the RDLC report layout file, and in this case, specifically, the
        /// sub-report element named "LoggableModificationReport" in the AuditTrailLog[Detailed|Summary].rdlc report-layout file.
        /// </summary>
        private void LocalReport_AuditTrailLogSubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            string subReportName = e.ReportPath; // the sub-report name specified in the parent's RDLC layout file
            // Other sub-report names are ignored and their data sources left untouched.
            if (String.Equals("LoggableModificationReport", subReportName))
            {
                // Int32.Parse throws on a non-integer value, and Rows[rowIx] throws for an index
                // outside the table.
                string strRowIx = e.Parameters[0].Values[0]; // Index to pass the associated AuditTrailEntry DataRow to the LoggableModification sub-report.
                int rowIx = Int32.Parse(strRowIx, CultureInfo.InvariantCulture); // Get the index of the audit-trail entry from the subreport

                DataRow[] audtTrailEntryDataRows = new DataRow[1];
                // The "as" cast yields null if the row is not a typed AuditTrailEntryRow.
                AuditTrailDataSet.AuditTrailEntryRow row = m_auditTrailDataSet.AuditTrailEntry.Rows[rowIx] as AuditTrailDataSet.AuditTrailEntryRow; // Create data row to be passed to the sub-report using ReportDataSource.
                audtTrailEntryDataRows[0] = row;

                DataRow[] loggableModificationRows = m_auditTrailDataSet.SupportingDetailRows(rowIx);
                // Cleared on every call so each sub-report instance receives only its own entry
                // and supporting rows; the two source names must match the sub-report's data set
                // names.
                e.DataSources.Clear();
                e.DataSources.Add(new ReportDataSource("AuditTrailEntry", audtTrailEntryDataRows));
                e.DataSources.Add(new ReportDataSource("LoggableModification", loggableModificationRows));
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.reportViewerAuditTrailLog = new ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewerAuditTrailLog
            // 
            this.reportViewerAuditTrailLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.reportViewerAuditTrailLog.Location = new Point(3, 5);
            this.reportViewerAuditTrailLog.Margin = new Padding(4, 5, 4, 5);
            this.reportViewerAuditTrailLog.Name = "reportViewerAuditTrailLog";
            this.reportViewerAuditTrailLog.Size = new Size(422, 402);
            this.reportViewerAuditTrailLog.TabIndex = 0;
            // 
            // FormAuditTrailLogReportViewer
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(426, 403);
            this.Controls.Add(this.reportViewerAuditTrailLog);
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "FormAuditTrailLogReportViewer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Audit-Trail Log Report Viewer";
            this.Load += new EventHandler(this.FormAuditTrailLogReportViewer_Load);
            this.ResumeLayout(false);
        }
    }
}
