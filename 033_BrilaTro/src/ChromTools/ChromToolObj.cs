// The chart tools of BrilaTro.ChromTools (not in the repository), written from the calls ChromPlot
// and PlotPane make: each tool is a box on its pane's object list, hidden until a drag shows it.
using System.Drawing;
using ZedGraph;

namespace BrilaTro.ChromTools
{
	/// <summary>
	/// A box on a pane that follows a mouse drag in data units. In AxisXYScale it covers both
	/// points; in XScaleYChartFraction it covers the x span over the full chart height.
	/// </summary>
	public class ChromToolObj : BoxObj, IChromTool
	{
		private DataRect _dataRect;

		public ChromToolObj( PlotPane pane, CoordType frame, Color borderColor, Color fillColor ) {
			Pane = pane;
			IsVisible = false;
			IsClippedToChartRect = true;
			ZOrder = ZOrder.A_InFront;
			Border = new Border( borderColor, 1f );
			Fill = new Fill( fillColor );
			Location.CoordinateFrame = frame;
			Location.AlignH = AlignH.Left;
			Location.AlignV = AlignV.Top;
			pane?.GraphObjList.Add( this );
		}

		public PlotPane Pane { get; }

		public DataRect DataRect {
			get => _dataRect;
			set {
				_dataRect = value;
				UpdateLocation();
			}
		}

		public void SetDataPoints( DataPoint point1, DataPoint point2 ) {
			DataRect = new DataRect( point1, point2 );
		}

		public void SetDataPoint2( DataPoint point2 ) {
			var rect = _dataRect;
			rect.DataPoint2 = point2;
			DataRect = rect;
		}

		/// <summary>Places the box on the current coordinate frame (the frame may change between drags).</summary>
		protected void UpdateLocation() {
			Location.X = _dataRect.Left;
			Location.Width = _dataRect.Width;
			if ( Location.CoordinateFrame == CoordType.AxisXYScale ) {
				Location.Y = _dataRect.Top;
				Location.Height = _dataRect.Height;
			} else {
				Location.Y = 0;
				Location.Height = 1;
			}
		}

		public override void Draw( Graphics g, PaneBase pane, float scaleFactor ) {
			UpdateLocation();
			base.Draw( g, pane, scaleFactor );
		}
	}

	/// <summary>The zoom box of a right-button drag.</summary>
	public class ZoomObj : ChromToolObj
	{
		public ZoomObj( PlotPane pane ) : base( pane, CoordType.AxisXYScale, Color.DimGray, Color.FromArgb( 30, Color.Gray ) ) {
			Border.Style = System.Drawing.Drawing2D.DashStyle.Dash;
		}
	}

	/// <summary>The time range selected by a left-button drag (all heights, or the dragged box with Shift).</summary>
	public class SelectionObj : ChromToolObj
	{
		public SelectionObj( PlotPane pane ) : base( pane, CoordType.XScaleYChartFraction, Color.SteelBlue, Color.FromArgb( 40, Color.LightSkyBlue ) ) {
			ZOrder = ZOrder.E_BehindCurves;
		}
	}

	/// <summary>The scan range a spectrum is shown for.</summary>
	public class SpectrumObj : ChromToolObj
	{
		public SpectrumObj( PlotPane pane ) : base( pane, CoordType.XScaleYChartFraction, Color.DarkGreen, Color.FromArgb( 40, Color.LightGreen ) ) {
		}
	}

	/// <summary>The range a peak spectrum is extracted from again.</summary>
	public class PeakSpectrumObj : ChromToolObj
	{
		public PeakSpectrumObj( PlotPane pane ) : base( pane, CoordType.XScaleYChartFraction, Color.DarkOrange, Color.FromArgb( 40, Color.Orange ) ) {
		}
	}

	/// <summary>The range a background spectrum is taken from.</summary>
	public class BackgroundSpectrumObj : ChromToolObj
	{
		public BackgroundSpectrumObj( PlotPane pane ) : base( pane, CoordType.XScaleYChartFraction, Color.Purple, Color.FromArgb( 40, Color.Plum ) ) {
		}
	}

	/// <summary>
	/// A vertical line at point 1 (where a click splits a peak) and the line from point 1 to
	/// point 2 (a baseline drawn by hand).
	/// </summary>
	public class XYBoxXLineXYLine : ChromToolObj
	{
		public XYBoxXLineXYLine( PlotPane pane ) : base( pane, CoordType.AxisXYScale, Color.Red, Color.Transparent ) {
		}

		/// <summary>The drawn baseline: (X1, Y1) to (X2, Y2) in data units.</summary>
		public DataRect BaseLineDataRect => DataRect;

		public override void Draw( Graphics g, PaneBase pane, float scaleFactor ) {
			if ( !IsVisible || !( pane is GraphPane graphPane ) ) return;
			var rect = DataRect;
			var p1 = graphPane.GeneralTransform( rect.X1, rect.Y1, CoordType.AxisXYScale );
			var p2 = graphPane.GeneralTransform( rect.X2, rect.Y2, CoordType.AxisXYScale );
			var chart = graphPane.Chart.Rect;
			var clip = g.Clip;
			g.SetClip( chart );
			using ( var pen = new Pen( Border.Color, 1f ) ) {
				g.DrawLine( pen, p1.X, chart.Top, p1.X, chart.Bottom );
				g.DrawLine( pen, p1, p2 );
			}
			g.Clip = clip;
		}
	}

	/// <summary>The manual integration tool: a click splits the peak at point 1, a drag sets a baseline.</summary>
	public class ManualIntegrationObj : XYBoxXLineXYLine
	{
		public ManualIntegrationObj( PlotPane pane ) : base( pane ) {
		}
	}
}
