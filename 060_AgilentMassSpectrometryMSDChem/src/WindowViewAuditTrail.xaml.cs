/*
 * Displays an audit trail data set in a grid and lets the operator preview, print, or approve or
 * disapprove its entries. Preview, print and approval all start from GetSelectionDataSet. It
 * returns either the whole data set or a renumbered copy of the selected rows, and every row
 * carries OriginalID pointing back to the full set. Approval first previews that set and then
 * opens WindowApproveAuditTrail. It then uses each OriginalID to flag the matching rows of
 * TheAuditTrailDataSet in place and appends a new log entry recording the action. The caller
 * learns about the changes through ApprovalActionsTaken and TheAuditTrailDataSet.
 */
using System;
using System.Windows;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using System.Windows.Controls;

namespace Agilent.MassSpectrometry.MSDChem
{
    public partial class WindowViewAuditTrail : Window
    {
        /// <summary>
        /// Set to true only inside the approval loop, so it stays false when the operator cancels
        /// or when the approved set has no rows.
        /// </summary>
        public bool ApprovalActionsTaken { get; private set; } = false;

        /// <summary>
        /// Used to transfer DataSet out of this user interface.
        /// 
        /// This object, is a subset of the main log dataset when only a selection was requested by the operator.
        /// This object is the complete logset when the entire set was requested by the operator.
        /// </summary>
        public AuditTrailDataSet TheAuditTrailDataSet { get; private set; }
        private int m_i32HelpTopicIdentifier;
        private readonly string m_strDataSetFileName;
        private string m_strHelpPathFileName;
        private string m_strReportType;                             //used in invoking report viewer form.
                                                                    //Generates report title and customized filename when exporting.
        private Object m_Parent;
        private string m_strOperatorName;

        /// <summary>
        /// The order of items in the collection is critical
        /// </summary>
        private const int COLUMN_DISPLAYABLE_DATE_TIME = 0;
        private const int COLUMN_INVISIBLE_RAW_DATE_TIME = 1;
        private const int COLUMN_COMPUTER_NAME = 2;
        private const int COLUMN_USER = 3;
        private const int COLUMN_COMMENT = 4;
        private const int COLUMN_REASON = 5;
        private const int COLUMN_INVISIBLE_ID = 6;

        /// <summary>
        /// ShowDetailedReport chooses between the detailed and the summary report title and is
        /// passed to the report viewer. ButtonApprovalVisibility shows or hides the approval
        /// button.
        /// </summary>
        internal WindowViewAuditTrailViewModel ViewModel { get; private set; }

        /// <param name="oParent"></param>
        /// <param name="dataset">
        /// This dataset can be a clone, so the derived class must send it back. 
        ///</param>
        public WindowViewAuditTrail(Object oParent, AuditTrailDataSet dataset, string strDataSetFileName,string strReportType,
                                     string strHelpPathFileName, int i32HelpTopicIdentifier, 
                                     bool bApprovalAvailable, string strOperatorName)
        {
            m_Parent = oParent;
            ViewModel = new WindowViewAuditTrailViewModel();

            InitializeComponent();

            m_strHelpPathFileName = strHelpPathFileName;
            m_i32HelpTopicIdentifier = i32HelpTopicIdentifier;
            m_strDataSetFileName = strDataSetFileName;
            m_strReportType = strReportType;
            m_strOperatorName = strOperatorName;

            // Hidden keeps the button's layout space, unlike Collapsed.
            ViewModel.ButtonApprovalVisibility = bApprovalAvailable ? Visibility.Visible : Visibility.Hidden;
            ViewModel.ShowDetailedReport = true;

            // The data set is kept by reference. Approval changes rows in it and adds an entry to
            // it, and GetSelectionDataSet writes OriginalID on it, so the caller's object sees
            // these changes.
            TheAuditTrailDataSet = dataset;

            if(!String.IsNullOrEmpty(m_strDataSetFileName))
                Title += (" " + m_strDataSetFileName);
            // The grid binds to this window, which exposes TheAuditTrailDataSet, while the rest of
            // the window binds to ViewModel.
            dataGridAuditTrailLog.DataContext = this;
            DataContext = ViewModel;
        }

