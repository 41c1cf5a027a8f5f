/*
 * Builds the audit-trail schema in code. The constructor adds the three tables and links
 * AuditTrailEntry.ID to LoggableModification.AuditLogEntryID. Each table overrides row creation,
 * so its rows are the typed row classes, whose properties read and write columns by name. New
 * entries come from AddAuditTrailEntryRow, which numbers them by row count, and modification rows
 * are found by scanning for the entry's ID.
 */
using System;
using System.Data;
using System.Linq;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// The audit trail as a typed data set: one AuditTrailEntry row per logged action, its
    /// LoggableModification rows (joined by AuditLogEntryID = ID) and a Globals row naming what
    /// is audited. ReadXml/WriteXml keep it in a CumulativeAuditTrail.xml file.
    /// </summary>
    public class AuditTrailDataSet : DataSet
    {
        public AuditTrailDataSet()
        {
            DataSetName = "AuditTrailDataSet";
            Tables.Add(new AuditTrailEntryDataTable());
            Tables.Add(new LoggableModificationDataTable());
            Tables.Add(new GlobalsDataTable());
            // The final true also creates constraints: a unique key on ID and a foreign key. With
            // EnforceConstraints on, a modification row whose AuditLogEntryID names no entry
            // cannot be added.
            Relations.Add("AuditTrailEntry_LoggableModification", AuditTrailEntry.IDColumn, LoggableModification.AuditLogEntryIDColumn, true);
        }

        /// <summary>
        /// Tables are looked up by the names their constructors pass to DataTable; the casts hold
        /// because the constructor adds exactly these types.
        /// </summary>
        public AuditTrailEntryDataTable AuditTrailEntry { get { return (AuditTrailEntryDataTable)Tables["AuditTrailEntry"]; } }
        public LoggableModificationDataTable LoggableModification { get { return (LoggableModificationDataTable)Tables["LoggableModification"]; } }
        public GlobalsDataTable Globals { get { return (GlobalsDataTable)Tables["Globals"]; } }

        /// <summary>
        /// Returns the schema with no rows. It is built by the constructor, so the copy keeps the
        /// typed tables and the relation.
        /// </summary>
        public override DataSet Clone()
        {
            AuditTrailDataSet clone = new AuditTrailDataSet();
            clone.EnforceConstraints = EnforceConstraints;
            return clone;
        }

        /// <summary>Logs a new entry now, on this computer, with the next ID.</summary>
        public AuditTrailEntryRow AddAuditTrailEntryRow(string user, string comment, string reason)
        {
            // The new ID is the current row count, e.g. 3 after IDs 0, 1 and 2. Because ID is the
            // primary key, Rows.Add throws ConstraintException if a row already holds that number.
            AuditTrailEntryRow row = AuditTrailEntry.AddAuditTrailEntryRow(AuditTrailEntry.Rows.Count, MSDChemUtil.GetDateStampWithUTCOffset(DateTime.Now, true), user, Environment.MachineName, comment);
            row.Reason = reason;
            return row;
        }

        /// <summary>The original IDs of the entries, comma separated.</summary>
        public string FormatSelectedIDs
        {
            // OriginalID falls back to ID when null, so rows with OriginalID 4, OriginalID 7 and a
            // null OriginalID with ID 9 give "4, 7, 9"; an empty table gives an empty string.
            get { return string.Join(", ", AuditTrailEntry.Rows.Cast<AuditTrailEntryRow>().Select(row => row.OriginalID)); }
        }

        /// <summary>The modification rows of the audit-trail entry with the given ID.</summary>
        public LoggableModificationRow[] SupportingDetailRows(int auditTrailEntryID)
        {
            // Scans every modification row; an entry with no details gives an empty array, not
            // null.
            return LoggableModification.Rows.Cast<LoggableModificationRow>().Where(row => row.AuditLogEntryID == auditTrailEntryID).ToArray();
        }

        public class AuditTrailEntryDataTable : DataTable
        {
            public AuditTrailEntryDataTable() : base("AuditTrailEntry")
            {
                Columns.Add("ID", typeof(int));
                Columns.Add("TimeStamp", typeof(string));
                Columns.Add("User", typeof(string));
                Columns.Add("ComputerName", typeof(string));
                Columns.Add("Comment", typeof(string));
                Columns.Add("OriginalID", typeof(int));
                Columns.Add("Reason", typeof(string));
                Columns.Add("Approved", typeof(bool));
                // The primary key makes ID unique and non-null, which the ID getter's plain cast
                // relies on.
                PrimaryKey = new[] { IDColumn };
            }

            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public AuditTrailEntryRow this[int index] { get { return (AuditTrailEntryRow)Rows[index]; } }
            public AuditTrailEntryRow AddAuditTrailEntryRow(int id, string timeStamp, string user, string computerName, string comment)
            {
                AuditTrailEntryRow row = (AuditTrailEntryRow)NewRow();
                // Values follow column order: OriginalID starts equal to id, Reason is null and
                // Approved is false.
                row.ItemArray = new object[] { id, timeStamp, user, computerName, comment, id, null, false };
                Rows.Add(row);
                return row;
            }
            /// <summary>
            /// Together with NewRowFromBuilder, this makes rows from NewRow, including rows loaded
            /// from XML, instances of AuditTrailEntryRow, so the casts in the indexer and
            /// AddAuditTrailEntryRow succeed.
            /// </summary>
            protected override Type GetRowType() { return typeof(AuditTrailEntryRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AuditTrailEntryRow(builder); }
        }

        public class AuditTrailEntryRow : DataRow
        {
            internal AuditTrailEntryRow(DataRowBuilder builder) : base(builder) { }
            public int ID { get { return (int)this["ID"]; } set { this["ID"] = value; } }
            /// <summary>
            /// String getters use as, so a DBNull cell reads as null instead of throwing.
            /// </summary>
            public string TimeStamp { get { return this["TimeStamp"] as string; } set { this["TimeStamp"] = value; } }
            public string User { get { return this["User"] as string; } set { this["User"] = value; } }
            public string ComputerName { get { return this["ComputerName"] as string; } set { this["ComputerName"] = value; } }
            public string Comment { get { return this["Comment"] as string; } set { this["Comment"] = value; } }
            /// <summary>
            /// A null OriginalID reads as ID, and a null Approved below reads as false.
            /// </summary>
            public int OriginalID { get { return IsNull("OriginalID") ? ID : (int)this["OriginalID"]; } set { this["OriginalID"] = value; } }
            public string Reason { get { return this["Reason"] as string; } set { this["Reason"] = value; } }
            public bool Approved { get { return !IsNull("Approved") && (bool)this["Approved"]; } set { this["Approved"] = value; } }
        }

        public class LoggableModificationDataTable : DataTable
        {
            public LoggableModificationDataTable() : base("LoggableModification")
            {
                Columns.Add("LoggableModificationID", typeof(int));
                Columns.Add("AuditLogEntryID", typeof(int));
                // This table sets no primary key, so LoggableModificationID values are not checked
                // for repeats.
                Columns.Add("ChangeDescription", typeof(string));
            }

            public DataColumn AuditLogEntryIDColumn { get { return Columns["AuditLogEntryID"]; } }
            protected override Type GetRowType() { return typeof(LoggableModificationRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LoggableModificationRow(builder); }
        }

        public class LoggableModificationRow : DataRow
        {
            internal LoggableModificationRow(DataRowBuilder builder) : base(builder) { }
            public int LoggableModificationID { get { return (int)this["LoggableModificationID"]; } set { this["LoggableModificationID"] = value; } }
            /// <summary>
            /// Casts directly, so reading a row whose AuditLogEntryID is null throws
            /// InvalidCastException; SupportingDetailRows reads this on every row.
            /// </summary>
            public int AuditLogEntryID { get { return (int)this["AuditLogEntryID"]; } set { this["AuditLogEntryID"] = value; } }
            public string ChangeDescription { get { return this["ChangeDescription"] as string; } set { this["ChangeDescription"] = value; } }
        }

        public class GlobalsDataTable : DataTable
        {
            public GlobalsDataTable() : base("Globals")
            {
                Columns.Add("AuditTargetDescription", typeof(string));
            }

            public GlobalsRow this[int index] { get { return (GlobalsRow)Rows[index]; } }
            /// <summary>
            /// Count is the number of Globals rows; the indexer throws for an index outside 0 to
            /// Count - 1.
            /// </summary>
            public int Count { get { return Rows.Count; } }
            protected override Type GetRowType() { return typeof(GlobalsRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GlobalsRow(builder); }
        }

        public class GlobalsRow : DataRow
        {
            internal GlobalsRow(DataRowBuilder builder) : base(builder) { }
            public string AuditTargetDescription { get { return this["AuditTargetDescription"] as string; } set { this["AuditTargetDescription"] = value; } }
        }
    }
}
