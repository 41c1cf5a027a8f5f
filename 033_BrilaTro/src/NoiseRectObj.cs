using System.Drawing;
using ZedGraph;

namespace BrilaTro;

public class NoiseRectObj : BoxObj
{
    public DataRange Range;

    public NoiseRectObj(DataRange range, Color color)
    {
        Range = range;
        IsClippedToChartRect = true;
        IsVisible = true;
        ZOrder = ZOrder.B_BehindLegend;
        Border.Color = color;
        Border.IsVisible = true;
        Fill.Color = Color.FromArgb(50, color);
        Fill.IsVisible = true;
        // X is in X scale and Y in chart fraction, so height 1 from 0 spans the chart height; width
        // is Max minus Min, e.g. 2 to 5 gives 3.
        Location.CoordinateFrame = CoordType.XScaleYChartFraction;
        Location.X = range.Min;
        Location.Width = range.Max - range.Min;
        Location.Y = 0;
        Location.Height = 1;
    }
}
