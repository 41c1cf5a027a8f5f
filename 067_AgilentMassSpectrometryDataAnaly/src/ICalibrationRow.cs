/*
 * Typed view of one calibration level row, so code can read and write level data without depending
 * on which data set class holds it. Each optional column has a getter and setter plus an Is...Null
 * check and a Set...Null call. Test first, because typed rows of this kind, such as BatchRow,
 * throw StrongTypingException when a null column is read.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>Calibration level row interface, implemented by QuantitationDataSet and OptimizedQuantDataSet.</summary>
    public interface ICalibrationRow
    {
        /// <summary>
        /// IDs are short, so each is limited to -32768 through 32767.
        /// </summary>
        short BatchID { get; set; }
        short SampleID { get; set; }
        short CompoundID { get; set; }
        short LevelID { get; set; }
        System.DateTime CalibrationSTDAcquisitionDateTime { get; set; }
        bool IsCalibrationSTDAcquisitionDateTimeNull();
        void SetCalibrationSTDAcquisitionDateTimeNull();
        string CalibrationSTDPathName { get; set; }
        bool IsCalibrationSTDPathNameNull();
        void SetCalibrationSTDPathNameNull();
        string CalibrationType { get; set; }
        bool IsCalibrationTypeNull();
        void SetCalibrationTypeNull();
        double LevelAverageCounter { get; set; }
        bool IsLevelAverageCounterNull();
        void SetLevelAverageCounterNull();
        double LevelConcentration { get; set; }
        bool IsLevelConcentrationNull();
        void SetLevelConcentrationNull();
        bool LevelEnable { get; set; }
        bool IsLevelEnableNull();
        void SetLevelEnableNull();
        System.DateTime LevelLastUpdateTime { get; set; }
        bool IsLevelLastUpdateTimeNull();
        void SetLevelLastUpdateTimeNull();
        string LevelName { get; set; }
        bool IsLevelNameNull();
        void SetLevelNameNull();
        double LevelResponse { get; set; }
        bool IsLevelResponseNull();
        void SetLevelResponseNull();
        double LevelResponseFactor { get; set; }
        bool IsLevelResponseFactorNull();
        void SetLevelResponseFactorNull();
        double LevelRSD { get; set; }
        bool IsLevelRSDNull();
        void SetLevelRSDNull();
        /// <summary>
        /// Untyped access by column name; the value comes back as object, so the caller must cast
        /// it.
        /// </summary>
        object this[string columnName] { get; set; }
        IQuantDataSet QuantDataSet { get; }
        ITargetCompoundRow GetTargetCompoundRowParent();
        ICalibrationRow Clone();
    }
}
