// Stands in for the plot control's pane (a drawing area of a graph). The plot renderer is not rebuilt.
namespace Agilent.MassSpectrometry.GUI.Plot
{
    public class Pane
    {
    }
}
