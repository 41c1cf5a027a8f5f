/*
 * Checks the translator's output against the fixture that ResultSetBuilder writes. Each test class
 * instance gets its own root folder under the temp path, and Dispose deletes it. A test builds a
 * results folder or an .olax package, calls TranslateData, and then inspects the AcqData folder of
 * each injection. Field reads values from sample_info.xml. AssertTranslated holds the expectations
 * shared by the folder and archive cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CyvaVikTranslator;
using Xunit;

namespace CyvaVik.Tests
{
	public class TranslatorTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test works in its own folder.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "cyvavik_tr_" + Guid.NewGuid().ToString("N"));

		public TranslatorTests()
		{
			Directory.CreateDirectory(root);
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}

		private static string Field(string acqData, string name)
		{
			var doc = XDocument.Load(Path.Combine(acqData, "sample_info.xml"));
			// Single throws if the named field is missing or appears twice, so a duplicate field
			// also fails the test.
			return doc.Root.Elements("Field").Single(f => (string)f.Element("Name") == name).Element("Value").Value;
		}

		private static void AssertTranslated(string outputFolder)
		{
			for (int i = 0; i < ResultSetBuilder.Names.Length; i++)
			{
				// For example, RUN.rslt/inj1.D/AcqData, one .D folder for each injection name.
				var acqData = Path.Combine(outputFolder, ResultSetBuilder.Names[i] + ".D", "AcqData");
				Assert.Equal("scan " + ResultSetBuilder.Names[i], File.ReadAllText(Path.Combine(acqData, "MSScan.bin")));
				Assert.True(File.Exists(Path.Combine(acqData, "MSPeak.bin")));
				Assert.True(File.Exists(Path.Combine(acqData, "MSTS.xml")));
				Assert.True(File.Exists(Path.Combine(acqData, "injection.acmd")));
				Assert.False(File.Exists(Path.Combine(acqData, "other.bin")));
				Assert.Equal("Sample " + (i + 1), Field(acqData, "Sample Name"));
				Assert.Equal("P1-A" + (i + 1), Field(acqData, "Vial"));
				Assert.Equal("BC-" + (i + 1), Field(acqData, "Barcode"));
				// The field name must match exactly, including the µ character.
				Assert.Equal("2.5", Field(acqData, "Inj Vol (µl)"));
				Assert.Equal("True", Field(acqData, "RunCompletedFlag"));
				Assert.Equal("2026-01-02T03:04:05", Field(acqData, "AcqTime"));
			}
		}

		[Fact]
		public void ResultsFolder_GetsOneDFolderPerInjection()
		{
			var folder = ResultSetBuilder.Create(root, "RUN.rslt");

			CyvaVikMsTranslator.TranslateData(folder);

			AssertTranslated(folder);
		}

		[Fact]
		public void MarkupCharactersInAcamlValues_AreEscapedInSampleInfo()
		{
			var folder = ResultSetBuilder.Create(root, "RUN.rslt");
			var acaml = ResultSetBuilder.CreateAcaml();
			// The ampersand has to be escaped when sample_info.xml is written; XDocument loading
			// unescapes it again, so the value compares equal.
			acaml.Doc.Content.Samples.MeasData[0].IdentParam.Barcode = "B&1";
			ResultSetBuilder.WriteAcaml(acaml, Path.Combine(folder, "sequence.acaml"));

			CyvaVikMsTranslator.TranslateData(folder);

			var acqData = Path.Combine(folder, ResultSetBuilder.Names[0] + ".D", "AcqData");
			Assert.Equal("B&1", Field(acqData, "Barcode"));
		}

		[Fact]
		public void OlaxArchive_PartEscapingTheArchive_IsNotWritten()
		{
			var olax = Path.Combine(root, "EVIL.olax");
			using (var package = System.IO.Packaging.Package.Open(olax, FileMode.Create))
			{
				// The part name contains percent-encoded "../" segments that would climb three
				// levels above the output folder if decoded into a path.
				var uri = System.IO.Packaging.PackUriHelper.CreatePartUri(new Uri("RUN.rslt/%2E%2E%2F%2E%2E%2F%2E%2E%2Fescaped.txt", UriKind.Relative));
				using (var writer = new StreamWriter(package.CreatePart(uri, "text/plain").GetStream()))
					writer.Write("outside");
				package.CreateRelationship(uri, System.IO.Packaging.TargetMode.Internal, "urn:schemas-agilent-com:CyvaVikArchive");
			}

			CyvaVikMsTranslator.TranslateData(olax);

			// The file is looked for one level above the temp path, in the temp path itself, and
			// anywhere under the test root.
			Assert.False(File.Exists(Path.GetFullPath(Path.Combine(Path.GetTempPath(), "..", "escaped.txt"))));
			Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "escaped.txt"));
			Assert.Empty(Directory.GetFiles(root, "escaped.txt", SearchOption.AllDirectories));
		}

		[Fact]
		public void OlaxArchive_GivesTheSameResultBesideTheArchive()
		{
			var source = Path.Combine(root, "src");
			Directory.CreateDirectory(source);
			var folder = ResultSetBuilder.Create(source, "RUN.rslt");
			// The source sits in its own "src" subfolder, so the output expected beside the
			// archive cannot be mistaken for the source.
			var olax = ResultSetBuilder.CreateOlax(folder, Path.Combine(root, "RUN.olax"));

			CyvaVikMsTranslator.TranslateData(olax);

			// The output is expected in a folder named after the archive without its extension:
			// root/RUN/inj1.D.
			AssertTranslated(Path.Combine(root, "RUN"));
		}
	}
}
