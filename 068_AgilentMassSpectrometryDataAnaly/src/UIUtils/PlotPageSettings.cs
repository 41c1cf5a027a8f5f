namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Page settings of a printed plot: margins, fit-to size (inches), how the plot is zoomed onto the page
    /// and the adjust-to scale. The print graphics dialog edits them in inches or centimetres.
    /// </summary>
    public class PlotPageSettings
    {
        private const float CmPerInch = 2.54f;

        public PlotPageSettings()
        {
            MarginTop = MarginLeft = MarginRight = MarginBottom = 0.5f;
            Zoom = PrintPlotZoomType.FitToSheet;
            Scale = 1f;
            Width = 8f;
            Height = 6f;
        }

        public float MarginTop { get; set; }
        public float MarginLeft { get; set; }
        public float MarginRight { get; set; }
        public float MarginBottom { get; set; }
        public PrintPlotZoomType Zoom { get; set; }
        public float Scale { get; set; }
        /// <summary>Fit-to width in inches.</summary>
        public float Width { get; set; }
        /// <summary>Fit-to height in inches.</summary>
        public float Height { get; set; }

        /// <summary>Inches to the dialog's unit (centimetres when metric).</summary>
        public static float ToDialogUnit(float inches, bool isMetric)
        {
            return isMetric ? inches * CmPerInch : inches;
        }

        /// <summary>The dialog's unit (centimetres when metric) to inches.</summary>
        public static float FromDialogUnit(float value, bool isMetric)
        {
            return isMetric ? value / CmPerInch : value;
        }
    }
}
