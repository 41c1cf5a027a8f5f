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
        // X is in chart fraction and Y in Y2 scale, so height 1 from 0 spans the Y2 range; width
        // is Max minus Min, e.g. 2 to 5 gives 3.
        Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
        Location.X = range.Min;
        Location.Width = range.Max - range.Min;
        Location.Y = 0;
        Location.Height = 1;
    }
}
