/*
 * Round-trips data through the netCDF-based AIA writers and readers and through the low-level
 * netCDF calls of AIACommon, in a temp folder that the constructor creates for each test instance
 * and Dispose deletes with its content. The GC and MS tests follow one order: ms_init_global fills
 * the header records, the tests set the fields they need, then ms_open_write, ms_write_global, the
 * data writes and ms_close, followed by ms_open_read and the matching reads into new or
 * reinitialised records. Handles from the open calls are checked against -1, write and read calls
 * against 0. The last two tests build small files with the nc* calls directly.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry;
using Xunit;

namespace AiaAndUpVers.Tests
{
    public class AiaRoundTripTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "aia_" + Guid.NewGuid().ToString("N"));

        public AiaRoundTripTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void GcChromatogramWrittenIsReadBack()
        {
            string file = Path.Combine(dir, "signal.cdf");
            var aia = new GCAIA();
            GCAIA.MS_Admin_Data admin = new GCAIA.MS_Admin_Data();
            GCAIA.MS_Sample_Data sample = new GCAIA.MS_Sample_Data();
            GCAIA.MS_Raw_Data_Global raw = new GCAIA.MS_Raw_Data_Global();
            // The records are initialised before any field is set; the read further down
            // initialises its own new records the same way.
            aia.ms_init_global(0, admin, sample, raw);
            admin.dataset_completeness = "C1";
            admin.ms_template_revision = "1.01";
            admin.experiment_date_time = "20261213101500+0000";
            admin.experiment_title = "run 7";
            admin.operator_name = "analyst";
            admin.separation_experiment_type = GCAIA.ms_test_separation_t.separation_gc;
            admin.number_instrument_components = 1;
            raw.nscans = 4;
            raw.retention_unit = GCAIA.ms_data_time_t.time_seconds;
            raw.uniform_sampling_flag = GCAIA.ms_data_uniform_t.uniform_yes;
            raw.time_factor = 1.0;
            raw.intensity_factor = 1.0;

            int id = aia.ms_open_write(file, 4, 1, true);
            Assert.NotEqual(-1, id);
            Assert.Equal(0, aia.ms_write_global(id, admin, sample, raw));
            float[] tic = { 10f, 250.5f, 3000f, 12f };
            float[] rt = { 0f, 0.5f, 1f, 1.5f };
            // Writes the 4 TIC points with their maximum 3000 and minimum 10, the first and last
            // times 0 and 1.5, and the step 0.5, all matching the tic and rt arrays.
            aia.ms_write_TIC(id, 4, 3000f, 10f, 0f, 1.5f, 0.5f, tic, rt);
            aia.ms_close(id);
            // This file reports type 1, against 0 for the mass spectral file of the next test.
            Assert.Equal(1 /* GC */, aia.ms_get_cdffile_type(file));

            int rid = aia.ms_open_read(file);
            Assert.NotEqual(-1, rid);
            GCAIA.MS_Admin_Data admin2 = new GCAIA.MS_Admin_Data();
            GCAIA.MS_Sample_Data sample2 = new GCAIA.MS_Sample_Data();
            GCAIA.MS_Raw_Data_Global raw2 = new GCAIA.MS_Raw_Data_Global();
            aia.ms_init_global(0, admin2, sample2, raw2);
            Assert.Equal(0, aia.ms_read_global(rid, admin2, sample2, raw2));
            Assert.Equal("run 7", admin2.experiment_title);
            Assert.Equal("analyst", admin2.operator_name);
            Assert.Equal(4, raw2.nscans);
            // Only the count and the intensities are compared; the times in rt2 are not checked.
            Assert.Equal(0, aia.ms_read_TIC(rid, out int n, out float[] tic2, out float[] rt2));
            aia.ms_close(rid);
            Assert.Equal(4, n);
            Assert.Equal(tic, tic2);
        }

        [Fact]
        public void MassSpectraWrittenAreReadBackScanByScan()
        {
            string file = Path.Combine(dir, "ms.cdf");
            var aia = new GCMSAIA();
            var admin = new GCMSAIA.MS_Admin_Data();
            var sample = new GCMSAIA.MS_Sample_Data();
            var test = new GCMSAIA.MS_Test_Data();
            var raw = new GCMSAIA.MS_Raw_Data_Global();
            aia.ms_init_global(0, admin, sample, test, raw);
            admin.experiment_title = "ms run";
            raw.nscans = 2;
            // Centroid data for 2 scans, with masses, times and intensities all stored as floats,
            // so the doubles set on each scan are written as floats.
            int id = aia.ms_open_write(file, GCMSAIA.ms_admin_expt_t.expt_centroid, 2, 1,
                GCMSAIA.ms_data_format_t.data_float, GCMSAIA.ms_data_format_t.data_float,
                GCMSAIA.ms_data_format_t.data_float, true, true);
            Assert.NotEqual(-1, id);
            Assert.Equal(0, aia.ms_write_global(id, admin, sample, test, raw));
            double[][] masses = { new[] { 50.0, 69.0, 131.0 }, new[] { 219.0, 502.0 } };
            double[][] ints = { new[] { 100.0, 2000.0, 35.0 }, new[] { 7.0, 1.0 } };
            for (int s = 0; s < 2; s++)
            {
                var scan = new GCMSAIA.MS_Raw_Per_Scan();
                aia.ms_init_per_scan(false, scan, null);
                scan.scan_no = s;
                scan.actual_scan_no = s;
                scan.points = masses[s].Length;
                scan.masses = masses[s];
                scan.intensities = ints[s];
                scan.total_intensity = 0;
                // The total intensity is the sum of the scan's intensities: 100 + 2000 + 35 = 2135
                // for scan 0 and 7 + 1 = 8 for scan 1, the values the TIC read below returns.
                foreach (double v in ints[s]) scan.total_intensity += v;
                scan.mass_range_max = masses[s][masses[s].Length - 1];
                // Acquisition times of 60 and 120 for scans 0 and 1.
                scan.scan_acq_time = 60.0 * (s + 1);
                Assert.Equal(0, aia.ms_write_per_scan(id, scan, null));
            }
            aia.ms_close(id);
            Assert.Equal(0 /* MS */, aia.ms_get_cdffile_type(file));

            int rid = aia.ms_open_read(file);
            Assert.NotEqual(-1, rid);
            var scan2 = new GCMSAIA.MS_Raw_Per_Scan();
            aia.ms_init_per_scan(false, scan2, null);
            // ms_read_per_scan reads the scan whose number is set beforehand, here the second one,
            // with two points at time 120.
            scan2.scan_no = 1;
            Assert.Equal(0, aia.ms_read_per_scan(rid, scan2, null));
            Assert.Equal(2, scan2.points);
            Assert.Equal(120.0, scan2.scan_acq_time);
            // The masses come back as a float array because they were stored as floats; 219 and
            // 502 are exact in float, so they compare equal.
            Assert.Equal(new[] { 219f, 502f }, (float[])scan2.masses);
            Assert.Equal(0, aia.ms_read_TIC(rid, out int n, out double[] tic, out double[] rt));
            aia.ms_close(rid);
            Assert.Equal(2, n);
            Assert.Equal(new[] { 2135.0, 8.0 }, tic);
        }

        // An MS file of one scan (m/z 50 and 69), masses, times and intensities as floats.
        static void WriteOneScan(string file, Action<GCMSAIA.MS_Raw_Per_Scan> setScan)
        {
            var aia = new GCMSAIA();
            var admin = new GCMSAIA.MS_Admin_Data();
            var sample = new GCMSAIA.MS_Sample_Data();
            var test = new GCMSAIA.MS_Test_Data();
            var raw = new GCMSAIA.MS_Raw_Data_Global();
            aia.ms_init_global(0, admin, sample, test, raw);
            raw.nscans = 1;
            int id = aia.ms_open_write(file, GCMSAIA.ms_admin_expt_t.expt_centroid, 1, 1,
                GCMSAIA.ms_data_format_t.data_float, GCMSAIA.ms_data_format_t.data_float,
                GCMSAIA.ms_data_format_t.data_float, true, true);
            Assert.Equal(0, aia.ms_write_global(id, admin, sample, test, raw));
            var scan = new GCMSAIA.MS_Raw_Per_Scan();
            aia.ms_init_per_scan(false, scan, null);
            scan.scan_no = 0;
            scan.actual_scan_no = 0;
            scan.points = 2;
            scan.masses = new[] { 50.0, 69.0 };
            scan.intensities = new[] { 100.0, 2000.0 };
            // The callback runs after the two points are set and before the write, so a test can
            // add or change per-scan fields.
            setScan(scan);
            Assert.Equal(0, aia.ms_write_per_scan(id, scan, null));
            aia.ms_close(id);
        }

        /// <summary>
        /// Opens the file, reads scan 0 into a freshly initialised record and closes it again; the
        /// read must return 0.
        /// </summary>
        static GCMSAIA.MS_Raw_Per_Scan ReadFirstScan(string file)
        {
            var aia = new GCMSAIA();
            int rid = aia.ms_open_read(file);
            var scan = new GCMSAIA.MS_Raw_Per_Scan();
            aia.ms_init_per_scan(false, scan, null);
            scan.scan_no = 0;
            Assert.Equal(0, aia.ms_read_per_scan(rid, scan, null));
            aia.ms_close(rid);
            return scan;
        }

        [Fact]
        public void ArbitraryMassUnitsAreReadBackAsArbitrary()
        {
            const uint massUnits = 0x2c;  // the mass units field of MS_Raw_Data_Global
            const int arbitrary = 79;     // "Arbitrary Mass Units"
            string file = Path.Combine(dir, "units.cdf");
            var aia = new GCMSAIA();
            var admin = new GCMSAIA.MS_Admin_Data();
            var sample = new GCMSAIA.MS_Sample_Data();
            var test = new GCMSAIA.MS_Test_Data();
            var raw = new GCMSAIA.MS_Raw_Data_Global();
            aia.ms_init_global(0, admin, sample, test, raw);
            admin.dataset_completeness = "C1";
            admin.ms_template_revision = "1.01";
            admin.experiment_date_time = admin.netcdf_date_time = "20261213101500+0000";
            raw.nscans = 1;
            // The mass units field is set and later read by its byte offset in the record rather
            // than through a named member.
            raw.AssignByOffset(massUnits, arbitrary);
            int id = aia.ms_open_write(file, GCMSAIA.ms_admin_expt_t.expt_centroid, 1, 1,
                GCMSAIA.ms_data_format_t.data_float, GCMSAIA.ms_data_format_t.data_float,
                GCMSAIA.ms_data_format_t.data_float, true, true);
            Assert.Equal(0, aia.ms_write_global(id, admin, sample, test, raw));
            aia.ms_close(id);

            int rid = aia.ms_open_read(file);
            // The write's records are reused for reading and initialised again first, so the value
            // asserted below is what ms_read_global leaves in raw.
            aia.ms_init_global(0, admin, sample, test, raw);
            Assert.Equal(0, aia.ms_read_global(rid, admin, sample, test, raw));
            aia.ms_close(rid);
            Assert.Equal(arbitrary, (int)raw.RetrieveByOffset(massUnits));
        }

        [Fact]
        public void FlaggedPeaksOfAScanAreWrittenAndReadBack()
        {
            string file = Path.Combine(dir, "flags.cdf");
            WriteOneScan(file, scan =>
            {
                // flags is 1, matching the one entry in flag_peaks and in flag_values; both arrays
                // must come back unchanged.
                scan.flags = 1;
                scan.flag_peaks = new[] { 1 };
                scan.flag_values = new short[] { 4 };
            });

            var read = ReadFirstScan(file);
            Assert.Equal(new[] { 1 }, read.flag_peaks);
            Assert.Equal(new short[] { 4 }, read.flag_values);
        }

        [Fact]
        public void AScanIsReadFromAFileWithoutItsOptionalDoubleAndShortVariables()
        {
            string file = Path.Combine(dir, "optional.cdf");
            WriteOneScan(file, scan => { });
            // As another producer writes it: no mass_range_min (double) nor a_d_coaddition_factor (short).
            var latin1 = System.Text.Encoding.GetEncoding(28591);
            string bytes = latin1.GetString(File.ReadAllBytes(file));
            File.WriteAllBytes(file, latin1.GetBytes(bytes.Replace("mass_range_min", "MASS_RANGE_MIN").Replace("a_d_coaddition_factor", "A_D_COADDITION_FACTOR")));

            var read = ReadFirstScan(file);
            Assert.Equal(2, read.points);
            // The two points are still read, and the missing mass_range_min reads as -9999.0.
            Assert.Equal(-9999.0, read.mass_range_min);
        }

        [Fact]
        public void ShortHyperslabAcrossRowsIsReadIntoItsOwnPlaces()
        {
            string file = Path.Combine(dir, "slab.cdf");
            // A 3 by 6 short variable holding 0 to 17 in row order is written whole and then read
            // back as 3 rows of 4 columns starting at row 0, column 1, in the same open session
            // after ncendef.
            int id = AIACommon.nccreate(file, AIACommon.NC_CLOBBER);
            int rows = AIACommon.ncdimdef(id, "rows", 3), cols = AIACommon.ncdimdef(id, "cols", 6);
            int v = AIACommon.ncvardef(id, "v", nc_type.NC_SHORT, 2, new[] { rows, cols });
            Assert.Equal(0, AIACommon.ncendef(id));
            short[] all = new short[18];
            for (short i = 0; i < 18; i++) all[i] = i;
            Assert.Equal(0, AIACommon.ncvarput(id, v, new[] { 0, 0 }, new[] { 3, 6 }, all));
            short[] part = new short[12];
            Assert.Equal(0, AIACommon.ncvarget(id, v, new[] { 0, 1 }, new[] { 3, 4 }, part));
            AIACommon.ncclose(id);
            // Each row of 6 gives its columns 1 to 4: 1 to 4 from row 0, 7 to 10 from row 1 and 13
            // to 16 from row 2, packed into the 12 places of part.
            Assert.Equal(new short[] { 1, 2, 3, 4, 7, 8, 9, 10, 13, 14, 15, 16 }, part);
        }

        [Fact]
        public void AttributeSetAgainInDefineAndDataModeKeepsTheNewText()
        {
            string file = Path.Combine(dir, "att.cdf");
            int id = AIACommon.nccreate(file, AIACommon.NC_CLOBBER);
            // The title is put twice in define mode, the second text longer, and then once more
            // after ncendef with a shorter text; each length given is one more than the number of
            // letters in its text.
            Assert.NotEqual(-1, AIACommon.ncattput(id, AIACommon.NC_GLOBAL, "title", nc_type.NC_CHAR, 6, "first"));
            Assert.NotEqual(-1, AIACommon.ncattput(id, AIACommon.NC_GLOBAL, "title", nc_type.NC_CHAR, 8, "longer1"));
            Assert.Equal(0, AIACommon.ncendef(id));
            Assert.NotEqual(-1, AIACommon.ncattput(id, AIACommon.NC_GLOBAL, "title", nc_type.NC_CHAR, 4, "abc"));
            AIACommon.ncclose(id);

            id = AIACommon.ncopen(file, AIACommon.NC_NOWRITE);
            Assert.Equal(1, AIACommon.ncattget(id, AIACommon.NC_GLOBAL, "title", out object title));
            AIACommon.ncclose(id);
            // After reopening read-only, the title is the last text, abc, with nothing left of the
            // longer text before it and no extra character from the counted length.
            Assert.Equal("abc", title);
        }
    }
}
