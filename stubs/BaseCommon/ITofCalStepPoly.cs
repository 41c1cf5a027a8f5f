// Stands in for the data-system polynomial TOF calibration step (shared BaseCommon assembly): between TMin and
// TMax a polynomial in the flight time corrects the mass; PowerFlags bit i says coefficient i is used.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITofCalStepPoly : ITofCalStep
    {
        double TMin { get; set; }
        double TMax { get; set; }
        double[] Coefficients { get; set; }
        long PowerFlags { get; set; }
    }
}
