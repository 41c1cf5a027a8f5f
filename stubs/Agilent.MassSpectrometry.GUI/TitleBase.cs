// Stands in for the plot control's title and axis range types.
namespace Agilent.MassSpectrometry.GUI.Plot
{
    public class TitleBase
    {
        public string Text { get; set; }
    }

    public class Axis
    {
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
    }
}
