/*
 * Reads one selected-ion element with its scan type fixed to SelectedIon; its single m/z comes
 * from ms1LowMz when MS1 is active and from ms2LowMz otherwise, and a missing element makes
 * construction throw.
 */
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SIMScanElement : SingleCompoundScanElement
    {
        private double mz;
        private bool ms1Active;

        public SIMScanElement(XmlNode scanElementNode, bool ms1Active)
            : base(MSScanType.SelectedIon, scanElementNode)
        {
            this.ms1Active = ms1Active;
            this.mz = ms1Active ? ParseElementAsDouble(scanElementNode, "ms1LowMz") : ParseElementAsDouble(scanElementNode, "ms2LowMz");
        }

        public double MZ
        {
            get { return mz; }
        }

        public bool IsMs1Scan
        {
            get { return ms1Active; }
        }

    }
}
