// Stands in for the quantitative compliance assembly's audit-trail storage: the audit trail service (063) reads and writes
// trail files through the provider's data storage.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System.IO;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;

    public class AuditTrailStorage : IAuditTrailStorage
    {
        private readonly ICompliance m_compliance;

        public AuditTrailStorage(ICompliance compliance)
        {
            m_compliance = compliance;
        }

        private IDataStorage Storage { get { return m_compliance.DataStorage; } }

        public string GetFolderPathName(string path) { return Storage.GetFolderPathName(path); }
        public string CombineStoragePath(params string[] elements) { return Storage.Combine(elements); }
        public string CombineLocalPath(params string[] elements) { return Path.Combine(elements); }
        public string TranslateToLocalPath(string pathname, string revision) { return Storage.TranslateToLocalPath(pathname); }
        public bool LocalFileExists(string localpath) { return File.Exists(localpath); }
        public bool LocalFolderExists(string localpath) { return Directory.Exists(localpath); }
        public bool StorageFileExists(string stgpath) { return Storage.FileExists(stgpath); }
        public bool StorageFileExists(string stgpath, string revision) { return Storage.FileExists(stgpath); }
        public string InitialRevisionNumber { get { return Storage.InitialRevisionNumber; } }

        public Stream Open(string localpath, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(localpath, mode, access, share);
        }

        public void DownloadFile(string path, string revision)
        {
            Storage.DownloadFile(path, revision);
        }
    }
}
