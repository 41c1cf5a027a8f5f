/*
 * Lists the polarity classes of column phases; only Unknown carries a grid color, red.
 */
using BrilaTro.Grid;

namespace BrilaTro
{
    public enum ColumnPhaseType
    {
        [GridEnumColor("Red")]
        Unknown,
        NonPolar,
        SemiPolar,
        Polar
    }
}
