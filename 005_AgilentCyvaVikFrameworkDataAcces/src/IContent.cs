namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    /// <summary>
    /// A section of the document content (injections, samples, sample contexts, resources).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public partial interface IContent : IObjectRoot
    {
    }
}
