/*
 * Builds an acquisition results folder on disk for the translator tests. CreateAcaml makes a
 * two-sample sequence document with a name, barcode, vial and amount for each sample, and links
 * each injection to its raw .dx file. Create writes that document as sequence.acaml, then writes
 * scan and peak files and a .dx zip for each name in Names. CreateOlax can then pack such a folder
 * into an OPC package. The values written here are the ones TranslatorTests expects to read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;

namespace CyvaVik.Tests
{
	/// <summary>
	/// Makes a results folder as the acquisition leaves it: a sequence .acaml whose injections name their .dx raw files,
	/// per injection a MSScan.bin (and MSPeak.bin) and a .dx zip with MSData entries and injection.acmd.
	/// </summary>
	internal static class ResultSetBuilder
	{
		/// <summary>
		/// Both Create and CreateAcaml loop over these names. The factory call below gets one
		/// sample type per name, so the two must stay in step.
		/// </summary>
		internal static readonly string[] Names = { "inj1", "inj2" };

		internal static IACAML CreateAcaml()
		{
			var acaml = AcamlFactory.CreateMultiSampleAcamlStructure(new[] { SampleTypeEnum.Sample, SampleTypeEnum.Sample });
			for (int i = 0; i < Names.Length; i++)
			{
				var setup = acaml.Doc.Content.Samples.Setups[i];
				var measData = acaml.Doc.Content.Samples.MeasData[i];
				// For i = 0 this gives "Sample 1", "BC-1" and "P1-A1", the strings
				// AssertTranslated expects in sample_info.xml.
				measData.IdentParam.Name = "Sample " + (i + 1);
				measData.IdentParam.Barcode = "BC-" + (i + 1);
				measData.AcqParam.VialNumber = "P1-A" + (i + 1);
				setup.IdentParam.Name = measData.IdentParam.Name;
				setup.DAParam.SampleAmount = new DoubleUnitType { Val = 1.5, Unit = "mg" };
				// The injection's directory item names "inj1.dx" (or "inj2.dx"), which links this
				// document to the zip that Create writes.
				acaml.Doc.Content.Injections.MeasData[i].BinaryData = new BinaryDataType
				{
					DirItems = new List<BinaryDataDirectoryType> { new BinaryDataDirectoryType { Name = Names[i] + ".dx" } }
				};
			}
			return acaml;
		}

		internal static void WriteAcaml(IACAML acaml, string path)
		{
			using (var stream = File.Create(path))
				new XmlSerializer(typeof(ACAML)).Serialize(stream, acaml);
		}

		internal static string Create(string parent, string folderName)
		{
			var folder = Path.Combine(parent, folderName);
			Directory.CreateDirectory(folder);
			WriteAcaml(CreateAcaml(), Path.Combine(folder, "sequence.acaml"));
			for (int i = 0; i < Names.Length; i++)
			{
				var name = Names[i];
				// The content "scan inj1" is distinct for each injection, so a test can tell that
				// the right file was copied and not just that some file exists.
				File.WriteAllBytes(Path.Combine(folder, name + ".MSScan.bin"), Encoding.ASCII.GetBytes("scan " + name));
				File.WriteAllBytes(Path.Combine(folder, name + ".MSPeak.bin"), Encoding.ASCII.GetBytes("peak " + name));
				using (var zip = ZipFile.Open(Path.Combine(folder, name + ".dx"), ZipArchiveMode.Create))
				{
					// The status and acquisition time in Contents.xml are the source of the
					// RunCompletedFlag and AcqTime values that the tests check.
					WriteEntry(zip, "MSData/Contents.xml", "<Contents><AcqStatus>2</AcqStatus><AcquiredTime>2026-01-02T03:04:05</AcquiredTime></Contents>");
					WriteEntry(zip, "MSData/MSTS.xml", "<TimeSegments />");
					WriteEntry(zip, "injection.acmd", "<Injection xmlns=\"urn:schemas-agilent-com:acmd20\"><SampleName>Sample " + (i + 1)
						+ "</SampleName><InjectionVolume>2.5</InjectionVolume><AcquisitionMethod>ms.M</AcquisitionMethod><RunOperator>op</RunOperator></Injection>");
					// A decoy entry; the tests assert that other.bin does not appear in the
					// output.
					WriteEntry(zip, "Signals/other.bin", "not copied");
				}
			}
			return folder;
		}

		/// <summary>Packs <paramref name="folder"/> into an .olax archive: each file a part reached through the archive relationship.</summary>
		internal static string CreateOlax(string folder, string olaxPath)
		{
			// Part names are taken relative to the folder's parent, so they keep the folder name
			// as their first segment: root/RUN.rslt/inj1.dx becomes "RUN.rslt/inj1.dx".
			var root = Path.GetDirectoryName(folder);
			using (var package = Package.Open(olaxPath, FileMode.Create))
			{
				foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				{
					// The +1 also removes the separator after root. Backslashes become slashes
					// because part URIs only allow '/'.
					var relative = file.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
					var uri = PackUriHelper.CreatePartUri(new Uri(relative, UriKind.Relative));
					// Every file becomes one part, and each part also gets a package-level
					// relationship of the archive type pointing at it.
					var part = package.CreatePart(uri, "application/octet-stream");
					using (var source = File.OpenRead(file))
					using (var target = part.GetStream())
						source.CopyTo(target);
					package.CreateRelationship(uri, TargetMode.Internal, "urn:schemas-agilent-com:CyvaVikArchive");
				}
			}
			return olaxPath;
		}

		private static void WriteEntry(ZipArchive zip, string name, string text)
		{
			// Disposing the writer flushes the text and closes the entry stream before the zip is
			// disposed.
			using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
				writer.Write(text);
		}
	}
}
