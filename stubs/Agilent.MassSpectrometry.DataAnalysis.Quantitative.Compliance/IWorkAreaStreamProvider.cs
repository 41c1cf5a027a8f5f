// Stands in for the quantitative compliance assembly's work-area stream provider: the provider's files seen through QuantCommon's IStreamProvider.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IWorkAreaStreamProvider : Agilent.MassSpectrometry.DataAnalysis.Quantitative.IStreamProvider
    {
        ISampleStreamProvider OpenSampleStreamProvider(string path);
    }
}
