/*
 * Writes two mass-spectrum scans through the raw data writer into a package file plus three side
 * binary streams, then reads the scan and peak binaries back at fixed offsets. InitInfo builds the
 * writer's initialization XML: it embeds the scan schema as escaped text and declares one spectrum
 * format with double X values and single abundances. Scan builds one scan as a header record and a
 * data record whose byte counts fit that format. The package must hold its schema, contents,
 * devices and time-segment parts, and the reader must list the trace.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using Agilent.CyvaVik.RawData;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace AcqWriters.Tests
{
    public class RawDataMsTests
    {
        static string InitInfo()
        {
            string xsd = File.ReadAllText(BaseDataWriterTests.Schema);
            // SecurityElement.Escape turns the schema's angle brackets into entities, so the
            // schema travels as the text of MSScanSchema rather than as nested elements.
            return "<MSDataWriterInfo><MSScanSchema>" + SecurityElement.Escape(xsd) + "</MSScanSchema><SpectraPerRecord>1</SpectraPerRecord>" +
                "<SpectrumFormat><FormatId>1</FormatId><MSStorageMode>PeakDetectedSpectrum</MSStorageMode><XSamplingType>Irregular</XSamplingType><CompressionScheme>None</CompressionScheme>" +
                "<PointValueFormat><PointValueID>1</PointValueID><Type>XValues</Type><ScaleFactor>1</ScaleFactor><DataType>DFVT_DOUBLE</DataType><StorageScheme>PSS_ArrayOfXyValues</StorageScheme></PointValueFormat>" +
                "<PointValueFormat><PointValueID>2</PointValueID><Type>ExtAbundance</Type><ScaleFactor>1</ScaleFactor><DataType>DFVT_SINGLE</DataType><StorageScheme>PSS_ArrayOfXyValues</StorageScheme></PointValueFormat>" +
                "</SpectrumFormat></MSDataWriterInfo>";
        }

        static MassSpecScan Scan(int id, double time, double[] mz, float[] y, bool last)
        {
            // TIC, base peak and min/max values are computed from the arrays, and the base peak
            // m/z is mz[0]. For scan 1 (y 5, 9) TIC is 14 and MaxY is 9; MinX is 100 and MaxX is
            // 200.
            string header = "<MSScanBin><ScanRecord><ScanID>" + id + "</ScanID><ScanMethodID>1</ScanMethodID><TimeSegmentID>1</TimeSegmentID><ScanTime>" + time +
                "</ScanTime><MSLevel>MS</MSLevel><ScanType>Scan</ScanType><TIC>" + y.Sum() + "</TIC><BasePeakMZ>" + mz[0] + "</BasePeakMZ><BasePeakValue>" + y.Max() +
                "</BasePeakValue><TimeSegmentStartTime>0</TimeSegmentStartTime><TimeSegmentEndTime>1</TimeSegmentEndTime><IsEndOfTimeSegment>" + last +
                "</IsEndOfTimeSegment><SpectrumParamValues><SpectrumFormatID>1</SpectrumFormatID><MinX>" + mz.Min() + "</MinX><MaxX>" + mz.Max() +
                "</MaxX><MinY>0</MinY><MaxY>" + y.Max() + "</MaxY></SpectrumParamValues></ScanRecord></MSScanBin>";
            // Eight bytes per double m/z are followed by four per single abundance. Scan 2, with
            // three points, gives 24 + 12 = 36 bytes.
            byte[] data = new byte[mz.Length * 8 + y.Length * 4];
            Buffer.BlockCopy(mz, 0, data, 0, mz.Length * 8);
            // Abundances start right after the m/z block, at offset mz.Length * 8, matching the
            // XByteCount written into DataInfo.
            Buffer.BlockCopy(y, 0, data, mz.Length * 8, y.Length * 4);
            string dataInfo = "<DataInfo><SpectrumFormatID>1</SpectrumFormatID><XByteCount>" + mz.Length * 8 + "</XByteCount><YByteCount>" + y.Length * 4 + "</YByteCount></DataInfo>";
            // The header record is passed with null data; only the second record carries the
            // packed bytes.
            return new MassSpecScan(new[] { new MassSpecScanData("1", header, null), new MassSpecScanData("2", dataInfo, data) });
        }

        [Fact]
        public void MsScansGoIntoThePackageAsDataSystemBinFiles()
        {
            using (var t = new TempDir())
            {
                string file = Path.Combine(t.Path, "ms.dx");
                using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.ReadWrite))
                {
                    RawDataWriter w = new RawDataWriter(fs, new InjectionAcquisitionMetadata { SampleName = "MS1" });
                    // The three bin streams are created beside the package, not inside it. The
                    // reads below inspect what the writer put into the scan and peak streams.
                    var create = new WriterMsCreateInfo
                    {
                        TraceId = "MS1", Description = "MS", MsInitializationInfo = InitInfo(),
                        Contents = new Contents { InstrumentName = "QTOF" },
                        Device = new Device { DeviceName = "QTOF", DeviceType = DeviceType.QuadrupoleTimeOfFlight },
                        MsScanBinStream = File.Create(Path.Combine(t.Path, "ms.MSScan.bin")), MsPeakBinStream = File.Create(Path.Combine(t.Path, "ms.MSPeak.bin")),
                        MsMassCalBinStream = File.Create(Path.Combine(t.Path, "ms.MSMassCal.bin")),
                    };
                    Assert.True(w.CreateData(create));
                    Assert.True(w.AddData(new WriterAddMsDataInfo { TraceId = "MS1", ScansData = new[] {
                        Scan(1, 0.1, new[] { 100.0, 200.0 }, new[] { 5f, 9f }, false),
                        Scan(2, 0.2, new[] { 150.0, 250.0, 350.0 }, new[] { 1f, 2f, 3f }, true) }, IsEndOfData = true }));
                    // CloseFile runs inside the using block, while the package stream is still
                    // open.
                    w.CloseFile();
                }
                using (Package package = Package.Open(file, FileMode.Open, FileAccess.Read))
                {
                    string[] parts = package.GetParts().Select(p => p.Uri.OriginalString).ToArray();
                    // Parts are matched on their last path segment, ignoring case.
                    foreach (string name in new[] { "MSScan.xsd", "Contents.xml", "Devices.xml", "MSTS.xml" })
                        Assert.Contains(parts, p => p.EndsWith("/" + name, StringComparison.OrdinalIgnoreCase));
                }
                using (var scan = new BinaryReader(File.OpenRead(Path.Combine(t.Path, "ms.MSScan.bin"))))
                using (var peak = new BinaryReader(File.OpenRead(Path.Combine(t.Path, "ms.MSPeak.bin"))))
                {
                    // The scan file opens with its file-type code. Then come 64 skipped bytes, a
                    // value of 1, 16 more skipped bytes, and an Int32 position.
                    Assert.Equal((int)FileType.MSScan, scan.ReadInt32());
                    scan.ReadBytes(64);
                    Assert.Equal(1, scan.ReadInt32());
                    scan.ReadBytes(16);
                    // That Int32 is an absolute position, so the reader jumps straight to the
                    // first scan record.
                    scan.BaseStream.Position = scan.ReadInt32();
                    // The record begins with ScanID 1; after eight skipped bytes comes the scan
                    // time, 0.1.
                    Assert.Equal(1, scan.ReadInt32());
                    scan.ReadBytes(8);
                    Assert.Equal(0.1, scan.ReadDouble());
                    // This skips the fixed fields between the scan time and the spectrum block:
                    // 4+4+8+8+8+20+56+8 = 116 bytes.
                    scan.ReadBytes(4 + 4 + 8 + 8 + 8 + 4 * 5 + 8 * 7 + 8);
                    Assert.Equal(1, scan.ReadInt32());
                    // The Int64 read here is used as the byte offset of this scan's points in the
                    // peak file.
                    peak.BaseStream.Position = scan.ReadInt64();
                    scan.ReadInt32();
                    // After one skipped int comes the point count, which is 2 for the first scan.
                    Assert.Equal(2, scan.ReadInt32());
                    // The peak file holds all m/z doubles before the abundance singles, the same
                    // order Scan packed into its data record.
                    Assert.Equal(new[] { 100.0, 200.0 }, new[] { peak.ReadDouble(), peak.ReadDouble() });
                    Assert.Equal(new[] { 5f, 9f }, new[] { peak.ReadSingle(), peak.ReadSingle() });
                }
                // Reopening the package with the reader confirms that the trace id passed to
                // CreateData is listed among its signals.
                using (FileStream fs = File.OpenRead(file))
                using (RawDataReader r = new RawDataReader(fs))
                    Assert.Contains(r.Signals, s => s.TraceId == "MS1");
            }
        }
    }
}
