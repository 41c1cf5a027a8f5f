namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers
{
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;

    /// <summary>
    /// Holds the signal loader that the signals providers and the signal prefetcher load and extract signals through.
    /// It is an <see cref="AcamlSignalLoader"/> unless another one is set (e.g. by a test).
    /// </summary>
    public static class AcamlSignalLoaderManager
    {
        private static IAcamlSignalLoader acamlSignalLoader;

        public static IAcamlSignalLoader AcamlSignalLoader
        {
            get { return acamlSignalLoader ?? (acamlSignalLoader = new AcamlSignalLoader()); }
            set { acamlSignalLoader = value; }
        }
    }
}
