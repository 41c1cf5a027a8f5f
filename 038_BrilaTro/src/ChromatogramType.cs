using BrilaTro.Grid;

namespace BrilaTro
{
    /// <summary>
    /// Kind of chromatogram trace; FID and TIC get grid colours.
    /// </summary>
    public enum ChromatogramType
    {
        Unknown,
        [GridEnumColor("Blue")]
        FID,
        [GridEnumColor("Black")]
        TIC
    }
}
