/*
 * Adds abstract LowMz and HighMz bounds to ScanElement for elements that cover an m/z range, and
 * subclasses choose which XML fields supply them.
 */
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public abstract class ScanBaseElement : ScanElement
    {
        public abstract double LowMz { get; }
        public abstract double HighMz { get; }

        protected ScanBaseElement(MSScanType scanType, XmlNode scanElementNode) : base(scanType, scanElementNode) { }
    }
}
