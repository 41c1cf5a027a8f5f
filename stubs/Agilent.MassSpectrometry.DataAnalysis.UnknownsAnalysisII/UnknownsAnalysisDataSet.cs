// Stands in for the unknowns-analysis typed data set: the deconvolution (peak detection), library search and
// target-match method tables (settings rows per batch and sample), with typed rows as the Quant UI method controls read and write them;
// also the identification and blank-subtraction method tables and the sample table (batch and sample IDs) the method editor reads.
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public class UnknownsAnalysisDataSet : DataSet
    {
        public UnknownsAnalysisDataSet()
        {
            DataSetName = "UnknownsAnalysisDataSet";
            DeconvolutionMethod = new DeconvolutionMethodDataTable();
            Tables.Add(DeconvolutionMethod);
            LibrarySearchMethod = new LibrarySearchMethodDataTable();
            Tables.Add(LibrarySearchMethod);
            TargetMatchMethod = new TargetMatchMethodDataTable();
            Tables.Add(TargetMatchMethod);
            IdentificationMethod = new IdentificationMethodDataTable();
            Tables.Add(IdentificationMethod);
            BlankSubtractionMethod = new BlankSubtractionMethodDataTable();
            Tables.Add(BlankSubtractionMethod);
            Sample = new SampleDataTable();
            Tables.Add(Sample);
        }

        public IdentificationMethodDataTable IdentificationMethod { get; private set; }

        public BlankSubtractionMethodDataTable BlankSubtractionMethod { get; private set; }

        public SampleDataTable Sample { get; private set; }

        /// <summary>How the hits of one library search stop the search of the next libraries.</summary>
        public class IdentificationMethodDataTable : DataTable
        {
            public IdentificationMethodDataTable()
            {
                TableName = "IdentificationMethod";
                var key = new[] { Columns.Add("BatchID", typeof(int)), Columns.Add("SampleID", typeof(int)), Columns.Add("IdentificationMethodID", typeof(int)) };
                Columns.Add("MultiLibrarySearchType", typeof(string));
                Columns.Add("LimitHitCount", typeof(bool));
                Columns.Add("MaxHitCount", typeof(int));
                Columns.Add("MinMatchScore", typeof(double));
                Columns.Add("PerformExactMass", typeof(bool));
                PrimaryKey = key;
            }

            protected override DataTable CreateInstance() { return new IdentificationMethodDataTable(); }
        }

        /// <summary>Removes components also found in the blank sample (within the RT window and above the threshold).</summary>
        public class BlankSubtractionMethodDataTable : DataTable
        {
            public BlankSubtractionMethodDataTable()
            {
                TableName = "BlankSubtractionMethod";
                var key = new[] { Columns.Add("BatchID", typeof(int)), Columns.Add("SampleID", typeof(int)) };
                Columns.Add("PerformBlankSubtraction", typeof(bool));
                Columns.Add("PeakThresholdType", typeof(string));
                Columns.Add("PeakThreshold", typeof(double));
                Columns.Add("RTWindow", typeof(double));
                PrimaryKey = key;
            }

            protected override DataTable CreateInstance() { return new BlankSubtractionMethodDataTable(); }
        }

        public class SampleDataTable : TypedTableBase<SampleRow>
        {
            public SampleDataTable()
            {
                TableName = "Sample";
                PrimaryKey = new[] { Columns.Add("BatchID", typeof(int)), Columns.Add("SampleID", typeof(int)) };
                Columns.Add("SampleName", typeof(string));
            }

            public int Count { get { return Rows.Count; } }

            public SampleRow this[int index] { get { return (SampleRow)Rows[index]; } }

            protected override Type GetRowType() { return typeof(SampleRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SampleRow(builder); }

            protected override DataTable CreateInstance() { return new SampleDataTable(); }
        }

        public class SampleRow : DataRow
        {
            internal SampleRow(DataRowBuilder builder) : base(builder) { }

            public int BatchID { get { return (int)this["BatchID"]; } set { this["BatchID"] = value; } }
            public int SampleID { get { return (int)this["SampleID"]; } set { this["SampleID"] = value; } }
        }

        public LibrarySearchMethodDataTable LibrarySearchMethod { get; private set; }

        public class LibrarySearchMethodDataTable : TypedTableBase<LibrarySearchMethodRow>
        {
            public LibrarySearchMethodDataTable()
            {
                TableName = "LibrarySearchMethod";
                BatchIDColumn = Columns.Add("BatchID", typeof(int));
                SampleIDColumn = Columns.Add("SampleID", typeof(int));
                IdentificationMethodIDColumn = Columns.Add("IdentificationMethodID", typeof(int));
                LibrarySearchMethodIDColumn = Columns.Add("LibrarySearchMethodID", typeof(int));
                SearchOrderColumn = Columns.Add("SearchOrder", typeof(int));
                LibraryFileColumn = Columns.Add("LibraryFile", typeof(string));
                LibraryPathColumn = Columns.Add("LibraryPath", typeof(string));
                LibraryTypeColumn = Columns.Add("LibraryType", typeof(string));
                Columns.Add("ScreeningEnabled", typeof(bool));
                Columns.Add("ScreeningType", typeof(string));
                Columns.Add("RTMatchFactorType", typeof(string));
                Columns.Add("RTPenaltyType", typeof(string));
                RTCalibrationColumn = Columns.Add("RTCalibration", typeof(string));
                RTRangeColumn = Columns.Add("RTRange", typeof(double));
                RTRangeNoPenaltyColumn = Columns.Add("RTRangeNoPenalty", typeof(double));
                RTMaxPenaltyColumn = Columns.Add("RTMaxPenalty", typeof(double));
                PureWeightFactorColumn = Columns.Add("PureWeightFactor", typeof(double));
                Columns.Add("NISTCompatibility", typeof(bool));
                Columns.Add("RemoveDuplicateHits", typeof(bool));
                PrimaryKey = new[] { BatchIDColumn, SampleIDColumn, IdentificationMethodIDColumn, LibrarySearchMethodIDColumn };
            }

            public DataColumn BatchIDColumn { get; private set; }
            public DataColumn SampleIDColumn { get; private set; }
            public DataColumn IdentificationMethodIDColumn { get; private set; }
            public DataColumn LibrarySearchMethodIDColumn { get; private set; }
            public DataColumn SearchOrderColumn { get; private set; }
            public DataColumn LibraryFileColumn { get; private set; }
            public DataColumn LibraryPathColumn { get; private set; }
            public DataColumn LibraryTypeColumn { get; private set; }
            public DataColumn RTCalibrationColumn { get; private set; }
            public DataColumn RTRangeColumn { get; private set; }
            public DataColumn RTRangeNoPenaltyColumn { get; private set; }
            public DataColumn RTMaxPenaltyColumn { get; private set; }
            public DataColumn PureWeightFactorColumn { get; private set; }

            public int Count { get { return Rows.Count; } }

            public LibrarySearchMethodRow this[int index] { get { return (LibrarySearchMethodRow)Rows[index]; } }

            public LibrarySearchMethodRow NewLibrarySearchMethodRow() { return (LibrarySearchMethodRow)NewRow(); }

            public void AddLibrarySearchMethodRow(LibrarySearchMethodRow row) { Rows.Add(row); }

            protected override Type GetRowType() { return typeof(LibrarySearchMethodRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LibrarySearchMethodRow(builder); }

            protected override DataTable CreateInstance() { return new LibrarySearchMethodDataTable(); }
        }

        public class LibrarySearchMethodRow : DataRow
        {
            internal LibrarySearchMethodRow(DataRowBuilder builder) : base(builder) { }

            public int BatchID { get { return (int)this["BatchID"]; } set { this["BatchID"] = value; } }
            public int SampleID { get { return (int)this["SampleID"]; } set { this["SampleID"] = value; } }
            public int IdentificationMethodID { get { return (int)this["IdentificationMethodID"]; } set { this["IdentificationMethodID"] = value; } }
            public int LibrarySearchMethodID { get { return (int)this["LibrarySearchMethodID"]; } set { this["LibrarySearchMethodID"] = value; } }
            public int SearchOrder { get { return (int)this["SearchOrder"]; } set { this["SearchOrder"] = value; } }
            // null while no library is chosen (the callers test IsNullOrEmpty)
            public string LibraryFile { get { return this["LibraryFile"] as string; } set { this["LibraryFile"] = value; } }
            public string LibraryPath { get { return this["LibraryPath"] as string; } set { this["LibraryPath"] = value; } }
            public string LibraryType { get { return (string)this["LibraryType"]; } set { this["LibraryType"] = value; } }
            public bool ScreeningEnabled { get { return (bool)this["ScreeningEnabled"]; } set { this["ScreeningEnabled"] = value; } }
            public string ScreeningType { get { return (string)this["ScreeningType"]; } set { this["ScreeningType"] = value; } }
            public string RTMatchFactorType { get { return (string)this["RTMatchFactorType"]; } set { this["RTMatchFactorType"] = value; } }
            public string RTPenaltyType { get { return (string)this["RTPenaltyType"]; } set { this["RTPenaltyType"] = value; } }
            public string RTCalibration { get { return (string)this["RTCalibration"]; } set { this["RTCalibration"] = value; } }
            public bool NISTCompatibility { get { return (bool)this["NISTCompatibility"]; } set { this["NISTCompatibility"] = value; } }
            public bool RemoveDuplicateHits { get { return (bool)this["RemoveDuplicateHits"]; } set { this["RemoveDuplicateHits"] = value; } }

            public bool IsScreeningTypeNull() { return IsNull("ScreeningType"); }
            public void SetScreeningTypeNull() { this["ScreeningType"] = DBNull.Value; }
            public bool IsRemoveDuplicateHitsNull() { return IsNull("RemoveDuplicateHits"); }
        }

        public DeconvolutionMethodDataTable DeconvolutionMethod { get; private set; }

        public TargetMatchMethodDataTable TargetMatchMethod { get; private set; }

        public class DeconvolutionMethodDataTable : TypedTableBase<DeconvolutionMethodRow>
        {
            public DeconvolutionMethodDataTable()
            {
                TableName = "DeconvolutionMethod";
                BatchIDColumn = Columns.Add("BatchID", typeof(int));
                SampleIDColumn = Columns.Add("SampleID", typeof(int));
                DeconvolutionMethodIDColumn = Columns.Add("DeconvolutionMethodID", typeof(int));
                AlgorithmColumn = Columns.Add("Algorithm", typeof(string));
                ExcludedMZsColumn = Columns.Add("ExcludedMZs", typeof(string));
                EICSNRThresholdColumn = Columns.Add("EICSNRThreshold", typeof(double));
                LargestPeaksRankedByColumn = Columns.Add("LargestPeaksRankedBy", typeof(string));
                MaxNumPeaksColumn = Columns.Add("MaxNumPeaks", typeof(int));
                UseAreaFilterAbsoluteColumn = Columns.Add("UseAreaFilterAbsolute", typeof(bool));
                AreaFilterAbsoluteColumn = Columns.Add("AreaFilterAbsolute", typeof(double));
                UseAreaFilterRelativeColumn = Columns.Add("UseAreaFilterRelative", typeof(bool));
                AreaFilterRelativeColumn = Columns.Add("AreaFilterRelative", typeof(double));
                UseHeightFilterAbsoluteColumn = Columns.Add("UseHeightFilterAbsolute", typeof(bool));
                HeightFilterAbsoluteColumn = Columns.Add("HeightFilterAbsolute", typeof(double));
                UseHeightFilterRelativeColumn = Columns.Add("UseHeightFilterRelative", typeof(bool));
                HeightFilterRelativeColumn = Columns.Add("HeightFilterRelative", typeof(double));
                TICAnalysisSignalTypeColumn = Columns.Add("TICAnalysisSignalType", typeof(string));
                // deconvolution: RT window of a component (in peak widths), m/z extraction window, ion shape quality
                Columns.Add("RTWindowSizeFactor", typeof(double));
                Columns.Add("LeftMZDelta", typeof(double));
                Columns.Add("RightMZDelta", typeof(double));
                Columns.Add("UseIntegerMZValues", typeof(bool));
                Columns.Add("MinShapeQuality", typeof(double));
                PrimaryKey = new[] { BatchIDColumn, SampleIDColumn, DeconvolutionMethodIDColumn };
            }

            public DataColumn BatchIDColumn { get; private set; }
            public DataColumn SampleIDColumn { get; private set; }
            public DataColumn DeconvolutionMethodIDColumn { get; private set; }
            public DataColumn AlgorithmColumn { get; private set; }
            public DataColumn ExcludedMZsColumn { get; private set; }
            public DataColumn EICSNRThresholdColumn { get; private set; }
            public DataColumn LargestPeaksRankedByColumn { get; private set; }
            public DataColumn MaxNumPeaksColumn { get; private set; }
            public DataColumn UseAreaFilterAbsoluteColumn { get; private set; }
            public DataColumn AreaFilterAbsoluteColumn { get; private set; }
            public DataColumn UseAreaFilterRelativeColumn { get; private set; }
            public DataColumn AreaFilterRelativeColumn { get; private set; }
            public DataColumn UseHeightFilterAbsoluteColumn { get; private set; }
            public DataColumn HeightFilterAbsoluteColumn { get; private set; }
            public DataColumn UseHeightFilterRelativeColumn { get; private set; }
            public DataColumn HeightFilterRelativeColumn { get; private set; }
            public DataColumn TICAnalysisSignalTypeColumn { get; private set; }

            public int Count { get { return Rows.Count; } }

            public DeconvolutionMethodRow this[int index] { get { return (DeconvolutionMethodRow)Rows[index]; } }

            public DeconvolutionMethodRow NewDeconvolutionMethodRow() { return (DeconvolutionMethodRow)NewRow(); }

            public void AddDeconvolutionMethodRow(DeconvolutionMethodRow row) { Rows.Add(row); }

            protected override Type GetRowType() { return typeof(DeconvolutionMethodRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DeconvolutionMethodRow(builder); }

            protected override DataTable CreateInstance() { return new DeconvolutionMethodDataTable(); }
        }

        public class DeconvolutionMethodRow : DataRow
        {
            internal DeconvolutionMethodRow(DataRowBuilder builder) : base(builder) { }

            public string Algorithm { get { return (string)this["Algorithm"]; } set { this["Algorithm"] = value; } }
            public string LargestPeaksRankedBy { get { return (string)this["LargestPeaksRankedBy"]; } set { this["LargestPeaksRankedBy"] = value; } }
            public bool UseAreaFilterAbsolute { get { return (bool)this["UseAreaFilterAbsolute"]; } set { this["UseAreaFilterAbsolute"] = value; } }
            public bool UseAreaFilterRelative { get { return (bool)this["UseAreaFilterRelative"]; } set { this["UseAreaFilterRelative"] = value; } }
            public bool UseHeightFilterAbsolute { get { return (bool)this["UseHeightFilterAbsolute"]; } set { this["UseHeightFilterAbsolute"] = value; } }
            public bool UseHeightFilterRelative { get { return (bool)this["UseHeightFilterRelative"]; } set { this["UseHeightFilterRelative"] = value; } }
            public string TICAnalysisSignalType { get { return (string)this["TICAnalysisSignalType"]; } set { this["TICAnalysisSignalType"] = value; } }

            public bool IsAlgorithmNull() { return IsNull("Algorithm"); }
            public bool IsLargestPeaksRankedByNull() { return IsNull("LargestPeaksRankedBy"); }
            public bool IsUseAreaFilterAbsoluteNull() { return IsNull("UseAreaFilterAbsolute"); }
            public bool IsUseAreaFilterRelativeNull() { return IsNull("UseAreaFilterRelative"); }
            public bool IsUseHeightFilterAbsoluteNull() { return IsNull("UseHeightFilterAbsolute"); }
            public bool IsUseHeightFilterRelativeNull() { return IsNull("UseHeightFilterRelative"); }
            public bool IsTICAnalysisSignalTypeNull() { return IsNull("TICAnalysisSignalType"); }
            public void SetTICAnalysisSignalTypeNull() { this["TICAnalysisSignalType"] = DBNull.Value; }
        }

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
