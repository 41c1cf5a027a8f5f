// The chart-tool contract of BrilaTro.ChromTools (not in the repository), written from the calls
// ChromPlot and PlotPane make on the tools of a pane.
using ZedGraph;

namespace BrilaTro.ChromTools
{
	/// <summary>
	/// An interactive object on one pane (zoom box, selection, manual baseline, spectrum range):
	/// it is set from the data points of a mouse drag and drawn while visible.
	/// </summary>
	public interface IChromTool
	{
		PlotPane Pane { get; }
		bool IsVisible { get; set; }
		/// <summary>Point 1 is where the drag started, point 2 where the mouse is.</summary>
		DataRect DataRect { get; set; }
		Location Location { get; }
		void SetDataPoints( DataPoint point1, DataPoint point2 );
		void SetDataPoint2( DataPoint point2 );
	}

	/// <summary>The tools a pane holds.</summary>
	public enum ChromToolType
	{
		None,
		Zoom,
		Selection,
		ManualIntegration,
		Spectrum,
		PeakSpectrum,
		BackgroundSpectrum
	}
}
