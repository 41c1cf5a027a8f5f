/*
 * Writes and reads result files. Save builds two spectral peak lists, finishes the storage,
 * attaches chromatogram metadata and creates a .mhd file. The tests read that file back, read a
 * small CEF document, and check an unknown polarity and an unknown file extension. Each test uses
 * a unique temp path and deletes the file and its .tmp companion in finally. The msutils extern
 * alias reaches the Mathematics and Mfe types through that assembly alias.
 */
extern alias msutils;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BasicTypes;
using PersistanceFiles;
using Xunit;
using M = Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata;

namespace MFE.Tests
{
	public class ResultFileTests
	{
		private static void Save(string path, M.MSPolarity polarity = M.MSPolarity.Positive)
		{
			// The storage uses a companion .tmp file, which the tests delete after each run.
			SpectralPeakStorage storage = new SpectralPeakStorage(path + ".tmp");
			for (int s = 0; s < 2; s++)
			{
				PeakList peaks = new PeakList();
				// Spectrum s gets peaks at 181.0707+s (height 5000+s) and 182.0741+s (height 350)
				// at RT 1.5+s. For s = 1 that is 182.0707, height 5001, at 2.5 min, which is
				// exactly what the read-back test checks.
				peaks.Add(new Peak2D(181.0707 + s, 181.0707 + s, 5000f + s));
				peaks.Add(new Peak2D(182.0741 + s, 182.0741 + s, 350f));
				peaks.RT = 1.5f + s;
				peaks.Calib = new TOFCalib(new double[] { 0.0, 0.0005, 0.0, 0.0, 0.0, 0.0 }, 1000, 100000);
				storage.AddPeakList(peaks);
			}
			// Adding is finished before the storage is handed to the file writer.
			storage.FinishAdding();
			ChromMetadata metadata = new ChromMetadata(new Ionization(M.MSSourceType.ESI, polarity),
				new ChromMetadata.InstrumentInfo(M.MSInstrumentType.TOF));
			// The scan times equal the RTs of the two peak lists.
			metadata.ScanTimes = new float[] { 1.5f, 2.5f };
			metadata.CurrentSpectralXRange = new msutils::Mathematics.RangeDouble(100, 1000);
			MfeFile.BlockInfo block = new MfeFile.BlockInfo { CreatedByMfe = true, BlockType = MfeFile.BlockType.SpectralPeaks, UserParameters = new Mfe.PeakFindParameters() };
			MfeFile.CreateFileAndSaveSpectralPeaks(path, storage, block, metadata);
		}

		[Fact]
		public void SpectralPeaksAreSavedAndReadBack()
		{
			string path = Path.Combine(Path.GetTempPath(), "MfeTests_" + System.Guid.NewGuid().ToString("N") + ".mhd");
			try
			{
				Save(path);
				SpectralPeakStorage back = MfeFile.ReadSpectralPeakLists(path);
				Assert.Equal(2, back.SpectraCount);
				// 2 spectra with 2 peaks each make 4.
				Assert.Equal(4, back.TotalPeakCount);
				List<PeakList> lists = back.ToList();
				Assert.Equal(2.5f, lists[1].RT);
				Peak first = (Peak)lists[1].Peaks[0];
				Assert.Equal(182.0707, first.Location, 4);
				Assert.Equal(5001f, first.Height);
			}
			finally
			{
				File.Delete(path);
				File.Delete(path + ".tmp");
			}
		}

		[Fact]
		public void TargetedMsMsCompoundWithoutMs1SpectrumIsRead()
		{
			// a targeted MS/MS compound with only product spectra; the second one carries no peak list
			string[] cef =
			{
				"<CEF>", "<CompoundList>",
				"<Compound algo=\"FindByTargetedMsMs\">",
				"<Location m=\"194.0804\" rt=\"1.05\" a=\"5000\" y=\"1000\" />",
				"<Spectrum type=\"TOF-MS2\" satLimit=\"16742400\">",
				"<MSDetails p=\"+\" is=\"ESI\" ce=\"20V\" />",
				"<RTRanges>", "<RTRange i=\"0\" min=\"1.0\" max=\"1.1\" />", "</RTRanges>",
				"<MzOfInterest z=\"1\">", "<mz>195.0877</mz>", "</MzOfInterest>",
				"<XYData>", "<Points>", "<d x=\"138.0662\" y=\"2000\" />", "<d x=\"110.0713\" y=\"800\" />", "</Points>", "</XYData>",
				"</Spectrum>",
				"<Spectrum type=\"TOF-MS2\">", "<MSDetails p=\"+\" is=\"ESI\" ce=\"40V\" />", "</Spectrum>",
				"</Compound>",
				"</CompoundList>", "</CEF>",
			};
			string path = Path.Combine(Path.GetTempPath(), "MfeTests_" + System.Guid.NewGuid().ToString("N") + ".cef");
			try
			{
				File.WriteAllLines(path, cef);
				// The document holds one compound whose second product spectrum has no points;
				// exactly one compound must come back.
				Assert.Single(Mfe.CefFile2.Read(path, new BasicTypes.PrecursorIsotopeClusterExtractor(new double[] { 0.002, 5e-6 }, msutils::Mfe.IsotopeCharacter.CommonSmallMolecule)));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void FileOfUnknownPolarityIsReadBack()
		{
			string path = Path.Combine(Path.GetTempPath(), "MfeTests_" + System.Guid.NewGuid().ToString("N") + ".mhd");
			try
			{
				Save(path, M.MSPolarity.Unknown);
				Assert.Equal(4, MfeFile.ReadSpectralPeakLists(path).TotalPeakCount);
			}
			finally
			{
				File.Delete(path);
				File.Delete(path + ".tmp");
			}
		}

		[Fact]
		public void UnknownResultFileTypeIsRefused()
		{
			string path = Path.Combine(Path.GetTempPath(), "MfeTests_" + System.Guid.NewGuid().ToString("N") + ".xyz");
			try
			{
				// The same save that works for .mhd is expected to throw KeyNotFoundException for
				// the .xyz extension.
				Assert.Throws<KeyNotFoundException>(() => Save(path));
			}
			finally
			{
				// File.Delete does not throw when a file is missing, so cleanup works even when
				// the save failed early.
				File.Delete(path);
				File.Delete(path + ".tmp");
			}
		}
	}
}
