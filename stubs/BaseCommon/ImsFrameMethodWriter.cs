// Stands in for the data-system writer of the ion-mobility frame methods, AcqData/IMSFrameMeth.xml (plain stand-in;
// shared BaseCommon assembly).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public class ImsFrameMethodWriter
    {
        public void WriteFrameMethods(string acqDataPath, List<IImsFrameMethod> methods)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("FrameMethods");
            doc.AppendChild(root);
            foreach (IImsFrameMethod m in methods)
            {
                XmlElement e = doc.CreateElement("FrameMethod");
                e.SetAttribute("FrameMethodID", m.FrameMethId.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("NumActuals", m.NumActuals.ToString(CultureInfo.InvariantCulture));
                root.AppendChild(e);
            }
            doc.Save(Path.Combine(acqDataPath, "IMSFrameMeth.xml"));
        }
    }
}
