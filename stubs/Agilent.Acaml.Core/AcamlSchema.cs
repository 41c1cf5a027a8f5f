// Stand-in for the ACAML pipeline AcamlSchema: validation against the ACAML 2.1 schema (embedded Acaml21.xsd).
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Agilent.Acaml21.Utilities
{
	public static class AcamlSchema
	{
		private static readonly Lazy<XmlSchemaSet> Schemas = new Lazy<XmlSchemaSet>(() =>
		{
			var set = new XmlSchemaSet();
			using (var xsd = typeof(AcamlSchema).Assembly.GetManifestResourceStream("Agilent.Acaml21.Utilities.Acaml21.xsd"))
			using (var reader = XmlReader.Create(xsd))
				set.Add(null, reader);
			set.Compile();
			return set;
		});

		/// <summary>Throws <see cref="XmlSchemaValidationException"/> when the document in <paramref name="stream"/> is not valid ACAML 2.1.</summary>
		public static void ValidateStream(Stream stream)
		{
			if (stream.CanSeek)
				stream.Position = 0;
			var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = Schemas.Value, XmlResolver = null, CloseInput = false };
			settings.ValidationEventHandler += (sender, e) => { throw new XmlSchemaValidationException(e.Message, e.Exception); };
			using (var reader = XmlReader.Create(stream, settings))
			{
				while (reader.Read())
				{
				}
			}
		}

		internal static void Validate(XDocument document)
		{
			document.Validate(Schemas.Value, (sender, e) => { throw new XmlSchemaValidationException(e.Message, e.Exception); });
		}
	}
}
