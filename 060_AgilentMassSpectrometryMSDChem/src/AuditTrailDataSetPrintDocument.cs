/*
 * Turns an audit-trail data set into a stream of text lines for printing. Each call to GetLine
 * yields one line: first an entry line with time stamp, comment, user and computer separated by
 * tabs, then one tab-indented line per supporting modification detail of that entry, before moving
 * to the next entry. The row index, detail index and done flag carry this position between calls,
 * and ResetToBeginning rewinds them so the set can be read again.
 */
using System;
using System.Linq;
using System.Drawing.Printing;
using Agilent.MassSpectrometry.MSDChem;


namespace Agilent.MassSpectrometry.MSDChem
{
    public class AuditTrailDataSetPrintDocument : PrintDocument, ITextLineServer
    {
        AuditTrailDataSet m_AuditTrailDataSet;
        /// <summary>
        /// Zero-based index of the entry last emitted; -1 before the first call.
        /// </summary>
        int               m_i32CurrentAuditTrailTableRow;
        /// <summary>
        /// True when the next call must start a new entry; false while detail lines for the current
        /// entry remain.
        /// </summary>
        bool              m_bDoneWithAuditTrailTableRow = true;
        int               m_i32RunningLoggableModificationCount;
        AuditTrailDataSet.LoggableModificationRow[] loggableModificationRows;


        public AuditTrailDataSetPrintDocument(AuditTrailDataSet auditTrailDataSet)
        {
            ResetToBeginning();
            m_AuditTrailDataSet = auditTrailDataSet;
        }


        public bool GetLine(out string strTextLine)
        {
            strTextLine = null;
            AuditTrailDataSet.LoggableModificationRow loggableModificationRow;

            if (m_bDoneWithAuditTrailTableRow)
            {
                // Ends the stream once no entry follows; with an empty table the check is -1 + 1
                // >= 0, so the first call already returns false.
                if (m_i32CurrentAuditTrailTableRow + 1 >= m_AuditTrailDataSet.AuditTrailEntry.Rows.Count)
                {
                    return false;
                }

                m_i32CurrentAuditTrailTableRow++;
                var auditTrailEntryRow = m_AuditTrailDataSet.AuditTrailEntry.Rows[m_i32CurrentAuditTrailTableRow] as AuditTrailDataSet.AuditTrailEntryRow;

                strTextLine = string.Format("{0}\t{1}\t{2}\t{3}",
                                            auditTrailEntryRow.TimeStamp,
                                            auditTrailEntryRow.Comment,
                                            auditTrailEntryRow.User,
                                            auditTrailEntryRow.ComputerName
                );

                m_i32RunningLoggableModificationCount = 0;
                // Detail rows are looked up with a one-based entry number, hence the + 1.
                loggableModificationRows = m_AuditTrailDataSet.SupportingDetailRows(m_i32CurrentAuditTrailTableRow + 1);

                // The flag stays true when an entry has no details, so the next call moves
                // straight to the following entry.
                if (0 != loggableModificationRows.Length)
                {
                    m_bDoneWithAuditTrailTableRow = false;
                }

                return true;
            }

            loggableModificationRow = loggableModificationRows[m_i32RunningLoggableModificationCount];
            strTextLine = string.Format("\t{0}", loggableModificationRow.ChangeDescription);

            // The flag is set on the last detail so the next call starts a new entry. For example,
            // an entry with two details yields three lines: the entry line, detail 0 and detail 1.
            if (m_i32RunningLoggableModificationCount + 1 >= loggableModificationRows.Length)
            {
                m_bDoneWithAuditTrailTableRow = true;
            }

            m_i32RunningLoggableModificationCount++;

            return true;
        }


        public void ResetToBeginning()
        {
            m_i32CurrentAuditTrailTableRow = -1;
            m_i32RunningLoggableModificationCount = 0;
            m_bDoneWithAuditTrailTableRow = true;
        }
    }
}
