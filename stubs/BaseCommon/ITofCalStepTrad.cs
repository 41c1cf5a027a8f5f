// Stands in for the data-system traditional TOF calibration step, m/z = (A * (t - To))^2 (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITofCalStepTrad : ITofCalStep
    {
        double A { get; set; }
        double To { get; set; }
    }
}
