namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum PeakTypeEnum
    {
        Unknown,
        
        Tangent,
        
        Solvent,
        
        AreaSum,
        
        FrontShoulderDropLine,
        
        FrontShoulderTangent,
        
        Manual,
        
        ManualNegative,
        
        ManualNegativeShoulderDropLine,
        
        ManualNegativeShoulderTangent,
        
        ManualShoulderDropLine,
        
        ManualShoulderTangent,
        
        ManualTangentSkimExpo,
        
        ManualTangentSkimNewExpo,
        
        ManualTangentSkimNormal,
        
        Negative,
        
        NegativeShoulderDropLine,
        
        NegativeShoulderTangent,
        
        NormalPeak,
        
        RearSholderDropLine,
        
        RearShoulderTangent,
        
        ReCalcSolventPeak,
        
        ShoulderDropLine,
        
        ShoulderTangent,
        
        TangentSkimExpo,
        
        TangentSkimNewExpo,
        
        TangentSkimNormal,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    public enum ProcessingTranformationChainStateEnum
    {
        NotExecuted,
        
        Passed,
        
        PassedWithWarning,
        
        Aborted,
        
        Failed,
        
        NoMethodProvided,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    public enum ProcessingTranformationStateEnum
    {
        NotReady,
        
        Ready,
        
        Passed,
        
        PassedWithWarning,
        
        Failed,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    public enum QualifierRatioFitModeEnum
    {
        Unknown,
        
        RatioRangeOk,
        
        RatioRangeBelow,
        
        RatioRangeAbove,
        
        PeakNotFound,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum QuantificationMethodEnum
    {
        Unknown,
        
        [System.Xml.Serialization.XmlEnumAttribute("Area%")]
        Area,
        
        ESTD,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESTD%")]
        ESTD1,
        
        [System.Xml.Serialization.XmlEnumAttribute("Height%")]
        Height,
        
        ISTD,
        
        [System.Xml.Serialization.XmlEnumAttribute("ISTD%")]
        ISTD1,
        
        [System.Xml.Serialization.XmlEnumAttribute("Norm%")]
        Norm,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum ResponseFactorUpdateEnum
    {
        Undefined,
        
        NoUpdate,
        
        Replace,
        
        Average,
        
        Bracketing,
        
        DeltaPercent,
        // Values the ACAML fixes and providers of the data access read and write.
        NotChanged,
        RESPONSE_FACTOR_REPLACE,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum RetentionTimeUpdateEnum
    {
        Undefined,
        
        NoUpdate,
        
        Replace,
        
        Average,
        
        Bracketing,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum RunTypeEnum
    {
        Undefined,
        
        ClearAllCalibration,
        
        ClearCalibrationAtLevel,
        
        PrintCalibrationReport,
        
        AverageReplicates,
        
        ClearReplicates,
        
        BeginLoop,
        
        EndLoop,
        
        Shutdown,
        
        PrintAdditionalReports,
        
        BeginSystemSuitability,
        
        SystemSuitablityStandard,
        
        EndSystemSuitability,
        
        BeginSummary,
        
        SummaryRun,
        
        EndSummary,
        
        VialSummary,
        
        QCCheckStandard,
        
        Unspiked,
        
        Spiked,
        
        Spike1Of2,
        
        Spike2Of2,
        
        Duplicate,
        
        BeginCalibration,
        
        EndCalibration,
        
        BaselineCheck,
        
        BaselineFile,
        // Values the ACAML fixes and providers of the data access read and write.
        QUANTIFICATION,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SampleContextIntegrityEnum
    {
        Undefined,
        
        Complete,
        
        Partial,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SampleContextSourceEnum
    {
        Undefined,
        
        Acquisition,
        
        Reprocessed,
        
        Virtual,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SampleContextTypeEnum
    {
        Undefined,
        
        SingleSample,
        
        Sequence,
        // Values the ACAML fixes and providers of the data access read and write.
        SampleContext_Sample,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SampleTypeEnum
    {
        Unspecified,
        
        Calibration,
        
        Checkout,
        
        Sample,
        
        Control,
        
        Blank,
        
        Ladder,
        
        SystemSuitability,
        
        CalibrationCheck,
        
        DoubleBlank,
        
        Matrix,
        
        MatrixDup,
        
        MatrixBlank,
        
        TuneCheck,
        
        ResponseCheck,
        
        Spike,
        // Values the ACAML fixes and providers of the data access read and write.
        Normal,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SeparationMediumPositionEnum
    {
        Unknown,
        
        Front,
        
        Left,
        
        Rear,
        
        Right,
        // Values the ACAML fixes and providers of the data access read and write.
        Automated,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SpectraConfirmResultEnum
    {
        Unknown,
        
        Confirmed,
        
        NotConfirmed,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SpectrumExprTypeEnum
    {
        Unknown,
        
        Upslope1,
        
        Upslope2,
        
        Downslope1,
        
        Downslope2,
        
        PeakBegin,
        
        Apex,
        
        SmallPeakTop,
        
        PeakEnd,
        
        PeakAll,
        
        Valley,
        
        ForceBaseline,
        
        Periodic,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum SpectrumTypeEnum
    {
        Undefined,
        
        Unspecified,
        
        Mass,
        
        UVVis,
        
        Emission,
        
        Excitation,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum TimeUnitEnum
    {
        [System.Xml.Serialization.XmlEnumAttribute(Name="min")]
        Min,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="s")]
        S,
        
        [System.Xml.Serialization.XmlEnumAttribute(Name="ms")]
        Ms,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    public enum VectoreItemTypeEnum
    {
        Int32,
        
        Int64,
        
        Float32,
        
        Float64,
        
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
    }
}
