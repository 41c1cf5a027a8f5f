// Stands in for the data-system settable point value format (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsValueFmtInternal
    {
        short ID { get; set; }
        DataValueType ValueType { get; set; }
        double ScaleFactor { get; set; }
        DataFileValueDataType DataType { get; set; }
        PointValueStorageScheme StorageScheme { get; set; }
    }
}
