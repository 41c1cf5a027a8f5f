// Stands in for the Agile integrator's (version 2) peak-shape model; the stand-in has no shape fit.
namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator
{
	public class AgilePeakShape
	{
	}
}
