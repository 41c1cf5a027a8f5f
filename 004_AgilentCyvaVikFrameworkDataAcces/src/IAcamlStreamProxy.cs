namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System.IO;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>The AcamlStreamProxy interface.</summary>
    public interface IAcamlStreamProxy
    {
        /// <summary>Gets file based stream used as backing storage.</summary>
        Stream FileBasedStream { get; }

        /// <summary>Gets path for file based stream.</summary>
        string TempFilePath { get; }

        /// <summary>
        /// Declares Dispose without deriving from IDisposable, so a using block does not accept
        /// this interface type; call Dispose explicitly.
        /// </summary>
        void Dispose();

        bool Read(IStorageFileAccess fileAccess, string path);

        bool Read(Stream stream);
    }
}
