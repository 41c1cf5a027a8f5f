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
		private static void Save(string path)
		{
			SpectralPeakStorage storage = new SpectralPeakStorage(path + ".tmp");
			for (int s = 0; s < 2; s++)
			{
				PeakList peaks = new PeakList();
				peaks.Add(new Peak2D(181.0707 + s, 181.0707 + s, 5000f + s));
				peaks.Add(new Peak2D(182.0741 + s, 182.0741 + s, 350f));
				peaks.RT = 1.5f + s;
				peaks.Calib = new TOFCalib(new double[] { 0.0, 0.0005, 0.0, 0.0, 0.0, 0.0 }, 1000, 100000);
				storage.AddPeakList(peaks);
			}
			storage.FinishAdding();
			ChromMetadata metadata = new ChromMetadata(new Ionization(M.MSSourceType.ESI, M.MSPolarity.Positive),
				new ChromMetadata.InstrumentInfo(M.MSInstrumentType.TOF));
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
		public void UnknownResultFileTypeIsRefused()
		{
			string path = Path.Combine(Path.GetTempPath(), "MfeTests_" + System.Guid.NewGuid().ToString("N") + ".xyz");
			try
			{
				Assert.Throws<KeyNotFoundException>(() => Save(path));
			}
			finally
			{
				File.Delete(path);
				File.Delete(path + ".tmp");
			}
		}
	}
}
