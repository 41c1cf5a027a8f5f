/*
 * Drives LCDataWriter through whole sessions into a data folder and then reads back what it left:
 * the device entry in AcqData/Devices.xml, read with XPath, and the binary .cd directory with its
 * .cg values, read field by field with BinaryReader. Each test calls Open, then StartDevice, the
 * Add calls and EndDevice for each device, and then Close, and checks the files only after Close.
 * The tests cover the stored kinds of data, a device started twice in one session, a device
 * written again in a second session, and Open on a folder without AcqData.
 */
using System;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.Acquisition;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace AcqWriters.Tests
{
    public class LCDataWriterTests
    {
        [Fact]
        public void WritesDevicesXmlSignalsAndSpectra_ReadableInReaderLayout()
        {
            using (var t = new TempDir())
            {
                // Open succeeds on this folder, while the last test shows it throws for a .D
                // folder without AcqData, so this one must already hold that folder.
                string d = t.DataFile("lc.D");
                ILCDataWriter w = new LCDataWriter();
                w.Open(d);
                w.StartDevice("DAD", "G1315", 1, "SN1", (int)DeviceType.DiodeArrayDetector);
                w.AddChromatogram("DAD1 A", "Sig=254", 0.0, 0.5, "mAU", new[] { 1.0, 2.0, 3.0 });
                w.AddSignal("Pressure", "bar", 0.0, 1.0, "bar", new[] { 100.0, 101.0 });
                w.AddSpectrum(0.1, 0.02, 200.0, new[] { 5.0, 6.0 });
                w.EndDevice();
                w.Close();

                var doc = new XmlDocument();
                doc.Load(Path.Combine(d, "AcqData", "Devices.xml"));
                XmlNode dev = doc.SelectSingleNode("/Devices/Device[Name='DAD']");
                Assert.Equal(((int)DeviceType.DiodeArrayDetector).ToString(), dev.SelectSingleNode("Type").InnerText);
                // StoredDataType combines the kinds of data written for the device: it is 7 with a
                // chromatogram, the pressure signal and a spectrum, and the second test gets 5
                // with no signal, so the signal adds 2.
                Assert.Equal("7", dev.SelectSingleNode("StoredDataType").InnerText);

                using (var br = new BinaryReader(File.OpenRead(Path.Combine(d, "AcqData", "DAD1.cd"))))
                using (var cg = new BinaryReader(File.OpenRead(Path.Combine(d, "AcqData", "DAD1.cg"))))
                {
                    // Skips a leading int, a 64-byte block and two more ints of the .cd header;
                    // the third test shows that the int after the block is the device id. The int
                    // read next is the number of entries, 2 here, one for the AddChromatogram call
                    // and one for AddSignal.
                    br.ReadInt32(); br.ReadBytes(64); br.ReadInt32(); br.ReadInt32();
                    Assert.Equal(2, br.ReadInt32());
                    Assert.Equal("DAD1 A", br.ReadString());
                    Assert.Equal("Sig=254", br.ReadString());
                    Assert.Equal((int)ChromType.Signal, br.ReadInt32());
                    // Offset of this entry's values in DAD1.cg, used below to seek there.
                    long offset = br.ReadInt64();
                    Assert.Equal(3, br.ReadInt32());
                    Assert.Equal((int)XSamplingType.Irregular, br.ReadInt32());
                    Assert.Equal(2, br.ReadInt32());
                    br.ReadInt32(); Assert.NotEqual((int)DataValueType.Description, br.ReadInt32()); br.ReadDouble();
                    Assert.Equal((int)DataFileValueDataType.DFVT_DOUBLE, br.ReadInt32());
                    // With XStartXPerPoint the x axis is stored as its start and step, so the .cg
                    // data at the offset are 0.0 and 0.5 followed by the three y values 1, 2 and
                    // 3.
                    Assert.Equal((int)PointValueStorageScheme.PSS_XStartXPerPoint, br.ReadInt32());
                    br.ReadInt32(); Assert.Equal((int)DataValueType.Description, br.ReadInt32());
                    Assert.Equal("mAU", br.ReadString());
                    cg.BaseStream.Position = offset;
                    Assert.Equal(new[] { 0.0, 0.5, 1.0, 2.0, 3.0 }, new[] { cg.ReadDouble(), cg.ReadDouble(), cg.ReadDouble(), cg.ReadDouble(), cg.ReadDouble() });
                }
                Assert.True(File.Exists(Path.Combine(d, "AcqData", "DAD1.sd")));
                // Only the size of the spectrum file is checked, 8 * 4 bytes for the one spectrum.
                Assert.Equal(8 * 4, new FileInfo(Path.Combine(d, "AcqData", "DAD1.sp")).Length);
            }
        }

        [Fact]
        public void DeviceStartedAgain_AddsTheKindsOfDataOfItsSecondRun()
        {
            using (var t = new TempDir())
            {
                string d = t.DataFile("lc.D");
                ILCDataWriter w = new LCDataWriter();
                w.Open(d);
                w.StartDevice("DAD", "G1315", 1, "SN1", (int)DeviceType.DiodeArrayDetector);
                w.AddChromatogram("DAD1 A", "Sig=254", 0.0, 0.5, "mAU", new[] { 1.0, 2.0 });
                w.EndDevice();
                // The same device starts a second run in one session; StoredDataType ends as 5,
                // the chromatogram of the first run together with the chromatogram and spectrum of
                // the second, with no signal.
                w.StartDevice("DAD", "G1315", 1, "SN1", (int)DeviceType.DiodeArrayDetector);
                w.AddChromatogram("DAD1 B", "Sig=280", 0.0, 0.5, "mAU", new[] { 1.0, 2.0 });
                w.AddSpectrum(0.1, 0.02, 200.0, new[] { 5.0, 6.0 });
                w.EndDevice();
                w.Close();

                var doc = new XmlDocument();
                doc.Load(Path.Combine(d, "AcqData", "Devices.xml"));
                Assert.Equal("5", doc.SelectSingleNode("/Devices/Device[Name='DAD']/StoredDataType").InnerText);
            }
        }

        [Fact]
        public void DeviceAddedInALaterSession_KeepsItsIdFromDevicesXml()
        {
            using (var t = new TempDir())
            {
                string d = t.DataFile("lc.D");
                // Two sessions on one folder, each with a new writer that writes the same device;
                // after the second, the device must still have DeviceID 1.
                for (int session = 0; session < 2; session++)
                {
                    ILCDataWriter w = new LCDataWriter();
                    w.Open(d);
                    w.StartDevice("DAD", "G1315", 1, "SN1", (int)DeviceType.DiodeArrayDetector);
                    w.AddChromatogram("DAD1 A", "Sig=254", 0.0, 0.5, "mAU", new[] { 1.0, 2.0 });
                    w.EndDevice();
                    w.Close();
                }

                var doc = new XmlDocument();
                doc.Load(Path.Combine(d, "AcqData", "Devices.xml"));
                Assert.Equal("1", doc.SelectSingleNode("/Devices/Device[Name='DAD']/@DeviceID").Value);
                using (var br = new BinaryReader(File.OpenRead(Path.Combine(d, "AcqData", "DAD1.cd"))))
                {
                    // The int after the 64-byte block of the .cd header is the device id, which
                    // must match the 1 in Devices.xml.
                    br.ReadInt32(); br.ReadBytes(64);
                    Assert.Equal(1, br.ReadInt32());
                }
            }
        }

        [Fact]
        public void OpenRefusesMissingAcqData_AddWithoutOpenFails()
        {
            using (var t = new TempDir())
            {
                string d = Path.Combine(t.Path, "x.D");
                Directory.CreateDirectory(d);
                ILCDataWriter w = new LCDataWriter();
                // Open throws FileNotFoundException for a .D folder with no AcqData inside and
                // leaves the writer unopened, so a later Add fails with some exception.
                Assert.Throws<FileNotFoundException>(() => w.Open(d));
                Assert.ThrowsAny<Exception>(() => w.AddChromatogram("a", "b", 0, 1, "y", new[] { 1.0 }));
            }
        }
    }
}
