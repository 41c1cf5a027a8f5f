/*
 * Reads the std1.d sample next to the test assembly through QuantDataAccess and the device file
 * readers. The tests cover TIC and EIC, single-scan and averaged spectra, file information, a DAD
 * signal and UV spectra, and runtime mass calibration. Some tests first copy the sample to a temp
 * .d folder and alter one file, adding an extra schema type or storing UV X values in single
 * precision, and then expect the same results. One test expects a folder without scan data to
 * throw.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Quant.Tests
{
    public class QuantDataAccessTests
    {
        /// <summary>
        /// Number format lookup given to QuantDataAccess, and through MSDataAccessTests to a data
        /// set. Only the MZ column can have a format, and only when one is set.
        /// </summary>
        internal class Formats : INumericFormat
        {
            public INumericCustomFormat MZ;
            public bool Contains(string column) { return column == "MZ" && MZ != null; }
            public INumericCustomFormat GetFormat(string column) { return column == "MZ" ? MZ : null; }
        }

        internal static string Sample
        {
            // CodeBase is a URI, so Uri.LocalPath turns it into a file path; the sample is
            // Data/std1.d in the folder that holds the test assembly.
            get { return Path.Combine(new Uri(typeof(QuantDataAccessTests).Assembly.CodeBase).LocalPath + "/../Data/std1.d"); }
        }

        /// <summary>
        /// Opens the shared sample with no MZ format, and fails the test at once if the open
        /// returns false.
        /// </summary>
        private static QuantDataAccess Open()
        {
            var da = new QuantDataAccess(new Formats());
            Assert.True(da.OpenDataFile(Sample));
            return da;
        }

        [Fact]
        public void TicAndEic_FromDataWrittenByTheWriter()
        {
            QuantDataAccess da = Open();
            // All scan types, mixed polarity and 0 to 10 min together take in every scan, so five
            // points come back, and index 2 is that scan's summed intensity.
            var tic = new PSetExtractChrom { ChromatogramType = ChromType.TotalIon, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed, ScanRange = new MinMaxRange(0.0, 10.0) };
            IChromatogram[] tics = da.ReadChromatogram(tic);
            Assert.Single(tics);
            Assert.Equal(5, tics[0].Count);
            Assert.Equal(5f + 100f + 2f, tics[0].XYStore.GetY(2), 3);

            var eic = new PSetExtractChrom { ChromatogramType = ChromType.ExtractedIon, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed, ScanRange = new MinMaxRange(0.0, 10.0) };
            // The range 200 to 201 holds only the 200.5 ion, giving its rise and fall over the
            // five scans.
            eic.IncludeMassRanges.Add(new MinMaxRange(200.0, 201.0));
            IChromatogram[] eics = da.ReadChromatogram(eic);
            Assert.Equal(new[] { 10.0, 40.0, 100.0, 40.0, 10.0 }, new[] { 0, 1, 2, 3, 4 }.Select(i => eics[0].XYStore.GetY(i)).ToArray());
        }

        [Fact]
        public void EicTitle_GivesTheMassInTheColumnsSignificantFigures()
        {
            // The expected title shows the positive sign, EIC, 200.5 written with the four
            // significant figures of the MZ format, the scan type and the sample folder name.
            var da = new QuantDataAccess(new Formats { MZ = NumericFormatUtils.CreateSignificantFiguresFormat(4) });
            Assert.True(da.OpenDataFile(Sample));
            var eic = new PSetExtractChrom { ChromatogramType = ChromType.ExtractedIon, MSScanTypeFilter = MSScanType.Scan, IonPolarityFilter = IonPolarity.Positive, ScanRange = new MinMaxRange(0.0, 10.0) };
            eic.IncludeMassRanges.Add(new MinMaxRange(200.0, 201.0));
            Assert.Equal("+ EIC (200.5) Scan std1.d", da.ReadChromatogram(eic)[0].Title);
        }

        [Fact]
        public void Spectrum_SingleScanAndAveragedOverRange()
        {
            QuantDataAccess da = Open();
            var one = new PSetExtractSpectrum { SpectrumType = SpecType.MZ_PROFILE, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed };
            // A zero-width range at 0.3 min selects a single scan, the one whose 200.5 peak is
            // 100.
            one.ScanRange.Add(new MinMaxRange(0.3, 0.3));
            ISpectrum s1 = da.ReadSpectrum(one)[0];
            Assert.Equal(100.0, s1.XYStore.GetY(s1.XYStore.IndexAtX(200.5, ClosestType.Closest)), 3);

            var avg = new PSetExtractSpectrum { SpectrumType = SpecType.MZ_PROFILE, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed };
            // The range 0.15 to 0.45 min covers the middle three of the five scans, so the 200.5
            // value is their mean: 180 / 3 = 60.
            avg.ScanRange.Add(new MinMaxRange(0.15, 0.45));
            ISpectrum s3 = da.ReadSpectrum(avg)[0];
            Assert.Equal((40.0 + 100.0 + 40.0) / 3.0, s3.XYStore.GetY(s3.XYStore.IndexAtX(200.5, ClosestType.Closest)), 3);
        }

        [Fact]
        public void FileInformation_ReportsScanTypesAndPolarity()
        {
            QuantDataAccess da = Open();
            IBDAMSScanFileInformation ms = da.FileInformation.MSScanFileInformation;
            // The sample holds only positive full scans, five of them, so ScanTypes carries just
            // the Scan flag.
            Assert.Equal(MSScanType.Scan, ms.ScanTypes);
            Assert.Equal(IonPolarity.Positive, ms.IonPolarity);
            Assert.Equal(5, ms.TotalScansPresent);
            Assert.True(da.FileInformation.IsMSDataPresent());
        }

        [Fact]
        public void DetectorSignal_AndUVSpectrum_FromTheDeviceFiles()
        {
            // The directory reader lists DAD1's signals; the chromatogram reader then needs one of
            // those records, found by name, to read the points.
            var cd = new SignalCDFileReader(Sample, "DAD1");
            Assert.True(cd.Read());
            Assert.Equal(new[] { "DAD1 A" }, cd.GetSignalList());
            // x and y are passed by ref and filled by the readers; the same variables are used
            // again for the spectrum below.
            double[] x = null; float[] y = null;
            using (var cg = new SignalCGFileReader(Sample, "DAD1"))
                cg.ReadSignalChromatogram(cd.GetSignalByName("DAD1 A"), ref x, ref y);
            Assert.Equal(new[] { 1f, 4f, 9f, 4f, 1f }, y);
            Assert.Equal(0.04, x[4], 9);

            var sd = new SpectrumDirFileReader(Sample, "DAD1");
            Assert.True(sd.Read());
            Assert.Equal(2, sd.SpectrumRecords.Length);
            using (var sp = new SpectrumFileReader(Sample, "DAD1"))
                sp.ReadSpectrum(sd.Header, sd.SpectrumRecords[1], ref x, ref y);
            // The second spectrum record's X values come out as four wavelengths from 200 in steps
            // of 1.
            Assert.Equal(new[] { 200.0, 201.0, 202.0, 203.0 }, x);
            Assert.Equal(3.2f, y[2], 4);
        }

        /// <summary>
        /// Identifies the one record that Write puts down, so both lookups below must find it.
        /// </summary>
        private class MassCalId : IMassCalibrationID
        {
            public int ScanID { get { return 1; } }
            public int CalibrationID { get { return 1; } }
            public long MassCalOffset { get { return 76; } }   // the first record RuntimeMassCal.Write puts down
        }

        [Fact]
        public void RuntimeMassCal_SameRecordAskedTwice_GivesItBothTimes()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var cal = new RuntimeMassCal();
            try
            {
                // Writes one record holding 0.5 and 0.1 into the runtime calibration file in dir;
                // ReadMassCalibration then loads it from the folder.
                cal.Write(Path.Combine(dir, RuntimeMassCal.RUNTIME_MASS_CAL_FILE), new[] { 0.5 }, new[] { 0.1 });
                Assert.True(cal.ReadMassCalibration(dir));
                Assert.Equal(0.5, cal.GetTimeToMassConversion(new MassCalId()).A);
                // The repeated lookup must return 0.5 again, so the first lookup must not spoil
                // the second.
                Assert.Equal(0.5, cal.GetTimeToMassConversion(new MassCalId()).A);
            }
            finally
            {
                // Disposed before the folder is deleted, so anything the calibration holds open is
                // released first.
                cal.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Tic_WithAnotherTypeBetweenRecordAndSpectrumTypesOfTheSchema()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".d");
            IndexedDataConverterTests.Copy(Sample, dir);
            string xsd = Path.Combine(dir, "AcqData", "MSScan.xsd");
            // Inserts a NoteType complex type just before SpectrumParamsType in the copied
            // MSScan.xsd; the TIC must still match the unaltered sample's values.
            File.WriteAllText(xsd, File.ReadAllText(xsd).Replace("  <xs:complexType name=\"SpectrumParamsType\">",
                "  <xs:complexType name=\"NoteType\">\n    <xs:sequence>\n      <xs:element name=\"Note\" type=\"xs:int\" />\n" +
                "    </xs:sequence>\n  </xs:complexType>\n  <xs:complexType name=\"SpectrumParamsType\">"));
            try
            {
                // The using block disposes the data access before the finally deletes the copy, so
                // no file in it stays open.
                using (var da = new QuantDataAccess(new Formats()))
                {
                    Assert.True(da.OpenDataFile(dir));
                    var tic = new PSetExtractChrom { ChromatogramType = ChromType.TotalIon, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed, ScanRange = new MinMaxRange(0.0, 10.0) };
                    IChromatogram[] tics = da.ReadChromatogram(tic);
                    Assert.Equal(5, tics[0].Count);
                    Assert.Equal(5f + 100f + 2f, tics[0].XYStore.GetY(2), 3);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UVSpectrum_WithSinglePrecisionXArray()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".d");
            IndexedDataConverterTests.Copy(Sample, dir);
            try
            {
                var sd = new SpectrumDirFileReader(dir, "DAD1");
                Assert.True(sd.Read());
                // The X format's data type and storage scheme follow version, checksum, device,
                // ordinal, point id, value type and scale factor (92 bytes) in the .sd header.
                using (var w = new BinaryWriter(File.OpenWrite(Path.Combine(dir, "AcqData", "DAD1.sd"))))
                {
                    w.Seek(92, SeekOrigin.Begin);
                    // Switches the X format to single-precision values stored as an array of X
                    // values; the Y data are left untouched.
                    w.Write((int)DataFileValueDataType.DFVT_SINGLE);
                    w.Write((int)PointValueStorageScheme.PSS_ArrayOfXyValues);
                }
                // Four floats take the 16 bytes of the stored X start and step of each spectrum.
                using (var w = new BinaryWriter(File.OpenWrite(Path.Combine(dir, "AcqData", "DAD1.sp"))))
                {
                    foreach (SpectrumRecord record in sd.SpectrumRecords)
                    {
                        // Each spectrum's X data start at its record's offset. X must still read
                        // back as 200 to 203, and Y must be unchanged.
                        w.Seek((int)record.SpectrumOffset, SeekOrigin.Begin);
                        foreach (float x in new[] { 200f, 201f, 202f, 203f })
                            w.Write(x);
                    }
                }
                // A fresh directory reader, so the altered header is read from the file rather
                // than kept from the first reader.
                sd = new SpectrumDirFileReader(dir, "DAD1");
                Assert.True(sd.Read());
                double[] xs = null; float[] ys = null;
                using (var sp = new SpectrumFileReader(dir, "DAD1"))
                    sp.ReadSpectrum(sd.Header, sd.SpectrumRecords[1], ref xs, ref ys);
                Assert.Equal(new[] { 200.0, 201.0, 202.0, 203.0 }, xs);
                Assert.Equal(3.2f, ys[2], 4);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void OpenDataFile_WithoutMSScanBin_Throws()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".d");
            Directory.CreateDirectory(Path.Combine(dir, "AcqData"));
            try
            {
                // With AcqData present but no MSScan.bin, OpenDataFile must throw an IOException
                // or a subclass of it.
                Assert.ThrowsAny<IOException>(() => new QuantDataAccess(new Formats()).OpenDataFile(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
