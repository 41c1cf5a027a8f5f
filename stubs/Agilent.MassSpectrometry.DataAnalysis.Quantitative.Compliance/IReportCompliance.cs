// Stands in for the quantitative compliance assembly's report flag: whether commands run while a report is being generated.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IReportCompliance
    {
        bool Reporting { get; set; }
    }
}
