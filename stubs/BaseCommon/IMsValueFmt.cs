// Stands in for the data-system format of one value of each point of a spectrum (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsValueFmt
    {
        short ID { get; }
        DataValueType ValueType { get; }
        double ScaleFactor { get; }
        DataFileValueDataType DataType { get; }
        PointValueStorageScheme StorageScheme { get; }
        /// <summary>The same as DataType.</summary>
        DataFileValueDataType FileValueDataType { get; }
    }
}
