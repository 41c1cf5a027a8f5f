// Stands in for the data-system settable spectrum format (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsSpectrumFmtInternal
    {
        short ID { get; set; }
        MSStorageMode MsStorageMode { get; set; }
        XSamplingType XSamplingType { get; set; }
        CompressionScheme CompressionScheme { get; set; }
        void AddValueFmt(IMsValueFmt valueFmt);
        void ClearPointFormats();
    }
}
