namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    [GeneratedCode("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IInjectionResultType : IGenericVersionedObjectType
    {
        InjectionResultAppSpecType AppSpec { get; set; }

        string DataAnalysisSoftware { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InjectionCompound")]
        List<InjectionCompoundType> InjectionCompounds { get; set; }

        InjectionMeasDataRefType InjectionMeasData_ID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SignalResult")]
        List<InjectionSignalResultType> SignalResults { get; set; }

        InjectionResultTechSpecType TechSpec { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VirtualPeak")]
        List<VirtualPeakType> VirtualPeaks { get; set; }

        CreatedByApplicationType DataAnalysisApplication { get; set; }

        string ReferencedInjectionInfo { get; set; }

        string Label { get; set; }

        InjectionModificationEnum ManualModification { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool ManualModificationSpecified { get; set; }

        InjectionDataAnalysisParamType DAParam { get; set; }

        ProcessingStatusType ProcessingStatus { get; set; }

        NoiseTypeEnum NoiseType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool NoiseTypeSpecified { get; set; }

        bool ReprocessingRequired { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool ReprocessingRequiredSpecified { get; set; }

        string DataAnalysisMethodVersion { get; set; }
    }
}
