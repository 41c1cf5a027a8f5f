/*
 * Exposes failed ACAML loads as a dictionary, with no member for adding entries.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System.Collections.Generic;

    public interface IAcamlLoadingErrorLog
    {
        IDictionary<string, string> FailedAcamls
        {
            get;
        }
    }
}
