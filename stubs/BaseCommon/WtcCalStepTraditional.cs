// Stands in for the data-system traditional TOF calibration step: m/z = (A * (t - To))^2.
namespace Agilent.MassSpectrometry
{
	public class WtcCalStepTraditional : Agilent.MassSpectrometry.DataAnalysis.ITofCalStepTrad
	{
		public double A { get; set; }
		public double To { get; set; }
		public Agilent.MassSpectrometry.DataAnalysis.TofCalWtEnum Weighting { get; set; }

		public double Apply(double flightTime, double mass)
		{
			double r = A * (flightTime - To);
			return r * r;
		}
	}
}
