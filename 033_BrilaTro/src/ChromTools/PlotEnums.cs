// The plot enums of the chart tools (BrilaTro.ChromTools, not in the repository), written from
// their callers in ChromPlot, Plot, PlotPane and UserActionEvent.
namespace BrilaTro
{
	/// <summary>The axes a scale change applies to.</summary>
	public enum AxisSelection
	{
		No,
		X,
		Y,
		Both
	}

	/// <summary>The part of a pane under the mouse.</summary>
	public enum PlotSection
	{
		None,
		Chart,
		XAxis,
		YAxis,
		Title,
		Origin
	}

	/// <summary>What a mouse drag in Plot does: left selects, right zooms.</summary>
	public enum ActionType
	{
		None,
		Zoom,
		Selection
	}

	/// <summary>The mouse event ChromPlot hands to its axis handling.</summary>
	public enum UserAction
	{
		MouseDown,
		MouseMove,
		MouseUp,
		MouseDoubleClick
	}

	/// <summary>The kinds of plot objects drawn for a peak (their GraphObjectPeakTag).</summary>
	public enum PeakGraphObjectType
	{
		Shape,
		Baseline,
		Highlight,
		Label
	}
}
