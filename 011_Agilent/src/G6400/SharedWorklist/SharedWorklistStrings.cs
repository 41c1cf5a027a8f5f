/*
 * Holds a fixed set of string constants in one internal sealed class that has no methods or state.
 * Each value is a compile-time literal, so code that reads a member gets the text inlined at build
 * time and sees a changed value only after it is rebuilt.
 */
using System;

namespace Agilent.G6400.SharedWorklist
{
    /// <summary>
    /// Shared Worklist strings
    /// </summary>
    internal sealed class SharedWorklistStrings
    {
        /// <summary>
        /// Most values in this first group are readable labels containing spaces, and several
        /// differ from their member names: AcqMethod holds "Method" and Description holds
        /// "Comment".
        /// </summary>
        public const string SampleID = "Sample ID";
        public const string SampleName = "Sample Name";
        public const string RackCode = "Rack Code";
        public const string RackPosition = "Rack Position";
        public const string PlateCode = "Plate Code";
        public const string PlatePosition = "Plate Position";
        public const string SamplePosition = "Sample Position";
        public const string AcqMethod = "Method";
        public const string DAMethod = "Override DA Method";
        public const string DataFileName = "Data File";
        public const string SampleType = "Sample Type";
        public const string MethodExecutionType = "Method Type";
        public const string BalanceType = "Balance Override";
        public const string InjectionVolume = "Inj Vol (" + "\u00b5l" + ")"; //mu
        public const string EquilibrationTime = "Equilib Time (min)";
        public const string DilutionFactor = "Dilution";
        public const string WeightPerVolume = "Wt/Vol";
        public const string Description = "Comment";
        public const string Barcode = "Barcode";
        /// <summary>
        /// Each of the six reserved entries holds text identical to its own member name.
        /// </summary>
        public const string Reserved1 = "Reserved1";
        public const string Reserved2 = "Reserved2";
        public const string Reserved3 = "Reserved3";
        public const string Reserved4 = "Reserved4";
        public const string Reserved5 = "Reserved5";
        public const string Reserved6 = "Reserved6";
        public const string CalibLevelName = "Level Name";
        public const string UserName = "User Name";

        /// <summary>
        /// Two pairs here keep a short text beside a _SysName variant without spaces, for example
        /// "Info." beside "SampleInformation" and "Sample Group" beside "SampleGroup".
        /// </summary>
        public const string SampleInformation = "Info.";
        public const string SampleInformation_SysName = "SampleInformation";
        public const string SampleGroup = "Sample Group";
        public const string SampleGroup_SysName = "SampleGroup";
        public const string StreamIndex = "StreamIndex";

        public const string SampleAmount = "Sample Amount";
        public const string ExpectedBarcode = "Expected Barcode";
        public const string ISTDDilution = "ISTD Dilution";
        public const string SamplingDateTime = "Sampling Date Time";
        public const string TotalSampleAmount = "Total Sample Amount";
        public const string UserDefined = "User Defined";
        public const string SampleExt_StreamInfo = "StreamInfo";
        public const string AcqTime = "AcqTime";

        public const string SampleLockedRunMode = "SampleLockedRunMode";
        public const string RunCompletedFlag = "RunCompletedFlag";

        /// <summary>
        /// These values are short codes without spaces that do not always match their member names,
        /// for example strCalibration holds "Cal", strMatrix holds "MatrixSpike" and strConCal
        /// holds "CC".
        /// </summary>
        public const string strSample = "Sample";
        public const string strCalibration = "Cal";
        public const string strQC = "QC";
        public const string strBlank = "Blank";
        public const string strDoubleBlank = "DoubleBlank";
        public const string strMatrix = "MatrixSpike";
        public const string strMatrixDup = "MatrixSpikeDup";
        public const string strMatrixBlank = "MatrixBlank";
        public const string strConCal = "CC";
        public const string strTuneCheck = "TuneCheck";
        public const string strResponseCheck = "ResponseCheck";

        public const string OperatorName = "OperatorName";
        public const string RunType = "RunType";
        public const string ReadyTimeOut = "ReadyTimeOut";
        public const string AutoIncr = "AutoIncr";
        public const string OverWriteDataFile = "OverWriteDataFile";
        public const string InstrumentName = "InstrumentName";
        /// <summary>
        /// Code matching this entry must use its literal value, "CombinedExportOutputFile", which
        /// differs from the member name.
        /// </summary>
        public const string CombinedReportOutputFile = "CombinedExportOutputFile";

        /// <summary>
        /// Unlike the identifier-style keys just above, these values are readable phrases with
        /// spaces.
        /// </summary>
        public const string RunAcqOnlyMethod = "Acquisition Only";
        public const string RunDAOnlyMethod = "DA Only";
        public const string RunAcqAndDAMethod = "Both Acquisition and DA";
        public const string MethodNoOverride = "Method No Override";
        public const string RuntypeStandardRun = "Standard Start";
        public const string RuntypeManualRun = "Manual Start";
        public const string RuntypeExternalRun = "External Start";
        public const string RuntypeLCOnlyRun = "LC Only Start";


        /// <summary>
        /// The value keeps only the part of the member name after the FieldType_ prefix.
        /// </summary>
        public const string FieldType_MassParam = "MassParam";
    }
}
