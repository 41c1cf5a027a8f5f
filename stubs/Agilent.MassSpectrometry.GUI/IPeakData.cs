// Stands in for the plot control's peak decoration contract: labels, markers and filled areas per peak.
using System.Drawing;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public interface IPeakData
    {
        bool DisplayLabel(int series, int peak, ref string label, ref Color color);
        bool DisplayMarker(int series, int peak, ref Marker marker);
        bool Fill(int series, int peak, ref int startPlotIndex, ref int endPlotIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref Color baselineColor, ref Color fillColor);
    }
}
