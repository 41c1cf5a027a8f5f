/*
 * Tag carrying two ushort values, X and Y, and a ZedGraph curve.
 */
using ZedGraph;

namespace BrilaTro;

public class GraphObjectMassLabelTag(ushort x, ushort y, CurveItem curveItem) : GraphObjectTag
{
    public ushort X = x, Y = y;
    public CurveItem CurveItem = curveItem;
}
