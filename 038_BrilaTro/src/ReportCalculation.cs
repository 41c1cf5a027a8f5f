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
        [GridEnumColor("White")]
        Auto, // decided by the correlated peaks; callers count only what is above Auto
        [GridEnumColor("Lime")]
        Report,
        [GridEnumColor("Lime")]
        [GridEnumFriendlyName("Report")]
        Include = Report,
        [GridEnumColor("DarkGreen")]
        Highlight
    }
}
