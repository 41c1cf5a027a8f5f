// Stands in for the unknowns-analysis typed data set: the target-match method table (one settings row per batch
// and sample), with typed rows as the Quant UI method controls read and write them.
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public class UnknownsAnalysisDataSet : DataSet
    {
        public UnknownsAnalysisDataSet()
        {
            DataSetName = "UnknownsAnalysisDataSet";
            TargetMatchMethod = new TargetMatchMethodDataTable();
            Tables.Add(TargetMatchMethod);
        }

        public TargetMatchMethodDataTable TargetMatchMethod { get; private set; }

        public class TargetMatchMethodDataTable : TypedTableBase<TargetMatchMethodRow>
        {
            public TargetMatchMethodDataTable()
            {
                TableName = "TargetMatchMethod";
                BatchIDColumn = Columns.Add("BatchID", typeof(int));
                SampleIDColumn = Columns.Add("SampleID", typeof(int));
                TargetFinalConcentrationRequiredColumn = Columns.Add("TargetFinalConcentrationRequired", typeof(bool));
                TargetQualifierIonRequiredColumn = Columns.Add("TargetQualifierIonRequired", typeof(bool));
                TargetResponseRequiredColumn = Columns.Add("TargetResponseRequired", typeof(bool));
                TargetQualifierIonRatiosWithinRangeRequiredColumn = Columns.Add("TargetQualifierIonRatiosWithinRangeRequired", typeof(bool));
                HitContainsQuantifierIonColumn = Columns.Add("HitContainsQuantifierIon", typeof(bool));
                HitContainsQualifierIonsColumn = Columns.Add("HitContainsQualifierIons", typeof(bool));
                HitQualifierRatioWithinRangeColumn = Columns.Add("HitQualifierRatioWithinRange", typeof(bool));
                HitWithinTargetRTWindowColumn = Columns.Add("HitWithinTargetRTWindow", typeof(bool));
                MatchCompoundNameColumn = Columns.Add("MatchCompoundName", typeof(bool));
                MatchCASNumberColumn = Columns.Add("MatchCASNumber", typeof(bool));
                HitConcentrationEstimationColumn = Columns.Add("HitConcentrationEstimation", typeof(string));
                ManualResponseFactorColumn = Columns.Add("ManualResponseFactor", typeof(double));
                PrimaryKey = new[] { BatchIDColumn, SampleIDColumn };
            }

            public DataColumn BatchIDColumn { get; private set; }
            public DataColumn SampleIDColumn { get; private set; }
            public DataColumn TargetFinalConcentrationRequiredColumn { get; private set; }
            public DataColumn TargetQualifierIonRequiredColumn { get; private set; }
            public DataColumn TargetResponseRequiredColumn { get; private set; }
            public DataColumn TargetQualifierIonRatiosWithinRangeRequiredColumn { get; private set; }
            public DataColumn HitContainsQuantifierIonColumn { get; private set; }
            public DataColumn HitContainsQualifierIonsColumn { get; private set; }
            public DataColumn HitQualifierRatioWithinRangeColumn { get; private set; }
            public DataColumn HitWithinTargetRTWindowColumn { get; private set; }
            public DataColumn MatchCompoundNameColumn { get; private set; }
            public DataColumn MatchCASNumberColumn { get; private set; }
            public DataColumn HitConcentrationEstimationColumn { get; private set; }
            public DataColumn ManualResponseFactorColumn { get; private set; }

            public int Count { get { return Rows.Count; } }

            public TargetMatchMethodRow this[int index] { get { return (TargetMatchMethodRow)Rows[index]; } }

            public TargetMatchMethodRow NewTargetMatchMethodRow() { return (TargetMatchMethodRow)NewRow(); }

            public void AddTargetMatchMethodRow(TargetMatchMethodRow row) { Rows.Add(row); }

            protected override Type GetRowType() { return typeof(TargetMatchMethodRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TargetMatchMethodRow(builder); }

            protected override DataTable CreateInstance() { return new TargetMatchMethodDataTable(); }
        }

        public class TargetMatchMethodRow : DataRow
        {
            internal TargetMatchMethodRow(DataRowBuilder builder) : base(builder) { }

            public int BatchID { get { return (int)this["BatchID"]; } set { this["BatchID"] = value; } }
            public int SampleID { get { return (int)this["SampleID"]; } set { this["SampleID"] = value; } }
            public string HitConcentrationEstimation { get { return (string)this["HitConcentrationEstimation"]; } set { this["HitConcentrationEstimation"] = value; } }
            public double ManualResponseFactor { get { return (double)this["ManualResponseFactor"]; } set { this["ManualResponseFactor"] = value; } }
        }
    }
}
