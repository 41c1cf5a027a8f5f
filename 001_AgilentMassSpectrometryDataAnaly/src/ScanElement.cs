/*
 * Parses the acquisition parameters that all scan elements share, reading from the element's XML
 * node and from the scan segment node two levels above it, and exposes them read-only through
 * IScanElement. Subclasses pass in their scan type and the node, then read their own fields with
 * ParseElementAsDouble or GetElementText. Required values throw when they are absent or do not
 * parse; optional ones become null. A missing polarity stays Unassigned until
 * SetDefaultIonPolarity supplies one.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public abstract class ScanElement : IScanElement
    {
        private MSScanType scanType;
        private short index;
        private short timeSegmentIndex;
        private short scanSegmentIndex;
        private IonPolarity ionPolarity;
        private string ionSource;
        private double fragmentorVoltage;
        private double collisionEnergy;
        private double? cellAcceleratorVoltage;
        private double? dwellTime;
        private double? gain;
        private double? deltaEMV;
        private string ms1Res;
        private string ms2Res;

        protected ScanElement(MSScanType scanType, XmlNode scanElementNode)
        {
            this.scanType = scanType;
            // The index element is required: a missing one hands null to short.Parse, which
            // throws, and text outside -32768 to 32767 overflows.
            this.index = short.Parse(GetElementText(scanElementNode, "index"), CultureInfo.InvariantCulture);
            // The scan segment is taken as the grandparent of the element node, so elements must
            // sit two levels below their segment in the XML.
            XmlNode scanSegmentNode = scanElementNode.ParentNode.ParentNode;
            this.scanSegmentIndex = short.Parse(GetElementText(scanSegmentNode, "index"), CultureInfo.InvariantCulture);
            // Gather scan segment parameters.
            string polarityStr = GetElementText(scanSegmentNode, "ionPolarity");
            // Enum.Parse matches the text against IonPolarity member names and throws when none
            // matches; a missing element yields Unassigned, which SetDefaultIonPolarity may
            // replace later.
            this.ionPolarity = polarityStr != null ? (IonPolarity)Enum.Parse(typeof(IonPolarity), polarityStr) : IonPolarity.Unassigned;
            this.ionSource = GetElementText(scanSegmentNode, "ionMode");
            // Gather scan element parameters.
            string fragmentorStr = GetElementText(scanElementNode, "fragmentor");
            // Here and for collision energy, only a missing element falls back to 0.0; text that
            // is present must parse as an invariant-culture number.
            this.fragmentorVoltage = (fragmentorStr != null) ? double.Parse(fragmentorStr, CultureInfo.InvariantCulture) : 0.0;
            string ceStr = GetElementText(scanElementNode, "collisionEnergy");
            this.collisionEnergy = (ceStr != null) ? double.Parse(ceStr, CultureInfo.InvariantCulture) : 0.0;
            string caStr = GetElementText(scanElementNode, "cellAccVoltage");
            // For each nullable parameter, a missing element and an empty one both leave the field
            // null, so callers can tell an unset value from zero.
            if (!string.IsNullOrEmpty(caStr))
            {
                this.cellAcceleratorVoltage = double.Parse(caStr, CultureInfo.InvariantCulture);
            }
            string dwStr = GetElementText(scanElementNode, "dwell");
            if (!string.IsNullOrEmpty(dwStr))
            {
                this.dwellTime = double.Parse(dwStr, CultureInfo.InvariantCulture);
            }
            string gainStr = GetElementText(scanElementNode, "gain");
            if (!string.IsNullOrEmpty(gainStr))
            {
                this.gain = double.Parse(gainStr, CultureInfo.InvariantCulture);
            }
            string deltaEmvStr = GetElementText(scanElementNode, "deltaEMV");
            if (!string.IsNullOrEmpty(deltaEmvStr))
            {
                this.deltaEMV = double.Parse(deltaEmvStr, CultureInfo.InvariantCulture);
            }
            // Read Ms1/Ms2 resolution if present.
            this.ms1Res = GetElementText(scanElementNode, "ms1Res");
            this.ms2Res = GetElementText(scanElementNode, "ms2Res");
        }

        public short Index
        {
            get { return index; }
        }

        public short ScanSegmentIndex
        {
            get { return scanSegmentIndex; }
        }

        public MSScanType ScanType
        {
            get { return scanType; }
        }

        public IonPolarity IonPolarity
        {
            get { return ionPolarity; }
        }

        public string IonSource
        {
            get { return ionSource; }
        }

        public double FragmentorVoltage
        {
            get { return fragmentorVoltage; }
        }

        public double CollisionEnergy
        {
            get { return collisionEnergy; }
        }

        public double? CellAcceleratorVoltage
        {
            get { return cellAcceleratorVoltage; }
        }

        public double? DwellTime
        {
            get { return dwellTime; }
        }

        public double? Gain
        {
            get { return gain; }
        }

        public double? DeltaEMV
        {
            get { return deltaEMV; }
        }

        public string Ms1Res
        {
            get { return ms1Res; }
        }

        public string Ms2Res
        {
            get { return ms2Res; }
        }

        /// <summary>
        /// Fills in the polarity only when none was read from the segment, so an explicit
        /// ionPolarity value is never overwritten.
        /// </summary>
        internal void SetDefaultIonPolarity(IonPolarity defaultPolarity)
        {
            if (ionPolarity == IonPolarity.Unassigned)
            {
                ionPolarity = defaultPolarity;
            }
        }

        /// <summary>
        /// Serves values that must be present: a missing element gives null text, and double.Parse
        /// throws on it.
        /// </summary>
        internal static double ParseElementAsDouble(XmlNode parentNode, string elementName)
        {
            return double.Parse(GetElementText(parentNode, elementName), CultureInfo.InvariantCulture);
        }

        protected static string GetElementText(XmlNode parentNode, string elementName)
        {
            // A bare element name is a relative XPath, so only a direct child with that name
            // matches and the first such child wins; InnerText joins the text of all its
            // descendants.
            XmlNode elementNode = parentNode.SelectSingleNode(elementName);
            if (elementNode == null)
            {
                return null;
            }
            return elementNode.InnerText;
        }
    }
}
