// Stands in for the quantitative compliance assembly's audit-trail data set: the locked entries of an audit trail, handed to the viewer.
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
        }
    }
}
