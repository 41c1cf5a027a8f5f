/*
 * Reads a full-scan element with its scan type fixed to Scan, taking the m/z range from the
 * ms1LowMz and ms1HighMz pair for an MS1 scan and from the ms2 pair otherwise. Both bounds are
 * required, so a missing element throws during construction.
 */
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SingleQuadScanElement : ScanBaseElement
    {
        private double lowMz;
        private double highMz;

        public SingleQuadScanElement(XmlNode scanElementNode, bool ms1Scan)
            : base(MSScanType.Scan, scanElementNode)
        {
            if (ms1Scan)
            {
                this.lowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
                this.highMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            }
            else
            {
                this.lowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
                this.highMz = ParseElementAsDouble(scanElementNode, "ms2HighMz");
            }
        }

        public override double LowMz
        {
            get { return lowMz; }
        }

        public override double HighMz
        {
            get { return highMz; }
        }

    }
}
