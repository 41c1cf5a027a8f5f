// Stands in for the Agile integrator's settings: the time segments, the smoothing width and (version 2) the peak shape.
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
			TimeSegments = timeSegments ?? new double[0];
			SmoothFunctionWidth = smoothFunctionWidth;
			PeakShape = peakShape;
		}

		public double[] TimeSegments { get; private set; }
		public int SmoothFunctionWidth { get; private set; }
		public AgilePeakShape PeakShape { get; private set; }
	}
}
