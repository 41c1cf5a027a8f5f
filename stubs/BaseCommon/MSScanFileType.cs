// Stands in for the data-system base constants MSScanFileType (shared BaseCommon assembly): the file-type codes of the MS scan files.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class MSScanFileType
    {
        public const FileType MSScanBin = FileType.MSScan;
    }
}
