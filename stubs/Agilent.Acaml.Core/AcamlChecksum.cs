// Stand-in for the ACAML pipeline AcamlChecksum: the hash of the document without its Checksum element
// (whitespace between elements ignored), stored base64 in ACAML/Checksum/Value.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Agilent.Acaml.Core;

namespace Agilent.Acaml21.Utilities
{
	public static class AcamlChecksum
	{
		/// <summary>Throws <see cref="ChecksumException"/> when the document in <paramref name="stream"/> does not match <paramref name="checksumString"/>.</summary>
		public static void VerifyStream(Stream stream, AcamlChecksumAlgorithm algorithm, string checksumString)
		{
			XDocument document;
			using (var unpacked = AcamlConvert.Unpack(stream, true))
				document = XDocument.Load(unpacked);
			if (!string.Equals(Compute(document, algorithm), (checksumString ?? string.Empty).Trim(), StringComparison.Ordinal))
				throw new ChecksumException("The checksum of the ACAML document does not match its content.");
		}

		internal static void Verify(XDocument document)
		{
			var checksum = ChecksumElement(document);
			if (checksum == null)
				return;
			AcamlChecksumAlgorithm algorithm;
			if (!Enum.TryParse((string)checksum.Attribute("Algorithm"), false, out algorithm) || algorithm == AcamlChecksumAlgorithm.None)
				throw new ChecksumException("The checksum algorithm of the ACAML document is not supported.");
			var value = checksum.Elements().FirstOrDefault(e => e.Name.LocalName == "Value");
			if (value == null || !string.Equals(Compute(document, algorithm), value.Value.Trim(), StringComparison.Ordinal))
				throw new ChecksumException("The checksum of the ACAML document does not match its content.");
		}

		internal static void Add(XDocument document, AcamlChecksumAlgorithm algorithm)
		{
			var existing = ChecksumElement(document);
			if (existing != null)
				existing.Remove();
			var ns = document.Root.Name.Namespace;
			var checksum = new XElement(ns + "Checksum", new XAttribute("Algorithm", algorithm.ToString()), new XElement(ns + "Value", Compute(document, algorithm)));
			document.Root.AddFirst(checksum);
		}

		private static XElement ChecksumElement(XDocument document)
		{
			return document.Root == null ? null : document.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Checksum");
		}

		private static string Compute(XDocument document, AcamlChecksumAlgorithm algorithm)
		{
			var copy = new XDocument(document);
			var checksum = ChecksumElement(copy);
			if (checksum != null)
				checksum.Remove();
			var bytes = Encoding.UTF8.GetBytes(copy.Root.ToString(SaveOptions.DisableFormatting));
			using (HashAlgorithm hash = algorithm == AcamlChecksumAlgorithm.MD5 ? (HashAlgorithm)MD5.Create() : SHA1.Create())
				return Convert.ToBase64String(hash.ComputeHash(bytes));
		}
	}
}
