/*
 * Declares one contract for a sample row of a batch, so callers can read and write a sample
 * without knowing which data-set class holds it. Each optional column is a triple: a typed
 * property, an IsXNull test and a SetXNull clearer. Readers test first and fall back, as
 * GetActionString in CmdRestoreQualifierIntegrationParameters does, mapping a null DataFileName to
 * an empty string. Besides the columns, the row gives an indexer by column name, a link back to
 * its data set, and its compound rows.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>Batch (sample) row interface, implemented by QuantitationDataSet and OptimizedQuantDataSet.</summary>
    public interface IBatchRow
    {
        /// <summary>
        /// BatchID and SampleID are the same short pair that leads a TargetQualifierRowId. Unlike
        /// every other column here, they have no IsNull test or SetNull method, so the interface
        /// offers no way to clear them.
        /// </summary>
        short BatchID { get; set; }
        short SampleID { get; set; }
        /// <summary>
        /// AcqDateTime is a plain DateTime, while AcqDateTimeLocal is a DateTimeOffset that also
        /// keeps the offset from UTC. Each has its own null flag, so one can be set while the other
        /// is null.
        /// </summary>
        DateTime AcqDateTime { get; set; }
        bool IsAcqDateTimeNull();
        void SetAcqDateTimeNull();
        DateTimeOffset AcqDateTimeLocal { get; set; }
        bool IsAcqDateTimeLocalNull();
        void SetAcqDateTimeLocalNull();
        /// <summary>
        /// File name and path name are separate columns for AcqMethod, DAMethod, Data, SamplePrep,
        /// Sequence and Tune, and each can be null on its own. Joining them is left to the caller,
        /// which must test both for null first.
        /// </summary>
        string AcqMethodFileName { get; set; }
        bool IsAcqMethodFileNameNull();
        void SetAcqMethodFileNameNull();
        string AcqMethodPathName { get; set; }
        bool IsAcqMethodPathNameNull();
        void SetAcqMethodPathNameNull();
        string AcqOperator { get; set; }
        bool IsAcqOperatorNull();
        void SetAcqOperatorNull();
        string BalanceOverride { get; set; }
        bool IsBalanceOverrideNull();
        void SetBalanceOverrideNull();
        string Barcode { get; set; }
        bool IsBarcodeNull();
        void SetBarcodeNull();
        /// <summary>
        /// CalibrationReferenceSampleID is a short like SampleID. A missing reference shows through
        /// IsCalibrationReferenceSampleIDNull, not through a value of the short itself.
        /// </summary>
        short CalibrationReferenceSampleID { get; set; }
        bool IsCalibrationReferenceSampleIDNull();
        void SetCalibrationReferenceSampleIDNull();
        string Comment { get; set; }
        bool IsCommentNull();
        void SetCommentNull();
        /// <summary>
        /// Completed, Locked, SampleApproved and DualInjector are bool columns with their own null
        /// test. Each therefore has three states, true, false or null, and false does not mean
        /// unset.
        /// </summary>
        bool Completed { get; set; }
        bool IsCompletedNull();
        void SetCompletedNull();
        DateTime DADateTime { get; set; }
        bool IsDADateTimeNull();
        void SetDADateTimeNull();
        string DAMethodFileName { get; set; }
        bool IsDAMethodFileNameNull();
        void SetDAMethodFileNameNull();
        string DAMethodPathName { get; set; }
        bool IsDAMethodPathNameNull();
        void SetDAMethodPathNameNull();
        string DataFileName { get; set; }
        bool IsDataFileNameNull();
        void SetDataFileNameNull();
        string DataPathName { get; set; }
        bool IsDataPathNameNull();
        void SetDataPathNameNull();
        /// <summary>
        /// Dilution, ISTDDilution, MatrixSpikeDilution and SurrogateDilution are separate double
        /// columns, and each can be null on its own.
        /// </summary>
        double Dilution { get; set; }
        bool IsDilutionNull();
        void SetDilutionNull();
        bool DualInjector { get; set; }
        bool IsDualInjectorNull();
        void SetDualInjectorNull();
        /// <summary>
        /// The DualInjector columns mirror the single-injector AcqDateTime, Barcode,
        /// ExpectedBarcode, Vial and InjectorVolume under a DualInjector prefix, each with its own
        /// null pair.
        /// </summary>
        DateTime DualInjectorAcqDateTime { get; set; }
        bool IsDualInjectorAcqDateTimeNull();
        void SetDualInjectorAcqDateTimeNull();
        string DualInjectorBarcode { get; set; }
        bool IsDualInjectorBarcodeNull();
        void SetDualInjectorBarcodeNull();
        string DualInjectorExpectedBarcode { get; set; }
        bool IsDualInjectorExpectedBarcodeNull();
        void SetDualInjectorExpectedBarcodeNull();
        int DualInjectorVial { get; set; }
        bool IsDualInjectorVialNull();
        void SetDualInjectorVialNull();
        double DualInjectorVolume { get; set; }
        bool IsDualInjectorVolumeNull();
        void SetDualInjectorVolumeNull();
        double EquilibrationTime { get; set; }
        bool IsEquilibrationTimeNull();
        void SetEquilibrationTimeNull();
        string ExpectedBarcode { get; set; }
        bool IsExpectedBarcodeNull();
        void SetExpectedBarcodeNull();
        string GraphicSampleChromatogram { get; set; }
        bool IsGraphicSampleChromatogramNull();
        void SetGraphicSampleChromatogramNull();
        /// <summary>
        /// InjectionsPerPosition is an int, unlike the double columns around it.
        /// </summary>
        int InjectionsPerPosition { get; set; }
        bool IsInjectionsPerPositionNull();
        void SetInjectionsPerPositionNull();
        double InjectorVolume { get; set; }
        bool IsInjectorVolumeNull();
        void SetInjectorVolumeNull();
        string InstrumentName { get; set; }
        bool IsInstrumentNameNull();
        void SetInstrumentNameNull();
        string InstrumentType { get; set; }
        bool IsInstrumentTypeNull();
        void SetInstrumentTypeNull();
        double ISTDDilution { get; set; }
        bool IsISTDDilutionNull();
        void SetISTDDilutionNull();
        string LevelName { get; set; }
        bool IsLevelNameNull();
        void SetLevelNameNull();
        bool Locked { get; set; }
        bool IsLockedNull();
        void SetLockedNull();
        double MatrixSpikeDilution { get; set; }
        bool IsMatrixSpikeDilutionNull();
        void SetMatrixSpikeDilutionNull();
        string MatrixSpikeGroup { get; set; }
        bool IsMatrixSpikeGroupNull();
        void SetMatrixSpikeGroupNull();
        string MatrixType { get; set; }
        bool IsMatrixTypeNull();
        void SetMatrixTypeNull();
        string OutlierCCTime { get; set; }
        bool IsOutlierCCTimeNull();
        void SetOutlierCCTimeNull();
        string PlateCode { get; set; }
        bool IsPlateCodeNull();
        void SetPlateCodeNull();
        string PlatePosition { get; set; }
        bool IsPlatePositionNull();
        void SetPlatePositionNull();
        string QuantitationMessage { get; set; }
        bool IsQuantitationMessageNull();
        void SetQuantitationMessageNull();
        string RackCode { get; set; }
        bool IsRackCodeNull();
        void SetRackCodeNull();
        string RackPosition { get; set; }
        bool IsRackPositionNull();
        void SetRackPositionNull();
        string RunStartValvePositionDescription { get; set; }
        bool IsRunStartValvePositionDescriptionNull();
        void SetRunStartValvePositionDescriptionNull();
        /// <summary>
        /// Valve position numbers are typed as strings, not ints, so both RunStart and RunStop
        /// numbers are handled as text.
        /// </summary>
        string RunStartValvePositionNumber { get; set; }
        bool IsRunStartValvePositionNumberNull();
        void SetRunStartValvePositionNumberNull();
        string RunStopValvePositionDescription { get; set; }
        bool IsRunStopValvePositionDescriptionNull();
        void SetRunStopValvePositionDescriptionNull();
        string RunStopValvePositionNumber { get; set; }
        bool IsRunStopValvePositionNumberNull();
        void SetRunStopValvePositionNumberNull();
        double SampleAmount { get; set; }
        bool IsSampleAmountNull();
        void SetSampleAmountNull();
        bool SampleApproved { get; set; }
        bool IsSampleApprovedNull();
        void SetSampleApprovedNull();
        string SampleGroup { get; set; }
        bool IsSampleGroupNull();
        void SetSampleGroupNull();
        string SampleInformation { get; set; }
        bool IsSampleInformationNull();
        void SetSampleInformationNull();
        string SampleName { get; set; }
        bool IsSampleNameNull();
        void SetSampleNameNull();
        string SamplePosition { get; set; }
        bool IsSamplePositionNull();
        void SetSamplePositionNull();
        string SamplePrepFileName { get; set; }
        bool IsSamplePrepFileNameNull();
        void SetSamplePrepFileNameNull();
        string SamplePrepPathName { get; set; }
        bool IsSamplePrepPathNameNull();
        void SetSamplePrepPathNameNull();
        string SampleType { get; set; }
        bool IsSampleTypeNull();
        void SetSampleTypeNull();
        /// <summary>
        /// SamplingDateTime is a DateTime while SamplingTime is a double, so the two are typed
        /// differently and can be null independently.
        /// </summary>
        DateTime SamplingDateTime { get; set; }
        bool IsSamplingDateTimeNull();
        void SetSamplingDateTimeNull();
        double SamplingTime { get; set; }
        bool IsSamplingTimeNull();
        void SetSamplingTimeNull();
        string SequenceFileName { get; set; }
        bool IsSequenceFileNameNull();
        void SetSequenceFileNameNull();
        string SequencePathName { get; set; }
        bool IsSequencePathNameNull();
        void SetSequencePathNameNull();
        double SurrogateDilution { get; set; }
        bool IsSurrogateDilutionNull();
        void SetSurrogateDilutionNull();
        double TotalSampleAmount { get; set; }
        bool IsTotalSampleAmountNull();
        void SetTotalSampleAmountNull();
        DateTime TuneFileLastTimeStamp { get; set; }
        bool IsTuneFileLastTimeStampNull();
        void SetTuneFileLastTimeStampNull();
        string TuneFileName { get; set; }
        bool IsTuneFileNameNull();
        void SetTuneFileNameNull();
        string TunePathName { get; set; }
        bool IsTunePathNameNull();
        void SetTunePathNameNull();
        string TrayName { get; set; }
        bool IsTrayNameNull();
        void SetTrayNameNull();
        /// <summary>
        /// UserDefined plus UserDefined1 through UserDefined9 give ten free-text string columns,
        /// each with its own null pair.
        /// </summary>
        string UserDefined { get; set; }
        bool IsUserDefinedNull();
        void SetUserDefinedNull();
        string UserDefined1 { get; set; }
        bool IsUserDefined1Null();
        void SetUserDefined1Null();
        string UserDefined2 { get; set; }
        bool IsUserDefined2Null();
        void SetUserDefined2Null();
        string UserDefined3 { get; set; }
        bool IsUserDefined3Null();
        void SetUserDefined3Null();
        string UserDefined4 { get; set; }
        bool IsUserDefined4Null();
        void SetUserDefined4Null();
        string UserDefined5 { get; set; }
        bool IsUserDefined5Null();
        void SetUserDefined5Null();
        string UserDefined6 { get; set; }
        bool IsUserDefined6Null();
        void SetUserDefined6Null();
        string UserDefined7 { get; set; }
        bool IsUserDefined7Null();
        void SetUserDefined7Null();
        string UserDefined8 { get; set; }
        bool IsUserDefined8Null();
        void SetUserDefined8Null();
        string UserDefined9 { get; set; }
        bool IsUserDefined9Null();
        void SetUserDefined9Null();
        /// <summary>
        /// Vial is an int, matching DualInjectorVial.
        /// </summary>
        int Vial { get; set; }
        bool IsVialNull();
        void SetVialNull();
        /// <summary>
        /// The indexer reaches any column by name as an untyped object, for code that picks columns
        /// at run time. How it converts values and treats an unknown name depends on the
        /// implementing row.
        /// </summary>
        object this[string columnName] { get; set; }
        /// <summary>
        /// Leads from the row back to the data set that holds it.
        /// </summary>
        IQuantDataSet QuantDataSet { get; }
        /// <summary>
        /// Returns the row's compound rows as an ITargetCompoundRow array, typed unlike the
        /// indexer.
        /// </summary>
        ITargetCompoundRow[] GetCompoundRows();
    }
}
