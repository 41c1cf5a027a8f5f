// Stand-in for the ACAML pipeline AcamlConvert: reads (older namespaces migrated to acaml21, gzip unpacked) and writes
// ACAML documents, with the optional checksum and schema checks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Agilent.Acaml21.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

namespace Agilent.Acaml.Core
{
	public static class AcamlConvert
	{
		/// <summary>Copies the ACAML document in <paramref name="input"/> to <paramref name="output"/> as acaml21.</summary>
		public static void ReadFromStream(Stream input, Stream output, bool verifyChecksum, bool validateSchema)
		{
			if (input == null)
				throw new ArgumentNullException("input");
			if (output == null)
				throw new ArgumentNullException("output");
			XDocument document;
			using (var unpacked = Unpack(input, true))
				document = XDocument.Load(unpacked);
			Migrate(document);
			if (verifyChecksum)
				AcamlChecksum.Verify(document);
			if (validateSchema)
				Validate(document);
			Save(document, output);
		}

		public static void ReadFromString(string acaml, Stream output, bool verifyChecksum, bool validateSchema)
		{
			using (var input = new MemoryStream(Encoding.UTF8.GetBytes(acaml ?? string.Empty)))
				ReadFromStream(input, output, verifyChecksum, validateSchema);
		}

		/// <summary>Writes the ACAML document in <paramref name="input"/> to <paramref name="output"/>, with a SHA1 checksum when <paramref name="addChecksum"/>.</summary>
		public static void WriteToStream(Stream input, Stream output, bool addChecksum, bool validateSchema)
		{
			if (input == null)
				throw new ArgumentNullException("input");
			if (output == null)
				throw new ArgumentNullException("output");
			var document = XDocument.Load(input);
			if (addChecksum)
				AcamlChecksum.Add(document, AcamlChecksumAlgorithm.SHA1);
			if (validateSchema)
				Validate(document);
			Save(document, output);
			output.SetLength(output.Position);
		}

		/// <summary>Moves elements and attributes of the older ACAML namespaces (acaml11 ... acaml20) into acaml21.</summary>
		private static void Migrate(XDocument document)
		{
			var obsolete = new HashSet<string>(AcamlVersions.ObsoleteNamespaceStrings.Select(AcamlVersions.GetFullNamespace));
			XNamespace current = AcamlVersions.CurrentNamespace;
			foreach (var element in document.Descendants().ToList())
			{
				if (obsolete.Contains(element.Name.NamespaceName))
					element.Name = current + element.Name.LocalName;
				foreach (var attribute in element.Attributes().ToList())
				{
					if (attribute.IsNamespaceDeclaration && obsolete.Contains(attribute.Value))
						attribute.Value = AcamlVersions.CurrentNamespace;
					else if (obsolete.Contains(attribute.Name.NamespaceName))
					{
						attribute.Remove();
						element.SetAttributeValue(current + attribute.Name.LocalName, attribute.Value);
					}
				}
			}
		}

		internal static Stream Unpack(Stream input, bool leaveOpen)
		{
			if (input.CanSeek)
			{
				var start = input.Position;
				int first = input.ReadByte(), second = input.ReadByte();
				input.Position = start;
				if (first == 0x1f && second == 0x8b)
					return new GZipStream(input, CompressionMode.Decompress, leaveOpen);
			}
			return leaveOpen ? new NonClosingStream(input) : input;
		}

		private static void Validate(XDocument document)
		{
			try
			{
				AcamlSchema.Validate(document);
			}
			catch (XmlSchemaValidationException ex)
			{
				throw new ValidationException(ex.Message, ex);
			}
		}

		private static void Save(XDocument document, Stream output)
		{
			using (var writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false }))
				document.Save(writer);
		}

		/// <summary>Keeps the caller's stream open when a reader disposes it.</summary>
		private sealed class NonClosingStream : Stream
		{
			private readonly Stream inner;

			public NonClosingStream(Stream inner)
			{
				this.inner = inner;
			}

			public override bool CanRead { get { return inner.CanRead; } }
			public override bool CanSeek { get { return inner.CanSeek; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { return inner.Length; } }
			public override long Position { get { return inner.Position; } set { inner.Position = value; } }
			public override void Flush() { }
			public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
			public override long Seek(long offset, SeekOrigin origin) { return inner.Seek(offset, origin); }
			public override void SetLength(long value) { throw new NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		}
	}
}
