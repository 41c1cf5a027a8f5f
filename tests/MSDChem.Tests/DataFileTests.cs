/*
 * Round-trips the MSD file formats through their own writers and readers. It covers an acquisition
 * method INI edited item by item and through AcqMSFile, DATA.MS files built with AppendSpectrum
 * and then read back or turned into a 7890 .ch signal by ToCHFile, and quant result files saved
 * and loaded. Each test works in its own temporary folder, which the constructor creates and
 * Dispose deletes with its contents. xUnit makes a new instance per test, so no files are shared
 * between tests. Some tests build their input by hand, as an INI text or a patched header, to
 * reach cases the writers would not produce.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Xunit;

namespace MSDChem.Tests
{
    /// <summary>The acquisition-method INI and the DATA.MS and .CH data files as their callers use them.</summary>
    public class DataFileTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps repeated or parallel runs from colliding in the shared
        /// temp directory.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "msdchem-files-" + Guid.NewGuid().ToString("N"));

        public DataFileTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void AcquisitionMethodItemsAreWrittenReadAndRemoved()
        {
            string method = Path.Combine(m_dir, "TEST.M");
            Directory.CreateDirectory(method);
            // The method folder and its acq.ms must exist before Method can address items in it.
            // Items are named as file/section/key, matching the [General] section written here.
            File.WriteAllText(Path.Combine(method, "acq.ms"), "[General]\r\nRun Duration=12.5\r\nSolvent Delay=3\r\nTune File=atune.u\r\n");

            Assert.True(Method.SetString(method, "acq.ms/General/Acq Mode", "1"));
            string mode;
            Assert.True(Method.GetString(method, "acq.ms/General/Acq Mode", out mode));
            Assert.Equal("1", mode);

            AcqMSFile acqMS = new AcqMSFile(Path.Combine(method, "acq.ms"));
            acqMS.OpenRead();
            Assert.Equal(12.5, acqMS.RunDuration);
            Assert.Equal(3, acqMS.SolventDelay);
            Assert.Equal("atune.u", acqMS.TuneFileName);
            // The Acq Mode value "1" stored above reads back through AcqMSFile as SIM mode, while
            // the other three values come from the text written at the start.
            Assert.Equal(AcqMSFile.AcquisitionMode.SIM, acqMS.Mode);

            Assert.True(Method.RemoveItem(method, "acq.ms/General/Tune File"));
            string tune;
            // The return value is not checked: only the emptiness of the result matters after
            // removal, and both null and empty pass.
            Method.GetString(method, "acq.ms/General/Tune File", out tune);
            Assert.True(string.IsNullOrEmpty(tune));
        }

        [Fact]
        public void SimGroupIsSavedWithItsIonsInMassOrderAndReadBack()
        {
            string acq = Path.Combine(m_dir, "SIM.M", "acq.ms");
            Directory.CreateDirectory(Path.GetDirectoryName(acq));
            // Two ions are written in falling mass order, 299 then 69.05, with the values 100 and
            // 50 after the commas and a label line per ion.
            File.WriteAllText(acq, "[General]\r\nGroup Ions=1\r\n[Ions 1]\r\nGroup Name=Grp1\r\nStart Time=2.5\r\nResolution=0\r\n" +
                "Number of Ions=2\r\nIon 1=299.00,100\r\nIon 2=69.05,50\r\nIonL1=M/Z 299\r\nIonL2=M/Z 69\r\n");
            AcqMSFile method = new AcqMSFile(acq);
            method.OpenRead();
            // OpenRead loads the groups, and OpenWrite and Save then write them back, so the
            // second AcqMSFile below sees only what Save produced.
            method.OpenWrite();
            method.Save();

            AcqMSFile saved = new AcqMSFile(acq);
            saved.OpenRead();
            AcqMSFile.SIMTimeSegment group = saved.GetSIMGroups().Single();
            Assert.Equal("Grp1", group.Name);
            Assert.Equal(2.5, group.StartTime);
            // The saved ions come back by rising m/z, and the labels move with their ions, so "M/Z
            // 69" comes first.
            Assert.Equal(new[] { 69.05, 299.0 }, group.GetIons().Select(ion => ion.MZ));
            Assert.Equal(new[] { "M/Z 69", "M/Z 299" }, group.GetIons().Select(ion => ion.Label));
            // The group dwell matches the sum of the two per-ion values, 100 + 50.
            Assert.Equal(150, group.GroupDwell);
        }

        [Fact]
        public void DataMSWrittenIsReadBackAndConvertedToAChromatogramSignal()
        {
            string dotD = Path.Combine(m_dir, "RUN.D");
            Directory.CreateDirectory(dotD);
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            Assert.True(writer.OpenWrite(Path.Combine(dotD, "DATA.MS")));
            for (int i = 0; i < 5; i++)
            {
                // Scan i lies at 1.0 + 0.5 i minutes (1.0 to 3.0) and its m/z 50 abundance rises
                // 100, 200 … 500, so the total ion sums are 600, 700, 800, 900 and 1000.
                writer.AppendSpectrum(new double[] { 50, 69, 131 }, new double[] { 100 * (i + 1), 200, 300 }, 1.0 + i * 0.5);
            }
            writer.Close(true);

            MSDChemDataMSFile reader = new MSDChemDataMSFile();
            Assert.True(reader.OpenRead(Path.Combine(dotD, "DATA.MS")));
            Assert.Equal(5, reader.NumberOfSpectra);
            List<double> times, tic;
            // Only the scan at 2.0 min falls within 1.9 to 2.1: the third scan, with abundances
            // 300, 200 and 300, giving 800.
            reader.GetTotalIonByTime(1.9, 2.1, out times, out tic);
            Assert.Equal(new[] { 2.0 }, times);
            Assert.Equal(new[] { 300.0 + 200 + 300 }, tic);
            double rt;
            ushort status, type;
            // Index 3 counted from one is that same third scan at 2.0 min, whose m/z 50 abundance
            // is 300.
            float[] spectrum = reader.GetSpectrumByIndex1Based(3, out rt, out status, out type);
            Assert.Equal(2.0, rt, 3);
            Assert.Contains(300f, spectrum);
            reader.Close();

            // ToCHFile leaves a single .ch file in the .D folder, found below by its extension.
            // ChromatographFileType then reports it as the 7890 type that GC7890DataFile reads.
            MSDChemDataMSFile.ToCHFile(dotD);
            string ch = Directory.GetFiles(dotD, "*.ch").Single();
            Assert.Equal(7890, MSDChemUtil.ChromatographFileType(ch));
            GC7890DataFile signal = new GC7890DataFile();
            Assert.True(signal.OpenRead(ch));
            // The signal holds the total ion sums of the five scans, 100 (i + 1) + 200 + 300.
            Assert.Equal(new[] { 600.0, 700, 800, 900, 1000 }, signal.GetYArray());
        }

        [Fact]
        public void ChromatogramSignalAtThreeHertzKeepsItsSampleInterval()
        {
            string dotD = Path.Combine(m_dir, "FAST.D");
            Directory.CreateDirectory(dotD);
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            Assert.True(writer.OpenWrite(Path.Combine(dotD, "DATA.MS")));
            for (int i = 0; i < 4; i++)
            {
                // i / 180 minutes is i / 3 seconds, so the four scans are one third of a second
                // apart.
                writer.AppendSpectrum(new double[] { 50, 69 }, new double[] { 100, 200 }, 1.0 + i / 180.0);
            }
            writer.Close(true);

            MSDChemDataMSFile.ToCHFile(dotD);
            GC7890DataFile signal = new GC7890DataFile();
            Assert.True(signal.OpenRead(Directory.GetFiles(dotD, "*.ch").Single()));
            double[] minutes = signal.GetXArray();
            // 3 points per second: 333.33 ms apart, so the fourth point lies one second after the first.
            Assert.Equal(1.0 / 60, minutes[3] - minutes[0], 6);
        }

        [Fact]
        public void DataMSWithoutTheExtendedHeaderKeepsItsBottleNumber()
        {
            string path = Path.Combine(m_dir, "DATA.MS");
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            writer.ALSBottle = "200";
            Assert.True(writer.OpenWrite(path));
            writer.AppendSpectrum(new double[] { 50, 69 }, new double[] { 100, 200 }, 1.0);
            writer.Close(true);
            // An older file has no extended header: its marker at byte 298 is absent.
            byte[] bytes = File.ReadAllBytes(path);
            Array.Clear(bytes, 298, 4);
            File.WriteAllBytes(path, bytes);

            MSDChemDataMSFile reader = new MSDChemDataMSFile();
            Assert.True(reader.OpenRead(path));
            // With the marker zeroed the file looks like the older layout, and the bottle number
            // written as "200" must still come back.
            Assert.Equal("200", reader.ALSBottle);
            reader.Close();
        }

        [Fact]
        public void SnapshotThatCannotReopenTheDataFileReportsTheFailure()
        {
            string path = Path.Combine(m_dir, "DATA.MS");
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            Assert.True(writer.OpenWrite(path));
            // The writer is left open with one spectrum appended, so Snapshot works on a file that
            // is still being written.
            writer.AppendSpectrum(new double[] { 50, 69 }, new double[] { 100, 200 }, 1.0);
            // A reader sharing the file for reading only keeps it from being reopened for writing.
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The failure reaches the caller as an IOException thrown by Snapshot, not as a
                // return value.
                Assert.Throws<IOException>(() => writer.Snapshot(Path.Combine(m_dir, "SNAP.MS")));
            }
        }

        [Fact]
        public void QuantResultsAreSavedAndLoadedBack()
        {
            string path = Path.Combine(m_dir, "RSLT.RES");
            // Save and Load use the path given to the constructor, so a second instance on the
            // same path reads back what the first saved.
            QUANT_RSLTFILE_MEMMAP results = new QUANT_RSLTFILE_MEMMAP(path);
            QUANT_RSLT_FILE_REC record = new QUANT_RSLT_FILE_REC();
            record.dbEntry.compoundName = "Toluene";
            // The expected and adjusted retention times differ, so reading one field into the
            // other would fail the checks. The u suffixes below show both are unsigned.
            record.dbEntry.expectedRetTime = 123456;
            record.rslt.AdjustedExpectedRetentionTime = 123500;
            record.rslt.primaryHit.response = 4711.5;
            results.mainResults.Add(record);
            // The header title is checked together with the single record, so both the header and
            // the main results must survive the round trip.
            results.header.env.title = "Calibration run";
            results.Save();

            QUANT_RSLTFILE_MEMMAP loaded = new QUANT_RSLTFILE_MEMMAP(path);
            loaded.Load();
            QUANT_RSLT_FILE_REC read = loaded.mainResults.Single();
            Assert.Equal("Toluene", read.dbEntry.compoundName);
            Assert.Equal(123456u, read.dbEntry.expectedRetTime);
            Assert.Equal(123500u, read.rslt.AdjustedExpectedRetentionTime);
            Assert.Equal(4711.5, read.rslt.primaryHit.response);
            Assert.Equal("Calibration run", loaded.header.env.title);
        }

        [Fact]
        public void QuantResultStringsOf255AndMoreCharactersAreLoadedBack()
        {
            string path = Path.Combine(m_dir, "LONG.RES");
            QUANT_RSLTFILE_MEMMAP results = new QUANT_RSLTFILE_MEMMAP(path);
            // Strings of 255 and 511 characters, and a short units string beside them, must all
            // load back unchanged.
            results.header.env.title = new string('T', 255);
            results.header.env.db_timestamp = new string('D', 511);
            results.header.env.defUnitsStr = "ng/ul";
            results.Save();

            QUANT_RSLTFILE_MEMMAP loaded = new QUANT_RSLTFILE_MEMMAP(path);
            loaded.Load();
            Assert.Equal(new string('T', 255), loaded.header.env.title);
            Assert.Equal(new string('D', 511), loaded.header.env.db_timestamp);
            Assert.Equal("ng/ul", loaded.header.env.defUnitsStr);
        }
    }
}
