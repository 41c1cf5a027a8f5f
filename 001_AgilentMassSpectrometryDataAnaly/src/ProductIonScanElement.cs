using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents a scan element for a product ion scan.
    /// </summary>
    public class ProductIonScanElement : ScanBaseElement
    {
        private double ms2LowMz;
        private double ms2HighMz;
        private double precursorIonMz;

        /// <summary>
        /// This constructor sets up a ProductIonScanElement object based on an input XmlNode.
        /// </summary>
        public ProductIonScanElement(XmlNode scanElementNode) :
            base(MSScanType.ProductIon, scanElementNode)
        {
            ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            ms2HighMz = ParseElementAsDouble(scanElementNode, "ms2HighMz");
            // The fixed precursor comes from the low end of the MS1 range; only MS2 is scanned.
            precursorIonMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
        }

        /// <summary>
        /// Start m/z of the scanned product ion m/z range.
        /// </summary>
        public override double LowMz
        {
            // LowMz and HighMz report the MS2 range here, unlike the other range scans.
            // GetOverallMzScanRange therefore mixes product m/z into its overall range.
            get { return ms2LowMz; }
        }

        /// <summary>
        /// End m/z of the scanned product ion m/z range.
        /// </summary>
        public override double HighMz
        {
            get { return ms2HighMz; }
        }

        /// <summary>
        /// Precursor ion m/z.
        /// </summary>
        public double PrecursorIonMz
        {
            get { return precursorIonMz; }
        }
    }
}
