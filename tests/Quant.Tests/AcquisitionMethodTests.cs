/*
 * Builds throwaway sample folders under the temp directory that hold only an acquisition method
 * file, plus a band list for one test. It checks that AcquisitionMethodReader turns the method XML
 * into time segments, scans grouped by type and a compound map, and that broken XML raises
 * ApplicationException. It also checks that QRAI_BandInfo reads bands and looks them up by m/z and
 * collision energy. Each test deletes its folder in a finally block, so a failing assert leaves
 * nothing behind.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Quant.Tests
{
    public class AcquisitionMethodTests
    {
        /// <summary>
        /// One time segment with four scan segments: MRM, MS1SIM, MS1Scan and PrecursorIon. The two
        /// MRM elements share the name Caffeine and differ only in product m/z and collision
        /// energy, and the test expects them to form one compound with two product ions.
        /// </summary>
        private const string Method =
            "<QQQAcqMethod><timeSegments><timeSegment><index>1</index><startTime>0</startTime><isDataSaved>true</isDataSaved><scanSegments>"
            + "<scanSegment><index>1</index><scanType>MRM</scanType><ionPolarity>Positive</ionPolarity><ionMode>ESI</ionMode><scanElements>"
            + "<scanElement><index>1</index><compoundName>Caffeine</compoundName><isISTD>false</isISTD><ms1LowMz>195.1</ms1LowMz><ms2LowMz>138.1</ms2LowMz><isPrimaryMRM>true</isPrimaryMRM><fragmentor>100</fragmentor><collisionEnergy>20</collisionEnergy></scanElement>"
            + "<scanElement><index>2</index><compoundName>Caffeine</compoundName><isISTD>false</isISTD><ms1LowMz>195.1</ms1LowMz><ms2LowMz>110.1</ms2LowMz><isPrimaryMRM>true</isPrimaryMRM><fragmentor>100</fragmentor><collisionEnergy>30</collisionEnergy></scanElement>"
            + "</scanElements></scanSegment>"
            + "<scanSegment><index>2</index><scanType>MS1SIM</scanType><ionPolarity>Negative</ionPolarity><ionMode>ESI</ionMode><scanElements>"
            + "<scanElement><index>1</index><compoundName>Theophylline</compoundName><isISTD>true</isISTD><ms1LowMz>179.1</ms1LowMz></scanElement>"
            + "</scanElements></scanSegment>"
            + "<scanSegment><index>3</index><scanType>MS1Scan</scanType><ionPolarity>Positive</ionPolarity><ionMode>ESI</ionMode><scanElements>"
            + "<scanElement><index>1</index><ms1LowMz>100</ms1LowMz><ms1HighMz>500</ms1HighMz></scanElement>"
            + "</scanElements></scanSegment>"
            + "<scanSegment><index>4</index><scanType>PrecursorIon</scanType><ionPolarity>Positive</ionPolarity><ionMode>ESI</ionMode><scanElements>"
            + "<scanElement><index>1</index><compoundName>Parent</compoundName><ms1LowMz>150</ms1LowMz><ms1HighMz>400</ms1HighMz><ms2LowMz>91</ms2LowMz></scanElement>"
            + "</scanElements></scanSegment>"
            + "</scanSegments></timeSegment></timeSegments></QQQAcqMethod>";

        /// <summary>
        /// Creates a uniquely named .d folder containing AcqData/qqq.m and writes the given text
        /// there as qqqacqmethod.xml. It returns the .d path, which the caller must delete.
        /// </summary>
        private static string WriteSample(string methodXml)
        {
            string d = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".d");
            string m = Path.Combine(d, "AcqData", "qqq.m");
            Directory.CreateDirectory(m);
            File.WriteAllText(Path.Combine(m, "qqqacqmethod.xml"), methodXml);
            return d;
        }

        [Fact]
        public void ReadFromSample_BuildsSegmentsScansAndCompounds()
        {
            string d = WriteSample(Method);
            try
            {
                var method = new AcquisitionMethod();
                new AcquisitionMethodReader(method).ReadFromSample(d);
                Assert.Single(method.GetTimeSegments());
                // The XML scan type names map as follows: MRM to MultipleReaction, MS1SIM to
                // SelectedIon, MS1Scan to Scan and PrecursorIon to PrecursorIon. No segment is
                // NeutralLoss, so that list must be empty rather than null.
                Assert.Equal(2, method.GetScans(MSScanType.MultipleReaction).Count);
                Assert.Single(method.GetScans(MSScanType.SelectedIon));
                Assert.Single(method.GetScans(MSScanType.Scan));
                Assert.Single(method.GetScans(MSScanType.PrecursorIon));
                Assert.Empty(method.GetScans(MSScanType.NeutralLoss));

                CompoundMap compounds = method.GetCompoundMap();
                var names = Enumerable.Range(0, compounds.Count).Select(i => compounds[i].Name).ToList();
                Assert.Contains("Caffeine", names);
                Assert.Contains("Theophylline", names);
                IAcquisitionCompound caffeine = Enumerable.Range(0, compounds.Count).Select(i => compounds[i]).First(c => c.Name == "Caffeine");
                Assert.Equal(MSScanType.MultipleReaction, caffeine.ScanType);
                Assert.Equal(2, caffeine.ProductIonMZs.Count);

                // The expected 100 to 500 is the MS1Scan element's m/z window; the precursor
                // segment's 150 to 400 lies inside it.
                IRange range = method.GetOverallMzScanRange();
                Assert.Equal(100.0, range.Start);
                Assert.Equal(500.0, range.End);
            }
            finally
            {
                Directory.Delete(d, true);
            }
        }

        [Fact]
        public void ReadFromSample_MalformedMethod_Throws()
        {
            // Elements are left unclosed, so the XML cannot be parsed. Assert.Throws needs exactly
            // ApplicationException, so letting the XML parser's own exception type through would
            // fail the test.
            string d = WriteSample("<QQQAcqMethod><timeSegments><timeSegment>");
            try
            {
                Assert.Throws<ApplicationException>(() => new AcquisitionMethodReader(new AcquisitionMethod()).ReadFromSample(d));
            }
            finally
            {
                Directory.Delete(d, true);
            }
        }

        [Fact]
        public void BandInfo_LooksUpBandsByMzAndCollisionEnergy()
        {
            string d = WriteSample(Method);
            try
            {
                // The band list sits in AcqData beside the method. It has a header row, a comment
                // row starting with #, and three bands, each giving time segment, enabled flag,
                // start m/z, width and collision energy.
                File.WriteAllText(Path.Combine(d, "AcqData", "DIA_list.csv"),
                    "TimeSegment,Enabled,MzStart,MzWidth,CE\n# bands\n1,True,100,25,10\n1,True,120,25,20\n1,False,200,50,10\n");
                QRAI_BandInfo bands = QRAI_BandInfo.Read(d);
                Assert.Equal(3, bands.BandCount);
                // All three rows count as bands. The collision energies come out as the distinct
                // values 10 and 20, in that order.
                Assert.Equal(new[] { 10.0, 20.0 }, bands.CollisionEnergies);
                // m/z 122 lies in both 100 to 125 and 120 to 145, so two bands contain it. Adding
                // energy 20 leaves only the second band, and time segment 2 has no bands at all.
                Assert.Equal(2, bands.GetContainingBands(1, 122.0).Count);
                Assert.Single(bands.GetContainingBands(1, 122.0, 20.0));
                Assert.Empty(bands.GetContainingBands(2, 122.0));
                // A folder without DIA_list.csv gives null, not an empty band set.
                Assert.Null(QRAI_BandInfo.Read(Path.GetTempPath()));
            }
            finally
            {
                Directory.Delete(d, true);
            }
        }
    }
}
