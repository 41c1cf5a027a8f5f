// Stands in for the data-system spectrum format of MSScan.bin (shared BaseCommon assembly): storage mode,
// compression, x sampling and the formats of the values of each point.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsSpectrumFmt
    {
        short ID { get; }
        MSStorageMode MsStorageMode { get; }
        XSamplingType XSamplingType { get; }
        CompressionScheme CompressionScheme { get; }
        int NumValuesPerPoint { get; }
        /// <summary>The point value format whose ID is key.</summary>
        IMsValueFmt PointValueFmt(short key);
        /// <summary>The point value format at index (from 0).</summary>
        IMsValueFmt PointValueFmt(int index);
    }
}
