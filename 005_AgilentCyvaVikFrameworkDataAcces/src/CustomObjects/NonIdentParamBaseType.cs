namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    /// <summary>
    /// Base of all non-identifying parameter types.
    /// </summary>
    public class NonIdentParamBaseType : INonIdentParamBaseType
    {
        /// <summary>
        /// Gets or sets the method id.
        /// </summary>
        public MethodRefType Method_ID { get; set; }
    }
}
