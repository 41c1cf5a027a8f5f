// Stands in for the Agile integrator's settings: the time segments, the smoothing width and (version 2) the peak shape.
// The stand-in integrator has no counterpart for them (see LocalIntegrator), so they are not kept.
namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator
{
	public class AgileConfig
	{
		public AgileConfig(double[] timeSegments, int smoothFunctionWidth)
			: this(timeSegments, smoothFunctionWidth, null)
		{
		}

		public AgileConfig(double[] timeSegments, int smoothFunctionWidth, AgilePeakShape peakShape)
		{
		}

		/// <summary>Version 2 with the peak shape; the last two settings have no counterpart in the stand-in.</summary>
		public AgileConfig(double[] timeSegments, int smoothFunctionWidth, AgilePeakShape peakShape, int reserved, bool flag)
			: this(timeSegments, smoothFunctionWidth, peakShape)
		{
		}
	}
}
