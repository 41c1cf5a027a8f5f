using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents a scan element for a neutral loss scan.
    /// </summary>
    public class NeutralLossScanElement: ScanBaseElement
    {
        private double ms1LowMz;
        private double ms1HighMz;
        private double loss;

        /// <summary>
        /// This constructor sets up an NeutralLossScanElement object based on an input XmlNode.
        /// </summary>
        public NeutralLossScanElement(XmlNode scanElementNode)
            : base(MSScanType.NeutralLoss, scanElementNode)
        {
            ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            double ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            // Loss is MS1 start minus MS2 start. Example: ms1LowMz 300 and ms2LowMz 256 give 44.
            // The constant offset lets the MS1 low end stand for the whole scan.
            loss = ms1LowMz - ms2LowMz;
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

        public double Loss
        {
            get { return loss; }
        }
    }
}
