// Stand-in for the ACAML pipeline AcamlInfo: namespace and checksum read from the head of an ACAML document.
using System;
using System.IO;
using System.Xml;

namespace Agilent.Acaml.Core
{
	public class AcamlInfo
	{
		public string AcamlNamespace { get; private set; }

		public AcamlChecksumAlgorithm ChecksumAlgorithm { get; private set; }

		/// <summary>The checksum as stored in the document (base64), or null.</summary>
		public string ChecksumString { get; private set; }

		/// <summary>Reads the root namespace and the Checksum element that precedes the Doc element.</summary>
		public static AcamlInfo GetInfoFromStream(Stream stream)
		{
			var info = new AcamlInfo { ChecksumAlgorithm = AcamlChecksumAlgorithm.None };
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
			using (var reader = XmlReader.Create(AcamlConvert.Unpack(stream, true), settings))
			{
				reader.MoveToContent();
				info.AcamlNamespace = reader.NamespaceURI;
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element || reader.Depth != 1)
						continue;
					if (reader.LocalName != "Checksum")
						break;
					var algorithm = reader.GetAttribute("Algorithm");
					AcamlChecksumAlgorithm parsed;
					if (Enum.TryParse(algorithm, false, out parsed))
						info.ChecksumAlgorithm = parsed;
					while (reader.Read() && !(reader.NodeType == XmlNodeType.Element && reader.LocalName == "Value"))
					{
					}
					info.ChecksumString = reader.LocalName == "Value" ? reader.ReadElementContentAsString().Trim() : null;
					break;
				}
			}
			return info;
		}
	}
}