        private void buttonExit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            MSDChemUtil.ShowHTMLHelp(Path.Combine(m_strHelpPathFileName,"CS_View_or_Print_the_Audit-Trail.htm"));
        }

        /// <summary>
        /// Only operates on a selection subset.  Multiple selection must be supported in the UI, through
        /// control or shift keys.
        /// </summary>
        private void buttonPrintPreview_Click(object sender, RoutedEventArgs e)
        {
            PrintPreviewAuditTrailLogRDLC();
        }

        /// <summary>
        /// Builds the selection data set, shows it modally in the report viewer, and returns it so
        /// approval can map the previewed rows back to the full log. Any failure while generating
        /// or showing the report is rethrown as an ApplicationException carrying the original
        /// message.
        /// </summary>
        private AuditTrailDataSet PrintPreviewAuditTrailLogRDLC()
        {
            AuditTrailDataSet adS;
            string strReportTitle = ViewModel.ShowDetailedReport ?
                        Properties.Resources.IDS_AUDIT_TRAIL_REPORT_TITLE_ALL_DETAILS :
                            Properties.Resources.IDS_AUDIT_TRAIL_REPORT_TITLE_SUMMARY;

            adS = GetSelectionDataSet();

            using (RDLCReportDocument rdlcReportDocument = new RDLCReportDocument(strReportTitle))
            {
                using (FormAuditTrailLogReportViewer auditTrailReportViewer =
                     new FormAuditTrailLogReportViewer(new System.Drawing.Size((int)Width, (int)Height), adS,
                        m_strDataSetFileName, ViewModel.ShowDetailedReport, m_strReportType, strReportTitle))
                {
                    try
                    {
                        auditTrailReportViewer.GenerateAuditTrailLogReport();

                        auditTrailReportViewer.ShowDialog();
                    }
                    catch (Exception exP)
                    {
                        throw new ApplicationException(String.Format(Properties.Resources.IDS_AUDIT_TRAIL_REPORT_FAILED_FORMAT, exP.Message));
                    }
                } // auditTrailReportViewer Using
            }
            return adS;
        }

