/*
 * Curve weighting choices, which the grid shows by their friendly names "1", "1/x" and "1/x2".
 */
using BrilaTro.Grid;

namespace BrilaTro
{
    public enum CurveWeighting
    {
        [GridEnumFriendlyName("1")]
        Equal,
        [GridEnumFriendlyName("1/x")]
        InverseX,
        [GridEnumFriendlyName("1/x2")]
        InverseX2
    }
}
