// Stands in for the plot control's data source contract: series of points and their line style.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public interface IPlotData
    {
        int GetSeriesCount();
        int GetPointCount(int series);
        void GetPoint(int series, int pointIndex, out double x, out double y);
        bool DisplaySeries(int series);
        void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out DashStyle style, out int width);
    }
}
