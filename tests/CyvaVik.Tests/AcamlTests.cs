/*
 * Exercises reading, writing, validating and registering sequence documents, and loading raw-data
 * signals, through the framework's static entry points. xUnit creates a new instance for every
 * test, so each test gets its own temporary folder: the constructor creates it, and Dispose
 * deletes it after AcamlReaderWriter.UnloadAll drops every loaded document. Save and Load take a
 * document through a writer stream to disk and back through a reader. They unload after each step,
 * so the next step cannot reuse an in-memory copy. Tests that register a document with
 * DataProviderFactory unload it by its guid in a finally block, and the signal tests clean up
 * their work areas the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.Infrastructure.DefaultServices;
using Agilent.CyvaVik.RawData;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyvaVik.Tests
{
	public class AcamlTests : IDisposable
	{
		/// <summary>
		/// The GUID makes the folder name unique to this test instance, so tests never see each
		/// other's files.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "cyvavik_acaml_" + Guid.NewGuid().ToString("N"));
		private readonly LocalFsStorageProvider storage = new LocalFsStorageProvider();

		public AcamlTests()
		{
			Directory.CreateDirectory(root);
		}

		public void Dispose()
		{
			// Drops every document the test left loaded, so no loaded state carries into the next
			// test before the folder goes.
			AcamlReaderWriter.UnloadAll();
			Directory.Delete(root, true);
		}

		private string Save(AcamlReaderWriter readerWriter, IACAML acaml, string name)
		{
			var path = Path.Combine(root, name);
			// The writer serializes the document; SaveFile then writes its sequence stream to the
			// path through the local storage provider.
			var writer = readerWriter.CreateWriter(storage, acaml, path, false);
			storage.SaveFile(path, writer.SequenceAcamlStream);
			// After this unload, a later Load has to parse the file rather than find the document
			// still loaded.
			AcamlReaderWriter.UnloadAll();
			return path;
		}

		private IACAML Load(AcamlReaderWriter readerWriter, string path)
		{
			var reader = readerWriter.CreateReader();
			// The stream closes before GetFinalizedAcaml runs. That call receives the path and
			// storage and, as the round-trip test shows, sets DocumentStoragePath and applies the
			// on-load fixes.
			using (var stream = File.OpenRead(path))
				reader.LoadSequenceAcaml(stream);
			var acaml = reader.GetFinalizedAcaml(storage, path);
			AcamlReaderWriter.UnloadAll();
			return acaml;
		}

		[Fact]
		public void LoadAcamlMetadata_GivesSampleNameVialBarcodeAndRawFilePerInjection()
		{
			var path = Path.Combine(root, "sequence.acaml");
			ResultSetBuilder.WriteAcaml(ResultSetBuilder.CreateAcaml(), path);

			// Results are sorted by raw file name so the assertions do not depend on the order in
			// which injections come back.
			var metadata = new AcamlReaderWriter().LoadAcamlMetadata(storage, path, true).OrderBy(m => m.RawDataFileName).ToList();

			Assert.Equal(new[] { "inj1.dx", "inj2.dx" }, metadata.Select(m => m.RawDataFileName));
			Assert.Equal(new[] { "Sample 1", "Sample 2" }, metadata.Select(m => m.SampleName));
			Assert.Equal(new[] { "P1-A1", "P1-A2" }, metadata.Select(m => m.VialNumber));
			Assert.Equal(new[] { "BC-1", "BC-2" }, metadata.Select(m => m.Barcode));
		}

		[Fact]
		public void LoadAcamlMetadata_MissingFile_Throws()
		{
			// ToList forces the sequence, so an error raised only during enumeration is also
			// caught.
			Assert.ThrowsAny<Exception>(() => new AcamlReaderWriter().LoadAcamlMetadata(storage, Path.Combine(root, "none.acaml"), true).ToList());
		}

		[Fact]
		public void WriterAndReader_RoundTripTheSequenceAcamlWithFixesApplied()
		{
			var readerWriter = new AcamlReaderWriter();
			var path = Save(readerWriter, ResultSetBuilder.CreateAcaml(), "roundtrip.acaml");

			var loaded = Load(readerWriter, path);

			// Sample names come back in document order, which shows that the measurement data
			// survived the round trip.
			Assert.Equal(new[] { "Sample 1", "Sample 2" }, loaded.Doc.Content.Samples.MeasData.Select(m => m.IdentParam.Name));
			Assert.Equal(path, loaded.DocumentStoragePath);
			// the legacy fixes ran on load: the document is stamped as written by this application
			Assert.Equal(AgilentApplicationEnum.CyvaVik, ((AgilentAppType)loaded.Doc.DocInfo.CreatedByApplication.Item).Name);
		}

		[Fact]
		public void Load_DefaultResultDilutionFactorTakesTheSetupValue()
		{
			var acaml = ResultSetBuilder.CreateAcaml();
			// Every setup gets a dilution factor of 2.5 and every result gets -1. After a save and
			// load, each result is expected to carry the setup's 2.5 instead of its own -1.
			foreach (var setup in acaml.Doc.Content.Samples.Setups)
				setup.DAParam.DilutionFactors = new List<CorrectionFactorType> { new CorrectionFactorType { CorrectionFactor = new DoubleUnitType { Val = 2.5 } } };
			foreach (var result in acaml.Doc.Content.Injections.Results)
				result.DAParam.DilutionFactors = new List<CorrectionFactorType> { new CorrectionFactorType { CorrectionFactor = new DoubleUnitType { Val = -1 } } };
			var readerWriter = new AcamlReaderWriter();

			var loaded = Load(readerWriter, Save(readerWriter, acaml, "factors.acaml"));

			Assert.All(loaded.Doc.Content.Injections.Results, r => Assert.Equal(2.5, r.DAParam.DilutionFactors[0].CorrectionFactor.Val));
		}

		[Fact]
		public void CountInjectionMeasDataRefItems_CountsWithoutSetups()
		{
			// One measurement record holds two injection references and no Setups list is given,
			// so the count comes from MeasData alone: 2.
			var samples = new SamplesType { MeasData = new List<SampleMeasDataType> { new SampleMeasDataType { InjectionMeasData_IDs = new List<InjectionMeasDataRefType> { new InjectionMeasDataRefType(), new InjectionMeasDataRefType() } } } };

			Assert.Equal(2, samples.CountInjectionMeasDataRefItems());
		}

		[Fact]
		public void Checksum_WrittenWhenOn_TamperedDocumentRefusedOnlyWhenChecked()
		{
			// With both constructor flags on, the saved file holds a Checksum element and loads
			// back with the same settings.
			var path = Save(new AcamlReaderWriter(true, true), ResultSetBuilder.CreateAcaml(), "signed.acaml");
			Assert.Contains("<Checksum", File.ReadAllText(path));
			Assert.NotNull(Load(new AcamlReaderWriter(true, true), path));

			// One barcode is edited after the checksum was written. UTF8Encoding(false) writes the
			// text back without a byte-order mark.
			File.WriteAllText(path, File.ReadAllText(path).Replace("BC-1", "BC-9"), new UTF8Encoding(false));

			// A reader built with (true, false) rejects the edited file. The default reader still
			// loads it and shows the new barcode BC-9.
			Assert.ThrowsAny<Exception>(() => Load(new AcamlReaderWriter(true, false), path));
			Assert.Equal("BC-9", Load(new AcamlReaderWriter(), path).Doc.Content.Samples.MeasData[0].IdentParam.Barcode);
		}

		[Fact]
		public void Checksum_CheckedOnLoadWithoutSchema_SavedDocumentLoadsAgain()
		{
			// Saved and loaded with the second flag off, the checksum written on save still
			// matches on load.
			var path = Save(new AcamlReaderWriter(true, false), ResultSetBuilder.CreateAcaml(), "signed_noschema.acaml");

			Assert.NotNull(Load(new AcamlReaderWriter(true, false), path));
		}

		[Fact]
		public void CreateAcaml_GivesABlankDocument()
		{
			// The static factory needs no reader or writer instance; the first argument ends up as
			// DocInfo.Description.
			var acaml = AcamlReaderWriter.CreateAcaml("blank", "user", "client", new AgilentAppType { Name = AgilentApplicationEnum.CyvaVik, Version = "1.0" });

			Assert.NotNull(acaml);
			Assert.Equal("blank", acaml.Doc.DocInfo.Description);
		}

		[Fact]
		public void Validate_InvalidDocument_WritesInvalidBackupBesideIt()
		{
			var acaml = ResultSetBuilder.CreateAcaml();
			// Validate writes its INVALID_*.bak backup beside DocumentStoragePath, so the path is
			// set inside the test folder.
			acaml.DocumentStoragePath = Path.Combine(root, "doc.acaml");
			Assert.True(AcamlReaderWriter.Validate(acaml));

			// A checksum with only an algorithm set makes the otherwise valid document fail
			// validation.
			acaml.Checksum = new DocChecksumType { Algorithm = DocChecksumAlgorithmEnum.SHA1 };

			Assert.False(AcamlReaderWriter.Validate(acaml));
			// The one failed validation leaves exactly one backup file.
			Assert.Single(Directory.GetFiles(root, "INVALID_*.bak"));
		}

		[Fact]
		public void OldNamespaceDocument_IsReadAsAcaml21()
		{
			var path = Path.Combine(root, "old.acaml");
			ResultSetBuilder.WriteAcaml(ResultSetBuilder.CreateAcaml(), path);
			// The namespace is rewritten to the older one; the reader still maps the content, down
			// to the second barcode.
			File.WriteAllText(path, File.ReadAllText(path).Replace("urn:schemas-agilent-com:acaml21", "urn:schemas-agilent-com:acaml20"));

			var loaded = Load(new AcamlReaderWriter(), path);

			Assert.Equal("BC-2", loaded.Doc.Content.Samples.MeasData[1].IdentParam.Barcode);
		}

		[Fact]
		public void RegisteredDocument_ProvidersQueryAndFulltextSearchFindInjection()
		{
			var acaml = ResultSetBuilder.CreateAcaml();
			var indexed = new ManualResetEventSlim();
			// Completion events arrive for any document, so the handler releases the wait only for
			// this document's guid.
			Action<AsyncFulltextIndexCompletedEventArgs> onIndexed = e => { if (e.DocId == acaml.Doc.GetGuid()) indexed.Set(); };
			NotificationService.Instance.Subscribe<AsyncFulltextIndexCompletedEvent, AsyncFulltextIndexCompletedEventArgs>(onIndexed);
			try
			{
				// Registering with true is followed by waiting for this document's index-completed
				// event before any search runs.
				DataProviderFactory.Instance.RegisterAcaml(acaml, true);
				// The wait is bounded at 30 seconds, so a missing event fails the test instead of
				// hanging it.
				Assert.True(indexed.Wait(TimeSpan.FromSeconds(30)));

				var injections = DataProviderFactory.Instance.GetProvider<IInjectionsProvider>(acaml).Injections.ToList();
				// Lower-case bc-2 finds the injection whose barcode is BC-2, so the exact search
				// ignores case.
				var found = DataProviderFactory.Instance.GetProvider<IGlobalDataProvider>(acaml).PerformExactFulltextSearch("bc-2").ToList();

				Assert.Equal(2, injections.Count);
				Assert.Single(found);
				var provider = DataProviderFactory.Instance.GetProvider<IGlobalDataProvider>(acaml);
				// Several terms must all match: one unknown word empties the result in either
				// order, and the fuzzy search behaves the same.
				Assert.Empty(provider.PerformExactFulltextSearch("bc-2", "no-such-word"));
				Assert.Empty(provider.PerformExactFulltextSearch("no-such-word", "bc-2"));
				Assert.Empty(provider.PerformFuzzyFulltextSearch("bc-", "no-such-word", "2"));
				// A hit's InjectionId may be the guid of the injection or of its measurement data,
				// so either one is accepted.
				Assert.Contains(injections, i => i.InjectionMeasData.GetGuid() == found[0].InjectionId || i.GetGuid() == found[0].InjectionId);
			}
			finally
			{
				// Unsubscribing and unloading in finally keep the singletons free of this test's
				// handler and document even when an assertion fails.
				NotificationService.Instance.Unsubscribe<AsyncFulltextIndexCompletedEvent, AsyncFulltextIndexCompletedEventArgs>(onIndexed);
				AcamlReaderWriter.UnloadAcaml(acaml.Doc.GetGuid());
			}
		}

		[Fact]
		public void InjectionCompoundsByPeak_FollowAValidatedDataChange()
		{
			var peakRef = new PeakRefType { Id = Guid.NewGuid().ToString() };
			// The document holds one peak and one injection compound referring to it, so the
			// provider first reports one compound for the peak.
			var acaml = AcamlFactory.CreateSiAcamlWithPeaksAndInjectionCompounds(new[] { peakRef });
			DataProviderFactory.Instance.RegisterAcaml(acaml, true);
			try
			{
				var provider = DataProviderFactory.Instance.GetProvider<IInjectionsProvider>(acaml);
				var injection = provider.Injections.Single();
				Assert.Single(provider.GetInjectionCompoundsByPeak(peakRef.GetGuid(), injection));

				// A second compound for the same peak id is added straight into the object model.
				AcamlFactory.AddInjectionCompound(acaml, acaml.Doc.Content.Injections.Results[0].GetGuid(), new PeakRefType { Id = peakRef.Id });
				// FinalizeDataModification is non-public, so reflection calls it with
				// ValidatedDataChange; after it, the same provider reports both compounds.
				typeof(DataProviderFactory).GetMethod("FinalizeDataModification", BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { acaml.Doc.GetGuid(), DataChangeLevel.ValidatedDataChange });

				Assert.Equal(2, provider.GetInjectionCompoundsByPeak(peakRef.GetGuid(), injection).Count());
			}
			finally
			{
				AcamlReaderWriter.UnloadAcaml(acaml.Doc.GetGuid());
			}
		}

		[Fact]
		public void LoadChromatogram_WithoutReaderPlugin_GivesNoSignals()
		{
			var rawFile = Path.Combine(root, "signal.ch");
			// A .ch file holding plain text gives back an empty result rather than an error.
			File.WriteAllText(rawFile, "raw");

			Assert.Empty(AcamlSignalLoader.LoadChromatogram(storage, "test", rawFile));
		}

		/// <summary>A .dx with the 2D signal DAD1A (2 Hz) and the spectra DAD1SPEC, written by 008.</summary>
		private string WriteDx(bool withSpectra = true)
		{
			var rawFile = Path.Combine(root, "inj.dx");
			using (var stream = new FileStream(rawFile, FileMode.Create, FileAccess.ReadWrite))
			{
				var writer = new RawDataWriter(stream, new InjectionAcquisitionMetadata { SampleName = "S1", RunDateTime = DateTime.UtcNow });
				writer.CreateSignal("DAD1A", "DAD", "1", "A", 2.0, "mAU", "Sig=254", 1.0, true);
				writer.AddTo2DSignal("DAD1A", 0f, 0.05f, new[] { 1.0, 2.0, 3.0, 4.0 });
				if (withSpectra)
				{
					writer.CreateSpectra("DAD1SPEC", "DAD", "1", "Spectra", 1.0, "mAU");
					// The single spectrum covers 200 to 204 in steps of 2, which is 200, 202 and
					// 204: three wavelengths for the three data points.
					writer.AddSpectraRecords("DAD1SPEC", SpectraDetectorType.Dad, new List<LCSpectrum> { new LCDadSpectrum { RetentionTime = 500, WavelengthFrom = 200, WavelengthTo = 204, WavelengthStep = 2, DataPoints = new[] { 5.0, 6.0, 7.0 } } });
				}
				// CloseFile runs inside the using block, before the stream is disposed.
				writer.CloseFile();
			}
			return rawFile;
		}

		[Fact]
		public void LoadChromatogram_OfADx_ReadsItsSignalsThroughTheReaderPlugin()
		{
			// A fresh work-area name per test; the finally block cleans it up even when an
			// assertion fails.
			var workArea = "wa" + Guid.NewGuid().ToString("N");
			try
			{
				// Exactly one chromatogram comes back: the DAD1A trace with the four values
				// written to it.
				var chromatogram = AcamlSignalLoader.LoadChromatogram(storage, workArea, WriteDx()).Single();

				Assert.Equal("DAD1A", chromatogram.SignalMetaData.TraceId);
				Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, chromatogram.SignalData.Data.YValues);
			}
			finally
			{
				storage.GetWorkArea(workArea).CleanUp();
			}
		}

		[Fact]
		public void LoadSpectra_OfADx_GivesItsSpectra()
		{
			var workArea = "wa" + Guid.NewGuid().ToString("N");
			try
			{
				// The spectrum keeps its first wavelength, 200, as XMin and the retention time 500
				// as Time.
				var spectrum = AcamlSignalLoader.LoadSpectra(storage, workArea, WriteDx()).Data.Single();

				Assert.Equal(new[] { 5.0, 6.0, 7.0 }, spectrum.Data.YValues);
				Assert.Equal(200.0, ((EquidistantData)spectrum.Data).XMin);
				Assert.Equal(500.0, spectrum.Time);
			}
			finally
			{
				storage.GetWorkArea(workArea).CleanUp();
			}
		}

		[Fact]
		public void LoadSpectra_OfADxWithoutSpectra_GivesNull()
		{
			var workArea = "wa" + Guid.NewGuid().ToString("N");
			try
			{
				// A file with no spectra gives null, not an empty collection.
				Assert.Null(AcamlSignalLoader.LoadSpectra(storage, workArea, WriteDx(false)));
			}
			finally
			{
				storage.GetWorkArea(workArea).CleanUp();
			}
		}
	}
}
