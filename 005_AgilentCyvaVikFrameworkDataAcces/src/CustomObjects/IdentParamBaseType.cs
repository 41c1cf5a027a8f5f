namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    /// <summary>
    /// Base type of all identifying parameter types.
    /// </summary>
    public abstract class IdentParamBaseType : IIdentParamBaseType
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the project ID.
        /// </summary>
        public string ProjectID { get; set; }
    }
}
