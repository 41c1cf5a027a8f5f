// Stands in for the quantitative compliance assembly's audit-trail data set: the locked entries of an audit trail (table Entry), handed to the viewer.
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    [Serializable]
    public class AuditTrailDataSet : DataSet
    {
        public AuditTrailDataSet()
        {
            this.DataSetName = "AuditTrailDataSet";
            this.Tables.Add(new EntryDataTable());
        }

        public EntryDataTable Entry
        {
            get { return (EntryDataTable)this.Tables["Entry"]; }
        }

        /// <summary>The audit trail entries: one row per audited action.</summary>
        [Serializable]
        public class EntryDataTable : DataTable
        {
            public EntryDataTable() : base("Entry")
            {
                Columns.Add("ID", typeof(string));
                Columns.Add("Name", typeof(string));
                Columns.Add("User", typeof(string));
                Columns.Add("Time", typeof(DateTime));
                Columns.Add("Action", typeof(string));
                Columns.Add("Reason", typeof(string));
                Columns.Add("Comment", typeof(string));
                Columns.Add("Succeeded", typeof(bool));
                Columns.Add("Message", typeof(string));
                Columns.Add("Exception", typeof(string));
                Columns.Add("InSession", typeof(bool));
            }

            public DataColumn ActionColumn
            {
                get { return Columns["Action"]; }
            }

            public DataColumn MessageColumn
            {
                get { return Columns["Message"]; }
            }

            public EntryRow this[int index]
            {
                get { return (EntryRow)Rows[index]; }
            }

            public EntryRow NewEntryRow()
            {
                return (EntryRow)NewRow();
            }

            public void AddEntryRow(EntryRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(EntryRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EntryRow(builder);
            }
        }

        public class EntryRow : DataRow
        {
            internal EntryRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ID { get { return (string)this["ID"]; } set { this["ID"] = value; } }

            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }

            public string User { get { return (string)this["User"]; } set { this["User"] = value; } }

            public DateTime Time { get { return (DateTime)this["Time"]; } set { this["Time"] = value; } }

            public string Action { get { return (string)this["Action"]; } set { this["Action"] = value; } }

            public string Reason { get { return this["Reason"] as string; } set { this["Reason"] = value; } }

            public string Comment { get { return this["Comment"] as string; } set { this["Comment"] = value; } }

            public bool Succeeded { get { return (bool)this["Succeeded"]; } set { this["Succeeded"] = value; } }

            public string Message { get { return this["Message"] as string; } set { this["Message"] = value; } }

            public string Exception { get { return this["Exception"] as string; } set { this["Exception"] = value; } }

            public bool InSession { get { return (bool)this["InSession"]; } set { this["InSession"] = value; } }
        }
    }
}
