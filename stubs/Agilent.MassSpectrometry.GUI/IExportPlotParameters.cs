// Stands in for the plot export settings the export graphics dialog edits: file, image format, page size and zoom,
// all panes or the current one, and how the plot is fitted.
using System.Drawing;
using System.Drawing.Imaging;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public enum PrintPlotFitType
    {
        BestFit,
        FitToHeight
    }

    public interface IExportPlotParameters
    {
        string FilePath { get; set; }
        ImageFormat ImageFormat { get; set; }
        SizeF PageSize { get; set; }
        float Zoom { get; set; }
        bool AllPanes { get; set; }
        PrintPlotFitType FitType { get; set; }
    }
}
