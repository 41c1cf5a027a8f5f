namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    /// <summary>
    /// Represents the schema type sampleSetupContextRefType.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public partial interface ISampleSetupContextRefType : IVersionedObjectBaseType
    {
    }
}
