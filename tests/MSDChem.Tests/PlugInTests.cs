/*
 * Runs the GC and AIA plug-in commands end to end. Helpers forge minimal 6890 and 5890 signal
 * files byte by byte, and a DATA.MS run with its 7890 .ch signal. The tests feed these to the
 * command processor as command lines and read the results back, either as chromatogram and
 * spectrum objects from the processor or as AIA netCDF files through GCAIA and GCMSAIA. The
 * processor comes from Program.CreateCommandProcessor with a StringWriter that collects its
 * messages. Each test instance owns a fresh temporary folder, deleted with its contents on
 * Dispose.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChemCmd;
using Xunit;

namespace MSDChem.Tests
{
    /// <summary>The GC and AIA plug-in modules run through the CommandProcessor as the console start installs them.</summary>
    public class PlugInTests : IDisposable
    {
        /// <summary>
        /// Five intensities shared by the forged 6890 and 5890 files. Their first differences are
        /// 100, 200, -100 and -200, so the two-byte encodings must carry negative steps.
        /// </summary>
        private static readonly double[] Signal = { 1000, 1100, 1300, 1200, 1000 };
        /// <summary>
        /// Expected times in minutes: the first point lies at 1.0 min (60000 ms in the forged
        /// headers) and each next one 0.4 s later. The last lies 1.6 s on, at the 61600 ms end
        /// time.
        /// </summary>
        private static readonly double[] SignalMinutes = { 1.0, 1.0 + 0.4 / 60, 1.0 + 0.8 / 60, 1.0 + 1.2 / 60, 1.0 + 1.6 / 60 };

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "msdchem-plugins-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Collects every message the command processor prints. Chromatogram adds it to a failed
        /// assertion so the processor's complaint shows.
        /// </summary>
        private readonly StringWriter m_messages = new StringWriter();
        private readonly CommandProcessor m_cp;

        public PlugInTests()
        {
            Directory.CreateDirectory(m_dir);
            m_cp = Program.CreateCommandProcessor(m_messages);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Empties the buffer first, so the returned text holds only the messages of these
        /// commands.
        /// </summary>
        private string Run(params string[] commands)
        {
            m_messages.GetStringBuilder().Clear();
            foreach (string command in commands)
            {
                m_cp.PerformCmd(command);
            }
            return m_messages.ToString();
        }

        private double[][] Chromatogram(string name)
        {
            OBJ_BASECLASS obj;
            Assert.True(m_cp.GetObject(name, out obj), name + " undefined: " + m_messages);
            // Only the first chromatogram of the object is read. X holds the times in minutes and
            // Y the intensities, as the asserts against SignalMinutes and Signal show.
            Chromatogram ch = ((OBJ_CHROMATOGRAM)obj).pChromatograms[0];
            double[][] xy = { new double[ch.GetSize()], new double[ch.GetSize()] };
            for (int i = 0; i < xy[0].Length; i++)
            {
                ch.GetXData(i, out xy[0][i]);
                ch.GetYData(i, out xy[1][i]);
            }
            return xy;
        }

        /// <summary>
        /// Writes the low bytes of value, most significant first. For example -300 cast to uint is
        /// 0xFFFFFED4, and over two bytes it is written as 0xFE then 0xD4.
        /// </summary>
        private static void BigEndian(byte[] file, int at, uint value, int bytes)
        {
            for (int i = 0; i < bytes; i++)
            {
                file[at + i] = (byte)(value >> (8 * (bytes - 1 - i)));
            }
        }

        /// <summary>
        /// Reinterprets the float's IEEE 754 bits as an integer. BitConverter uses the same byte
        /// order both ways, so the result is the plain bit pattern, ready for BigEndian.
        /// </summary>
        private static uint Bits(float value)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
        }

        /// <summary>A 6890 signal: type code, start and end time (ms, big-endian floats), zero value, 2/5 s interval, second differences; the acquisition date as a Pascal string.</summary>
        private string Write6890(string name, string date = "")
        {
            // A 0x400-byte header, then two bytes per point. The slot for the first point stays
            // zero, since its value is written into the header below.
            byte[] file = new byte[0x400 + 2 * Signal.Length];
            BigEndian(file, 0, 0x02383100, 4);
            // A length byte followed by the ASCII characters. With the default empty date the
            // length is zero and no characters follow.
            file[0xE4] = (byte)date.Length;
            System.Text.Encoding.ASCII.GetBytes(date).CopyTo(file, 0xE5);
            // Times are stored as float bits here, unlike the integer times of the 5890 layout.
            BigEndian(file, 0x11A, Bits(60000f), 4);
            BigEndian(file, 0x11E, Bits(61600f), 4);
            BigEndian(file, 0x206, Bits((float)Signal[0]), 4);
            BigEndian(file, 0x212, 2, 2);
            BigEndian(file, 0x214, 5, 2);
            double delta = 0;
            for (int i = 1; i < Signal.Length; i++)
            {
                // Each stored word is the change of the difference. For the points 1000, 1100,
                // 1300, 1200, 1000 the differences are 100, 200, -100, -200, so the words are 100,
                // 100, -300, -100. The int cast before uint keeps negative steps as two's
                // complement.
                BigEndian(file, 0x400 + 2 * i, (uint)(int)(Signal[i] - Signal[i - 1] - delta), 2);
                delta = Signal[i] - Signal[i - 1];
            }
            return Save(name, file);
        }

        /// <summary>A 5890 signal: type code, start and end time (ms), signal 1 with a 2^3/20 s interval, one block of points, end block.</summary>
        private string Write5890(string name)
        {
            // For five points: the 0x400 header, a 2-byte block word, 6 bytes for the word at
            // 0x402 and the 4-byte first value, 8 bytes of differences and a 2-byte end block,
            // 1042 bytes in all. The end block is left zero.
            byte[] file = new byte[0x400 + 2 + 6 + 2 * (Signal.Length - 1) + 2];
            BigEndian(file, 0, 0x01380000, 4);
            BigEndian(file, 0x11A, 60000, 4);
            BigEndian(file, 0x11E, 61600, 4);
            BigEndian(file, 0x200, 1, 2);
            BigEndian(file, 0x212, 3, 4);
            // The block word ORs 0x1000 with the point count, giving 0x1005 for five points.
            BigEndian(file, 0x400, 0x1000 | (uint)Signal.Length, 2);
            BigEndian(file, 0x402, 0x8000, 2);
            BigEndian(file, 0x404, (uint)Signal[0], 4);
            for (int i = 1; i < Signal.Length; i++)
            {
                // Unlike the 6890 form these are plain first differences, starting at 0x408, right
                // after the first value.
                BigEndian(file, 0x406 + 2 * i, (uint)(int)(Signal[i] - Signal[i - 1]), 2);
            }
            return Save(name, file);
        }

        private string Save(string name, byte[] file)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllBytes(path, file);
            return path;
        }

        /// <summary>DATA.MS with five scans 1.0 to 3.0 min (m/z 50 rising 100 to 500) and its TIC as a 7890 .ch signal.</summary>
        private string WriteRun()
        {
            // The scans match those of the DATA.MS tests, with totals 600 to 1000 at 1.0 to 3.0
            // min.
            string dotD = Path.Combine(m_dir, "RUN.D");
            Directory.CreateDirectory(dotD);
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            Assert.True(writer.OpenWrite(Path.Combine(dotD, "DATA.MS")));
            writer.AcqDateTime = new DateTime(2026, 12, 13, 14, 5, 0);
            for (int i = 0; i < 5; i++)
            {
                writer.AppendSpectrum(new double[] { 50, 69, 131 }, new double[] { 100 * (i + 1), 200, 300 }, 1.0 + i * 0.5);
            }
            writer.Close(true);
            MSDChemDataMSFile.ToCHFile(dotD);
            // The renamed TIC1.ch gives the GC7890FILE test a fixed path to load.
            File.Move(Directory.GetFiles(dotD, "*.ch").Single(), Path.Combine(dotD, "TIC1.ch"));
            return dotD;
        }

        [Fact]
        public void Gc6890SignalIsLoadedAndItsChromatogramTaken()
        {
            string ch = Write6890("FID1A.ch");
            // The range 0:100 spans all five points, and the chromatogram is stored under the name
            // t for Chromatogram to fetch.
            Run("GC6890FILE \"" + ch + "\"", "TIC 0:100, t, _");
            double[][] xy = Chromatogram("t");
            Assert.Equal(Signal, xy[1]);
            // The decoded times can differ from the computed ones in their last bits, so they are
            // compared within 1e-9.
            Assert.Equal(SignalMinutes, xy[0], new ToleranceComparer(1e-9));
        }

        [Fact]
        public void Gc7890SignalIsLoadedAndItsChromatogramTaken()
        {
            string dotD = WriteRun();
            Run("GC7890FILE \"" + Path.Combine(dotD, "TIC1.ch") + "\"", "TIC 0:100, t, _");
            Assert.Equal(new[] { 600.0, 700, 800, 900, 1000 }, Chromatogram("t")[1]);
            string file;
            m_cp.GetString("_DATAFILE$", out file);
            // The data file variable holds the .D folder name, not the name of the .ch file that
            // was loaded.
            Assert.Equal("RUN.D", file);
        }

        [Fact]
        public void Gc5890SignalIsLoadedAndItsChromatogramTaken()
        {
            string ch = Write5890("SIGNAL1.CH");
            Run("GC5890FILE \"" + ch + "\"", "TIC 0:100, t, _");
            double[][] xy = Chromatogram("t");
            Assert.Equal(Signal, xy[1]);
            Assert.Equal(SignalMinutes, xy[0], new ToleranceComparer(1e-9));
        }

        [Fact]
        public void Gc5890SignalUnderTheOldDataGcNameIsAccepted()
        {
            // The same 5890 bytes under the name Data.GC load the same way as SIGNAL1.CH.
            string ch = Write5890("Data.GC");
            Run("GC5890FILE \"" + ch + "\"", "TIC 0:100, t, _");
            Assert.Equal(Signal, Chromatogram("t")[1]);
        }

        [Theory]
        [InlineData("5890")]
        [InlineData("6890")]
        public void GcTranslateWritesAnAiaChromatogram(string gc)
        {
            // The theory runs GCXLATE on each forged layout, and both must give the same
            // chromatogram in the CDF file.
            string ch = gc == "5890" ? Write5890("SIGNAL1.CH") : Write6890("FID1A.ch");
            string cdf = Path.Combine(m_dir, "signal.cdf");
            Run("GCXLATE \"" + cdf + "\", \"" + ch + "\"");

            GCAIA aia = new GCAIA();
            // The type is 1 for this GC chromatogram file, while the HGXLATE output below gives 0.
            Assert.Equal(1, aia.ms_get_cdffile_type(cdf));
            int id = aia.ms_open_read(cdf);
            int n;
            float[] tic, seconds;
            Assert.Equal(0, aia.ms_read_TIC(id, out n, out tic, out seconds));
            aia.ms_close(id);
            Assert.Equal(Signal, tic.Take(n).Select(v => (double)v));
            // The file stores seconds, so the expected minutes are scaled by 60 (60.0 to 61.6) and
            // compared within 1e-4 for float precision.
            Assert.Equal(SignalMinutes.Select(m => m * 60), seconds.Take(n).Select(v => (double)v), new ToleranceComparer(1e-4));
        }

        [Fact]
        public void GcTranslateOfASignalDatedWithoutATimeWritesTheChromatogram()
        {
            string cdf = Path.Combine(m_dir, "signal.cdf");
            // The signal carries an acquisition date with no time part, and the translation must
            // still write the chromatogram.
            Run("GCXLATE \"" + cdf + "\", \"" + Write6890("FID1A.ch", "7/10/1996") + "\"");

            GCAIA aia = new GCAIA();
            int id = aia.ms_open_read(cdf);
            int n;
            float[] tic, seconds;
            Assert.Equal(0, aia.ms_read_TIC(id, out n, out tic, out seconds));
            aia.ms_close(id);
            Assert.Equal(Signal, tic.Take(n).Select(v => (double)v));
        }

        [Fact]
        public void GcTranslateWritesBothInstrumentRecords()
        {
            string cdf = Path.Combine(m_dir, "signal.cdf");
            Run("GCXLATE \"" + cdf + "\", \"" + Write6890("FID1A.ch") + "\"");

            GCAIA aia = new GCAIA();
            int id = aia.ms_open_read(cdf);
            // inst_no selects the instrument record to read. Reading record 1 successfully, with
            // its name set, shows that the record was written.
            GCAIA.MS_Instrument_Data instrument = new GCAIA.MS_Instrument_Data { inst_no = 1 };
            int read = aia.ms_read_instrument(id, instrument);
            aia.ms_close(id);
            Assert.Equal(0, read);
            Assert.Equal("Mass Spectrometer", instrument.name);
        }

        [Fact]
        public void GcAiaFileDestroyedAfterItsHeaderReadLeavesAFileOpenedLaterOpen()
        {
            string cdf = Path.Combine(m_dir, "signal.cdf");
            Run("GCXLATE \"" + cdf + "\", \"" + Write6890("FID1A.ch") + "\"");
            Gcf_aia.OBJ_GCAIAFILE file;
            // OBJOP_CREATE opens its own view of the file before GCAIA opens it again. Destroying
            // that object must leave the later handle readable.
            Gcf_aia.OBJ_GCAIAFILE.OBJOP_CREATE(cdf, out file);

            GCAIA aia = new GCAIA();
            int id = aia.ms_open_read(cdf);
            file.OBJOP_DESTROY();
            int n;
            float[] tic, seconds;
            Assert.Equal(0, aia.ms_read_TIC(id, out n, out tic, out seconds));
            aia.ms_close(id);
            Assert.Equal(Signal, tic.Take(n).Select(v => (double)v));
        }

        [Fact]
        public void DataMSTranslateWritesAnAiaMassSpectralFile()
        {
            string dotD = WriteRun();
            string cdf = Path.Combine(m_dir, "run.cdf");
            Run("HGXLATE \"" + cdf + "\", \"" + Path.Combine(dotD, "DATA.MS") + "\"");

            GCMSAIA aia = new GCMSAIA();
            // The type is 0 for the mass spectral CDF written by HGXLATE.
            Assert.Equal(0, aia.ms_get_cdffile_type(cdf));
            int id = aia.ms_open_read(cdf);
            int n;
            double[] tic, seconds;
            Assert.Equal(0, aia.ms_read_TIC(id, out n, out tic, out seconds));
            GCMSAIA.MS_Instrument_Data instrument = new GCMSAIA.MS_Instrument_Data { inst_no = 1 };
            Assert.Equal(0, aia.ms_read_instrument(id, instrument));
            aia.ms_close(id);
            Assert.Equal("Mass Spectrometer", instrument.name);
            Assert.Equal(new[] { 600.0, 700, 800, 900, 1000 }, tic.Take(n));
            // Scan times of 1.0 to 3.0 min are stored as seconds, 60 to 180.
            Assert.Equal(new[] { 60.0, 90, 120, 150, 180 }, seconds.Take(n));
        }

        [Fact]
        public void AiaFileGivesItsChromatogramAndAverageSpectrum()
        {
            string cdf = Path.Combine(m_dir, "run.cdf");
            Run("HGXLATE \"" + cdf + "\", \"" + Path.Combine(WriteRun(), "DATA.MS") + "\"");
            // AVERAGE over 1.4 to 2.6 min takes the scans at 1.5, 2.0 and 2.5 min.
            Run("CDFFILE \"" + cdf + "\"", "TIC 0:100, t, _", "AVERAGE 1.4:2.6, av, _");
            Assert.Equal(new[] { 600.0, 700, 800, 900, 1000 }, Chromatogram("t")[1]);

            OBJ_BASECLASS obj;
            Assert.True(m_cp.GetObject("av", out obj));
            MassSpectrum average = ((OBJ_MS)obj).pMassSpectra[0];
            double mz, abundance;
            average.GetXData(0, out mz);
            average.GetYData(0, out abundance);
            Assert.Equal(3, average.GetSize());
            Assert.Equal(50, mz, 3);
            // Those scans hold m/z 50 at 200, 300 and 400, which average to 300. The averaged
            // spectrum keeps the three m/z values.
            Assert.Equal((200 + 300 + 400) / 3.0, abundance, 3);
        }

        [Fact]
        public void AiaFileChromatogramOfATimeRangeHoldsOnlyTheScansInIt()
        {
            string cdf = Path.Combine(m_dir, "run.cdf");
            Run("HGXLATE \"" + cdf + "\", \"" + Path.Combine(WriteRun(), "DATA.MS") + "\"");
            Run("CDFFILE \"" + cdf + "\"", "TIC 1.4:2.6, t, _");
            double[][] xy = Chromatogram("t");
            // Only the scans inside 1.4 to 2.6 min come back, with their totals 700, 800 and 900.
            Assert.Equal(new[] { 1.5, 2.0, 2.5 }, xy[0]);
            Assert.Equal(new[] { 700.0, 800, 900 }, xy[1]);
        }

        [Fact]
        public void AiaFileIsTranslatedToADataSystemRun()
        {
            string cdf = Path.Combine(m_dir, "run.cdf");
            string dest = Path.Combine(m_dir, "OUT.D");
            // In one Run, HGXLATE builds the CDF and AIATOARCHER then converts it into the OUT.D
            // folder.
            Run("HGXLATE \"" + cdf + "\", \"" + Path.Combine(WriteRun(), "DATA.MS") + "\"", "AIATOARCHER \"" + cdf + "\", \"" + dest + "\"");

            string segments = File.ReadAllText(Path.Combine(dest, "AcqData", "MSTS.xml"));
            // MSTS.xml records the scan count and the first and last scan times in minutes.
            Assert.Contains("<NumOfScans>5</NumOfScans>", segments);
            Assert.Contains("<StartTime>1</StartTime>", segments);
            Assert.Contains("<EndTime>3</EndTime>", segments);
            Assert.True(new FileInfo(Path.Combine(dest, "AcqData", "MSPeak.bin")).Length > 0);
        }

        /// <summary>
        /// Lets Assert.Equal compare sequences of doubles within a fixed tolerance instead of
        /// exactly.
        /// </summary>
        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            private readonly double m_tolerance;

            public ToleranceComparer(double tolerance)
            {
                m_tolerance = tolerance;
            }

            public bool Equals(double x, double y)
            {
                return Math.Abs(x - y) <= m_tolerance;
            }

            public int GetHashCode(double value)
            {
                // A constant hash puts every value in one bucket, so equality rests only on
                // Equals. Values within tolerance of each other must not hash differently.
                return 0;
            }
        }
    }
}
