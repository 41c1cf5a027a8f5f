// Stands in for the quantitative compliance assembly's earlier UploadMethod(path, revision) form of IBatchFileService,
// still called by the unknowns method dialog (068 LibraryMethodDialog): the upload without an application version.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public static class BatchFileServiceExtensions
    {
        public static void UploadMethod(this IBatchFileService batchFileService, string pathName, string revisionNumber)
        {
            batchFileService.UploadMethod(pathName, revisionNumber, null);
        }
    }
}
