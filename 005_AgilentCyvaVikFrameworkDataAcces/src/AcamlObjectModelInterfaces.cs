namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    public interface IProcessingStatusType
    {
        [System.Xml.Serialization.XmlElementAttribute("ProcessingStatusItem")]
        System.Collections.Generic.List<ProcessingStatusItemType> ProcessingStatusItems { get; set; }

        ProcessingTranformationChainStateEnum TransformationChainState { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool TransformationChainStateSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IQualifiedInjectionCompoundIdentificationType : IInjectionCompoundIdentificationItem, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        [System.Xml.Serialization.XmlArrayItemAttribute("InjectionCompound_ID", IsNullable=false)]
        System.Collections.Generic.List<InjectionCompoundRefType> InjectionCompounds { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Peak_ID", IsNullable=false)]
        System.Collections.Generic.List<PeakRefType> Peaks { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Spectrum_ID", IsNullable=false)]
        System.Collections.Generic.List<SpectrumRefType> Spectra { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("VirtualPeak_ID", IsNullable=false)]
        System.Collections.Generic.List<VirtualPeakRefType> VirtualPeaks { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("MissingQualifier", IsNullable=false)]
        System.Collections.Generic.List<MissingQualifierType> MissingQualifiers { get; set; }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IResourcesType : IContent, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        [System.Xml.Serialization.XmlElementAttribute("CalibrationCurve")]
        System.Collections.Generic.List<CalibrationCurveType> CalibrationCurves { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Instrument")]
        System.Collections.Generic.List<InstrumentType> Instruments { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("LabSample")]
        System.Collections.Generic.List<LabSampleType> LabSamples { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SeparationMedium")]
        System.Collections.Generic.List<SeparationMediumType> SeparationMedia { get; set; }
    }

    public interface IRunTypeAndReplicationType
    {
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="val")]
        RunTypeEnum Val { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="replicationNo")]
        int ReplicationNo { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="replicationNoSpecified")]
        bool ReplicationNoSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleAcquisitionParamType : INonIdentParamBaseType
    {

        string FractionStartLocation { get; set; }

        DoubleUnitType InjectionVolume { get; set; }

        InjectorPositionEnum InjectorPosition { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool InjectorPositionSpecified { get; set; }

        InstrumentRefType Instrument_ID { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType NumberOfInjections { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType OrderNo { get; set; }

        string VialNumber { get; set; }

        InjectionSourceEnum InjectionSource { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool InjectionSourceSpecified { get; set; }

        string InjectionSourceInfo { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleContainer : IContainer, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        ISampleMeasDataType SampleMeasData { get; set; }

        ISampleSetupType SampleSetup { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleContextAcquisitionParamType : INonIdentParamBaseType
    {

        [System.Xml.Serialization.XmlElementAttribute("Instrument_ID")]
        System.Collections.Generic.List<InstrumentRefType> Instrument_IDs { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleContextContainer : IContainer, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        ISampleMeasDataContextType SampleMeasDataContext { get; set; }

        ISampleSetupContextType SampleSetupContext { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleContextDataAnalysisParamType : INonIdentParamBaseType
    {

        BracketingModeEnum BracketingMode { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool BracketingModeSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleContextIdentParamType : IIdentParamBaseType
    {

        SampleContextInfoType ContextInfo { get; set; }
    }

    public interface ISampleContextInfoType
    {
        SampleContextTypeEnum ContentType { get; set; }

        SampleContextSourceEnum SourceType { get; set; }

        SampleContextIntegrityEnum ContentIntegrity { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleContextsType : IContent, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        [System.Xml.Serialization.XmlElementAttribute("MeasData")]
        System.Collections.Generic.List<SampleMeasDataContextType> MeasData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Setup")]
        System.Collections.Generic.List<SampleSetupContextType> Setups { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleDataAnalysisParamType : IDaParam, INonIdentParamBaseType
    {

        BracketingTypeEnum BracketingType { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool BracketingTypeSpecified { get; set; }

        SampleTypeEnum Type { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool TypeSpecified { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType UpdateInterval { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleIdentParamType : IIdentParamBaseType
    {

        string Barcode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("LimsID")]
        System.Collections.Generic.List<LimsIDType> LimsIDs { get; set; }

        string PlateID { get; set; }

        LabSampleRefType LabSample_ID { get; set; }

        string ExpectedBarcode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleMeasDataContextType : IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        string AcquisitionSoftware { get; set; }

        SampleMeasDataContextAppSpecType AppSpec { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        System.Collections.Generic.List<CustomFieldType> DiagnosticData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SampleMeasData_ID")]
        System.Collections.Generic.List<SampleMeasDataRefType> SampleMeasData_IDs { get; set; }

        SampleSetupContextRefType SampleSetupContext_ID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Signal")]
        System.Collections.Generic.List<SignalType> Signals { get; set; }

        SampleContextIdentParamType IdentParam { get; set; }

        SampleContextAcquisitionParamType AcqParam { get; set; }

        CreatedByApplicationType AcquisitionApplication { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleMeasDataType : IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        string AcquisitionSoftware { get; set; }

        SampleMeasDataAppSpecType AppSpec { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        System.Collections.Generic.List<CustomFieldType> DiagnosticData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InjectionMeasData_ID")]
        System.Collections.Generic.List<InjectionMeasDataRefType> InjectionMeasData_IDs { get; set; }

        SampleSetupRefType SampleSetup_ID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Signal")]
        System.Collections.Generic.List<SignalType> Signals { get; set; }

        SampleIdentParamType IdentParam { get; set; }

        SampleAcquisitionParamType AcqParam { get; set; }
    }

    public interface ISamplePurityContainer : IContainer, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {
        IMSSamplePurityResultType SamplePurityResult { get; }
        IMSSamplePuritySetupType SamplePuritySetup { get; }
        void AddSamplePurityResult(IMSSamplePurityResultType samplePurityResult);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleSetupContextType : IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {
        SampleSetupContextAppSpecType AppSpec { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SampleSetup_ID")]
        System.Collections.Generic.List<SampleSetupRefType> SampleSetup_IDs { get; set; }

        string SourceSystemRev { get; set; }

        SampleSetupContextTechSpecType TechSpec { get; set; }

        SampleContextIdentParamType IdentParam { get; set; }

        SampleContextAcquisitionParamType AcqParam { get; set; }

        SampleContextDataAnalysisParamType DAParam { get; set; }

        PackagingModeEnum PackagingMode { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool PackagingModeSpecified { get; set; }

        bool Locked { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool LockedSpecified { get; set; }
    }

    public interface ISampleSetupTechSpecType
    {

        CESampleSetupType CE { get; set; }

        MSSampleSetupType MS { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISampleSetupType : IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {
        SampleSetupAppSpecType AppSpec { get; set; }

        string SourceSystemRev { get; set; }

        SampleSetupTechSpecType TechSpec { get; set; }

        SampleIdentParamType IdentParam { get; set; }

        SampleAcquisitionParamType AcqParam { get; set; }

        SampleDataAnalysisParamType DAParam { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISamplesType : IContent, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        [System.Xml.Serialization.XmlElementAttribute("MeasData")]
        System.Collections.Generic.List<SampleMeasDataType> MeasData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Setup")]
        System.Collections.Generic.List<SampleSetupType> Setups { get; set; }
    }

    public interface ISeparationMediumColumnType
    {

        string SerialNo { get; set; }

        string ProdNo { get; set; }

        string BatchNo { get; set; }

        bool BubbleCap { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool BubbleCapSpecified { get; set; }

        DoubleUnitType DeadVolume { get; set; }

        DoubleUnitType Diameter { get; set; }

        DoubleUnitType Length { get; set; }

        DoubleUnitType EffLength { get; set; }

        DoubleUnitType ParticleSize { get; set; }

        DoubleUnitType MaxTemp { get; set; }

        DoubleUnitType MaxPressure { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType MaxPH { get; set; }

        string UserText { get; set; }

        TimePeriodType VoidTime { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType FilmThickness { get; set; }
    }

    public interface ISeparationMediumType : INamedGenericVersionedObjectType, IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        SeparationMediumAppSpecType AppSpec { get; set; }

        SpecificSeparationMediumType Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISignalContainer : IContainer, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        ISignalType SignalMeasData { get; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IChromData SignalRawData { get; set; }

        IInjectionSignalResultType SignalResult { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ISpectrumData SpectrumRawData { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISignalType : INamedGenericVersionedObjectType, IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        TimePeriodType BeginTime { get; set; }

        TimePeriodType BeginTimeAnalysis { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType EndIndex { get; set; }

        TimePeriodType EndTime { get; set; }

        TimePeriodType EndTimeAnalysis { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Frequency { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType StartIndex { get; set; }

        string Type { get; set; }

        DoubleUnitType XAxisScalingFactor { get; set; }

        DoubleUnitType YAxisScalingFactor { get; set; }

        string TraceID { get; set; }

        TimePeriodType TimeShift { get; set; }

        string ExtractionParameters { get; set; }

        bool UserGenerated { get; set; }

        string DetectorName { get; set; }

        string DetectorInstance { get; set; }

        string ChannelName { get; set; }

        bool AutomationGenerated { get; set; }

        MSSpectrumSearchResultsType MSSpectrumSearchResults { get; set; }
        System.Collections.Generic.List<PeakDeletionType> PeakDeletions { get; set; }

        BackgroundSubtractionSignalType BackgroundSubtraction { get; set; }

        SignalTechSpecType TechSpec { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ISpectrumType : IGenericNonVersionedObjectType, INonVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        SpectrumExprTypeEnum ExprType { get; set; }

        TimePeriodType RetentionTime { get; set; }

        object Signal_ID { get; set; }

        SpectrumTypeEnum Type { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("WaveLength")]
        System.Collections.Generic.List<DoubleUnitType> WaveLengths { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IStandardCompoundAmountType : Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        DoubleUnitType Amount { get; set; }

        StandardCompoundIdentifierType Identifier { get; set; }
    }

    public interface IStandardCompoundIdentifierType
    {

        [System.Xml.Serialization.XmlElementAttribute("CompoundName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Number", typeof(Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType))]
        object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface ITimePeriodType
    {

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="unit")]
        TimeUnitEnum Unit { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool UnitSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="val")]
        double Val { get; set; }
    }

    public interface IUVSpectrumLibraryHitType
    {
        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType LibraryID { get; set; }

        string LibraryCompoundName { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType MatchNumber { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Similarity { get; set; }

        bool AboveThreshold { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType RetentionTime { get; set; }

        string ReferenceSubtractionMode { get; set; }
    }

    public interface IUVSpectrumLibraryType
    {

        string LibraryName { get; set; }

        string LibraryPath { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UVSpectrumHit")]
        System.Collections.Generic.List<UVSpectrumLibraryHitType> UVSpectrumHits { get; set; }
    }

    public interface IUVSpectrumSearchResultsType
    {

        [System.Xml.Serialization.XmlElementAttribute("UVSpectrumLibrary")]
        System.Collections.Generic.List<UVSpectrumLibraryType> UVSpectrumLibraries { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IVersionedExternalObjectBaseType : IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        string Path { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IVersionedObjectBaseType : Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        int Ver { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IVirtualPeakType : INonVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot
    {

        DoubleUnitType Area { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType AreaPercent { get; set; }

        DoubleUnitType Baseline { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType BaselineEnd { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType BaselineStart { get; set; }

        TimePeriodType BeginTime { get; set; }

        TimePeriodType EndTime { get; set; }

        DoubleUnitType Height { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType HeightPercent { get; set; }

        DoubleUnitType LevelEnd { get; set; }

        DoubleUnitType LevelStart { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Peak_ID")]
        System.Collections.Generic.List<PeakRefType> Peak_IDs { get; set; }

        TimePeriodType RetentionTime { get; set; }

        DoubleUnitType Symmetry { get; set; }

        string Type { get; set; }

        DoubleUnitType WidthBase { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum InjectionCompoundQuantitationTypeEnum
    {

        Undefined = 0,

        Area = 1,

        Height = 2,

        Count = 3,

        AreaPerc = 4,

        HeightPerc = 5,

        LogArea = 6,

        LogHeight = 7,

        CustomExpression = 8,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum InjectionModificationEnum
    {

        None = 0,

        ManualIntegration = 1,

        ManualCompoundId = 2,

        ManualIntegrationAndCompoundId = 3,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum InjectionSourceEnum
    {

        Undefined = 0,

        StandardInjection = 1,

        NoInjection = 2,

        ManualInjection = 3,

        InjectorProgram = 4,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum InjectorPositionEnum
    {

        Undefined = 0,

        Front = 1,

        Back = 2,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum InstrumentTechniqueEnum
    {

        Undefined = 0,

        LiquidChromatography = 1,

        GasChromatography = 2,

        MassSpectrometry = 3,

        CapillaryElectrophoresis = 4,

        UVVis = 5,

        MicroFluidics = 6,
    }

    public enum LinkMode
    {
        FindFirstOrCreateNewAndLink = 0,
        TryFindFirstAndLink = 1,
        CreateNewAndLink = 2,
        LinkToSpecifiedTargets = 4
        
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum MSFoundEnum
    {

        Undefined = 0,

        FoundConfirmed = 1,

        Found = 2,

        NotFound = 3,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum MSFoundPolarityEnum
    {

        Undefined = 0,

        Positive = 1,

        Negative = 2,

        PositiveAndNegative = 3,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum MSIonPolarityEnum
    {

        Undefined = 0,

        Positive = 1,

        Negative = 2,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum MSPurityReportValueEnum
    {

        Undefined = 0,

        Good = 1,

        Mix = 2,

        Noisy = 3,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum MSStorageModeEnum
    {

        Undefined = 0,

        Continuous = 1,

        Centroid = 2,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.SerializableAttribute()]
    public enum NoiseTypeEnum
    {

        [System.Xml.Serialization.XmlEnumAttribute("Astm")]
        NoiseAstm = 0,

        [System.Xml.Serialization.XmlEnumAttribute("6sd")]
        Noise6sd,

        [System.Xml.Serialization.XmlEnumAttribute("P2p")]
        NoiseP2p,

        [System.Xml.Serialization.XmlEnumAttribute("Rms")]
        NoiseRms,

        [System.Xml.Serialization.XmlEnumAttribute("Undefined")]
        Undefined,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    public enum PackagingModeEnum
    {

        Undefined = 0,

        Classic = 1,

        FullResultSet = 2,

        ResultSetWithTemplates = 3,

        ResultSetWithMethods = 4,

        SimpleResultSet = 5,
        // Values the ACAML fixes and providers of the data access read and write.
        PackagingMode_DataFile,
        PackagingMode_Tray,
        PackagingMode_TrayRandomAccess,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.SerializableAttribute()]
    public enum PeakDeletionTypeEnum
    {

        DeletePeak,

        DeleteRegion,
    }
}
