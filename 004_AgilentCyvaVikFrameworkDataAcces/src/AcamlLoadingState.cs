/*
 * Enumerates three loading outcomes: no error, already loaded, or failed.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    public enum AcamlLoadingState
    {
        NoError,
        AlreadyLoaded,
        Failed
    }
}
