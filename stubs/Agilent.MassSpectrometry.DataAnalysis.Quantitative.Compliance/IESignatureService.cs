// Stands in for the quantitative compliance assembly: the e-signature service a server provider offers (GetService); the local provider has none.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;

    public interface IESignatureService
    {
        bool IsServiceAvailable();
        bool IsDocumentRegistered(Guid documentId);
        bool IsLocked(Guid documentId);
        void RegisterAuthor(Guid documentId);
        void RegisterDocument(Guid documentId, int projectId, string fullPathName, string applicationName, string pathName, string server);
    }
}
