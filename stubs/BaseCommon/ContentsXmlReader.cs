// Stands in for the data-system reader and writer of AcqData/Contents.xml (shared BaseCommon assembly): the
// description of an acquisition (time, instrument, status...). An existing file is read when the object is made.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ContentsXmlReader : IContentsXmlWriter
    {
        private const string ContentsFileName = "Contents.xml";

        private readonly string m_filePath;

        public ContentsXmlReader(string dataFilePath)
        {
            m_filePath = Path.Combine(Path.Combine(dataFilePath, "AcqData"), ContentsFileName);
            InstrumentName = string.Empty;
            AcqSoftwareVersion = string.Empty;
            if (File.Exists(m_filePath))
            {
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.Load(m_filePath);
                XmlElement root = doc.DocumentElement;
                AcqDateTime = DateTime.Parse(Text(root, "AcquiredTime", DateTime.MinValue.ToString("o")), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                InstrumentName = Text(root, "InstrumentName", string.Empty);
                AcqSoftwareVersion = Text(root, "AcqSoftwareVersion", string.Empty);
                AcqStatus = (AcqStatus)int.Parse(Text(root, "AcqStatus", "0"), CultureInfo.InvariantCulture);
                LockedMode = bool.Parse(Text(root, "LockedMode", "false"));
                MeasurementType = (MeasurementType)int.Parse(Text(root, "MeasurementType", "0"), CultureInfo.InvariantCulture);
                SeparationTechnique = (SeparationTechnique)int.Parse(Text(root, "SeparationTechnique", "0"), CultureInfo.InvariantCulture);
            }
        }

        public DateTime AcqDateTime { get; set; }
        public string AcqSoftwareVersion { get; set; }
        public AcqStatus AcqStatus { get; set; }
        public string InstrumentName { get; set; }
        public bool LockedMode { get; set; }
        public MeasurementType MeasurementType { get; set; }
        public SeparationTechnique SeparationTechnique { get; set; }

        public void WriteContentsXmlFile()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("Contents");
            doc.AppendChild(root);
            Add(doc, root, "Version", "1");
            Add(doc, root, "AcquiredTime", AcqDateTime.ToUniversalTime().ToString("s", CultureInfo.InvariantCulture) + "Z");
            Add(doc, root, "AcqStatus", ((int)AcqStatus).ToString(CultureInfo.InvariantCulture));
            Add(doc, root, "InstrumentName", InstrumentName);
            Add(doc, root, "LockedMode", LockedMode ? "true" : "false");
            Add(doc, root, "MeasurementType", ((int)MeasurementType).ToString(CultureInfo.InvariantCulture));
            Add(doc, root, "SeparationTechnique", ((int)SeparationTechnique).ToString(CultureInfo.InvariantCulture));
            Add(doc, root, "AcqSoftwareVersion", AcqSoftwareVersion);
            doc.Save(m_filePath);
        }

        private static string Text(XmlElement root, string name, string fallback)
        {
            XmlNode node = root.SelectSingleNode(name);
            return node == null || node.InnerText.Length == 0 ? fallback : node.InnerText;
        }

        private static void Add(XmlDocument doc, XmlElement root, string name, string text)
        {
            XmlElement e = doc.CreateElement(name);
            e.InnerText = text ?? string.Empty;
            root.AppendChild(e);
        }
    }
}
