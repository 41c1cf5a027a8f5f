// Stands in for the data-system TOF calibration step (shared BaseCommon assembly): maps a flight time
// (and the mass the steps before it gave) to a mass.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITofCalStep
    {
        TofCalWtEnum Weighting { get; set; }
        double Apply(double flightTime, double mass);
    }
}
