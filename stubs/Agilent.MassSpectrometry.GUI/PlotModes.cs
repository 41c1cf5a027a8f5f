// Stands in for the plot control's series drawing modes.
namespace Agilent.MassSpectrometry.GUI.Plot
{
    public enum PlotModes
    {
        Line,
        XY,
        Stick,
        BarChart
    }
}
