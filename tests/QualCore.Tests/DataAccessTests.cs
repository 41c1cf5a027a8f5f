using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;
using QualDataAccess = Agilent.MassSpectrometry.DataAnalysis.DataAccess.DataAccess;

namespace QualCore.Tests
{
    /// <summary>The Qual data-access fragment reading a .d written by the data writer (016).</summary>
    public class DataAccessTests
    {
        private static string Sample
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(DataAccessTests).Assembly.CodeBase).LocalPath), "Data", "std1.d"); }
        }

        private static MinMaxRange Minutes(double start, double end)
        {
            MinMaxRange range = new MinMaxRange(start, end);
            range.DataUnit = DataUnit.Minutes;
            range.DataValueType = DataValueType.Time;
            return range;
        }

        /// <summary>The display precisions the application's precision settings give the read objects.</summary>
        public DataAccessTests()
        {
            PrecisionLibrary.SetPrecision(DataValueType.Double, DataUnit.Minutes, DisplayPrecisionType.Fixed, 3);
            PrecisionLibrary.SetPrecision(DataValueType.Time, DataUnit.Minutes, DisplayPrecisionType.Fixed, 3);
            PrecisionLibrary.SetPrecision(DataValueType.Actual, DataUnit.Minutes, DisplayPrecisionType.Fixed, 3);
            PrecisionLibrary.SetPrecision(DataValueType.PeakCentroid, DataUnit.Thomsons, DisplayPrecisionType.Fixed, 4);
            PrecisionLibrary.SetPrecision(DataValueType.ExactMass, DataUnit.MZ, DisplayPrecisionType.Fixed, 4);
        }

        [Fact]
        public void TicAndSpectrum_FromADataFileWrittenByTheWriter()
        {
            QualDataAccess da = new QualDataAccess();
            List<ProgressStage> stages = new List<ProgressStage>();
            da.FunctionProgress += (stage, message, progress) => stages.Add(stage);
            Assert.True(da.OpenDataFile(Sample));

            PSetExtractChrom tic = new PSetExtractChrom { ChromatogramType = ChromType.TotalIon, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed, ScanRange = Minutes(0.0, 10.0) };
            IChromatogram[] tics = da.ReadChromatogram(tic, null);
            IMSChromatogram chrom = Assert.IsAssignableFrom<IMSChromatogram>(Assert.Single(tics));
            Assert.Equal(5, chrom.Count);
            Assert.Equal(5f + 100f + 2f, chrom.XYStore.GetY(2), 3);
            Assert.Equal(ChromType.TotalIon, chrom.Description.ChromType);
            Assert.Equal(Sample, chrom.Description.DataSource.SourcePath);
            Assert.Equal(IonPolarity.Positive, chrom.Description.MSDetails.IonPolarity);
            Assert.Equal(ProgressStage.Completed, stages.Last());

            PSetExtractSpectrum request = new PSetExtractSpectrum { SpectrumType = SpecType.Mass, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed };
            request.ScanRange.DataUnit = DataUnit.Minutes;
            request.ScanRange.DataValueType = DataValueType.Time;
            request.ScanRange.Add(Minutes(0.15, 0.45));
            IMassSpectrum spectrum = Assert.IsAssignableFrom<IMassSpectrum>(Assert.Single(da.ReadSpectrum(request)));
            Assert.Equal((40.0 + 100.0 + 40.0) / 3.0, spectrum.XYStore.GetY(spectrum.XYStore.IndexAtX(200.5, ClosestType.Closest)), 3);
            Assert.Equal(3, spectrum.Description.MSDetails.NumScanForExtractSpectrum);
            Assert.Equal(0.15, spectrum.Description.OverallAcqTimeRange.Start, 6);
        }

        [Fact]
        public void ErrorPaths_NoFileMissingFileUnspecifiedScanTypeAndCancel()
        {
            QualDataAccess da = new QualDataAccess();
            PSetExtractChrom tic = new PSetExtractChrom { ChromatogramType = ChromType.TotalIon, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed, ScanRange = Minutes(0.0, 10.0) };
            Assert.Throws<InvalidOperationException>(() => da.ReadChromatogram(tic, null));
            Assert.ThrowsAny<IOException>(() => da.OpenDataFile(Path.Combine(Path.GetTempPath(), "no-such-file.d")));

            Assert.True(da.OpenDataFile(Sample));
            PSetExtractSpectrum request = new PSetExtractSpectrum { SpectrumType = SpecType.Mass, MSScanTypeFilter = MSScanType.Unspecified, IonPolarityFilter = IonPolarity.Mixed };
            Assert.Throws<InvalidDataException>(() => da.ReadSpectrum(request));

            List<ProgressStage> stages = new List<ProgressStage>();
            da.FunctionProgress += (stage, message, progress) => stages.Add(stage);
            da.CancelIndicator.Cancel = true;
            Assert.Empty(da.ReadChromatogram(tic, null));
            Assert.Equal(ProgressStage.Completed, Assert.Single(stages));
        }
    }
}
