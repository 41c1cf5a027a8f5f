namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    /// <summary>
    /// An identification of an injection compound (qualified or generic).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "1.0.3856.30196")]
    public partial interface IInjectionCompoundIdentificationItem : IObjectRoot
    {
    }
}
