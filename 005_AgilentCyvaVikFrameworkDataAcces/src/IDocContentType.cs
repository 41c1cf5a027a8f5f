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
    public interface IDocContentType : IObjectRoot
    {
        InjectionsType Injections { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Method")]
        List<MethodType> Methods { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MethodConfiguration")]
        List<Agilent.CyvaVik.Framework.DataAccess.CoreTypes.MethodConfigurationType> MethodConfigurations { get; set; }

        ResourcesType Resources { get; set; }

        SampleContextsType SampleContexts { get; set; }

        SamplesType Samples { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("User")]
        List<UserType> Users { get; set; }
    }
}