        /// <summary>
        /// With no selection, the whole data set is returned after OriginalID = ID is set on every
        /// row, so callers can map rows back to the log in the same way in both cases.
        /// </summary>
        private AuditTrailDataSet GetSelectionDataSet()
        {
            // Create a subset dataset from the selection, because
            // the whole thing might not be selected.

            IList SelectedItems = dataGridAuditTrailLog.SelectedItems;
            if (SelectedItems == null || SelectedItems.Count == 0)
            {
                foreach (AuditTrailDataSet.AuditTrailEntryRow row in TheAuditTrailDataSet.AuditTrailEntry.Rows)
                {
                    row.OriginalID = row.ID;
                }
                return TheAuditTrailDataSet;
            }

            // Keying by ID puts the rows in ID order, whatever order they were selected in. A
            // duplicate ID would make Add throw.
            SortedList<int, AuditTrailDataSet.AuditTrailEntryRow> rows = new SortedList<int, AuditTrailDataSet.AuditTrailEntryRow>();
            foreach (var item in SelectedItems)
            {
                AuditTrailDataSet.AuditTrailEntryRow row = (item as DataRowView).Row as AuditTrailDataSet.AuditTrailEntryRow;
                rows.Add(row.ID, row);
            }

            // Clone copies the schema only, so the new tables start empty and row positions match
            // the import order.
            AuditTrailDataSet printDataSet = TheAuditTrailDataSet.Clone() as AuditTrailDataSet;

            //
            // Import selected rows, replacing ID and LogEntryID with a sortable
            // set that starts at 0 and doesn't skip any numbers.
            //

            int entry_index = 0;        // for AuditTrailEntry.ID
            int detail_index = 0;       // for LoggableModification.AuditLogEntryID
            foreach (var printEntryRow in rows)
            {
                try
                {
                    // Constraints stay off while a row is imported with its old IDs and
                    // renumbered. The finally block turns them back on, which checks them, after
                    // each entry's details are in place, even if the import throws.
                    printDataSet.EnforceConstraints = false;

                    printDataSet.AuditTrailEntry.ImportRow(printEntryRow.Value);
                    // The row just imported sits at position entry_index because rows are only
                    // ever appended to the empty clone.
                    AuditTrailDataSet.AuditTrailEntryRow importedEntryRow = printDataSet.AuditTrailEntry.Rows[entry_index] as AuditTrailDataSet.AuditTrailEntryRow;
                    importedEntryRow.OriginalID = importedEntryRow.ID;
                    // Example: selected IDs 7, 3 and 12 are sorted to 3, 7, 12. They become IDs 0,
                    // 1, 2, with OriginalID values 3, 7, 12.
                    importedEntryRow.ID = entry_index;

                    // Get relevant rows in supporting details
                    var detailRows = TheAuditTrailDataSet.SupportingDetailRows(printEntryRow.Key);
                    foreach (var printDetailRow in detailRows)
                    {
                        // Detail rows are looked up in the full data set by the original entry ID,
                        // printEntryRow.Key.
                        printDataSet.LoggableModification.ImportRow(printDetailRow);
                        AuditTrailDataSet.LoggableModificationRow importedDetailRow = printDataSet.LoggableModification.Rows[detail_index] as AuditTrailDataSet.LoggableModificationRow;
                        // Each detail row is repointed to the new entry ID, and
                        // LoggableModificationID is numbered across all entries. For example, if
                        // entry 3 has two details and entry 7 has one, they get IDs 0 and 1 under
                        // entry 0, then ID 2 under entry 1.
                        importedDetailRow.AuditLogEntryID = entry_index;
                        importedDetailRow.LoggableModificationID = detail_index;

                        detail_index++;
                    }

                    entry_index++;
                }
                finally
                {
                    printDataSet.EnforceConstraints = true;
                }
            }

            return printDataSet as AuditTrailDataSet;
        }

