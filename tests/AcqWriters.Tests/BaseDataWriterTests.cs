/*
 * Tests BaseDataWriter through IBaseDataWriter. The first test writes a two-scan, peak-detected
 * QTOF data file in the call order the writer expects, and checks that every AcqData file exists.
 * It then checks that the hash verifies, fails after one byte is changed, and verifies again after
 * regeneration. It also checks key XML fields and walks MSScan.bin and MSPeak.bin field by field.
 * The second test sends a chromatogram through the non-MS path, and the third checks that calls
 * made without a schema, repeated or out of order throw. Schema, PeakHeader and WriteScan are
 * shared helpers, and WriteScan's SpectrumFmtId must match PeakHeader's FormatId of 1.
 */
using System;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace AcqWriters.Tests
{
    public class BaseDataWriterTests
    {
        /// <summary>
        /// MSScan.xsd is expected next to the BaseDataWriter assembly. A written data file must
        /// also hold an MSScan.xsd in AcqData, and an empty schema path is refused.
        /// </summary>
        internal static string Schema
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(BaseDataWriter).Assembly.Location), "MSScan.xsd"); }
        }

        /// <summary>
        /// One spectrum per scan in format 1: peak-detected, uncompressed and irregularly sampled.
        /// Mass is stored as double and abundance as single, both as arrays of x/y values. The peak
        /// file check below relies on these sizes (8 and 4 bytes).
        /// </summary>
        internal static ScanHeader PeakHeader()
        {
            ScanHeader header = new ScanHeader();
            header.DeviceType = DeviceType.QuadrupoleTimeOfFlight;
            header.NumOfSpectraPerScan = 1;
            SpectrumFormat format = new SpectrumFormat();
            format.MSStorageMode = MSStorageMode.PeakDetectedSpectrum;
            format.CompressionScheme = CompressionScheme.None;
            format.XSamplingType = XSamplingType.Irregular;
            format.FormatId = 1;
            format.AddElement(new PointValueFormat { Type = DataValueType.Mass, DataType = DataFileValueDataType.DFVT_DOUBLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            format.AddElement(new PointValueFormat { Type = DataValueType.Abundance, DataType = DataFileValueDataType.DFVT_SINGLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            header.AddElement(format);
            return header;
        }

        /// <summary>
        /// Needs mz and y of equal length with at least two points, because index 1 is taken as the
        /// base peak and m/z is expected in ascending order for MinX/MaxX. For example, m/z 100.0,
        /// 200.5, 300.25 with abundances 10, 50, 5 gives TIC 65, base peak 200.5 at 50, and range
        /// 100.0 to 300.25.
        /// </summary>
        internal static void WriteScan(IBaseDataWriter w, int id, double time, double[] mz, float[] y)
        {
            BinaryFileInfo data = new BinaryFileInfo();
            data.SetScanData(1, DataValueType.Mass, mz);
            data.SetScanData(1, DataValueType.Abundance, y);
            ScanDetails scan = new ScanDetails();
            scan.ScanID = id;
            scan.ScanTime = time;
            scan.TimeSegmentID = 1;
            scan.MethodID = 1;
            scan.MSLevel = MSLevel.MS;
            scan.MSScanType = MSScanType.Scan;
            scan.IonPolarity = IonPolarity.Positive;
            scan.TIC = 0;
            foreach (float v in y) scan.TIC += v;
            scan.BasePeakMZ = mz[1];
            scan.BasePeakValue = y[1];
            SpectrumParams sp = new SpectrumParams();
            sp.SpectrumFmtId = 1;
            sp.MinX = mz[0];
            sp.MaxX = mz[mz.Length - 1];
            scan.AddElement(sp);
            w.WriteData(new[] { data }, new[] { scan });
        }

        [Fact]
        public void WritesDataFileThatReadsBackInTheReaderLayout()
        {
            using (var t = new TempDir())
            {
                string d = Path.Combine(t.Path, "two.D");
                // Checksums are switched on here, and the hash checks below expect the finished
                // data file to verify.
                IBaseDataWriter w = new BaseDataWriter { GenerateChecksum = true };
                w.CreateDataFile(d, Schema, false);
                w.BeginStoringData(new Contents { InstrumentName = "QTOF1", AcquiredTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc) });
                w.WriteScanHeader(PeakHeader());
                MSTimeSegments segments = new MSTimeSegments();
                // One segment from 0 to 1 holding the two scans written below at times 0.1 and
                // 0.2.
                segments.TimeSegments = new[] { new Timesegment { TimeSegmentID = 1, Starttime = 0.0, Endtime = 1.0, NumberOfScans = 2 } };
                w.WriteTimeSegments(segments);
                w.BeginWritingData(new Device { DeviceName = "QTOF", ModelName = "G6500", DeviceType = DeviceType.QuadrupoleTimeOfFlight });
                WriteScan(w, 1, 0.1, new[] { 100.0, 200.5, 300.25 }, new[] { 10f, 50f, 5f });
                WriteScan(w, 2, 0.2, new[] { 150.0, 250.0 }, new[] { 7f, 70f });
                w.WriteDefaultCalibration(new DefaultCalibCoeff { A = 0.35, To = 0.01, MinFlightTime = 1, MaxFlightTime = 2, PolynomialCoeff = new double[0] });
                w.EndWritingData();
                w.WriteSample(new Sample { SampleName = "blank", DataFileNamePath = d, AcqMethodNamePath = "m.m" });
                w.EndStoringData();

                string acq = Path.Combine(d, "AcqData");
                // FindAll keeps the names that are missing from AcqData, so a failure lists
                // exactly which files were not written.
                Assert.Empty(Array.FindAll(new[] { "Contents.xml", "MSScan.bin", "MSScan.xsd", "MSPeak.bin", "MSTS.xml", "Devices.xml", "sample_info.xml", "DefaultMassCal.xml" },
                    f => !File.Exists(Path.Combine(acq, f))));
                var hash = (Agilent.MSAcquisition.HashSignature.IHashComponent)new Agilent.MSAcquisition.HashSignature.CHashComponent();
                Assert.True(hash.VerifyHash(d, null));
                // Appending a single space to MSTS.xml is enough to break verification, and
                // RegenerateChecksum has to restore it on the already finished file.
                File.AppendAllText(Path.Combine(acq, "MSTS.xml"), " ");
                Assert.False(hash.VerifyHash(d, null));
                w.RegenerateChecksum();
                Assert.True(hash.VerifyHash(d, null));

                var contents = new XmlDocument();
                contents.Load(Path.Combine(acq, "Contents.xml"));
                // Status 2 after EndStoringData is the same value that AutoDataTranslator's tests
                // treat as translated.
                Assert.Equal("2", contents.SelectSingleNode("/Contents/AcqStatus").InnerText);
                Assert.Equal("QTOF1", contents.SelectSingleNode("/Contents/InstrumentName").InnerText);
                var devices = new XmlDocument();
                devices.Load(Path.Combine(acq, "Devices.xml"));
                // The first device written is expected to get DeviceID 1.
                Assert.Equal("QTOF", devices.SelectSingleNode("/Devices/Device[@DeviceID='1']/Name").InnerText);

                using (var scan = new BinaryReader(File.OpenRead(Path.Combine(acq, "MSScan.bin"))))
                using (var peak = new BinaryReader(File.OpenRead(Path.Combine(acq, "MSPeak.bin"))))
                {
                    // File header: a file-type int, 64 skipped bytes, three ints that must each be
                    // 1 around the device type, one skipped int, and then the byte offset of the
                    // first scan record.
                    Assert.Equal((int)FileType.MSScan, scan.ReadInt32());
                    scan.ReadBytes(64);
                    Assert.Equal(1, scan.ReadInt32());
                    Assert.Equal((int)DeviceType.QuadrupoleTimeOfFlight, scan.ReadInt32());
                    Assert.Equal(1, scan.ReadInt32());
                    Assert.Equal(1, scan.ReadInt32());
                    scan.ReadInt32();
                    scan.BaseStream.Position = scan.ReadInt32();
                    // As read here, each scan record takes 192 bytes: 4+4+4+8 for id, two skipped
                    // ints and time, 32 and 84 skipped, a 4-byte count, an 8-byte MSPeak.bin
                    // offset, 4 skipped, a 4-byte point count and 36 trailing bytes.
                    for (int s = 0; s < 2; s++)
                    {
                        Assert.Equal(s + 1, scan.ReadInt32());
                        scan.ReadInt32(); scan.ReadInt32();
                        // Scan times must equal 0.1 and 0.2 to ten decimal places.
                        Assert.Equal(0.1 * (s + 1), scan.ReadDouble(), 10);
                        scan.ReadBytes(4 + 4 + 8 + 8 + 8);
                        scan.ReadBytes(4 * 5 + 8 * 7 + 8);
                        Assert.Equal(1, scan.ReadInt32());
                        long offset = scan.ReadInt64();
                        scan.ReadInt32();
                        int points = scan.ReadInt32();
                        scan.ReadBytes(4 + 4 * 8);
                        Assert.Equal(s == 0 ? 3 : 2, points);
                        // The offset points into MSPeak.bin, where a scan's masses come first as
                        // doubles and its abundances follow as singles, not as interleaved pairs.
                        // For the first scan, three doubles (24 bytes) come before abundance 10.
                        peak.BaseStream.Position = offset;
                        double firstMz = peak.ReadDouble();
                        Assert.Equal(s == 0 ? 100.0 : 150.0, firstMz);
                        if (s == 0)
                        {
                            peak.ReadDouble(); peak.ReadDouble();
                            Assert.Equal(10f, peak.ReadSingle());
                        }
                    }
                    // The file must end right after the second record: the header offset plus 2 ×
                    // 192 bytes.
                    Assert.Equal(scan.BaseStream.Length, scan.BaseStream.Position);
                }
            }
        }
    
        [Fact]
        public void NonMSDataGoesThroughTheLCDataWriter()
        {
            using (var t = new TempDir())
            {
                string d = Path.Combine(t.Path, "lc.D");
                IBaseDataWriter w = new BaseDataWriter();
                // The non-MS path takes no schema argument.
                w.CreateDataFileForNonMSTranslation(d, false);
                w.BeginStoringData(new Contents { InstrumentName = "LC1" });
                // The same writer object also serves IBaseNonMSDataWriter, so the cast has to
                // succeed.
                IBaseNonMSDataWriter lc = (IBaseNonMSDataWriter)w;
                lc.BeginWritingNonMSDataForDevice(new Device { DeviceName = "DAD", ModelName = "G1315", DeviceType = DeviceType.DiodeArrayDetector });
                lc.AddChromatogram("DAD1 A", "Sig=254", 0.0, 0.01, "mAU", new[] { 1.0, 4.0, 2.0 });
                lc.EndWritingNonMSDataForDevice();
                w.EndStoringData();

                var devices = new XmlDocument();
                devices.Load(Path.Combine(d, "AcqData", "Devices.xml"));
                // The device type is written as its integer enum value, and the device is found by
                // Name, not by DeviceID.
                Assert.Equal(((int)DeviceType.DiodeArrayDetector).ToString(), devices.SelectSingleNode("/Devices/Device[Name='DAD']/Type").InnerText);
                Assert.True(File.Exists(Path.Combine(d, "AcqData", "DAD1.cd")));
                // The test pins DAD1.cg at exactly 40 bytes (8 × 5) for this single three-point
                // chromatogram.
                Assert.Equal(8 * 5, new FileInfo(Path.Combine(d, "AcqData", "DAD1.cg")).Length);
            }
        }

        [Fact]
        public void CallsOutOfOrderOrWithoutSchemaAreRefused()
        {
            using (var t = new TempDir())
            {
                string d = Path.Combine(t.Path, "x.D");
                IBaseDataWriter w = new BaseDataWriter();
                // An empty schema path throws ArgumentException before any data file is created.
                Assert.Throws<ArgumentException>(() => w.CreateDataFile(d, string.Empty, false));
                w.CreateDataFile(d, Schema, true);
                // A second CreateDataFile on the same writer throws.
                Assert.Throws<InvalidOperationException>(() => w.CreateDataFile(d, Schema, true));
                // WriteData before BeginStoringData throws even when the arrays are empty.
                Assert.Throws<InvalidOperationException>(() => w.WriteData(new BinaryFileInfo[0], new ScanDetails[0]));
                w.BeginStoringData(new Contents { InstrumentName = "I" });
                // BeginStoringData can only be called once per data file.
                Assert.Throws<InvalidOperationException>(() => w.BeginStoringData(new Contents()));
            }
        }
    }
}
