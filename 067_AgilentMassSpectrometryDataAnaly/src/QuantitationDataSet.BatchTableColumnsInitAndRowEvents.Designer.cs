#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("QuantitationDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class BatchDataTable : global::System.Data.TypedTableBase<BatchRow>, IBatchTable {
            
            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnAcqDateTime;

            private global::System.Data.DataColumn columnAcqDateTimeLocal;

            private global::System.Data.DataColumn columnAcqMethodFileName;

            private global::System.Data.DataColumn columnAcqMethodPathName;

            private global::System.Data.DataColumn columnAcqOperator;

            private global::System.Data.DataColumn columnBalanceOverride;

            private global::System.Data.DataColumn columnBarcode;

            private global::System.Data.DataColumn columnCalibrationReferenceSampleID;

            private global::System.Data.DataColumn columnComment;

            private global::System.Data.DataColumn columnCompleted;

            private global::System.Data.DataColumn columnDADateTime;

            private global::System.Data.DataColumn columnDAMethodFileName;

            private global::System.Data.DataColumn columnDAMethodPathName;

            private global::System.Data.DataColumn columnDataFileName;

            private global::System.Data.DataColumn columnDataPathName;

            private global::System.Data.DataColumn columnDilution;

            private global::System.Data.DataColumn columnDualInjector;

            private global::System.Data.DataColumn columnDualInjectorAcqDateTime;

            private global::System.Data.DataColumn columnDualInjectorBarcode;

            private global::System.Data.DataColumn columnDualInjectorExpectedBarcode;

            private global::System.Data.DataColumn columnDualInjectorVial;

            private global::System.Data.DataColumn columnDualInjectorVolume;

            private global::System.Data.DataColumn columnEquilibrationTime;

            private global::System.Data.DataColumn columnExpectedBarcode;

            private global::System.Data.DataColumn columnGraphicSampleChromatogram;

            private global::System.Data.DataColumn columnInjectionsPerPosition;

            private global::System.Data.DataColumn columnInjectorVolume;

            private global::System.Data.DataColumn columnInstrumentName;

            private global::System.Data.DataColumn columnInstrumentType;

            private global::System.Data.DataColumn columnISTDDilution;

            private global::System.Data.DataColumn columnLevelName;

            private global::System.Data.DataColumn columnLocked;

            private global::System.Data.DataColumn columnMatrixSpikeDilution;

            private global::System.Data.DataColumn columnMatrixSpikeGroup;

            private global::System.Data.DataColumn columnMatrixType;

            private global::System.Data.DataColumn columnOutlierCCTime;

            private global::System.Data.DataColumn columnPlateCode;

            private global::System.Data.DataColumn columnPlatePosition;

            private global::System.Data.DataColumn columnQuantitationMessage;

            private global::System.Data.DataColumn columnRackCode;

            private global::System.Data.DataColumn columnRackPosition;

            private global::System.Data.DataColumn columnRunStartValvePositionDescription;

            private global::System.Data.DataColumn columnRunStartValvePositionNumber;

            private global::System.Data.DataColumn columnRunStopValvePositionDescription;

            private global::System.Data.DataColumn columnRunStopValvePositionNumber;

            private global::System.Data.DataColumn columnSampleAmount;

            private global::System.Data.DataColumn columnSampleApproved;

            private global::System.Data.DataColumn columnSampleGroup;

            private global::System.Data.DataColumn columnSampleInformation;

            private global::System.Data.DataColumn columnSampleName;

            private global::System.Data.DataColumn columnSamplePosition;

            private global::System.Data.DataColumn columnSamplePrepFileName;

            private global::System.Data.DataColumn columnSamplePrepPathName;

            private global::System.Data.DataColumn columnSampleType;

            private global::System.Data.DataColumn columnSamplingDateTime;

            private global::System.Data.DataColumn columnSamplingTime;

            private global::System.Data.DataColumn columnSequenceFileName;

            private global::System.Data.DataColumn columnSequencePathName;

            private global::System.Data.DataColumn columnSurrogateDilution;

            private global::System.Data.DataColumn columnTotalSampleAmount;

            private global::System.Data.DataColumn columnTuneFileLastTimeStamp;

            private global::System.Data.DataColumn columnTuneFileName;

            private global::System.Data.DataColumn columnTunePathName;

            private global::System.Data.DataColumn columnTrayName;

            private global::System.Data.DataColumn columnUserDefined;

            private global::System.Data.DataColumn columnUserDefined1;

            private global::System.Data.DataColumn columnUserDefined2;

            private global::System.Data.DataColumn columnUserDefined3;

            private global::System.Data.DataColumn columnUserDefined4;

            private global::System.Data.DataColumn columnUserDefined5;

            private global::System.Data.DataColumn columnUserDefined6;

            private global::System.Data.DataColumn columnUserDefined7;

            private global::System.Data.DataColumn columnUserDefined8;

            private global::System.Data.DataColumn columnUserDefined9;

            private global::System.Data.DataColumn columnVial;

            private IQuantDataSet _quantDataSet;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnAcqDateTime = base.Columns["AcqDateTime"];
                this.columnAcqDateTimeLocal = base.Columns["AcqDateTimeLocal"];
                this.columnAcqMethodFileName = base.Columns["AcqMethodFileName"];
                this.columnAcqMethodPathName = base.Columns["AcqMethodPathName"];
                this.columnAcqOperator = base.Columns["AcqOperator"];
                this.columnBalanceOverride = base.Columns["BalanceOverride"];
                this.columnBarcode = base.Columns["Barcode"];
                this.columnCalibrationReferenceSampleID = base.Columns["CalibrationReferenceSampleID"];
                this.columnComment = base.Columns["Comment"];
                this.columnCompleted = base.Columns["Completed"];
                this.columnDADateTime = base.Columns["DADateTime"];
                this.columnDAMethodFileName = base.Columns["DAMethodFileName"];
                this.columnDAMethodPathName = base.Columns["DAMethodPathName"];
                this.columnDataFileName = base.Columns["DataFileName"];
                this.columnDataPathName = base.Columns["DataPathName"];
                this.columnDilution = base.Columns["Dilution"];
                this.columnDualInjector = base.Columns["DualInjector"];
                this.columnDualInjectorAcqDateTime = base.Columns["DualInjectorAcqDateTime"];
                this.columnDualInjectorBarcode = base.Columns["DualInjectorBarcode"];
                this.columnDualInjectorExpectedBarcode = base.Columns["DualInjectorExpectedBarcode"];
                this.columnDualInjectorVial = base.Columns["DualInjectorVial"];
                this.columnDualInjectorVolume = base.Columns["DualInjectorVolume"];
                this.columnEquilibrationTime = base.Columns["EquilibrationTime"];
                this.columnExpectedBarcode = base.Columns["ExpectedBarcode"];
                this.columnGraphicSampleChromatogram = base.Columns["GraphicSampleChromatogram"];
                this.columnInjectionsPerPosition = base.Columns["InjectionsPerPosition"];
                this.columnInjectorVolume = base.Columns["InjectorVolume"];
                this.columnInstrumentName = base.Columns["InstrumentName"];
                this.columnInstrumentType = base.Columns["InstrumentType"];
                this.columnISTDDilution = base.Columns["ISTDDilution"];
                this.columnLevelName = base.Columns["LevelName"];
                this.columnLocked = base.Columns["Locked"];
                this.columnMatrixSpikeDilution = base.Columns["MatrixSpikeDilution"];
                this.columnMatrixSpikeGroup = base.Columns["MatrixSpikeGroup"];
                this.columnMatrixType = base.Columns["MatrixType"];
                this.columnOutlierCCTime = base.Columns["OutlierCCTime"];
                this.columnPlateCode = base.Columns["PlateCode"];
                this.columnPlatePosition = base.Columns["PlatePosition"];
                this.columnQuantitationMessage = base.Columns["QuantitationMessage"];
                this.columnRackCode = base.Columns["RackCode"];
                this.columnRackPosition = base.Columns["RackPosition"];
                this.columnRunStartValvePositionDescription = base.Columns["RunStartValvePositionDescription"];
                this.columnRunStartValvePositionNumber = base.Columns["RunStartValvePositionNumber"];
                this.columnRunStopValvePositionDescription = base.Columns["RunStopValvePositionDescription"];
                this.columnRunStopValvePositionNumber = base.Columns["RunStopValvePositionNumber"];
                this.columnSampleAmount = base.Columns["SampleAmount"];
                this.columnSampleApproved = base.Columns["SampleApproved"];
                this.columnSampleGroup = base.Columns["SampleGroup"];
                this.columnSampleInformation = base.Columns["SampleInformation"];
                this.columnSampleName = base.Columns["SampleName"];
                this.columnSamplePosition = base.Columns["SamplePosition"];
                this.columnSamplePrepFileName = base.Columns["SamplePrepFileName"];
                this.columnSamplePrepPathName = base.Columns["SamplePrepPathName"];
                this.columnSampleType = base.Columns["SampleType"];
                this.columnSamplingDateTime = base.Columns["SamplingDateTime"];
                this.columnSamplingTime = base.Columns["SamplingTime"];
                this.columnSequenceFileName = base.Columns["SequenceFileName"];
                this.columnSequencePathName = base.Columns["SequencePathName"];
                this.columnSurrogateDilution = base.Columns["SurrogateDilution"];
                this.columnTotalSampleAmount = base.Columns["TotalSampleAmount"];
                this.columnTuneFileLastTimeStamp = base.Columns["TuneFileLastTimeStamp"];
                this.columnTuneFileName = base.Columns["TuneFileName"];
                this.columnTunePathName = base.Columns["TunePathName"];
                this.columnTrayName = base.Columns["TrayName"];
                this.columnUserDefined = base.Columns["UserDefined"];
                this.columnUserDefined1 = base.Columns["UserDefined1"];
                this.columnUserDefined2 = base.Columns["UserDefined2"];
                this.columnUserDefined3 = base.Columns["UserDefined3"];
                this.columnUserDefined4 = base.Columns["UserDefined4"];
                this.columnUserDefined5 = base.Columns["UserDefined5"];
                this.columnUserDefined6 = base.Columns["UserDefined6"];
                this.columnUserDefined7 = base.Columns["UserDefined7"];
                this.columnUserDefined8 = base.Columns["UserDefined8"];
                this.columnUserDefined9 = base.Columns["UserDefined9"];
                this.columnVial = base.Columns["Vial"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn(
					"BatchID",
					typeof(short),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn(
					"SampleID",
					typeof(short),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSampleID);
                this.columnAcqDateTime = new global::System.Data.DataColumn(
					"AcqDateTime",
					typeof(global::System.DateTime),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnAcqDateTime);
                this.columnAcqDateTimeLocal = new global::System.Data.DataColumn(
					"AcqDateTimeLocal",
					typeof(global::System.DateTimeOffset),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnAcqDateTimeLocal);
                this.columnAcqMethodFileName = new global::System.Data.DataColumn(
					"AcqMethodFileName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnAcqMethodFileName);
                this.columnAcqMethodPathName = new global::System.Data.DataColumn(
					"AcqMethodPathName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnAcqMethodPathName);
                this.columnAcqOperator = new global::System.Data.DataColumn(
					"AcqOperator",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnAcqOperator);
                this.columnBalanceOverride = new global::System.Data.DataColumn(
					"BalanceOverride",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnBalanceOverride);
                this.columnBarcode = new global::System.Data.DataColumn(
					"Barcode",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnBarcode);
                this.columnCalibrationReferenceSampleID = new global::System.Data.DataColumn(
					"CalibrationReferenceSampleID",
					typeof(short),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnCalibrationReferenceSampleID);
                this.columnComment = new global::System.Data.DataColumn(
					"Comment",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnComment);
                this.columnCompleted = new global::System.Data.DataColumn(
					"Completed",
					typeof(bool),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnCompleted);
                this.columnDADateTime = new global::System.Data.DataColumn(
					"DADateTime",
					typeof(global::System.DateTime),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDADateTime);
                this.columnDAMethodFileName = new global::System.Data.DataColumn(
					"DAMethodFileName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDAMethodFileName);
                this.columnDAMethodPathName = new global::System.Data.DataColumn(
					"DAMethodPathName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDAMethodPathName);
                this.columnDataFileName = new global::System.Data.DataColumn(
					"DataFileName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDataFileName);
                this.columnDataPathName = new global::System.Data.DataColumn(
					"DataPathName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDataPathName);
                this.columnDilution = new global::System.Data.DataColumn(
					"Dilution",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDilution);
                this.columnDualInjector = new global::System.Data.DataColumn(
					"DualInjector",
					typeof(bool),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDualInjector);
                this.columnDualInjectorAcqDateTime = new global::System.Data.DataColumn(
					"DualInjectorAcqDateTime",
					typeof(global::System.DateTime),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDualInjectorAcqDateTime);
                this.columnDualInjectorBarcode = new global::System.Data.DataColumn(
					"DualInjectorBarcode",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDualInjectorBarcode);
                this.columnDualInjectorExpectedBarcode = new global::System.Data.DataColumn(
					"DualInjectorExpectedBarcode",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDualInjectorExpectedBarcode);
                this.columnDualInjectorVial = new global::System.Data.DataColumn(
					"DualInjectorVial",
					typeof(int),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDualInjectorVial);
                this.columnDualInjectorVolume = new global::System.Data.DataColumn(
					"DualInjectorVolume",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnDualInjectorVolume);
                this.columnEquilibrationTime = new global::System.Data.DataColumn(
					"EquilibrationTime",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnEquilibrationTime);
                this.columnExpectedBarcode = new global::System.Data.DataColumn(
					"ExpectedBarcode",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnExpectedBarcode);
                this.columnGraphicSampleChromatogram = new global::System.Data.DataColumn(
					"GraphicSampleChromatogram",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnGraphicSampleChromatogram);
                this.columnInjectionsPerPosition = new global::System.Data.DataColumn(
					"InjectionsPerPosition",
					typeof(int),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnInjectionsPerPosition);
                this.columnInjectorVolume = new global::System.Data.DataColumn(
					"InjectorVolume",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnInjectorVolume);
                this.columnInstrumentName = new global::System.Data.DataColumn(
					"InstrumentName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnInstrumentName);
                this.columnInstrumentType = new global::System.Data.DataColumn(
					"InstrumentType",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnInstrumentType);
                this.columnISTDDilution = new global::System.Data.DataColumn(
					"ISTDDilution",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnISTDDilution);
                this.columnLevelName = new global::System.Data.DataColumn(
					"LevelName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnLevelName);
                this.columnLocked = new global::System.Data.DataColumn(
					"Locked",
					typeof(bool),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnLocked);
                this.columnMatrixSpikeDilution = new global::System.Data.DataColumn(
					"MatrixSpikeDilution",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnMatrixSpikeDilution);
                this.columnMatrixSpikeGroup = new global::System.Data.DataColumn(
					"MatrixSpikeGroup",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnMatrixSpikeGroup);
                this.columnMatrixType = new global::System.Data.DataColumn(
					"MatrixType",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnMatrixType);
                this.columnOutlierCCTime = new global::System.Data.DataColumn(
					"OutlierCCTime",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnOutlierCCTime);
                this.columnPlateCode = new global::System.Data.DataColumn(
					"PlateCode",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnPlateCode);
                this.columnPlatePosition = new global::System.Data.DataColumn(
					"PlatePosition",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnPlatePosition);
                this.columnQuantitationMessage = new global::System.Data.DataColumn(
					"QuantitationMessage",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnQuantitationMessage);
                this.columnRackCode = new global::System.Data.DataColumn(
					"RackCode",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnRackCode);
                this.columnRackPosition = new global::System.Data.DataColumn(
					"RackPosition",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnRackPosition);
                this.columnRunStartValvePositionDescription = new global::System.Data.DataColumn(
					"RunStartValvePositionDescription",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnRunStartValvePositionDescription);
                this.columnRunStartValvePositionNumber = new global::System.Data.DataColumn(
					"RunStartValvePositionNumber",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnRunStartValvePositionNumber);
                this.columnRunStopValvePositionDescription = new global::System.Data.DataColumn(
					"RunStopValvePositionDescription",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnRunStopValvePositionDescription);
                this.columnRunStopValvePositionNumber = new global::System.Data.DataColumn(
					"RunStopValvePositionNumber",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnRunStopValvePositionNumber);
                this.columnSampleAmount = new global::System.Data.DataColumn(
					"SampleAmount",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSampleAmount);
                this.columnSampleApproved = new global::System.Data.DataColumn(
					"SampleApproved",
					typeof(bool),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSampleApproved);
                this.columnSampleGroup = new global::System.Data.DataColumn(
					"SampleGroup",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSampleGroup);
                this.columnSampleInformation = new global::System.Data.DataColumn(
					"SampleInformation",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSampleInformation);
                this.columnSampleName = new global::System.Data.DataColumn(
					"SampleName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSampleName);
                this.columnSamplePosition = new global::System.Data.DataColumn(
					"SamplePosition",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSamplePosition);
                this.columnSamplePrepFileName = new global::System.Data.DataColumn(
					"SamplePrepFileName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSamplePrepFileName);
                this.columnSamplePrepPathName = new global::System.Data.DataColumn(
					"SamplePrepPathName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSamplePrepPathName);
                this.columnSampleType = new global::System.Data.DataColumn(
					"SampleType",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSampleType);
                this.columnSamplingDateTime = new global::System.Data.DataColumn(
					"SamplingDateTime",
					typeof(global::System.DateTime),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSamplingDateTime);
                this.columnSamplingTime = new global::System.Data.DataColumn(
					"SamplingTime",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSamplingTime);
                this.columnSequenceFileName = new global::System.Data.DataColumn(
					"SequenceFileName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSequenceFileName);
                this.columnSequencePathName = new global::System.Data.DataColumn(
					"SequencePathName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSequencePathName);
                this.columnSurrogateDilution = new global::System.Data.DataColumn(
					"SurrogateDilution",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnSurrogateDilution);
                this.columnTotalSampleAmount = new global::System.Data.DataColumn(
					"TotalSampleAmount",
					typeof(double),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnTotalSampleAmount);
                this.columnTuneFileLastTimeStamp = new global::System.Data.DataColumn(
					"TuneFileLastTimeStamp",
					typeof(global::System.DateTime),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnTuneFileLastTimeStamp);
                this.columnTuneFileName = new global::System.Data.DataColumn(
					"TuneFileName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnTuneFileName);
                this.columnTunePathName = new global::System.Data.DataColumn(
					"TunePathName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnTunePathName);
                this.columnTrayName = new global::System.Data.DataColumn(
					"TrayName",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnTrayName);
                this.columnUserDefined = new global::System.Data.DataColumn(
					"UserDefined",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined);
                this.columnUserDefined1 = new global::System.Data.DataColumn(
					"UserDefined1",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined1);
                this.columnUserDefined2 = new global::System.Data.DataColumn(
					"UserDefined2",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined2);
                this.columnUserDefined3 = new global::System.Data.DataColumn(
					"UserDefined3",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined3);
                this.columnUserDefined4 = new global::System.Data.DataColumn(
					"UserDefined4",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined4);
                this.columnUserDefined5 = new global::System.Data.DataColumn(
					"UserDefined5",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined5);
                this.columnUserDefined6 = new global::System.Data.DataColumn(
					"UserDefined6",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined6);
                this.columnUserDefined7 = new global::System.Data.DataColumn(
					"UserDefined7",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined7);
                this.columnUserDefined8 = new global::System.Data.DataColumn(
					"UserDefined8",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined8);
                this.columnUserDefined9 = new global::System.Data.DataColumn(
					"UserDefined9",
					typeof(string),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnUserDefined9);
                this.columnVial = new global::System.Data.DataColumn(
					"Vial",
					typeof(int),
					null,
					global::System.Data.MappingType.Element
				);
                base.Columns.Add(this.columnVial);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(
					"BatchKey",
					new global::System.Data.DataColumn[] {
							this.columnBatchID,
							this.columnSampleID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompleted.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnLocked.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnSampleApproved.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            public BatchRow NewBatchRow() {
                return ((BatchRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BatchRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            protected override global::System.Type GetRowType() {
                return typeof(BatchRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.BatchRowChanged != null)) {
                    this.BatchRowChanged(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.BatchRowChanging != null)) {
                    this.BatchRowChanging(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.BatchRowDeleted != null)) {
                    this.BatchRowDeleted(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.BatchRowDeleting != null)) {
                    this.BatchRowDeleting(this, new BatchRowChangeEvent(((BatchRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            public void RemoveBatchRow(BatchRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
				"System.Data.Design.TypedDataSetGenerator",
				"17.0.0.0"
			)]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "BatchDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }

            public IQuantDataSet QuantDataSet => _quantDataSet ?? (_quantDataSet = DataSet as IQuantDataSet);

            internal void InitQuantDataSetReference() 
            {
                _quantDataSet = DataSet as IQuantDataSet;
            }
        }
    }
}

#pragma warning restore 1591
