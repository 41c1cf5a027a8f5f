// Stands in for the BaseDataAccess raw-data reader type IBDASpecFilterIcp (shared BaseCommon assembly): a
// spectrum filter that carries the Y value type of an ICP request.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDASpecFilterIcp : IBDASpecFilter
    {
        DataValueType YDataValueType { get; set; }
    }
}
