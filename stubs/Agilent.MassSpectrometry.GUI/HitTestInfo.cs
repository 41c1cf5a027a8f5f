// Stands in for the plot control's hit test result: the pane under a point and which part of it.
namespace Agilent.MassSpectrometry.GUI.Plot
{
    public enum HitTestType
    {
        None,
        Title,
        PlotArea,
        Axis
    }

    public class HitTestInfo
    {
        public HitTestInfo(Pane pane, HitTestType type)
        {
            Pane = pane;
            Type = type;
        }

        public Pane Pane { get; private set; }

        public HitTestType Type { get; private set; }
    }
}
