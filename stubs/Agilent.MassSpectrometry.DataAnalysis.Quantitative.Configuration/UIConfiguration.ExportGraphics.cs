// Stands in for the Quant UI configuration's export-graphics user settings (kept as user values, see UIConfiguration).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public static partial class UIConfiguration
    {
        /// <summary>The folder of the graphics file last exported.</summary>
        public static string ExportGraphicsLastFolder
        {
            get { return GetUserValue(Section, "ExportGraphics", "LastFolder", string.Empty); }
            set { SetUserValue(Section, "ExportGraphics", "LastFolder", value); }
        }

        /// <summary>The size units of the export graphics dialog: "pixels", "inches" or "cm".</summary>
        public static string ExportGraphicsSizeUnits
        {
            get { return GetUserValue(Section, "ExportGraphics", "SizeUnits", "pixels"); }
            set { SetUserValue(Section, "ExportGraphics", "SizeUnits", value); }
        }
    }
}
