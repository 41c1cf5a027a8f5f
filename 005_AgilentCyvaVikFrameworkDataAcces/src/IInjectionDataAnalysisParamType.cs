namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    [GeneratedCode("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IInjectionDataAnalysisParamType : IDaParam, INonIdentParamBaseType
    {
        DoubleUnitType InjectionAmount { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType SampleOrderNo { get; set; }

        BracketingTypeEnum SampleBracketingType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool SampleBracketingTypeSpecified { get; set; }

        SampleTypeEnum SampleType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool SampleTypeSpecified { get; set; }

        BackgroundSubtractionType BackgroundSubtraction { get; set; }
    }
}
