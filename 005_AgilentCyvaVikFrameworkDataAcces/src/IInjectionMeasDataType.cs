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
    public interface IInjectionMeasDataType : IGenericVersionedObjectType
    {
        string AcquisitionSoftware { get; set; }

        InjectionMeasDataAppSpecType AppSpec { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        List<CustomFieldType> DiagnosticData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InjectionSeparationMedium")]
        List<InjectionSeparationMediumType> InjectionSeparationMedia { get; set; }

        TimePeriodType RunTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Signal")]
        List<SignalType> Signals { get; set; }

        InjectionMeasDataTechSpecType TechSpec { get; set; }

        CreatedByApplicationType AcquisitionApplication { get; set; }

        InjectionAcquisitionParamType AcqParam { get; set; }

        DoubleUnitType InjectionVolume { get; set; }

        string ExternalResultPath { get; set; }

        AcquisitionStatusType AcquitionStatus { get; set; }

        string AcquisitionIdentifier { get; set; }

        string AcquisitionMethodVersion { get; set; }
    }
}
