// Stands in for the data-system traditional TOF calibration step: m/z = (A * (t - To))^2.
namespace Agilent.MassSpectrometry
{
	public class WtcCalStepTraditional
	{
		public double A { get; set; }
		public double To { get; set; }
	}
}
