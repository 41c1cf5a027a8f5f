using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents a scan element for a precursor ion scan.
    /// </summary>
    public class PrecursorIonScanElement: ScanBaseElement
    {
        private double ms1LowMz;
        private double ms1HighMz;
        private double productIonMz;

        /// <summary>
        /// This constructor sets up a PrecursorIonsScanElement object based on an input XmlNode.
        /// </summary>
        public PrecursorIonScanElement(XmlNode scanElementNode)
            : base(MSScanType.PrecursorIon, scanElementNode)
        {
            ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            // The fixed product ion comes from the low end of the MS2 range; only MS1 is scanned.
            productIonMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
        }

        /// <summary>
        /// Start m/z of the scanned precursor ion m/z range.
        /// </summary>
        public override double LowMz
        {
            // LowMz and HighMz report the scanned MS1 range, so GetOverallMzScanRange counts
            // precursor m/z for this scan.
            get { return ms1LowMz; }
        }

        /// <summary>
        /// End m/z of the scanned precursor ion m/z range.
        /// </summary>
        public override double HighMz
        {
            get { return ms1HighMz; }
        }

        /// <summary>
        /// Product ion m/z.
        /// </summary>
        public double ProductIonMz
        {
            get { return productIonMz; }
        }
    }
}
