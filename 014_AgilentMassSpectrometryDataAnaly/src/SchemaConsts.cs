namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Defines several schema constants
    /// </summary>
    public sealed class SchemaConsts
    {
        /// batch
        public const string BatchAttrSchemaVersion = "SchemaVersion";
        /// <summary>
        /// Attribute names on the batch root element; the differing spellings are the actual XML
        /// names.
        /// </summary>
        public const string BatchAttrDataTimeStamp = "TimeStamp";
        public const string BatchAttrDataVersion = "DataVersion";
        public const string BatchAttrBatchState = "BatchState";

        /// <summary>
        /// A private constructor keeps this holder of names from being created.
        /// </summary>
        private SchemaConsts()
        {
        }

        #region Tables

        /// <summary>
        /// Batch table name
        /// </summary>
        public static readonly string BatchTableName = "Batch";

        /// <summary>
        /// Target compound table name
        /// </summary>
        public static readonly string TargetCompoundTableName = "TargetCompound";

        /// <summary>
        /// Calibration table name
        /// </summary>
        public static readonly string CalibrationTableName = "Calibration";

        /// <summary>
        /// Target qualifier table name
        /// </summary>
        public static readonly string TargetQualifierTableName = "TargetQualifier";

        /// <summary>
        /// Peak table name
        /// </summary>
        public static readonly string PeakTableName = "Peak";

        /// <summary>
        /// Peak qualifier table name
        /// </summary>
        public static readonly string PeakQualifierTableName = "PeakQualifier";
        #endregion

        #region Columns

        /// <summary>
        /// Batch Id column
        /// </summary>
        public static readonly string BatchBatchID = "BatchID";
        /// <summary>
        /// Sample Id column
        /// </summary>
        public static readonly string BatchSampleID = "SampleID";
        /// <summary>
        /// DA method file path column
        /// </summary>
        public static readonly string BatchDAMethod = "DAMethod";
        /// <summary>
        /// Sample name column
        /// </summary>
        public static readonly string BatchSampleName = "SampleName";
        /// <summary>
        /// Sample position column
        /// </summary>
        public static readonly string BatchSamplePosition = "SamplePosition";
        /// <summary>
        /// Sample type column
        /// </summary>
        public static readonly string BatchSampleType = "SampleType";
        /// <summary>
        /// Level name column
        /// </summary>
        public static readonly string BatchLevelName = "LevelName";

        // target compound table

        /// <summary>
        /// Batch Id column
        /// </summary>
        public static readonly string TargetCompoundBatchID = "BatchID";
        /// <summary>
        /// Sample Id column
        /// </summary>
        public static readonly string TargetCompoundSampleID = "SampleID";
        /// <summary>
        /// Target compound Id column
        /// </summary>
        public static readonly string TargetCompoundCompoundID = "CompoundID";
        /// <summary>
        /// Target compound name column
        /// </summary>
        public static readonly string TargetCompoundCompoundName = "CompoundName";
        /// <summary>
        /// Target compound type column
        /// </summary>
        public static readonly string TargetCompoundCompoundType = "CompoundType";
        /// <summary>
        /// Mass/charge column
        /// </summary>
        public static readonly string TargetCompoundMZ = "MZ";
        /// <summary>
        /// Retention time column
        /// </summary>
        public static readonly string TargetCompoundRetentionTime = "RetentionTime";
        /// <summary>
        /// Curve fit column
        /// </summary>
        public static readonly string TargetCompoundCurveFit = "CurveFit";
        /// <summary>
        /// Weight curve
        /// </summary>
        public static readonly string TargetCompoundCurveFitWeight = "CurveFitWeight";
        /// <summary>
        /// Curve fit Y intercept
        /// </summary>
        public static readonly string TargetCompoundCurveFitOrigin = "CurveFitOrigin";
        /// <summary>
        /// Primary hit peak Id column
        /// </summary>
        public static readonly string TargetCompoundPrimaryHitPeakID = "PrimaryHitPeakID";
        /// <summary>
        /// ISTD concentration
        /// </summary>
        public static readonly string TargetCompoundISTDConcentration = "ISTDConcentration";
        /// <summary>
        /// Expected concentration column
        /// </summary>
        public static readonly string TargetCompoundExpectedConcentration = "ExpectedConcentration";
        /// <summary>
        /// Transition column
        /// </summary>
        public static readonly string TargetCompoundTransition = "Transition";


        // Calibration table

        /// <summary>
        /// Batch Id column
        /// </summary>
        public static readonly string CalibrationBatchID = "BatchID";
        /// <summary>
        /// Sample Id column
        /// </summary>
        public static readonly string CalibrationSampleID = "SampleID";
        /// <summary>
        /// Compound name column
        /// </summary>
        public static readonly string CalibrationCompoundID = "CompoundID";
        /// <summary>
        /// Level Id column
        /// </summary>
        public static readonly string CalibrationLevelID = "LevelID";
        /// <summary>
        /// Name column
        /// </summary>
        public static readonly string CalibrationCalibrationName = "CalibrationName";
        /// <summary>
        /// Level name column
        /// </summary>
        public static readonly string CalibrationLevelName = "LevelName";
        /// <summary>
        /// Level response column
        /// </summary>
        public static readonly string CalibrationLevelResponse = "LevelResponse";
        /// <summary>
        /// Level concentration
        /// </summary>
        public static readonly string CalibrationLevelConcentration = "LevelConcentration";
        /// <summary>
        /// Level enabled
        /// </summary>
        public static readonly string CalibrationLevelEnable = "LevelEnable";


        // target qualifier table

        /// <summary>
        /// Batch Id column
        /// </summary>
        public static readonly string TargetQualifierBatchID = "BatchID";
        /// <summary>
        /// Sample Id column
        /// </summary>
        public static readonly string TargetQualifierSampleID = "SampleID";
        /// <summary>
        /// Compound name column
        /// </summary>
        public static readonly string TargetQualifierCompoundID = "CompoundID";
        /// <summary>
        /// Qualifier Id column
        /// </summary>
        public static readonly string TargetQualifierQualifierID = "QualifierID";
        /// <summary>
        /// Mass/charge column
        /// </summary>
        public static readonly string TargetQualifierMZ = "MZ";
        /// <summary>
        /// Relative response column
        /// </summary>
        public static readonly string TargetQualifierRelativeResponse = "RelativeResponse";


        // peak table

        /// <summary>
        /// Batch Id column
        /// </summary>
        public static readonly string PeakBatchID = "BatchID";
        /// <summary>
        /// Sample Id column
        /// </summary>
        public static readonly string PeakSampleID = "SampleID";
        /// <summary>
        /// Compound name column
        /// </summary>
        public static readonly string PeakCompoundID = "CompoundID";
        /// <summary>
        /// Peak Id column
        /// </summary>
        public static readonly string PeakPeakID = "PeakID";
        /// <summary>
        /// Peak area column
        /// </summary>
        public static readonly string PeakArea = "Area";
        /// <summary>
        /// Peak retention time column
        /// </summary>
        public static readonly string PeakRetentionTime = "RetentionTime";
        /// <summary>
        /// Peak response column
        /// </summary>
        public static readonly string PeakTargetResponse = "TargetResponse";
        /// <summary>
        /// Peak concentration column
        /// </summary>
        public static readonly string PeakCalculatedConcentration = "CalculatedConcentration";


        // peak qualifier table

        /// <summary>
        /// Batch Id column
        /// </summary>
        public static readonly string PeakQualifierBatchID = "BatchID";
        /// <summary>
        /// Sample Id column
        /// </summary>
        public static readonly string PeakQualifierSampleID = "SampleID";
        /// <summary>
        /// Target compound Id column
        /// </summary>
        public static readonly string PeakQualifierCompoundID = "CompoundID";
        /// <summary>
        /// Peak Id column
        /// </summary>
        public static readonly string PeakQualifierPeakID = "PeakID";
        /// <summary>
        /// Qualifier Id column
        /// </summary>
        public static readonly string PeakQualifierQualifierID = "QualifierID";
        /// <summary>
        /// Peak area column
        /// </summary>
        public static readonly string PeakQualifierArea = "Area";
        /// <summary>
        /// Peak retention time column
        /// </summary>
        public static readonly string PeakQualifierRetentionTime = "RetentionTime";

        #endregion

        #region Relations
        /// <summary>
        /// Relation names must match those defined in the dataset schema; a DataSet looks relations
        /// up by name and returns null for an unknown one.
        /// </summary>
        public static readonly string RelationFkBatchTargetCompound = "FK_Batch_TargetCompound";

        public static readonly string RelationFkTargetCompoundTargetQualifier = "FK_TargetCompound_TargetQualifier";

        public static readonly string RelationFkTargetQualifierPeakQualifier = "FK_TargetQualifier_PeakQualifier";

        public static readonly string RelationFkTargetCompoundPeak = "FK_TargetCompound_Peak";

        public static readonly string RelationFkPeakPeakQualifier = "FK_Peak_PeakQualifier";

        /// <summary>
        /// TargetCompound, Calibration, TargetQualifier, Peak and PeakQualifier all carry BatchID,
        /// SampleID and CompoundID, and these relations link them by those keys.
        /// </summary>
        public static readonly string RelationFkTargetCompoundCalibration = "FK_TargetCompound_Calibration";
        /// Used to get the rows in target compound table
        /// that are internal standards
        public static readonly string RelationTargetCompoundISTDCompoundID = "TargetCompound_ISTDCompoundID";
        #endregion
    }
}
