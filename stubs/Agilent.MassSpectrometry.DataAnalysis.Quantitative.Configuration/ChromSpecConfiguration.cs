// Stands in for the Quant configuration assembly's chromatogram/spectrum settings: the caption of a peak label type.
using System.Text.RegularExpressions;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public static class ChromSpecConfiguration
    {
        public static string GetCaptionFromPeakLabelType(ChromatogramPeakLabelType type, InstrumentType instrumentType)
        {
            if (type == ChromatogramPeakLabelType.RetentionTime)
            {
                return "RT";
            }
            if (type == ChromatogramPeakLabelType.SignalToNoise)
            {
                return "S/N";
            }
            return Regex.Replace(type.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
