using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents a scan element for a neutral gain scan.
    /// </summary>
    public class NeutralGainScanElement: ScanBaseElement
    {
        private double ms1LowMz;
        private double ms1HighMz;
        private double gain;

        /// <summary>
        /// This constructor sets up an NeutralGainScanElement object based on an input XmlNode.
        /// </summary>
        public NeutralGainScanElement(XmlNode scanElementNode)
            : base(MSScanType.NeutralGain, scanElementNode)
        {
            ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            double ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            // Gain is MS2 start minus MS1 start. Example: ms1LowMz 300 and ms2LowMz 344 give 44.
            // The constant offset lets the MS1 low end stand for the whole scan.
            gain = ms2LowMz - ms1LowMz;
        }

        /// <summary>
        /// Start m/z of the scanned precursor ion m/z range.
        /// </summary>
        public override double LowMz
        {
            // Range is the scanned MS1 (precursor) window; GetOverallMzScanRange uses it.
            get { return ms1LowMz; }
        }

        /// <summary>
        /// End m/z of the scanned precursor ion m/z range.
        /// </summary>
        public override double HighMz
        {
            get { return ms1HighMz; }
        }

        public double Gain
        {
            get { return gain; }
        }
    }
}
