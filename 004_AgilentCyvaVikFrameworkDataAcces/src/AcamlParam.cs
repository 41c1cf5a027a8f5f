/*
 * Enumerates ACAML parameter kinds, with None as the default zero value.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    public enum AcamlParam
    {
        None,
        Identity,
        Acquisition,
        DataAnalysis
    }
}