        private void buttonPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintAuditTrailLogRDLC();
        }

        /// <summary>
        /// Uses the same selection logic as the preview, but sends the report straight to the
        /// printer through the RDLC document, with no preview window. Failures are wrapped in the
        /// same way.
        /// </summary>
        private void PrintAuditTrailLogRDLC()
        {
            AuditTrailDataSet adS;
            string strReportTitle = ViewModel.ShowDetailedReport ?
                        Properties.Resources.IDS_AUDIT_TRAIL_REPORT_TITLE_ALL_DETAILS :
                            Properties.Resources.IDS_AUDIT_TRAIL_REPORT_TITLE_SUMMARY;

            adS = GetSelectionDataSet();
            using (RDLCReportDocument rdlcReportDocument = new RDLCReportDocument(strReportTitle))
            {
                using (FormAuditTrailLogReportViewer auditTrailReportViewer =
                     new FormAuditTrailLogReportViewer(new System.Drawing.Size((int)Width, (int)Height), adS,
                          m_strDataSetFileName, ViewModel.ShowDetailedReport, m_strReportType, strReportTitle))
                {
                    try
                    {
                        auditTrailReportViewer.PrintAuditTrailLogReport(rdlcReportDocument);
                    }
                    catch (Exception exP)
                    {
                        throw new ApplicationException(String.Format(Properties.Resources.IDS_AUDIT_TRAIL_REPORT_FAILED_FORMAT, exP.Message));
                    }
                } // auditTrailReportViewer Using
            } // rdlcReportDocument Using
        }

        /// <summary>
        /// The preview runs first so the operator sees exactly the entries being judged. Its
        /// returned data set then drives which log rows are changed.
        /// </summary>
        private void buttonApproval_Click(object sender, RoutedEventArgs e)
        {
            // Preview the first
            AuditTrailDataSet printPreviewDataSet = PrintPreviewAuditTrailLogRDLC();

            // Add comment to new entry, and change permission on existing logs
            WindowApproveAuditTrail windowAuditTrailApproval = new WindowApproveAuditTrail(this);
            bool? bShowDialogResult = windowAuditTrailApproval.ShowDialog();

            // ShowDialog returns true only for Approve or Disapprove, because Cancel sets
            // DialogResult to false.
            if (true == bShowDialogResult)
            {
                // reuse this variable and contextual check
                if (true == windowAuditTrailApproval.DialogResult)
                {
                    bool bApprove = WindowApproveAuditTrail.SessionDisposition.Approve == windowAuditTrailApproval.UserButtonChoice;
                    bool bDisapprove = WindowApproveAuditTrail.SessionDisposition.Disapprove == windowAuditTrailApproval.UserButtonChoice;
                    // this is the approval or disapproval button

                    // Make the change on the original trail
                    foreach (AuditTrailDataSet.AuditTrailEntryRow printRow in printPreviewDataSet.AuditTrailEntry.Rows)
                    {
                        ApprovalActionsTaken = true;
                        // Rows[OriginalID] indexes by row position, so this relies on each entry's
                        // ID in the full log being equal to its position in the table.
                        AuditTrailDataSet.AuditTrailEntryRow logRow = TheAuditTrailDataSet.AuditTrailEntry.Rows[printRow.OriginalID] as AuditTrailDataSet.AuditTrailEntryRow;

                        if (bApprove)
                            logRow.Approved = true;
                        else if (bDisapprove)
                            logRow.Approved = false;
                    }

                    // Add a new log entry to the log
                    if (bApprove)
                    {
                        // The new entry is added after the loop, so it is not itself marked as
                        // approved. Its reason text lists FormatSelectedIDs from the previewed
                        // set.
                        TheAuditTrailDataSet.AddAuditTrailEntryRow(m_strOperatorName, windowAuditTrailApproval.ApprovalComment,
                                        String.Format(Properties.Resources.IDS_REASON_APPROVAL_OF_ENTRIES,
                                            printPreviewDataSet.FormatSelectedIDs));
                    }

                    if (bDisapprove)
                    {
                        TheAuditTrailDataSet.AddAuditTrailEntryRow(m_strOperatorName, windowAuditTrailApproval.ApprovalComment,
                                        String.Format(Properties.Resources.IDS_REASON_DISAPPROVAL_OF_ENTRIES,
                                            printPreviewDataSet.FormatSelectedIDs));
                    }
                }
            }

        }


        /// <summary>
        /// Centres over the parent once layout has given ActualWidth and ActualHeight, using the
        /// same formula as the approval dialog. Other parent types leave the default position.
        /// </summary>
        private void AuditTrailLogViewer_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Form parentForm = m_Parent as System.Windows.Forms.Form;
            if (null != parentForm)
            {
                Left = parentForm.Left + (parentForm.Width - ActualWidth) / 2;
                Top = parentForm.Top + (parentForm.Height - ActualHeight) / 2;
            }

            Window parentWindow = m_Parent as Window;
            if (null != parentWindow)
            {
                Left = parentWindow.Left + (parentWindow.Width - ActualWidth) / 2;
                Top = parentWindow.Top + (parentWindow.Height - ActualHeight) / 2;
            }
        }


        /// <summary>
        /// A double-click previews the current grid selection, or the whole log if nothing is
        /// selected.
        /// </summary>
        private void dataGridAuditTrailLog_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PrintPreviewAuditTrailLogRDLC();
        }

    }
}
