/*
 * Identifying fields shared by parameter sets: a name, a description and a project identifier. All
 * three are plain strings, and no format is enforced here.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface IIdentParamBaseType
    {
        string Description { get; set; }

        /// <summary>
        /// Name has no attribute mapping, so it follows the default element mapping.
        /// </summary>
        string Name { get; set; }

        string ProjectID { get; set; }
    }
}
