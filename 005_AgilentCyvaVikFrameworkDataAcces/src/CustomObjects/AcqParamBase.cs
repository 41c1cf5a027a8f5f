/*
 * Declares an empty internal class whose only member is a parameterless constructor.
 */
using System.Xml.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    class AcqParamBase
    {
        public AcqParamBase()
        {

        }
    }

}
