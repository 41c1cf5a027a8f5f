using BrilaTro.Grid;

namespace BrilaTro
{
    /// <summary>
    /// How a result counts in reports; colours show each choice.
    /// </summary>
    public enum ReportCalculation
    {
        [GridEnumColor("Red")]
        Exclude,
        [GridEnumColor("Lime")]
        Report,
        [GridEnumColor("DarkGreen")]
        Highlight
    }
}
