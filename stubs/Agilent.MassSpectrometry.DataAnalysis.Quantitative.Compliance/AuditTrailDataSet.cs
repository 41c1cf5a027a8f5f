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
            DataTable entry = this.Tables.Add("Entry");
            entry.Columns.Add("ID", typeof(string));
            entry.Columns.Add("Name", typeof(string));
            entry.Columns.Add("User", typeof(string));
            entry.Columns.Add("Time", typeof(DateTime));
            entry.Columns.Add("Action", typeof(string));
            entry.Columns.Add("Reason", typeof(string));
            entry.Columns.Add("Comment", typeof(string));
            entry.Columns.Add("Succeeded", typeof(bool));
            entry.Columns.Add("Message", typeof(string));
            entry.Columns.Add("Exception", typeof(string));
            entry.Columns.Add("InSession", typeof(bool));
        }
    }
}
