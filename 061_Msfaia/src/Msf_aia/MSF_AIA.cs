namespace Msf_aia
{
    using global::System;
    using global::System.IO;
    using global::System.Runtime.InteropServices;
    using Agilent.MassSpectrometry;
    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.MassSpectrometry.MSDChem;
    using System.Text;
    using System.Reflection;

    #region enum
    internal enum ms_admin_expt_t {
        expt_centroid,
        expt_continuum,
        expt_library
    }

    internal enum ms_test_separation_t {
        /// <summary>
        /// Each following member takes the previous value plus one, so inserting or reordering
        /// members shifts every code after it.
        /// </summary>
        separation_glc = (9),
        separation_gsc,
        separation_nplc,
        separation_rplc,
        separation_ielc,
        separation_selc,
        separation_iplc,
        separation_olc,
        separation_sfc,
        separation_tlc,
        separation_fff,
        separation_cze,
        separation_other,
        separation_none,
    }

    internal enum ms_sample_state_t {
        /// <summary>
        /// Numbering starts at 3 and runs up by one per member; adding a member in the middle
        /// renumbers the rest.
        /// </summary>
        state_solid = 3,
        state_liquid,
        state_gas,
        state_supercrit,
        state_plasma,
        state_other,
    }

    internal enum ms_test_inlet_t {
        /// <summary>
        /// Codes run from 23 upward in declaration order; keep the order to keep the numbers.
        /// </summary>
        inlet_membrane = 23,
        inlet_capillary,
        inlet_opensplit,
        inlet_jet,
        inlet_direct,
        inlet_septum,
        inlet_pb,
        inlet_reservoir,
        inlet_belt,
        inlet_apci,
        inlet_fia,
        inlet_es,
        inlet_infusion,
        inlet_ts,
        inlet_probe,
        inlet_other,
    }

    internal enum ms_test_ioniz_t {
        /// <summary>
        /// Codes run from 39 upward in declaration order.
        /// </summary>
        ionization_ei = 39,
        ionization_ci,
        ionization_fab,
        ionization_fd,
        ionization_fi,
        ionization_es,
        ionization_ts,
        ionization_apci,
        ionization_pd,
        ionization_ld,
        ionization_spark,
        ionization_thermal,
        ionization_other,
    }

    internal enum ms_test_polarity_t {
        polarity_plus = 52,
        polarity_minus,
    }

    internal enum ms_test_detector_t {
        detector_em = 54,
        detector_pm,
        detector_focal,
        detector_cup,
        detector_dynode_em,
        detector_dynode_pm,
        detector_multicoll,
        detector_other,
    }

    internal enum ms_test_res_t {
        resolution_constant = 62,
        resolution_proportional,
    }

    internal enum ms_test_function_t {
        function_scan = 64,
        function_sid,
        function_other,
    }

    internal enum ms_test_direction_t {
        direction_up = 67,
        direction_down,
        direction_other,
    }

    internal enum ms_test_law_t {
        law_linear = 70,
        law_exponential,
        law_quadratic,
        law_other,
    }

    internal enum ms_data_format_t {
        /// <summary>
        /// Codes run from 74 upward; data_double is 77.
        /// </summary>
        data_short = 74,
        data_long,
        data_float,
        data_double
    }

    internal enum ms_data_mass_t {
        mass_m_z = 78,
        mass_arbitrary,
        mass_other
    }

    internal enum ms_data_time_t {
        time_seconds = 81,
        time_arbitrary,
        time_other
    }

    internal enum ms_data_intensity_t {
        intensity_counts = 84,
        intensity_cps,
        intensity_volts,
        intensity_current,
        intensity_arbitrary,
        intensity_other,
    } 
    #endregion

    #region  struct AIA

    /// <summary>
    /// The proxy value is only stored; none of the shown members read it.
    /// </summary>
    internal class MS_Instrument_Data {
        int proxy;

        public MS_Instrument_Data(int proxy) { this.proxy = proxy; }

        public int inst_no { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string manufacturer { get; set; }
        public string model_number { get; set; }
        public string serial_number { get; set; }
        public string software_version { get; set; }
        public string firmware_version { get; set; }
        public string operating_system { get; set; }
        public string application_software { get; set; }
        public string comments { get; set; }
    }

    internal class MS_Date_Time {
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;
        public int differential;
        public string string_ = string.Empty;
    }

    internal class MS_Admin_Data {
        int proxy;

        public string comments { get; set; } = string.Empty;
        public string dataset_origin { get; set; } = string.Empty;
        public string dataset_owner = string.Empty;
        public string netcdf_date_time { get; set; } = string.Empty;
        public string experiment_title { get; set; } = string.Empty;
        public string experiment_date_time { get; set; } = string.Empty;
        public string experiment_x_ref_0 = string.Empty;
        public string experiment_x_ref_1 = string.Empty;
        public string experiment_x_ref_2 = string.Empty;
        public string experiment_x_ref_3 = string.Empty;
        public string operator_name { get; set; } = string.Empty;
        public string pre_expt_program_name = string.Empty;
        public string post_expt_program_name = string.Empty;
        public string source_file_reference { get; set; } = string.Empty;
        public string source_file_format = string.Empty;
        public string source_file_date_time = string.Empty;
        public string external_file_ref_0 { get; set; } = string.Empty;
        public string external_file_ref_1 = string.Empty;
        public string external_file_ref_2 = string.Empty;
        public string external_file_ref_3 = string.Empty;
        public string calibration_history_0 = string.Empty;
        public string calibration_history_1 = string.Empty;
        public string calibration_history_2 = string.Empty;
        public string calibration_history_3 = string.Empty;
        public string error_log = string.Empty;
        public string dataset_completeness = string.Empty;
        public string ms_template_revision = string.Empty;
        public string netcdf_revision = string.Empty;
        public string languages = string.Empty;
        public int number_times_processed;
        public int number_times_calibrated;
        public int number_instrument_components { get; }

        public MS_Admin_Data(int proxy) { this.proxy = proxy; }
        public ms_admin_expt_t experiment_type = ms_admin_expt_t.expt_library;
    }

    internal class MS_Sample_Data {
        int proxy;
        public string internal_id = string.Empty;
        public string external_id = string.Empty;
        public string receipt_date_time = string.Empty;
        public string owner = string.Empty;
        public string procedure_name = string.Empty;
        public string matrix = string.Empty;
        public string storage = string.Empty;
        public string disposal = string.Empty;
        public string history = string.Empty;
        public string prep_procedure = string.Empty;
        public string prep_comments = string.Empty;
        public string manual_handling = string.Empty;
        public string comments = string.Empty;
        public ms_sample_state_t state = ms_sample_state_t.state_other;

        public MS_Sample_Data(int proxy) { this.proxy = proxy; }
    }

    internal class MS_Raw_Data_Global {
        int proxy;
        public int has_masses;
        public int has_times;
        public int starting_scan_number;

        public double mass_axis_global_min;
        public double mass_axis_global_max;
        public double time_axis_global_min;
        public double time_axis_global_max;
        public double intensity_axis_global_min;
        public double intensity_axis_global_max;
        public double calibrated_mass_min;
        public double calibrated_mass_max;
        public double run_time;
        public double delay_time;
        public int nscans { get; set; }

        public ms_data_mass_t mass_units = ms_data_mass_t.mass_arbitrary;
        public ms_data_time_t time_units = ms_data_time_t.time_arbitrary;
        public ms_data_intensity_t intensity_units = ms_data_intensity_t.intensity_arbitrary;
        public ms_data_intensity_t total_intensity_units = ms_data_intensity_t.intensity_arbitrary;

        public ms_data_format_t mass_format { get; set; } = ms_data_format_t.data_long;
        public ms_data_format_t time_format { get; } = ms_data_format_t.data_long;
        public ms_data_format_t intensity_format { get; set; } = ms_data_format_t.data_long;

        public double mass_factor { get; set; }
        public double time_factor { get; set; }
        public double intensity_factor { get; set; }
        public double intensity_offset { get; set; }

        public string mass_label = string.Empty;
        public string time_label = string.Empty;
        public string intensity_label = string.Empty;
        public string comments = string.Empty;
        public short uniform_flag;

        public MS_Raw_Data_Global(int proxy) { this.proxy = proxy; }
    }

    internal class MS_Test_Data {
        int proxy;
        public ms_test_separation_t separation_type = ms_test_separation_t.separation_none;
        public ms_test_inlet_t ms_inlet = ms_test_inlet_t.inlet_other;
        public ms_test_ioniz_t ionization_mode = ms_test_ioniz_t.ionization_other;
        public ms_test_polarity_t ionization_polarity = ms_test_polarity_t.polarity_plus;
        public string reagent_gas = string.Empty;
        public string fab_type = string.Empty;
        public string fab_matrix = string.Empty;
        public ms_test_detector_t detector_type = ms_test_detector_t.detector_other;
        public ms_test_res_t resolution_type = ms_test_res_t.resolution_constant;
        public string resolution_method = string.Empty;
        public ms_test_function_t scan_function = ms_test_function_t.function_other;
        public ms_test_direction_t scan_direction = ms_test_direction_t.direction_other;
        public ms_test_law_t scan_law = ms_test_law_t.law_other;
        public float ms_inlet_temperature;
        public float electron_energy;
        public float laser_wavelength;
        public float reagent_gas_pressure;
        public float source_temperature;
        public float filament_current;
        public float emission_current;
        public float accelerating_potential;
        public float detector_potential;
        public float detector_entrance_potential;
        public float scan_time;
        public string mass_calibration_file = string.Empty;
        public string external_reference_file = string.Empty;
        public string internal_reference_file = string.Empty;
        public string comments = string.Empty;

        public MS_Test_Data(int proxy) { this.proxy = proxy; }
    }

    internal class MS_Raw_Per_Scan {
        int proxy;
        public int scan_no { get; set; }
        public int points { get; set; }
        public int flags { get; set; }
        public int actual_scan_no { get; set; }
        public double total_intensity { get; set; }
        public double scan_acq_time { get; set; }
        public double a_d_rate;
        public short a_d_coadditions;
        public double scan_duration;
        public double inter_scan_time;
        public double time_range_min;
        public double time_range_max;
        public double mass_range_min { get; set; }
        public double mass_range_max { get; set; }
        public double resolution;
        public double[] masses;
        public double[] times;
        public double[] intensities;
        public int[] flag_peaks { get; set; }
        public short[] flag_values { get; set; }

        public MS_Raw_Per_Scan(int proxy) { this.proxy = proxy; }

        /// <summary>
        /// A null argument leaves the matching array as it was, so a caller can replace one axis
        /// without touching the others.
        /// </summary>
        public void SetData(double[] times, double[] masses, double[] intensities)
        {
            if (times != null) this.times = times;
            if (masses != null) this.masses = masses;
            if (intensities != null) this.intensities = intensities;
        }
    }

    internal class MS_Raw_Library {
        int proxy;
        public int scan_no;
        public string entry_name = string.Empty;
        public int entry_number;
        public string entry_id = string.Empty;
        public int cas_number;
        public string source_data_file_reference = string.Empty;
        public string cas_name = string.Empty;
        public string other_name_0 = string.Empty;
        public string other_name_1 = string.Empty;
        public string other_name_2 = string.Empty;
        public string other_name_3 = string.Empty;
        public string formula = string.Empty;
        public string smiles = string.Empty;
        public string wiswesser = string.Empty;
        public string molfile_reference = string.Empty;
        public string other_structure = string.Empty;
        public double retention_index;
        public double absolute_retention;
        public double relative_retention;
        public string retention_type = string.Empty;
        public int retention_cas;
        public string retention_reference = string.Empty;
        public string other_info = string.Empty;
        public float mp;
        public float bp;
        public double chemical_mass;
        public int nominal_mass;
        public double accurate_mass;

        public MS_Raw_Library(int proxy) { this.proxy = proxy; }
    }

    internal class fhs {
        public string fileName = string.Empty;
        public string miscInfo = string.Empty;
        public string dataName = string.Empty;
        public string dateAcq = string.Empty;
        public string inlet = string.Empty;
        public string operatorName = string.Empty;
        public string methName = string.Empty;
    }
    #endregion

    public class OBJ_MSAIAFILE : OBJ_BASECLASS, IChromatographicDataFile, ISpectralDataFile, IDisposable
    {
        #region Class members

        #region Class attributes

        internal string FullFileName { get; private set; }
        #endregion

        #region Major operations - Class methods

        /// <summary>
        /// This message fragment is assigned to variable dispFileName.  This message should be used 
        /// when any instance of this class is displayed.  This message fragment is done by concatenating
        /// most of the fully quallified file name with a asterisk to mask out the physical location of the
        /// file.
        /// </summary>
        internal void SetDisplayFileName(string fullPathName, string oldDispName)
        {
            string maskedPath;
            string fileName = Path.GetFileName(fullPathName);
            string dirName = Path.GetFileName(Path.GetDirectoryName(fullPathName));

            // When the previous display name starts with "[BSB", up to its first 7 characters are
            // kept as a prefix. For example, an old name of "[BSB12]x" and the path
            // C:\data\run1\a.cdf give "[BSB12]run1\a.cdf". Otherwise only the parent folder and
            // the file name are shown.
            if (oldDispName.StartsWith("[BSB"))
                maskedPath = oldDispName.Substring(0, Math.Min(oldDispName.Length, 7));
            else
                maskedPath = string.Empty;
            // Only the last folder name is kept, so the rest of the physical path never appears in
            // the display name.
            maskedPath += dirName;

            m_dispFileName = Path.Combine(maskedPath, fileName);
        }
        #endregion
        #endregion
        #region dummyMS

        /// <summary>
        /// AIA file access library
        /// </summary>
        private GCMSAIA g_GCMSAIA = new GCMSAIA();

        /// <summary>
        /// Read CDF errors are signaled by returning this value.
        /// </summary>
        private const int MS_ERROR = -1;

        /// <summary>
        /// Read CDF non-errors are signaled by returning this value.
        /// </summary>
        private const int MS_NO_ERROR = 0;

        string m_dispFileName = string.Empty;             // used in ToString()
        private int m_i32MS10FileHandle;              // handle to chan file, -1 when file is not really open
        private uint m_nScans;                            // number of scans in the Chan file
        double m_time_factor = -1;
        double m_mass_factor;
        double m_intensity_offset;
        double m_intensity_factor = -1;
        GCMSAIA.ms_data_format_t m_mass_format = GCMSAIA.ms_data_format_t.data_long;  // see 
        GCMSAIA.ms_data_format_t m_time_format = GCMSAIA.ms_data_format_t.data_long;  // CDFx.h
        GCMSAIA.ms_data_format_t m_intensity_format = GCMSAIA.ms_data_format_t.data_long; // for data_...
        double m_dStartRetTimeMin;                      // in minutes
        double m_dEndRetTimeMin = 1000.0;                        // in minutes
        double m_max_inten = -1000.0;
        double m_min_inten = +1000.0;

        string m_dataName = string.Empty;
        string m_miscInfo = string.Empty;
        string m_operatorName = string.Empty;
        string m_dateAcq = string.Empty;
        string m_methName = string.Empty;
        string m_sourceName = string.Empty;
        #endregion dummyMS

        #region dummysAIA

        GCMSAIA.MS_Admin_Data admin_data;
        GCMSAIA.MS_Sample_Data sample_data;
        GCMSAIA.MS_Raw_Data_Global raw_data;
        GCMSAIA.MS_Test_Data test_data;

        private string m_instName = string.Empty;
        private double[] m_dMzSpecs = new double[10];
        const GCMSAIA.ms_data_format_t XLATE_NUM_FORMAT = GCMSAIA.ms_data_format_t.data_float;

        public const int EXPECTED_BARCODE = 0;
        public const int SAMPLE_AMOUNT = 1;

        private int m_i32ScanID;
        private const int TheSpectralFormatID = 1;
        #endregion //dummysAIA
        #region IMS10 functions

        /// <summary>
        /// Open a MS10 file for reading, returns a handle to the file
        /// </summary>
        private int ms_open_read(string fileName)
        {
            return g_GCMSAIA.ms_open_read(fileName);
        }

        /// <summary>
        /// Init the Global data structures.
        /// This routine has to be called before any read only or write
        /// only MS10 methods, since the pointer to those structures
        /// are passed in.
        /// If this method is not called, the Read_Global method
        /// will fail.
        /// param       1: whether to clear the current structure out, after the data is read in
        /// param       2: will contain whole administrative data block
        /// param       3: will contain whole sample data block
        /// param       4: will contain whole test data block
        /// param       5: will contain whole global raw data block
        /// return      0 for successs
        /// </summary>
        private int ms_init_global(bool clear, ref GCMSAIA.MS_Admin_Data admin_data,
            ref GCMSAIA.MS_Sample_Data sample_data, ref GCMSAIA.MS_Test_Data test_data, ref GCMSAIA.MS_Raw_Data_Global raw_data)
        {
            // The structures are passed by value here and then replaced below if they are null, so
            // callers must take the returned references.
            g_GCMSAIA.ms_init_global(clear ? 1 : 0, admin_data, sample_data, test_data, raw_data);

            if (admin_data == null) admin_data = new GCMSAIA.MS_Admin_Data();
            if (sample_data == null) sample_data = new GCMSAIA.MS_Sample_Data();
            if (test_data == null) test_data = new GCMSAIA.MS_Test_Data();
            if (raw_data == null)  raw_data = new GCMSAIA.MS_Raw_Data_Global();

            return MS_NO_ERROR;
        }

        /// <summary>
        /// Read global data from file.
        /// param       1: the ms10 file handle for the read to work against
        /// param       2: will contain whole administrative data block
        /// param       3: will contain whole sample data block
        /// param       4: will contain whole test data block
        /// param       5: will contain whole global raw data block
        /// </summary>
        private int ms_read_global(int m_hFile, GCMSAIA.MS_Admin_Data admin_data,
            GCMSAIA.MS_Sample_Data sample_data, GCMSAIA.MS_Test_Data test_data, GCMSAIA.MS_Raw_Data_Global raw_data)
        {
            int ec = g_GCMSAIA.ms_read_global(m_hFile, admin_data, sample_data, test_data, raw_data);
            if (ec != MS_NO_ERROR)
                return ec;
            return MS_NO_ERROR;
        }

        /// <summary>
        /// Close an MS10 file.  Note no closing int values are returned.
        /// <para>param 1: the ms10 file handle to close</para>
        /// </summary>
        private int ms_close(int m_hFile)
        {
            g_GCMSAIA.ms_close(m_hFile);

            return MS_NO_ERROR;
        }

        /// <summary>
        /// Init the instrument data structure numbers.  If clear is true,
        /// this routine allocates the structure, otherwise it deallocates it
        /// param 1: whether to clear the current structure out, after the data is read in
        /// param 2: the instrument data structure
        /// </summary>
        private void ms_init_instrument(bool clear, ref GCMSAIA.MS_Instrument_Data instrument_data)
        {
            // A new instance is always created before the library call, so whatever the caller
            // passed in is discarded.
            instrument_data = new GCMSAIA.MS_Instrument_Data();

            g_GCMSAIA.ms_init_instrument(clear, instrument_data);
        }


        /// <summary>
        /// Read the nth instrument data structure (no checking is done to ensure that this is a valid structure for
        ///  this file).
        /// </summary>
        private int ms_read_instrument(int m_hFile, GCMSAIA.MS_Instrument_Data instrument_data)
        {
            return g_GCMSAIA.ms_read_instrument(m_hFile, instrument_data);
        }
        #endregion IMS10 functions

        /// <summary>
        /// Blow away the tic...
        /// </summary>
        private void blow_away_tic_array()
        {

        }

        #region Utility Methods (IOMS 1.X / AIA)

        /// <summary>
        /// Read the per scan TIC data from a file
        /// <para>param 2: number of data points</para>
        /// </summary>
        private int ms_read_TIC(int m_hFile, ref uint u32Scans, out double[] dIntensity, out double[] dRTsec)
        {
            // Set up the in/out params
            dIntensity = null;
            dRTsec     = null;
            int n;

            int ec = g_GCMSAIA.ms_read_TIC(m_hFile, out n, out dIntensity, out dRTsec);
            return ec;
        }


        /// <summary>
        /// Init a per scan data structure.  If clear is true,
        /// this routine allocates the structure, otherwise it deallocates it
        /// </summary>
        private void ms_init_per_scan(bool clear, out GCMSAIA.MS_Raw_Per_Scan raw_data, GCMSAIA.MS_Raw_Library dummy)
        {
            // Both objects are newly created on every call. The library object is assigned only to
            // the parameter, so callers never see it.
            raw_data = new GCMSAIA.MS_Raw_Per_Scan();
            dummy = new GCMSAIA.MS_Raw_Library();
            g_GCMSAIA.ms_init_per_scan(clear, raw_data, dummy);
        }

        /// <summary>
        /// Read in the per scan data structure number N of  these
        /// structures was defined in the global data structure.
        /// This routine can optionally take a PTS file argument.
        /// If given, and the Test data block has been read in, then
        /// the peaks being flagged will be checked against the PTS
        /// to see if there are any discrepeancies.  This causes the library
        /// structures to be read in only if this is done, otherwise
        /// those structures are not read in.  This routine assumes
        /// that the global structure has been fully filled
        /// param 2: returns scan data
        /// param 3: either NULL, and the buffer will be allocated for you, or filled in by this method
        /// </summary>
        private int ms_read_per_scan(int i32FileHandle, GCMSAIA.MS_Raw_Per_Scan raw_per_scan, GCMSAIA.MS_Raw_Library dummy)
        {
            int ec = g_GCMSAIA.ms_read_per_scan(i32FileHandle, raw_per_scan, dummy);
            if (ec != MS_NO_ERROR){ 
                return ec;
            }

            return ec;
        }

        // like CDFx.h, writing...
        private int ms_open_write(string filename,
          int expt_type,
          int nScans,
          int nInst,
          int mass_type,
          int time_type,
          int inty_type,
          int do_masses,
          int do_times)
        {
            int i32Status = g_GCMSAIA.ms_open_write(filename,
                (GCMSAIA.ms_admin_expt_t)expt_type,
                nScans,
                nInst,
                (GCMSAIA.ms_data_format_t)mass_type,
                (GCMSAIA.ms_data_format_t)time_type,
                (GCMSAIA.ms_data_format_t)inty_type,
                do_masses != 0 ? true : false,
                do_times != 0 ? true : false);
            return i32Status;
        }

        private void ms_write_per_scan(int i32OutputFileHandle, GCMSAIA.MS_Raw_Per_Scan raw_data, GCMSAIA.MS_Raw_Library libraryData)
        {
            g_GCMSAIA.ms_write_per_scan(i32OutputFileHandle, raw_data, libraryData);
        }

        private int ms_write_instrument(int i32OutputFileHandle, GCMSAIA.MS_Instrument_Data inst_data)
        {
            return g_GCMSAIA.ms_write_instrument(i32OutputFileHandle, inst_data);
        }

        private int ms_write_global(int i32FileHandle, GCMSAIA.MS_Admin_Data admin_data, GCMSAIA.MS_Sample_Data sample_data,
            GCMSAIA.MS_Test_Data test_data, GCMSAIA.MS_Raw_Data_Global raw_data)
        {
            return g_GCMSAIA.ms_write_global(i32FileHandle, admin_data, sample_data, test_data, raw_data);
        }
        #endregion Utility Methods (IOMS 1.X / AIA)
        
        #region .NET Interface methods, member variables

        internal static void msfaia_NewDescriptor(string strDataName, out OBJ_MSAIAFILE aiaFile)
        {
            CreateMSAIAFileObj(Path.GetFullPath(strDataName), out aiaFile);
            var pdwGetter = (IChromatographicDataFile)aiaFile;

            // The object already exists at this point. An empty name returns it without any
            // header, and a missing file throws instead.
            if (string.IsNullOrEmpty(strDataName)) return;
            if (!File.Exists(strDataName))
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_DATAFILE", string.Format(Properties.Resources.IDS_ERR_FCOMMON_DATAFILE, strDataName));
            }

            // The header must be read before the operator name below is requested, because that
            // name fills the display prefix.
            aiaFile.GetDataFileHeader();

            pdwGetter.GetHeaderString(HeaderStringCodes.Operator, out string strGetter);
            aiaFile.SetDisplayFileName(strDataName, strGetter);
        }

        private static void CreateMSAIAFileObj(string fullPath, out OBJ_MSAIAFILE objMSAIAFile)
        {
            objMSAIAFile = new OBJ_MSAIAFILE(fullPath);
        }

        /// <summary>
        /// This method is called from MassHunterMS.dll to create a OBJ_MSAIAFILE object.
        /// It is called when both the data file name and its descriptor is created by the call
        /// fileName = New OBJ_MSAIAFILE, where fileName is a string and not of type OBJ_MSAIAFILE.
        /// This type of declaration is found inside all of out TDM command-line processors.  It 
        /// almost always occurs in the command handling procedure defined as the command 
        /// handling procedure for "NEW FILE".  
        /// This function then calls the Descriptor constructor to complete the creation of the
        /// object.
        /// </summary>
        public static void OBJOP_CREATE(string fileName, out OBJ_MSAIAFILE newObject)
        {
            newObject = new OBJ_MSAIAFILE(fileName);
            msfaia_NewDescriptor(fileName, out newObject);
        }

        /// <summary>
        /// We don't duplicate these things, keep a single memory mapped MSFILE
        /// open for each file and dole them out for viewing...
        /// </summary>
        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS duplicate)
        {
            throw new Exception(Properties.Resources.ERR_NOT_IMPLEMENTED);
        }

        /// <summary>
        /// Calls the system instance Dispose() method, which does the virtual method 
        /// call thing (destructors are not virtual) to make sure we call the derived
        /// objects version of Dispose() in this file, rather than BASECLASS implementation,
        /// all the way down the chain.
        /// </summary>
        public override void OBJOP_DESTROY()
        {
            // Dispose does all the cleanup, so finalization is suppressed to avoid a second pass.
            Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the display name of the file.
        /// </summary>
        public override string ToString()
        {
            return string.Format(Properties.Resources.IDS_MSF_AIA_FILE_ID, m_dispFileName);
        }

        /// <summary>
        /// This method is required by all OBJ_BASECLASS derived classes.  This method  is to return the readable
        /// name of this class.  It should be called any time the class name of an object
        /// needs to be known by external modules.
        /// </summary>
        /// <returns>
        /// This method returns the string "AIA File".  This string tells the user that
        /// this object deals with AIA data.
        /// </returns>
        public static string OBJOP_GETCLASS()
        {
            return "AIA File";
        }

        #endregion .NET Interface methods, member variables

        #region constructor
        /// <summary>
        /// Creates an AIA file object for the given file path.
        /// </summary>
        public OBJ_MSAIAFILE(string fullPath) { FullFileName = fullPath; }

        #endregion constructor

        #region IChromatographicDataFile

        /// <summary>
        /// Get the TIC.
        /// </summary>
        /// <param name="dTimeRangeLowInMinutes">The lower retention time, in minutes</param>
        /// <param name="dTimeRangeHighInMinutes">The upper retention time, in minutes</param>
        /// <param name="timesInMinutes">Retention time in minutes</param>
        /// <param name="intensities">Intensity</param>
        public void GetChromatogramByTime(double dTimeRangeLowInMinutes, double dTimeRangeHighInMinutes, out double[] timesInMinutes, out double[] intensities)
        {
            double[] dIntensity, dRetTimeSec;
            double max_inten = -10000.0, min_inten = 10000.0, inten;
            uint nScans = 0;
            double[] adTimeRange = new double[2];

            // Equal bounds mean "whole file": the range becomes 0 to int.MaxValue seconds.
            // Otherwise minutes are converted to seconds, because the TIC times are in seconds.
            if (dTimeRangeLowInMinutes == dTimeRangeHighInMinutes) // Get all from file, if same higher or lowers, otherwise by user specified retention time
            {
                adTimeRange[0] = 0.0;
                adTimeRange[1] = int.MaxValue;
            }
            else
            {
                adTimeRange[0] = dTimeRangeLowInMinutes * 60.0;
                adTimeRange[1] = dTimeRangeHighInMinutes * 60.0;
            }

            string strRealFileName = FullFileName;
            m_i32MS10FileHandle = ms_open_read(strRealFileName);

            // m_nScans comes from the header read and is not updated by this call, so the header
            // must have been read first.
            ms_read_TIC(m_i32MS10FileHandle, ref m_nScans, out dIntensity, out dRetTimeSec);

            // Both arrays are sized for every scan and cut to the nScans accepted ones after the loop.
            timesInMinutes = new double[m_nScans];
            intensities = new double[m_nScans];
            double retentionTimeSecs = 0.0;

            // put the retention times and intensities into the arrays, if within the user supplied boundaries
            for (int i = 0; i < m_nScans; i++)
            {
                retentionTimeSecs = (double)dRetTimeSec[i];
                if (retentionTimeSecs >= adTimeRange[0] &&
                    retentionTimeSecs <= adTimeRange[1])
                {
                    timesInMinutes[nScans] = retentionTimeSecs / 60.0;
                    intensities[nScans] = (double)dIntensity[i];
                    inten = (double)dIntensity[i];
                    if (inten > max_inten)
                        max_inten = inten;
                    else if (inten < min_inten)
                        min_inten = inten;

                    nScans++;
                }

                // The start time is taken from the first scan in the file, even when that scan
                // falls outside the requested range.
                if (i == 0)
                    m_dStartRetTimeMin = retentionTimeSecs / 60.0;
            }

            Array.Resize(ref timesInMinutes, (int)nScans);
            Array.Resize(ref intensities, (int)nScans);
            m_max_inten = max_inten;
            m_min_inten = min_inten;
            // The end time is the time of the last scan in the file, not the last scan accepted.
            m_dEndRetTimeMin = retentionTimeSecs / 60.0;

            blow_away_tic_array();

            ms_close(m_i32MS10FileHandle);
        }

        /// <summary>
        /// Get an integer header value
        /// </summary>
        /// <param name="integerCode">Identifies the header integer value that is being requested</param>
        /// <param name="integerValue">Returns the value of the requested header integer</param>
        public void GetHeaderInteger(HeaderIntegerCodes integerCode, out int integerValue)
        {
            switch (integerCode)
            {
                default:
                    integerValue = 0;
                    break;
            }
        }

        /// <summary>
        /// Get a string header value
        /// </summary>
        /// <param name="stringCode">Identifies the header value that is being requested</param>
        /// <param name="stringValue">Returns the value of the requested header string</param>
        public void GetHeaderString(HeaderStringCodes stringCode, out string stringValue)
        {
            switch (stringCode)
            {
                case HeaderStringCodes.SampleNameRackPos:
                case HeaderStringCodes.SampleName:
                    stringValue = string.Empty;
                    break;

                case HeaderStringCodes.DataFileName:
                    stringValue = FullFileName;
                    break;

                case HeaderStringCodes.DisplayName:
                    stringValue = m_dispFileName;
                    break;

                case HeaderStringCodes.DataName:
                    stringValue = m_dataName;
                    break;

                case HeaderStringCodes.MiscInfo:
                    stringValue = m_miscInfo;
                    break;

                case HeaderStringCodes.InstModel:
                    stringValue = m_instName;
                    break;

                case HeaderStringCodes.Inlet:
                    stringValue = m_inlet;
                    break;

                case HeaderStringCodes.Operator:
                    stringValue = m_operatorName;
                    break;

                case HeaderStringCodes.DateAcq:
                    stringValue = m_dateAcq;
                    break;

                case HeaderStringCodes.MethodName:
                default:
                    stringValue = m_methName;
                    break;
            }
        }

        string m_inlet = string.Empty;

        /// <summary>
        /// Get the number of scans in the Chan file.  The number is not initialized until an MS10 file is actually loaded and
        /// read.
        /// </summary>
        /// <param name="numberOfPoints">Number of scans or points</param>
        public void GetNumPoints(out uint numberOfPoints)
        {
            numberOfPoints = m_nScans;
        }

        /// <summary>
        /// Retrieve the name of the device that produced the specific signal
        /// </summary>
        /// <returns></returns>
        public string GetSignalDescriptionFormatString()
        {
            // ASSUMPTION
            // There is only one signal they will be talking about in this class.
            return Properties.Resources.IDS_MS_TIC_DESCRIPTION;
        }

        /// <summary>
        /// Get the time in milliseconds of the first scan in the file
        /// </summary>
        /// <returns>The start retention time, in milliseconds.</returns>
        private double GetStartRetentionTime()
        {
            return m_dStartRetTimeMin * 60000;
        }

        /// <summary>
        /// Get the time in milliseconds of the last scan in the file
        /// </summary>
        /// <returns>The end retention time, in milliseconds.</returns>
        private double GetEndRetentionTime()
        {
            return m_dEndRetTimeMin * 60000;
        }

        /// <summary>
        /// Get the full range of retention times stored in the file
        /// </summary>
        /// <param name="lowTimeInMinutes">Time at which the first scan occurred</param>
        /// <param name="highTimeInMinutes">Time at which the last scan occurred</param>
        public void GetTimeRange(out double lowTimeInMinutes, out double highTimeInMinutes)
        {
            double dRetTime = GetStartRetentionTime() ;
            lowTimeInMinutes = dRetTime / 60000;

            dRetTime = GetEndRetentionTime() ;
            highTimeInMinutes = dRetTime / 60000;
        }
        #endregion IChromatographicDataFile

        #region IDisposable Members
        private void DestroyMSAIAFileObj()
        {
        }
        public void Dispose()
        {
            DestroyMSAIAFileObj();
        }
        #endregion

        #region ISpectralDataFile
        /// <summary>
        /// Background subtraction is not supported for AIA files; this method does nothing.
        /// </summary>
        public void BackgroundSubtractByTime(double dRetTimeRangeMinutesLow, double dRetTimeRangeMinutesHigh,
            double dMassWindow, double[] dMZs, double[] dIntensities, string strOutFileName, bool usQueryOverwrite)
        {
        }

        /// <summary>
        /// Get the average spectrum over the range specified
        /// </summary>
        public void GetAverageSpectrum(ref double dBoundsLowMinutes, ref double dBoundsHighMinutes,
            uint u32MassWindow, out double[] dMZs, out double[] dIntensities, out uint pdwCorrupt)
        {
            // The window is cut to 16 bits. For example, 70000 becomes 4464.
            ushort usMassWindow = (ushort)u32MassWindow;

            DoAVGFD(dBoundsLowMinutes, dBoundsHighMinutes, usMassWindow, out dMZs, out dIntensities, out pdwCorrupt);
        }

        /// <summary>
        /// Calculate the average segment spectrum (AVGFD)
        /// </summary>
        /// <param name="dTimeRange0">Beginning time of time range requested</param>
        /// <param name="dTimeRange1">Ending time of time range requested</param>
        /// <param name="u16MassWindow">Mass window to use in averaging</param>
        /// <param name="dMZs">M/Z array returned</param>
        /// <param name="dIntensities">Intensities array returned</param>
        /// <param name="u32Corrupt">Whether or not the requested range is not available in the file, 0 = ok 1 = no, whole range is available</param>
        void DoAVGFD(double dTimeRange0, double dTimeRange1, ushort u16MassWindow, out double[] dMZs, 
            out double[] dIntensities, out uint u32Corrupt)
        {
            AVGINFO avgInfo = InitAVGInfo(dTimeRange0, dTimeRange1, u16MassWindow);
            SpectralAverage(avgInfo);

            dMZs = new double[avgInfo.mhSum.nPeaks];
            dIntensities = new double[avgInfo.mhSum.nPeaks];
            for (int i = 0; i < avgInfo.mhSum.nPeaks; ++i)
            {
                // Peaks are held as integer twentieths of a mass unit, so dividing by 20 restores
                // m/z. For example, 1141 becomes 57.05.
                dMZs[i] = avgInfo.mhSum.GetMz20ths(i) / 20.0;
                dIntensities[i] = avgInfo.mhSum.GetAbundance(i);
            }

            dTimeRange0 = avgInfo.dStartTime;
            dTimeRange1 = avgInfo.dEndTime;
            // The status is always reported as 0.
            u32Corrupt = 0u;

            TermAVGInfo(ref avgInfo);
        }

        /// <summary>
        /// Perform spectral average per scan
        /// </summary>
        /// <param name="avgInfo">AVGINFO data structure</param>
        void SpectralAverage(AVGINFO avgInfo)
        {
            int u32BytesToProcess = 0;
            try
            {
                FileInfo fi = new FileInfo(this.FullFileName);

                u32BytesToProcess = (int)fi.Length;
            }
            catch (IOException)
            {
                u32BytesToProcess = 0;
            }
            avgInfo.u32BytesToProcess = (int)u32BytesToProcess;   // 7.28.05: no longer used, but don't want to remove until upgrading DA
            ProcessHeader(avgInfo);
            AverageSpectra(avgInfo);
        }

        /// <summary>
        /// Process spectral file header for FD average.  Get the specified time range from the
        /// user's average parameters and convert it to a scan range.  A read error is raised if
        /// the range does not map to any scans.
        /// </summary>
        /// <param name="avgInfo">AVGINFO data structure</param>
        void ProcessHeader(AVGINFO avgInfo)
        {
            uint u32ScanStart;
            uint u32ScanEnd;
            uint nScans;

            GetNumPoints(out nScans);
            avgInfo.NumSpectra = (int)nScans;

            // Convert times to scan numbers (clip times to available data range!)
            ScanRetentionTimeToIndex(avgInfo.dStartTime, out u32ScanStart);
            int nStartScan = (int)u32ScanStart;

            ScanRetentionTimeToIndex(avgInfo.dEndTime, out u32ScanEnd);
            // The count is inclusive. For example, start scan 5 and end scan 9 give 5 spectra.
            int nSpectravg = (int)(u32ScanEnd - u32ScanStart) + 1; // Inclusive

            // A start index of 0 or an empty span means the times could not be mapped to scans,
            // and this is raised as a read error.
            if (nStartScan <= 0 || nSpectravg <= 0)
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_READ", string.Format(Properties.Resources.IDS_ERR_FCOMMON_READ, FullFileName));
            }

            // We have adjusted the times to the scan numbers.  Do not let this
            // process bog things down.  7.28.05: no longer used on any machines!
            if(nSpectravg > 1)
                avgInfo.u32BytesToProcess = nSpectravg * 100;

            avgInfo.SpectrumNum = (int)nStartScan;
        }

        /// <summary>
        /// Average a path through the requested number of spectra.  We always take at least one
        /// spectrum,  even if the start and end indexes are the same.  This routine reads each
        /// spectrum as they are needed, we never require the whole buffer to be in memory at the
        /// same time.
        /// </summary>
        /// <param name="avgInfo">AVGINFO data structure</param>
        void AverageSpectra(AVGINFO avgInfo)
        {
            double dTime;          // Time the spectrum was acquired
            // This counts every scan from the start scan to the end of the file. The loop below
            // stops earlier once a spectrum leaves the time range.
            int numRemAvg = avgInfo.NumSpectra - avgInfo.SpectrumNum + 1;      // Number of spectra remaining to be averaged
            double dRetSum = 0.0;

            if (numRemAvg <= 0)
            {
                throw new CommandProcessorException("IDS_ERR_NOSCANS", Properties.Resources.IDS_ERR_NOSCANS);
            }

            // Init working accumulation buffer

            GetNextSpectrum(avgInfo, out dTime);
            // A time of -1 means no spectrum was read. Only a real time replaces the requested
            // start.
            if (dTime > 0)
            {
                avgInfo.dStartTime = dTime;
                dRetSum = dTime; // May need to adjust start time to first spectrum
            }

            // Clear sums buffer
            DORMEREX.CoreDA.msavg_Initialize(avgInfo.mhSum, avgInfo.mhAddend);

            // The first spectrum is accumulated before the loop, so at least one spectrum is
            // always in the average.
            DORMEREX.CoreDA.msavg_Accumulate(ref avgInfo.mhSum, ref avgInfo.mhAddend, ref avgInfo.mhPrevSum, avgInfo.u16MassDelta);

            // i is the divisor used for normalisation and must equal the number of spectra
            // accumulated.
            uint i = 1;   // Count of spectra we've averaged from start
            for (int spec = 2; spec <= numRemAvg; ++spec)
            {
                GetNextSpectrum(avgInfo, out dTime);

                // Scans are assumed to be in time order, so the first out-of-range spectrum ends
                // the average.
                if (dTime < avgInfo.dStartTime || dTime > avgInfo.dEndTime) 
                {
                    break;
                }

                // Peak width is not considered here because we compare integers - the real mass.

                DORMEREX.CoreDA.msavg_Accumulate(ref avgInfo.mhSum, ref avgInfo.mhAddend, ref avgInfo.mhPrevSum, avgInfo.u16MassDelta);
                dRetSum = dTime;

                // Stats on what we did
                i++;
            }

            // The end time becomes the time of the last accepted spectrum, or the first spectrum's
            // time when only one was used.
            avgInfo.dEndTime = dRetSum; // May need to adjust end time

            // Normalize intensities -- sum buffer has dirty peaks in it.  We need to undirty the buffer first.

            // Get the most recent peaks into the summing buffer
            // If the last spectrum is not evenly dividable by 2 (odd number), the average would be off by 50%, unless we swap the buffer first
            if (avgInfo.mhSum == null) // If sumBuffer is not the most recent summing structure, swap them
            {
                CoreDA.SPECMATH_MEMHANDLE temp = avgInfo.mhSum; // otherwise, sum buffer is the most recent summing structure
                avgInfo.mhSum = avgInfo.mhPrevSum;
                avgInfo.mhPrevSum = temp;
            }


            // Normalize the peaks, we did not do this during the accumulation
            uint nPeaks = (uint)avgInfo.mhSum.nPeaks; // What's in the sum structure
            for (int peak = 0; peak < nPeaks; ++peak)
            {
                // Each abundance is divided by the number of spectra accumulated. For example, a
                // sum of 900 over 3 spectra gives 300.
                avgInfo.mhSum.DivideAbundance(peak, (double)i);
            }
        }

        /// <summary>
        /// Get the next spectrum in the file based on (AVGINFO)pspectravg.
        /// </summary>
        /// <param name="avgInfo">AVGINFO data structure</param>
        /// <param name="dTime">Time the spectrum was acquired</param>
        void GetNextSpectrum(AVGINFO avgInfo, out double dTime)
        {
            uint u32ScanDataIntegrityStatus = 0;  // Sample was corrupt or not

            // Reading past the last scan returns a time of -1 and leaves the buffers untouched.
            if (avgInfo.SpectrumNum > avgInfo.NumSpectra)
            {
                dTime = -1;
                return;
            }
            
            double[] dMZs;
            double[] dIntensities;

            GetScanByIndex((uint)avgInfo.SpectrumNum, out dMZs, out dIntensities, out dTime, out u32ScanDataIntegrityStatus);

            EchoAVGFDStatus(avgInfo, (int)u32ScanDataIntegrityStatus);

            // The scan number moves forward before the peaks are loaded, so the next call reads
            // the following scan.
            ++avgInfo.SpectrumNum; // Point to next scan

            uint nMasses = (uint)dMZs.Length;
            // The current spectrum is loaded into the addend buffer, which msavg_Accumulate adds
            // to the sum; its peaks are cleared first.
            avgInfo.mhAddend.ClearPeaks();
            int iNumMasses = (int)nMasses;
                for (int i = 0; i < iNumMasses; ++i)
                {
                    // m/z is rounded to the nearest twentieth. For example, 57.04 × 20 = 1140.8,
                    // which becomes 1141.
                    long mz = (long)Math.Round(dMZs[i] * 20.0);
                    avgInfo.mhAddend.AppendPeak((uint)mz, dIntensities[i]);
                }
        }

        /// <summary>
        /// This routine cleans up the avgInfo structure..
        /// </summary>
        /// <param name="avgInfo">AVGINFO data structure</param>
        static void TermAVGInfo(ref AVGINFO avgInfo)
        {
            EchoAVGFDStatus(avgInfo, 0);           // Show no bytes left
            avgInfo = null;
        }

        /// <summary>
        /// Display the current status documenting how far we've come in reading the file.
        /// </summary>
        /// <param name="avgInfo">AVGINFO data structure</param>
        static void EchoAVGFDStatus(AVGINFO avgInfo, int i32Bytes)
        {
            avgInfo.u32BytesProcessed += i32Bytes;

            TimeSpan ts = DateTime.Now - avgInfo.prevEchoTime;
            // Progress is recalculated at most once a second. The value is in parts per thousand
            // and capped at 1000.
            if (ts.TotalMilliseconds > 1000.0)
            {
                int n;

                if (avgInfo.u32BytesToProcess > 0)
                {
                    n = (int)Math.Round(1000.0 * avgInfo.u32BytesProcessed / avgInfo.u32BytesToProcess) ;
                }
                else
                {
                    n = 0;
                }

                if (n > 1000)
                {
                    n = 1000;
                }
                avgInfo.prevEchoTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Initialize AVGINFO data structure using averaging parameters specified by the user on the command line (don't
        /// have a GUI application).  The time range and mass resolution.
        /// </summary>
        AVGINFO InitAVGInfo(double dStartTime, double dEndTime, ushort u16MassDelta)
        {
            AVGINFO avgInfo = new AVGINFO();
            avgInfo.u16MassDelta = u16MassDelta;
            avgInfo.dStartTime = dStartTime;
            avgInfo.dEndTime = dEndTime;
            avgInfo.prevEchoTime = DateTime.Now;
            EchoAVGFDStatus(avgInfo, 0); // Reset byte count.
            return avgInfo;
        }
        #endregion ISpectralDataFile.

        #region Xray ISpectralDataFile

        /// <summary>
        /// Get the EICs for the specified time range.  If no EICs were found in the file, the dMasses and dIntensities
        /// arrays will be of zero length.  There will be a many intensities as there were masses requested
        /// </summary>
        public void GetExtractedIonsByTime(double dTimeRangeMinutesLow, double dTimeRangeMinutesHigh, ushort u16NumTraces,
            double[] dMzLowAmu, double[] dMzCenterAmu, double[] dMzHighAmu, out double[] dRetentionTimesInMinutes, out double[] dIntensities)
        {
            ushort i;
            uint u32ScanIndex1Based0, u32ScanIndex1Based1;
            uint u32ScansInFile;

            GetNumPoints(out u32ScansInFile);
            // A low bound at or above the high bound means "all scans", from 1 to the scan count.
            if (dTimeRangeMinutesLow >= dTimeRangeMinutesHigh) // Get all from file, if same higher or lowers, otherwise by user specified retention time
            {
                u32ScanIndex1Based0 = 1;
                u32ScanIndex1Based1 = u32ScansInFile;
            }
            else
            {
                ScanRetentionTimeToIndex(dTimeRangeMinutesLow, out u32ScanIndex1Based0);
                ScanRetentionTimeToIndex(dTimeRangeMinutesHigh, out u32ScanIndex1Based1);
            }

            GetEICs(u32ScanIndex1Based0, u32ScanIndex1Based1, dMzLowAmu, dMzCenterAmu, dMzHighAmu, u16NumTraces, out dRetentionTimesInMinutes, out dIntensities);

            // Only the first 6 slots are written, and 0 marks an unused trace. The array holds 10
            // entries.
            for (i = 0; i < 6; i++)
            {
                if (i < u16NumTraces)
                {
                    m_dMzSpecs[i] = dMzCenterAmu[i];
                }
                else
                {
                    m_dMzSpecs[i] = 0; // Means no EIC.
                }
            }
        }

        /// <summary>
        /// Get the extracted ion traces for the (1-based) scan range.  Times and intensities are stored
        /// trace after trace, each trace holding one value per scan.
        /// </summary>
        private void GetEICs(uint u32ScanIndex1Based0, uint u32ScanIndex1Based1, double[] dMzLowAmu, double[] dMzCenterAmu,
            double[] dMzHighAmu, ushort usNumTraces, out double[] dRetentionTimesInMinutes, out double[] intensities)
        {
            dRetentionTimesInMinutes = null;
            intensities = null;

            // The scan range is inclusive, and nPoints holds one value per scan per trace. For
            // example, 2 traces over scans 3..5 give 6 values.
            uint nScans = u32ScanIndex1Based1 - u32ScanIndex1Based0 + 1;
            uint nPoints = usNumTraces * nScans;

            // No traces gives null arrays rather than empty ones.
            if (usNumTraces == 0)
            {
                return;
            }

            dRetentionTimesInMinutes = new double[nPoints];
            intensities = new double[nPoints];

            SlowReadEicData(u32ScanIndex1Based0, u32ScanIndex1Based1, dMzLowAmu, dMzCenterAmu, dMzHighAmu, nScans, usNumTraces, dRetentionTimesInMinutes, intensities);
        }

        /// <summary>
        /// Read the scans one by one and sum the abundances within each requested mass window.
        /// </summary>
        private void SlowReadEicData(uint u32ScanIndex1Based0, uint u32ScanIndex1Based1, double[] dMzLowAmu, double[] dMzCenterAmu,
            double[] dMzHighAmu, uint nScans, ushort nTraces, double[] mzvalues, double[] intensities)
        {
            uint u32Scan, u32Trace;
            double dSum;
            GCMSAIA.MS_Raw_Per_Scan rawPerScan;

            string strRealFileName = FullFileName;
            m_i32MS10FileHandle = ms_open_read(strRealFileName);

            for (u32Scan = u32ScanIndex1Based0; u32Scan <= u32ScanIndex1Based1; u32Scan++)
            {
                ms_init_per_scan(false, out rawPerScan, null);
                // Scan numbers in the file are 0-based, while callers pass 1-based indexes.
                rawPerScan.scan_no = (int)u32Scan - 1; // 0-Based
                ms_read_per_scan(m_i32MS10FileHandle, rawPerScan, null);

                // The output is trace-major: trace t, scan offset k is stored at t*nScans + k. For
                // example, with 3 scans, trace 1 at offset 2 lands at index 5.
                uint u32Index = u32Scan - u32ScanIndex1Based0;
                for (u32Trace = 0; u32Trace < nTraces; u32Trace++)
                {
                    GetAbunSum(dMzLowAmu[u32Trace], dMzHighAmu[u32Trace], rawPerScan, out dSum);
                    // The acquisition time is in seconds and is stored in minutes. The same time
                    // is written for each trace of this scan.
                    mzvalues[u32Index] = rawPerScan.scan_acq_time / 60.0;
                    intensities[u32Index] = dSum;
                    u32Index += nScans;
                }
                ms_init_per_scan(true, out rawPerScan, null);
            }

            ms_close(m_i32MS10FileHandle);
        }

        /// <summary>
        /// Sum the abundances of all peaks of the scan whose mass lies within the given window.
        /// </summary>
        private void GetAbunSum(double dMzLow, double dMzHigh, GCMSAIA.MS_Raw_Per_Scan rawPerScan, out double dSumRslt)
        {
            dSumRslt = 0.0;
            short nPoint;
            double dMass, dAbundance;
            short nPoints = (short)rawPerScan.points;

            // The library supplies either double or float arrays, and exactly one of these casts
            // is expected to be non-null.
            double[] masses = rawPerScan.masses as double[];
            float[] mfloat = rawPerScan.masses as float[];

            for (nPoint = 0; nPoint < nPoints; nPoint++)
            {
                switch (m_mass_format)
                {
                    case GCMSAIA.ms_data_format_t.data_short:
                    case GCMSAIA.ms_data_format_t.data_long:
                    case GCMSAIA.ms_data_format_t.data_float:
                    case GCMSAIA.ms_data_format_t.data_double:
                        dMass = masses != null ? masses[nPoint] : mfloat[nPoint];
                        break;
                    default:
                        dMass = 0.0;
                        break;
                }
                // The stored mass is scaled by the header factor before it is compared with the
                // window. The factor is 1 when the header holds -9999.
                dMass *= m_mass_factor;

                double[] ints = rawPerScan.intensities as double[];
                float[] ifloat = rawPerScan.intensities as float[];

                // Both ends of the window are inclusive.
                if (dMass >= dMzLow && dMass <= dMzHigh)
                {
                    switch (m_intensity_format)
                    {
                        case GCMSAIA.ms_data_format_t.data_short:
                        case GCMSAIA.ms_data_format_t.data_long:
                        case GCMSAIA.ms_data_format_t.data_float:
                        case GCMSAIA.ms_data_format_t.data_double:
                            dAbundance = ints != null ? ints[nPoint] : ifloat[nPoint];
                            break;
                        default:
                            dAbundance = 0.0;
                            break;
                    }
                    dAbundance *= m_intensity_factor;
                    // Intensity is raw × factor + offset. For example, 1000 × 0.5 + 2 = 502.
                    dAbundance += m_intensity_offset;
                    dSumRslt += dAbundance;
                }
            }
        }

        /// <summary>
        /// Get the Mz Values of the EIC files (used in overlays)
        /// </summary>
        public void GetMzValues(out double[] dMzValues, uint u32NumPoints)
        {
            // The result is capped at the 10 stored m/z slots.
            int nMasses = (int)Math.Min(u32NumPoints, m_dMzSpecs.Length);
            dMzValues = new double[nMasses];

            for (int i = 0; i < nMasses; i++)
            {
                dMzValues[i] = m_dMzSpecs[i];
            }
        }


        /// <summary>
        /// Get the number of data points in the given scan.  1-based index
        /// </summary>
        public void GetScanNumberOfPoints(uint ulIndex, out uint u32NumberOfPoints)
        {
            u32NumberOfPoints = 0;
        }
        #endregion

        #region Xray ISpectralDataFile

        /// <summary>
        /// Determine the masses and intensities in the requested range.
        /// 1-based index
        /// </summary>
        public void GetScanByIndex(uint u32Index, out double[] dMZs, out double[] dIntensities,
            out double dRetentionTimeMin, out uint u32ScanDataIntegrityStatus)
        {
            u32ScanDataIntegrityStatus = 0; // Sample was corrupt or not

            string strRealFileName = FullFileName;
            m_i32MS10FileHandle = ms_open_read(strRealFileName);

            GCMSAIA.MS_Raw_Per_Scan raw_data;

            ms_init_per_scan(false, out raw_data, null);
            // The file is 0-based, so index 1 reads scan 0.
            raw_data.scan_no = (int)u32Index - 1; // 0-Based 

            // Any non-zero read status closes the file before throwing, so the handle does not
            // stay open.
            if (ms_read_per_scan(m_i32MS10FileHandle, raw_data, null) != 0) 
            {
                ms_close(m_i32MS10FileHandle);
                throw new CommandProcessorException("ERR_DA_MEMORY_ALLOC", string.Format(Properties.Resources.ERR_DA_MEMORY_ALLOC, 30035));
            }

            dRetentionTimeMin = raw_data.scan_acq_time / 60.0;
            dMZs = new double[raw_data.points];
            dIntensities = new double[raw_data.points];

            double[] masses = raw_data.masses as double[];
            float[]  mfloat = raw_data.masses as float[];

            double[] ints = raw_data.intensities as double[];
            float[] ifloat = raw_data.intensities as float[];

            for (int ImasCounter = 0; ImasCounter < raw_data.points; ImasCounter++)
            {
                dMZs[ImasCounter] = masses != null ? masses[ImasCounter] : mfloat[ImasCounter];
                // The same scaling is used as in GetAbunSum: mass × factor, and intensity × factor
                // + offset.
                dMZs[ImasCounter] *=  m_mass_factor;

                dIntensities[ImasCounter] = ints != null ? ints[ImasCounter] : ifloat[ImasCounter];
                dIntensities[ImasCounter] *= m_intensity_factor;
                dIntensities[ImasCounter] += m_intensity_offset;
            }
            ms_init_per_scan(true, out raw_data, null);

            ms_close(this.m_i32MS10FileHandle);
        }

        /// <summary>
        /// Get the retention time in minutes for the (1-based) scan.  The retention time is found
        /// in the per scan data of the Chan file.
        /// </summary>
        /// <param name="dRetentionTimeMin">Retention time of the spectrum at the index requested</param>
        /// <param name="u32ScanIndex1Based">Index of scan to get retention time for</param>
        public void ScanIndexToRetentionTime(out double dRetentionTimeMin, uint u32ScanIndex1Based)
        {
            double[] dMZs;
            double[] dIntensities;
            uint lFlags;

            // Get a scan, only the retention time is of consequence.
            GetScanByIndex(u32ScanIndex1Based, out dMZs, out dIntensities, out dRetentionTimeMin, out lFlags);

            dMZs = null;
            dIntensities = null;
        }

        /// <summary>
        /// Translate retention time in minutes to a scan number, based on a binary search
        /// 1-based
        /// </summary>
        /// <param name="dRetentionTimeMin">Requested time to find the scan number (index) for</param>
        /// <param name="u32ScanIndex1Based">Scan index closest to the requested time</param>
        public void ScanRetentionTimeToIndex(double dRetentionTimeMin, out uint u32ScanIndex1Based)
        {
            u32ScanIndex1Based = 0;
            int mid;
            double tdelta, hiTime, loTime, rettimesecs;
            double[] dTimes;
            double[] dIntensities;

            // TIC times are in seconds.
            rettimesecs = dRetentionTimeMin * 60.0;

            // Open the file to get the ptr to the TIC data
            string strRealFileName = FullFileName;
            m_i32MS10FileHandle = ms_open_read(strRealFileName);

            // Get the TIC.
            ms_read_TIC(m_i32MS10FileHandle, ref m_nScans, out dIntensities, out dTimes);

            // Check to see if the given value is clearly outside of range
            if (rettimesecs <= dTimes[0])
            {
                u32ScanIndex1Based = 1;
            }
            if (rettimesecs >= dTimes[m_nScans - 1])
            {
                u32ScanIndex1Based = m_nScans;
            }

            // Do a binary search
            int lo = 1;
            int hi = (int)m_nScans;

            do
            {
                mid = (lo + hi) / 2;
                // Do not forget to deduct 1 from all indexes as they are 1 based unlike C#s 0 based!

                tdelta = dTimes[mid - 1];
                if (tdelta == rettimesecs)
                {
                    lo = mid;
                    hi = mid;
                }
                else if (rettimesecs > tdelta)
                {
                    lo = mid;
                }
                else
                {
                    hi = mid;
                }
            } while (Math.Abs(lo - hi) > 1);

            if (lo == hi)
            {
                u32ScanIndex1Based = (uint)lo;
            }
            else
            {
                if (hi == mid)
                {
                    hiTime = tdelta;
                    loTime = dTimes[lo - 1];
                }
                else
                {
                    loTime = tdelta;
                    hiTime = dTimes[hi - 1];
                }
                // The nearer scan is chosen by comparing with the midpoint, and ties go to the
                // later scan. For example, with times of 60 s and 62 s, a target of 61 s picks hi.
                if (2.0 * rettimesecs >= loTime + hiTime)
                {
                    u32ScanIndex1Based = (uint)hi;
                }
                else
                {
                    u32ScanIndex1Based = (uint)lo;
                }
            }

            blow_away_tic_array();
            dTimes = null;
            dIntensities = null;

            ms_close(m_i32MS10FileHandle);
        }
        #endregion ISpectralDataFile

        #region Axcess Translation MS1.X/AIA
        /// <summary>
        /// From CDFmacro.h in AIA
        /// </summary>
        private static double CDF_VALUE_16(double x, short y)
        {
            // In the file format, -9999 marks an unset value, and the given default replaces it.
            // For example, CDF_VALUE_16(-9999, 1) returns 1.
            return (-9999.0 == x) ? y : x;
        }

        /// <summary>
        /// Gets a DataFile type of header as it pertains to this class
        /// </summary>
        internal void GetDataFileHeader()
        {           
            m_i32MS10FileHandle = ms_open_read(FullFileName);

            // The open call signals failure with -1, and the try/finally below only applies once a
            // handle exists.
            if (m_i32MS10FileHandle == MS_ERROR)
                throw new CommandProcessorException("IDS_ERR_FCOMMON_READ", string.Format(Properties.Resources.IDS_ERR_FCOMMON_READ, FullFileName));

            try
            {
                ms_init_global(false, ref admin_data, ref sample_data, ref test_data, ref raw_data);

                if (ms_read_global(m_i32MS10FileHandle, admin_data, sample_data, test_data, raw_data) != MS_NO_ERROR)
                {
                    throw new CommandProcessorException("IDS_ERR_FCOMMON_READ", string.Format(Properties.Resources.IDS_ERR_FCOMMON_READ, FullFileName));
                }

                // Only the first instrument's name is read. When there are no instrument
                // components, the name is left empty rather than null.
                if (admin_data != null && admin_data.number_instrument_components > 0)
                {
                    GCMSAIA.MS_Instrument_Data instrument_data = null;
                    ms_init_instrument(false, ref instrument_data);
                    instrument_data.inst_no = 0; // zero based index of the requested instrument.

                    ms_read_instrument(m_i32MS10FileHandle, instrument_data);
                    this.m_instName = instrument_data.name;
                    ms_init_instrument(true, ref instrument_data);
                }
                else
                {
                    this.m_instName = string.Empty;     // AcqUtil queries the instrument name, e.g. new MS_Instrument_Data() provides a null for empty instrument data block !
                }
                // In a mass spec CDF file, all of these fields are in fact defined, so we
                // will only use those that are defined.
                if (admin_data != null)
                {
                    // A null field keeps the previous value, which is an empty string on a new
                    // object.
                    if (null != admin_data.experiment_title)
                    {
                        m_dataName = admin_data.experiment_title;
                    }
                    if (null != admin_data.comments)
                    {
                        m_miscInfo = admin_data.comments;
                    }
                    if (null != admin_data.operator_name)
                    {
                        m_operatorName = admin_data.operator_name;
                    }
                    if (null != admin_data.experiment_date_time)
                    {
                        m_dateAcq = admin_data.experiment_date_time;
                    }
                    if (null != admin_data.external_file_ref_0)
                    {
                        m_methName = admin_data.external_file_ref_0;
                    }
                    if (null != admin_data.source_file_reference)
                    {
                        m_sourceName = admin_data.source_file_reference;
                    }
                }
                if (null != raw_data)
                {
                    m_nScans = (uint)raw_data.nscans;
                    m_mass_format = raw_data.mass_format;
                    m_time_format = raw_data.time_format;
                    m_intensity_format = raw_data.intensity_format;

                    // Missing factors become 1 and a missing offset becomes 0, so raw values pass
                    // through unchanged.
                    m_mass_factor = CDF_VALUE_16(raw_data.mass_factor, 1);
                    m_time_factor = CDF_VALUE_16(raw_data.time_factor, 1);
                    m_intensity_factor = CDF_VALUE_16(raw_data.intensity_factor, 1);
                    m_intensity_offset = CDF_VALUE_16(raw_data.intensity_offset, 0);
                }
                // The global blocks are released once the needed fields have been copied into
                // members.
                ms_init_global(true, ref admin_data, ref sample_data, ref test_data, ref raw_data);
            }
            finally
            {
                // The handle is closed on both success and failure.
                ms_close(m_i32MS10FileHandle);
            }
        }

        internal static void msfaia_PerformXlate(string strInFileName, string strOutFileName)
        {
            OBJ_MSAIAFILE objMSAIAFile;
            CoreDA.OBJ_QUICKSILVERFILE objQuickSilverFile;
            double[] pdTime, pdInt;
            double dStartTime, dEndTime, dRetTime;

            string strOutFile = strOutFileName;
            uint u32NumScans;

            objMSAIAFile = new OBJ_MSAIAFILE(strOutFile);
            objQuickSilverFile = new CoreDA.OBJ_QUICKSILVERFILE();

            try
            {
                objQuickSilverFile.msdChemDataMSFile.OpenRead(strInFileName);
                ((IChromatographicDataFile)objQuickSilverFile).GetTimeRange(out dStartTime, out dEndTime);

                ((IChromatographicDataFile)objQuickSilverFile).GetNumPoints(out u32NumScans);

                CoreDA.OBJ_QUICKSILVERFILE am = objQuickSilverFile;

                // The output uses float for mass, time and intensity, has room for the two
                // instrument records written below, and the file handle is returned in iRet.
                int iRet = objMSAIAFile.ms_open_write(strOutFile, (int)GCMSAIA.ms_admin_expt_t.expt_centroid,
                        (int)u32NumScans, 2, (int)XLATE_NUM_FORMAT, (int)XLATE_NUM_FORMAT, (int)XLATE_NUM_FORMAT, 1, 1);

                if (iRet == MS_ERROR)
                {
                    throw new CommandProcessorException("IDS_ERR_FCOMMON_CREATE", string.Format(Properties.Resources.IDS_ERR_FCOMMON_CREATE, strOutFile));
                }

                fhs  datum = new fhs();
                IChromatographicDataFile k = am;

                k.GetHeaderString(HeaderStringCodes.DataName, out datum.dataName);
                k.GetHeaderString(HeaderStringCodes.MiscInfo, out datum.miscInfo);
                k.GetHeaderString(HeaderStringCodes.Inlet, out datum.inlet);
                k.GetHeaderString(HeaderStringCodes.Operator, out datum.operatorName);
                k.GetHeaderString(HeaderStringCodes.DateAcq, out datum.dateAcq);
                k.GetHeaderString(HeaderStringCodes.MethodName, out datum.methName);

                GetChannelInfo(strInFileName, out datum.fileName);

                objMSAIAFile.SetDestinationCDFGlobals(iRet, strOutFile ,datum.inlet, datum.miscInfo, datum.dataName, datum.operatorName, datum.methName, datum.dateAcq, (int) u32NumScans, XLATE_NUM_FORMAT, XLATE_NUM_FORMAT);

                ISpectralDataFile m_outPerform = am as ISpectralDataFile;

                // The source is read with 1-based indexes, while the output scan numbers are
                // 0-based.
                for(int s = 1; s <= u32NumScans; s++)
                {
                    uint utflag;
                    m_outPerform.GetScanByIndex((uint)s, out pdTime, out pdInt, out dRetTime, out utflag);

                    uint u32Points = (uint)pdTime.Length;
                    GCMSAIA.MS_Raw_Per_Scan scanData = null;
                    objMSAIAFile.ms_init_per_scan(false, out scanData, null);

                    scanData.scan_no = s - 1;
                    scanData.actual_scan_no = (s - 1);
                    scanData.points = (int)u32Points;
                    scanData.flags = 0;

                    // A scan with no points writes null arrays.
                    double[] masses   = scanData.points != 0 ? new double[u32Points] : null;
                    double[] ints     = scanData.points != 0 ? new double[u32Points] : null;

                    double sum = 0.0;
                    double max = 0.0;

                    for(int m = 0; m < u32Points; m++)
                    {
                        // The first array from GetScanByIndex holds m/z values, so it becomes the
                        // masses. mass_range_max is the largest m/z.
                        masses[m] = pdTime[m];
                        ints[m]   = pdInt[m];
                        sum      += pdInt[m];
                        if(max < pdTime[m])
                        {
                            max = pdTime[m];
                        }
                    }
                    scanData.total_intensity = sum;
                    scanData.mass_range_min = 0.0;
                    scanData.mass_range_max = max;

                    scanData.masses = masses;
                    scanData.intensities = ints;
                    scanData.flag_peaks = null;
                    scanData.flag_values = null;
                    // Retention time arrives in minutes and is stored in seconds.
                    scanData.scan_acq_time = dRetTime * 60.0;

                    objMSAIAFile.ms_write_per_scan(iRet, scanData, null);
                    objMSAIAFile.ms_init_per_scan(true, out scanData, null);
                }
                datum = null;
                objMSAIAFile.ms_close(iRet);
            }
            finally
            {
                objQuickSilverFile.Dispose();
            }
        }

        private static void GetChannelInfo(string str, out string strEnd)
        {
            // This returns the text after the last backslash. For example, C:\x\run.D gives run.D.
            int i;
            for (i = str.Length - 1; i >= 0; i--)
            {
                if (str[i] == '\\' || str[i] == System.IO.Path.DirectorySeparatorChar)
                {
                    i++;
                    break;
                }
            }

            strEnd = str.Substring(i);
        }

        private static void GetInletCode(string inletName, out GCMSAIA.ms_test_inlet_t inletCode)
        {
            string w = inletName;

            // The comparison is exact and case-sensitive. Any other name, including "gc", maps to
            // inlet_other.
            if (string.Compare(w, "GC") == 0)
            {
                inletCode = GCMSAIA.ms_test_inlet_t.inlet_capillary;
            }
            else if (string.Compare(w, "TS") == 0)
            {
                inletCode = GCMSAIA.ms_test_inlet_t.inlet_ts;
            }
            else if (string.Compare(w, "PB") == 0)
            {
                inletCode = GCMSAIA.ms_test_inlet_t.inlet_pb;
            }
            else if (string.Compare(w, "DIP") == 0)
            {
                inletCode = GCMSAIA.ms_test_inlet_t.inlet_direct;
            }
            else
            {
                inletCode = GCMSAIA.ms_test_inlet_t.inlet_other;
            }
        }

        /// <summary>
        /// Convert the DateTime data type within Sentry to a CDF-acceptable convert_datestring
        /// </summary>
        private static void convert_datestring(string strDate, out MS_Date_Time dt)
        {
            bool isMinSpecified = false;

            int nIndex = 0;

            dt = new MS_Date_Time();

            // A null or empty date leaves every field at zero and skips the current-time fallback.
            if (string.IsNullOrEmpty(strDate))
            {
                return;
            }

            while (nIndex < strDate.Length && strDate[nIndex] == ' ')
            {
                ++nIndex;
            }

            if (nIndex != strDate.Length)
            {
                if (strDate[nIndex] >= '0' && strDate[nIndex] <= '9')
                {
                    int n = getnumfromstring(strDate, ref nIndex);

                    if (n > 0 && !string.IsNullOrEmpty(strDate))
                    {
                        dt.day = n;

                        while (nIndex < strDate.Length && strDate[nIndex] == ' ')
                        {
                            ++nIndex;
                        }

                        n = matchmonth(strDate, nIndex);
                        // A month matches only on the first three characters, with exact case (for
                        // example "Mar"), and parsing then continues after them.
                        if (n > 0 && strDate[nIndex + 3] != 0)
                        {
                            dt.month = n;
                            nIndex += 3;

                            while (nIndex < strDate.Length && strDate[nIndex] == ' ')
                            {
                                ++nIndex;
                            }

                            if (nIndex != strDate.Length)
                            {
                                if (strDate[nIndex] >= '0' && strDate[nIndex] <= '9')
                                {
                                    n = getnumfromstring(strDate, ref nIndex);
                                    if (n >= 0 && !string.IsNullOrEmpty(strDate))
                                    {
                                        // Two-digit years below 70 become 20xx and the rest become
                                        // 19xx. For example, 45 becomes 2045 and 85 becomes 1985.
                                        // Three-digit years get 1900 added, so 105 becomes 2005.
                                        if (n < 100)
                                        {
                                            if (n < 70) //changed for y2k
                                            {
                                                n += 2000;
                                            }
                                            else
                                            {
                                                n += 1900;
                                            }
                                        }
                                        else
                                        {
                                            if (n < 1900) //if not a valid year
                                            {
                                                n += 1900;
                                            }
                                        }

                                        dt.year = n;

                                        while (nIndex < strDate.Length && strDate[nIndex] == ' ')
                                        {
                                            ++nIndex;
                                        }

                                        if (nIndex != strDate.Length)
                                        {
                                            if (strDate[nIndex] >= '0' && strDate[nIndex] <= '9')
                                            {
                                                n = getnumfromstring(strDate, ref nIndex);
                                                if (n > 0 && !string.IsNullOrEmpty(strDate))
                                                {
                                                    dt.hour = n;
                                                    // Only the character right after the hour is
                                                    // skipped, and it must be ':' for minutes to be
                                                    // read.
                                                    ++nIndex;

                                                    if (strDate[nIndex - 1] == ':' && nIndex != strDate.Length)
                                                    {
                                                        if (strDate[nIndex] >= '0' && strDate[nIndex] <= '9')
                                                        {
                                                            n = getnumfromstring(strDate, ref nIndex);
                                                            if (n > 0 && !string.IsNullOrEmpty(strDate))
                                                            {
                                                                dt.minute = n;
                                                                dt.second = 0;

                                                                while (nIndex < strDate.Length && strDate[nIndex] == ' ')
                                                                {
                                                                    ++nIndex;
                                                                }

                                                                bool isAmPm = true;
                                                                // Only lowercase 'a' or 'p' is recognised. 12a
                                                                // becomes hour 0, 3p becomes 15, and 12p stays 12.
                                                                if (strDate[nIndex] == 'a')
                                                                {
                                                                    if (dt.hour == 12)
                                                                    {
                                                                        dt.hour = 0;
                                                                    }
                                                                }
                                                                else if (strDate[nIndex] == 'p')
                                                                {
                                                                    if (dt.hour != 12)
                                                                    {
                                                                        dt.hour += 12;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    isAmPm = false;
                                                                }

                                                                // Without an am/pm marker, the parsed fields are
                                                                // dropped and the current time is used below.
                                                                if (isAmPm)
                                                                {
                                                                    DateTime startOfThisYear = DateTime.Now;
                                                                    TimeSpan differenceToGMT = startOfThisYear.ToLocalTime() - startOfThisYear;
                                                                    int diffFromMinutes = (int)differenceToGMT.TotalMinutes;
                                                                    int diffFromHours = (int)differenceToGMT.TotalHours;
                                                                    short adj;
                                                                    //Account for daylight savings time..
                                                                    if (startOfThisYear.IsDaylightSavingTime())
                                                                        adj = 1;
                                                                    else
                                                                        adj = 0;
                                                                    adj -= (short)diffFromHours;
                                                                    // The differential is written as hhmm. For example,
                                                                    // an adjustment of 1 gives 100.
                                                                    dt.differential = (short)(adj * 100);

                                                                    // A zone offset that is not a whole number of hours
                                                                    // adds or removes 30 minutes, and CheckDateRollover
                                                                    // corrects the minutes to match.
                                                                    if (diffFromMinutes % 60 != 0)
                                                                    {
                                                                        isMinSpecified = true;
                                                                        dt.differential += diffFromMinutes > 0 ? (short)-30 : (short)30;
                                                                    }
                                                                    dt.hour -= adj;

                                                                    CheckDateRollover(dt, isMinSpecified);
                                                                    return;
                                                                }
                                                            }
                                                        }
                                                    }

                                                }

                                            }

                                        }

                                    }

                                }

                            }

                        }
                    }

                }
            }

            DateTime now = DateTime.Now;

            convert_time(dt, now);
        }

        private static void convert_time(MS_Date_Time dt, DateTime st)
        {
            if (dt == null)
                return;

            // All fields are overwritten, so anything parsed earlier is replaced by this time.
            dt.year = st.Year;
            dt.month = st.Month;
            dt.day = st.Day;

            dt.hour = st.Hour;
            dt.minute = st.Minute;
            dt.second = st.Second;

            DateTime now = DateTime.Now;
            TimeSpan tssinceGMT = now.ToLocalTime() - now;

            int nHoursSinceGMT   = (int) tssinceGMT.TotalHours;
            int nMinutesSinceGMT = (int)tssinceGMT.TotalMinutes;

            int nTimeShift = now.IsDaylightSavingTime() ? 1 : 0;
            nTimeShift -= nHoursSinceGMT ;
            dt.differential = (short)(nTimeShift*100);

            if (nMinutesSinceGMT % 60 != 0)
            {
                if (nMinutesSinceGMT > 0)
                {
                    dt.differential -= 30;
                }
                else
                {
                    dt.differential += 30;
                }
            }
        }

        static int[] mondaytbl = new int[] { 31,28,31, 30,31,30, 31,31,30, 31,30,31 };
        static string[] monarray = new string[] { "Jan" , "Feb" , "Mar" , "Apr" , "May" , "Jun" , "Jul" , "Aug" , "Sep" , "Oct" , "Nov" , "Dec" };

        private static void CheckDateRollover(MS_Date_Time dt, bool bMinutes)
        {
            // A non-negative differential can push the hour below 0, so the date steps back one
            // day, across month and year ends when needed.
            if (dt.differential >= 0)
            {
                if (bMinutes)
                {
                    if (dt.minute >= 30)
                    {
                        dt.minute -= 30;
                    }
                    else
                    {
                        dt.minute += 30;
                        --dt.hour;
                    }
                }
                if (dt.hour < 0)
                {
                    dt.hour += 24;
                    --dt.day;
                    if (dt.day < 1)
                    {
                        if (dt.month == 1)
                        {
                            dt.month = 12;
                            dt.day = 31;
                            --dt.year;
                        }
                        else
                        {
                            --dt.month;
                            dt.day = mondaytbl[dt.month-1];
                            // In a leap year, stepping back into February lands on the 29th.
                            if (dt.month == 2 && dt.year % 4 == 0 && (dt.year % 100 != 0 || dt.year % 400 == 0))
                            {
                                dt.day = 29;
                            }
                        }
                    }
                }

            }
            else
            {
                if (bMinutes)
                {
                    if (dt.minute < 30)
                    {
                        dt.minute += 30;
                    }
                    else
                    {
                        dt.minute -= 30;
                        ++dt.hour;
                    }
                }
                // A negative differential can push the hour above 23, so the date steps forward
                // one day.
                if (dt.hour > 23)
                {
                    dt.hour -= 24;
                    ++dt.day;
                    if (dt.month == 2 && (dt.year % 4 == 0)) //WATCH OUT FOR YEAR 2100
                    {
                        if (dt.year % 100 != 0 || dt.year % 400 == 0)
                        {
                            ++mondaytbl[1];
                        }
                    }
                    if (dt.day > mondaytbl[dt.month-1])
                    {
                        // The month length is subtracted. For example, day 32 of January becomes
                        // day 1 of February.
                        dt.day -= (byte)mondaytbl[dt.month-1];
                        ++dt.month;
                        if (dt.month > 12)
                        {
                            ++dt.year;
                            dt.month = 1;
                        }
                    }
                }

            }
        }

        private static int getnumfromstring(string strNumeral, ref int index)
        {
            int sum = 0;
            int i = index;

            // Digits are read from index onward, and index is left on the first non-digit.
            while ((i < strNumeral.Length) && strNumeral[i] <= '9' && strNumeral[i] >= '0' && strNumeral[i] != 0)
            {
                sum = sum * 10 + (int)(strNumeral[i] - '0');
                ++i;
            }

            index = i;

            // When the digits run to the end of the string, -1 is returned, so a number with
            // nothing after it counts as not found.
            if (i == strNumeral.Length)
                return -1;
            else
                return sum;
        }

        private static int matchmonth(string strMonth, int index)
        {
            if (index >= strMonth.Length)
            {
                return -1;
            }

            // Fewer than three characters left means no month, and -1 is returned.
            string w = strMonth.Substring(index);
            if (3 > w.Length)
            {
                return -1;
            }         

            w = w.Substring(0, 3);

            int j = -1;
            int k = -1;
            for (k = 0; k < 12; k++)
            {
                if (string.Compare(monarray[k], w) == 0)
                {
                    j = 1;
                    break;
                }
            }

            if (j == 1)
            {
                // Months are 1-based. For example, "Jan" gives 1.
                return k + 1;
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Get the maximum TIC intensity found in the file.
        /// 7.28.05: no longer used for GUI application, but don't want to remove until upgrading DA interface.
        /// </summary>
        private uint GetMaxSignal()
        {
            return (uint)m_max_inten;
        }
        #endregion Axcess Translation MS1.X/AIA

        #region AIA Writing

        /// <summary>
        /// convenience method to set the values for the MS10 MS_Instrument_Data structure,
        /// order here is not important
        /// </summary>
        private short WriteInstrument(int cdfid, int inst_no, string name, string id, string manufacturer,
            string model_number, string serial_number, string software_version, string firmware_version,
            string operating_system, string application_software, string comments)
        {
            GCMSAIA.MS_Instrument_Data instrument = new GCMSAIA.MS_Instrument_Data();
            ms_init_instrument(false, ref instrument);

            instrument.inst_no = inst_no;
            instrument.name = (name == null) ? null : name;
            instrument.id = (id == null) ? null : id;
            instrument.manufacturer = (manufacturer == null) ? null : manufacturer;
            instrument.model_number = (model_number == null) ? null : model_number;
            instrument.serial_number = (serial_number == null) ? null : serial_number;
            instrument.software_version = (software_version == null) ? null : software_version;
            instrument.firmware_version = (firmware_version == null) ? null : firmware_version;
            instrument.operating_system = (operating_system == null) ? null : operating_system;
            instrument.application_software = (application_software == null) ? null : application_software;
            instrument.comments = (comments == null) ? null : comments;

            int ret_val = ms_write_instrument(cdfid, instrument);
            ms_init_instrument(true, ref instrument);

            // A failed write returns MS_ERROR, which the callers report as IDS_ERR_FCOMMON_WRITE.
            if (ret_val == MS_ERROR)
                return (MS_ERROR);
            return (MS_NO_ERROR);
        }

        /// <summary>
        /// Sets the destination CDF to the correct global data.
        /// <param name="i32DestinationCDF">Connection to the opened ms10 file for writing</param>
        /// <param name="destCDFname">name of the destination file</param>
        /// <param name="inlet">inlet name</param>
        /// <param name="miscInfo">comments to store</param>
        /// <param name="dataName">experiment title</param>
        /// <param name="operatorName">operator name</param>
        /// <param name="methName">method name</param>
        /// <param name="DateAcq">acquisition date</param>
        /// <param name="nScans">number of scans</param>
        /// <param name="massFormat">size of the mass data to store</param>
        /// <param name="intensityFormat">size of the intensity data to store</param>
        /// </summary>
        private void SetDestinationCDFGlobals(int i32DestinationCDF, string destCDFname, string inlet, string miscInfo, string dataName,
            string operatorName, string methName, string DateAcq, int nScans,
            GCMSAIA.ms_data_format_t massFormat, GCMSAIA.ms_data_format_t intensityFormat
            )
        {
            GCMSAIA.MS_Admin_Data        admin_data  = new GCMSAIA.MS_Admin_Data();
            GCMSAIA.MS_Sample_Data       sample_data = new GCMSAIA.MS_Sample_Data();
            GCMSAIA.MS_Test_Data         test_data   = new GCMSAIA.MS_Test_Data();
            GCMSAIA.MS_Raw_Data_Global   raw_data    = new GCMSAIA.MS_Raw_Data_Global();

            ms_init_global(false, ref admin_data, ref sample_data, ref test_data, ref raw_data);
            GetInletCode(inlet, out test_data.ms_inlet);

            MS_Date_Time dt;
            // These fixed values are written into every output header.
            admin_data.dataset_completeness = "C1"; // Hard coded strings from AIA, deprecated
            admin_data.ms_template_revision = "1.01";

            if (!string.IsNullOrEmpty(miscInfo))
            {
                string datafile = miscInfo;
                admin_data.comments = datafile;
            }
            else
            {
                admin_data.comments = null;
            }
            // Everything is allocated, it just is content empty.
            admin_data.dataset_origin = "Anytown, ST";
            admin_data.dataset_owner = null;

            if (!string.IsNullOrEmpty(dataName))
            {
                string datafile = dataName;
                admin_data.experiment_title = datafile;
            }
            else
            {
                admin_data.experiment_title = null;
            }

            string ptrData = DateAcq;
            // The date is formatted right after parsing, because dt is reused and overwritten with
            // the current time below.
            convert_datestring(ptrData, out dt);
            ms_convert_date(dt);
            admin_data.experiment_date_time = dt.string_;

            DateTime now = DateTime.Now;
            convert_time(dt, now);
            ms_convert_date(dt);
            admin_data.netcdf_date_time = dt.string_;

            admin_data.experiment_type = GCMSAIA.ms_admin_expt_t.expt_centroid;
            admin_data.experiment_x_ref_0 = null;
            admin_data.experiment_x_ref_1 = null;
            admin_data.experiment_x_ref_2 = null;
            admin_data.experiment_x_ref_3 = null;

            if (!string.IsNullOrEmpty(operatorName))
            {
                string name = operatorName;
                admin_data.operator_name = name;
            }
            else
            {
                admin_data.operator_name = null;
            }
            admin_data.source_file_reference = null;
            admin_data.source_file_format = null;
            admin_data.source_file_date_time = null;

            if (!string.IsNullOrEmpty(methName))
            {
                string name = methName;
                admin_data.external_file_ref_0 = name;
            }
            else
            {
                admin_data.external_file_ref_0 = null;
            }
            admin_data.external_file_ref_1 = null;
            admin_data.external_file_ref_2 = null;
            admin_data.external_file_ref_3 = null;
            admin_data.languages = null;
            admin_data.number_times_processed = 1;
            admin_data.number_times_calibrated = 0;

            admin_data.calibration_history_0 = null;
            admin_data.calibration_history_1 = null;
            admin_data.calibration_history_2 = null;
            admin_data.calibration_history_3 = null;
            admin_data.post_expt_program_name = null;
            admin_data.pre_expt_program_name = null;
            admin_data.error_log = null;

            raw_data.nscans = nScans;
            raw_data.mass_format = massFormat;
            raw_data.intensity_format = intensityFormat;
            // Unit factors and a zero offset make readers take the stored values as they are.
            raw_data.mass_factor =  raw_data.time_factor = raw_data.intensity_factor = 1.0;
            raw_data.intensity_offset = 0;
            raw_data.has_masses = true;
            raw_data.has_times = false;

            //handle global write here, replaces pTempCDFFields in original code.
            if (ms_write_global(i32DestinationCDF, admin_data, sample_data, test_data, raw_data)== MS_ERROR) //write global data
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_WRITE", string.Format(Properties.Resources.IDS_ERR_FCOMMON_WRITE, destCDFname));
            }

            ms_init_global(true, ref admin_data, ref sample_data, ref test_data, ref raw_data);
            //end global write

            //write instrument information

            //First time for the GC:
            if (WriteInstrument(i32DestinationCDF, 0, "Gas Chromatograph", null,null, null, null, null, null, null, null, null) == MS_ERROR)
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_WRITE", string.Format(Properties.Resources.IDS_ERR_FCOMMON_WRITE, destCDFname));
            }
            //Second time for the MSD:
            if (WriteInstrument(i32DestinationCDF, 1, "Mass Spectrometer", null, null, null, null, null, null, null, null, null) == MS_ERROR)
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_WRITE", string.Format(Properties.Resources.IDS_ERR_FCOMMON_WRITE, destCDFname));
            }
        }

        /// <summary>
        /// Convert a time/date structure to the netCDF-compliant ISO 8601 representation.
        /// </summary>
        private static int ms_convert_date(MS_Date_Time dt)
        {
            if (dt == null)
                return -1;

            StringBuilder sbFullString = new StringBuilder(20);

            // The output is yyyyMMddHHmmss followed by a sign and a 4-digit differential. For
            // example, 2005-03-07 14:05:00 with differential 0 gives "20050307140500+0000".
            put_number(sbFullString, 4, dt.year);
            put_number(sbFullString, 2, dt.month);
            put_number(sbFullString, 2, dt.day);
            put_number(sbFullString, 2, dt.hour);
            put_number(sbFullString, 2, dt.minute);
            put_number(sbFullString, 2, dt.second);
            sbFullString.Append(dt.differential >= 0 ? '+' : '-');
            put_number(sbFullString, 4, dt.differential);

            dt.string_ = sbFullString.ToString();

            return 0;
        }

        private static void put_number(StringBuilder sbFullString, int numChars, int intToFormat)
        {           
            StringBuilder sb = new StringBuilder(10);           // Prefix    "{0:"
            sb.Append("{0:");

            for (int i = 0; i < numChars; ++i)
            {
                sb.Append("0");                                 // Insert required number of zeroes representing decimal placeholders
            }
            sb.Append("}");                                     // Suffix   "}"

            // The zeros set a minimum width and pad short values. For example, 7 with 2 characters
            // gives "07". Longer values are not cut.
            string strFormattedInt = string.Format(sb.ToString(), intToFormat);     // Optionally pad with zeroes, if placeholders were specified

            sbFullString.Append(strFormattedInt);                    // Add into date/time string
        }
        #endregion AIA Writing

        #region Archer Translation (MassHunter 1.0)
        /// <summary>
        /// Set up the contents structure for writing to a .D
        /// </summary>
        private static Contents SetUpContents(string strInstrumentName)
        {
            Contents contents = new Contents();

            contents.AcquiredTime = DateTime.Now;
            contents.InstrumentName = strInstrumentName;
            contents.MeasurementType = MeasurementType.MassSpectrometry;

            return contents; 
        }

        /// <summary>
        /// This is method is called from AIFUI to convert an AIA file to a .D/.MS directory in Archer.
        /// </summary>
        /// <param name="source">Source MassHunter file name.</param>
        /// <param name="destination">Destination user-specified file name in which to save the .D directory.</param>
        internal static void msfaia_AIAToArcher(string source, string destination)
        {
            IBaseDataWriter iWriter = new BaseDataWriter();

            // A checksum is generated for the files written into the .D directory.
            iWriter.GenerateChecksum = true;

            string strDirectory = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            string strXSDFile = Path.Combine(strDirectory, "MSDChemMSScan.xsd");

            // Create the .D directory
            string strExtension = Path.GetExtension(destination);
            if (string.Compare(strExtension, "D") != 0)
            {
                destination = Path.ChangeExtension(destination, ".D");
            }
            // The schema file is looked up next to the running assembly.
            iWriter.CreateDataFile(destination, strXSDFile, false);

            // Set up the contents
            Contents contents = SetUpContents("INST");

            // Write the contents
            iWriter.BeginStoringData(contents);

            try
            {
                Sample sample = new Sample();
                sample.SampleName = "testSampleName";
                sample.DataFileNamePath = "testDataFileNamePath";
                sample.AcqMethodNamePath = "testAcqFileNamePath";
                SampleCustomAttribute[] customAttributes = new SampleCustomAttribute[2];

                customAttributes[0] = new SampleCustomAttribute();
                customAttributes[0].AttributeName = "Expected Barcode";
                customAttributes[0].AttributeValue = string.Empty;

                customAttributes[1] = new SampleCustomAttribute();
                customAttributes[1].AttributeName = "Sample Amount";
                customAttributes[1].AttributeValue = string.Empty;

                sample.DilutionFactor = 1.0;
                sample.CustomAttributes = customAttributes;

                // The scans and sample fields must be filled before WriteSample, which stores the
                // sample as it stands at that point.
                ProcessMSDataFiles(iWriter, source, destination, sample);

                iWriter.WriteSample(sample);
            }
            finally
            {
                // Storing is always closed, even if the translation throws.
                iWriter.EndStoringData();
            }
        }

        /// <summary>
        /// Do the when-in-Rome and translate him and store him in the new language. 
        /// </summary>
        /// <param name="iWriter">Writer of the destination data file.</param>
        /// <param name="source">Source file name.</param>
        /// <param name="destination">Destination file name.</param>
        /// <param name="sample">Data structure of type IBaseDataWriter.Sample</param>
        private static void ProcessMSDataFiles(IBaseDataWriter iWriter, string source, string destination, Sample sample)
        {
            OBJ_MSAIAFILE msFileData;

            OBJOP_CREATE(source, out msFileData);

            msFileData.TranslateScanByScan(iWriter);

            msFileData.ObtainMSSampleInformation(sample);
        }

        /// <summary>
        /// Obtain the sample information from the file to be translated
        /// </summary>
        /// <param name="sampleInformation"></param>
        private void ObtainMSSampleInformation(Sample sampleInformation)
        {
            string stringValue;
            OBJ_MSAIAFILE aFile = (OBJ_MSAIAFILE)this;

            // get the header string
            aFile.GetHeaderString(HeaderStringCodes.MiscInfo, out stringValue);

            //set the comments to sample information
            if (stringValue.Length > 0)
                sampleInformation.Comments = stringValue;

            // get the header string
            aFile.GetHeaderString(HeaderStringCodes.SampleName, out stringValue);

            //set the sampleID to sample information
            if (stringValue.Length > 0)
                sampleInformation.SampleId = stringValue;

            // get the header string
            aFile.GetHeaderString(HeaderStringCodes.DataName, out stringValue);

            //set the sampleName to sample information
            if (stringValue.Length > 0)
                sampleInformation.SampleName = stringValue;

            // get the header string
            int intValue;
            // GetHeaderInteger answers 0 for every code, so the sample position is written as "0".
            aFile.GetHeaderInteger(HeaderIntegerCodes.RackPosition, out intValue);
            sampleInformation.SamplePosition = intValue.ToString();

            //get the operator
            aFile.GetHeaderString(HeaderStringCodes.Operator, out stringValue);
            if (stringValue.Length > 0)
                sampleInformation.UserName = stringValue;

            // get the header string
            aFile.GetHeaderString(HeaderStringCodes.SampleNameRackPos, out stringValue);

            // This fills the "Expected Barcode" attribute (index 0, matching EXPECTED_BARCODE).
            if (stringValue.Length > 0)
                sampleInformation.CustomAttributes[0].AttributeValue = stringValue;

            //get the acquisition date
            string stringDateOfAcq;
            GetHeaderString(HeaderStringCodes.DateAcq, out stringDateOfAcq);
            DateTime equivalent;
            MakeEquivalentDateTime(stringDateOfAcq, out equivalent);
            sampleInformation.AcqTime = equivalent;
        }

        /// <summary>
        /// Make a date and time equivalent that will be accepted by Archer and MassHunter 
        /// </summary>
        /// <param name="dateTimeOfAcq">string containing the original date.</param>
        /// <param name="equivalent">date time to return the equivalent datetime to.</param>
        private void MakeEquivalentDateTime(string dateTimeOfAcq, out DateTime equivalent)
        {
            equivalent = DateTime.Now;
            // This expects yyyyMMddHHmmss in the first 14 characters, the layout ms_convert_date
            // writes. A shorter string gives the current time. A part that fails to parse becomes
            // 0, and a 0 month or day makes the DateTime constructor throw.
            if (14 > dateTimeOfAcq.Length)
            {
                return;
            }

            int intValue;
            int.TryParse(dateTimeOfAcq.Substring(0, 4), out intValue);
            int year = intValue;
            int.TryParse(dateTimeOfAcq.Substring(4, 2), out intValue);
            int month = intValue;
            int.TryParse(dateTimeOfAcq.Substring(6, 2), out intValue);
            int day = intValue;
            int.TryParse(dateTimeOfAcq.Substring(8, 2), out intValue);
            int hour = intValue;
            int.TryParse(dateTimeOfAcq.Substring(10, 2), out intValue);
            int minute = intValue;
            int.TryParse(dateTimeOfAcq.Substring(12, 2), out intValue);
            int second = intValue;

            equivalent = new DateTime(year, month, day, hour, minute, second);
        }

        /// <summary>
        /// Read from the data file, convert from net cdf, write to our own data file
        /// </summary>
        /// <param name="iWriter">Writer of the destination data file.</param>
        private void TranslateScanByScan(IBaseDataWriter iWriter)
        {
            ScanHeader scanHeader = NewScanHeader();

            // The scan header and time segments must be written before BeginWritingData.
            iWriter.WriteScanHeader(scanHeader);

            OBJ_MSAIAFILE thisFile   = this;
            ISpectralDataFile iGetSpecData = (ISpectralDataFile)this;

            uint numberOfScans;
            int iNumberOfScans;

            thisFile.GetNumPoints(out numberOfScans);

            MSTimeSegments timeSegmentList = GetTimeSegments();

            iWriter.WriteTimeSegments(timeSegmentList);

            Device device = NewDevice();

            iWriter.BeginWritingData(device);

            // Scan IDs start at 1 and rise by one per written record.
            m_i32ScanID = 1;
            iNumberOfScans = (int)numberOfScans;
            for (int iCycleCounter = 1; iCycleCounter <= iNumberOfScans; ++iCycleCounter)
            {
                ProcessOneCycle(iWriter, iGetSpecData, iCycleCounter);
            }
            iWriter.EndWritingData();
        }

        /// <summary>
        /// Establish the device object for use in archer and mass hunter
        /// </summary>
        /// <returns>Device object</returns>
        private static Device NewDevice()
        {
            Device device = new Device();

            device.ModelName = string.Empty;
            device.DeviceName = "SingleQuadrupole";
            device.DeviceType = DeviceType.Acquisition;
            device.OrdinalNumber = 1;
            device.SerialNumber = "1";
            device.StoredDataType = StoredDataType.MassSpectralData;
            return device;
        }

        /// <summary>
        /// get the time segments from a given AIA file.
        /// </summary>
        /// <returns>time segments</returns>
        private MSTimeSegments GetTimeSegments()
        {
            OBJ_MSAIAFILE am = (OBJ_MSAIAFILE)this;
            ISpectralDataFile actualFile = (ISpectralDataFile)this;
            MSTimeSegments timeSegList = new MSTimeSegments();

            Timesegment[] timeSegments = new Timesegment[1];
            timeSegments[0] = new Timesegment();

            // Get the total number of scans in the AIA File, as we need to initialize the AgD timesegments object.
            uint numberOfScans;
            am.GetNumPoints(out numberOfScans);

            int i32numberOfScans = (int)numberOfScans;
            timeSegments[0].NumberOfScans = i32numberOfScans;

            // A file without scans is rejected, because the start and end times below read scans 1
            // and n.
            if (timeSegments[0].NumberOfScans == 0)
                throw new ApplicationException("This AIA Data file has no spectral records!");

            // Translate the available start scan number to the corresponding time
            double startTime;
            actualFile.ScanIndexToRetentionTime(out startTime, 1);
            timeSegments[0].Starttime = startTime;

            // Translate the available end scan number to the corresponding time
            double endTime;
            actualFile.ScanIndexToRetentionTime(out endTime, (uint)i32numberOfScans);
            timeSegments[0].Endtime = endTime;
            timeSegments[0].TimeSegmentID = 1;
            timeSegments[0].FixedCycleLength = false;
            timeSegList.TimeSegments = timeSegments;

            return timeSegList;
        }

        /// <summary>
        /// Set up a tidy ScanHeader object for the purpose of encapsulating an AIA file data block and
        /// its explanatory header block of information.
        /// </summary>
        /// <returns>ScanHeader object</returns>
        private static ScanHeader NewScanHeader()
        {
            ScanHeader scanHeader = new ScanHeader();
            scanHeader.DeviceType = DeviceType.Acquisition;
            scanHeader.ScanRecordPadding = 0;
            scanHeader.NumOfSpectraPerScan = 1;
            SpectrumFormat scanFormat = new SpectrumFormat();
            scanFormat.MSStorageMode = MSStorageMode.SpectrumAndPeaks;
            scanFormat.CompressionScheme = CompressionScheme.None;
            scanFormat.XSamplingType = XSamplingType.UnEvenlySampled;
            scanFormat.FormatId = TheSpectralFormatID;

            PointValueFormat[] pointValueFormatArray = new PointValueFormat[2];

            PointValueFormat xAxisFormat = new PointValueFormat();
            xAxisFormat.Type = DataValueType.X_Axis;
            xAxisFormat.ScaleFactor = 1;
            xAxisFormat.DataType = DataFileValueDataType.Double;
            xAxisFormat.StorageScheme = PointValueStorageScheme.AxisValues;
            pointValueFormatArray.SetValue(xAxisFormat, 0);

            PointValueFormat yAxisFormat = new PointValueFormat();
            yAxisFormat.Type = DataValueType.Y_Axis;
            yAxisFormat.ScaleFactor = 1;
            yAxisFormat.DataType = DataFileValueDataType.Double;
            yAxisFormat.StorageScheme = PointValueStorageScheme.AxisValues;
            pointValueFormatArray.SetValue(yAxisFormat, 1);

            for (int i = 0; i < pointValueFormatArray.GetLength(0); ++i)
            {
                scanFormat.AddElement(pointValueFormatArray[i]);
            }
            scanHeader.AddElement(scanFormat);

            return scanHeader;
        }

        /// <summary>
        /// Process one cycle - one single MS for single Quad systems.
        /// </summary>
        /// <param name="iWriter">Writer of the destination data file</param>
        /// <param name="spectralFile">Spectral file instance</param>
        /// <param name="iCycleCounter1Based">Current index in the spectra collection 1-based</param>
        private void ProcessOneCycle(IBaseDataWriter iWriter, ISpectralDataFile spectralFile, int iCycleCounter1Based)
        {
            BinaryFileInfo[] binaryFileInfoArray = new BinaryFileInfo[1];
            ScanDetails[] scanDetailsArray = new ScanDetails[1];

            double dSpectrumRetentionTime;
            double[] dMZ = null;
            double[] dIntensity = null;
            uint u32ScanDataIntegrityStatus;

            spectralFile.GetScanByIndex((UInt32)iCycleCounter1Based, out dMZ, out dIntensity, out dSpectrumRetentionTime, out u32ScanDataIntegrityStatus);

            GenerateOneSpectralRecord(dMZ, dIntensity, iCycleCounter1Based, dSpectrumRetentionTime, ref binaryFileInfoArray[0], ref scanDetailsArray[0], MSScanType.Single);

            iWriter.WriteData(binaryFileInfoArray, scanDetailsArray);
        }

        /// <summary>
        /// Generate one spectral record for storing in the .D directory
        /// </summary>
        /// <param name="dMZ">array of mass-to-charge ratios</param>
        /// <param name="dIntensity">array of actual intensities</param>
        /// <param name="i32CycleCounter">count of spectra</param>
        /// <param name="dSpectrumRetentionTime">retenetion time of the spectrum</param>
        /// <param name="binaryFileInfo">the spectrum in AgD Binaryfile format to return</param>
        /// <param name="scanDetails">the scanDetails for the file overall</param>
        /// <param name="scanType">Scan type for the scan in question.</param>
        private void GenerateOneSpectralRecord(double[] dMZ, double[] dIntensity,
            int i32CycleCounter, double dSpectrumRetentionTime, ref BinaryFileInfo binaryFileInfo,
            ref ScanDetails scanDetails, MSScanType scanType)
        {
            binaryFileInfo = new BinaryFileInfo();

            SetBinaryFileInfo(binaryFileInfo, dMZ, dIntensity);

            double dMinX, dMaxX, dMaxY, dBasePeakMZ, dBasePeakValue, dTIC;
            GetSpectrumStatistics(dMZ, dIntensity, out dMinX, out dMaxX,
                out dMaxY, out dBasePeakMZ, out dBasePeakValue, out dTIC);

            SpectrumParams spectrumParams = NewSpectrumParams(dMinX, dMaxX, dMaxY);

            scanDetails = NewScanDetails(m_i32ScanID, i32CycleCounter, dSpectrumRetentionTime,
                spectrumParams, dBasePeakMZ, dBasePeakValue, dTIC, scanType);

            ++m_i32ScanID;
        }

        /// <summary>
        /// Create a new SpectrumParams object with the passed in properties
        /// </summary>
        /// <param name="dMinX">Min m/z value</param>
        /// <param name="dMaxX">Max m/z value</param>
        /// <param name="dMaxY">Max intensity value</param>
        /// <returns>the SpectrumParams object created</returns>
        private static SpectrumParams NewSpectrumParams(double dMinX, double dMaxX, double dMaxY)
        {
            SpectrumParams spectrumParams = new SpectrumParams();
            spectrumParams.SpectrumFmtId = TheSpectralFormatID;
            spectrumParams.MinX = dMinX;
            spectrumParams.MaxX = dMaxX;
            // MinY is set to double.MaxValue, not taken from the data.
            spectrumParams.MinY = double.MaxValue;
            spectrumParams.MaxY = dMaxY;
            return spectrumParams;
        }

        /// <summary>
        /// Create a new ScanDetails object with the passed in properties
        /// </summary>
        /// <param name="i32ScanID">scan ID of the object to create</param>
        /// <param name="i32CycleID">cycle ID of the object to create</param>
        /// <param name="dSpectrumRetentionTime">retention time of the object to create</param>
        /// <param name="spectrumParams">the SpectrumParams object to include in this scan details object</param>
        /// <param name="dBasePeakMZ">the base peak m/z value to store in the scan details object</param>
        /// <param name="dBasePeakValue">the base peak value to store in the scan details object</param>
        /// <param name="dTIC">the total ion count to store in the scan details object</param>
        /// <param name="scanType">Scan type for the scan in question.</param>
        /// <returns>the ScanDetails object created</returns>
        private static ScanDetails NewScanDetails(int i32ScanID, int i32CycleID, double dSpectrumRetentionTime,
            SpectrumParams spectrumParams, double dBasePeakMZ, double dBasePeakValue, double dTIC,
            MSScanType scanType)
        {
            ScanDetails scanDetails = new ScanDetails();
            scanDetails.BasePeakMZ = dBasePeakMZ;
            scanDetails.BasePeakValue = dBasePeakValue;
            scanDetails.TIC = dTIC;
            scanDetails.AddElement(spectrumParams);
            scanDetails.AbundanceLimit = 0;
            scanDetails.CollisionEnergy = 0;
            scanDetails.CycleNumber = i32CycleID;
            scanDetails.Fragmentor = 0;
            scanDetails.IonMode = IonizationMode.EI;
            scanDetails.IonPolarity = IonPolarity.Positive;
            // Single scans get method ID 1, and every other scan type gets 2.
            scanDetails.MethodID = (scanType == MSScanType.Single) ? 1 : 2;
            scanDetails.MSLevel = MSLevel.MS;
            scanDetails.MSScanType = scanType;
            scanDetails.MZOfInterest = 0;
            scanDetails.SamplingPeriod = 0;
            scanDetails.ScanID = i32ScanID;
            scanDetails.ScanTime = dSpectrumRetentionTime;
            scanDetails.Status = 0;
            scanDetails.TimeSegmentID = 1;
            scanDetails.MeasuredMassRangeMax = 1050.0;
            scanDetails.MeasuredMassRangeMin = 0;
            return scanDetails;
        }

        /// <summary>
        /// Set the binary file we want to write from the 
        /// x-y coordinates obtained from the arrays passed in
        /// </summary>
        /// <param name="binaryFileInfo">BinaryFileInfo object to set the scan data into</param>
        /// <param name="dMZ">array of mass-to-charge ratios</param>
        /// <param name="dIntensity">array of actual intensities</param>
        private void SetBinaryFileInfo(BinaryFileInfo binaryFileInfo, double[] dMZ, double[] dIntensity)
        {
            binaryFileInfo.SetScanData(TheSpectralFormatID, DataValueType.X_Axis, dMZ);
            binaryFileInfo.SetScanData(TheSpectralFormatID, DataValueType.Y_Axis, dIntensity);
        }

        /// <summary>
        /// Get extreme values of masses and intensities, base peak m/z, and abundance.  Abundance is found in the TIC,
        /// and calculated by adding all the intensities.
        /// </summary>
        /// <param name="dMZ">mass to charge ratios</param>
        /// <param name="dIntensity">actual intensity</param>
        /// <param name="dMinX">methods OUT param minimum mass returned from this method</param>
        /// <param name="dMaxX">methods OUT param maximum mass returned from this method</param>
        /// <param name="dMaxY">methods OUT param maximum intensity returned from this method</param>
        /// <param name="dBasePeakMZ">methods OUT param the base peak m/z to return from the method</param>
        /// <param name="dBasePeakValue">methods OUT param the base peak intensity to return from the method</param>
        /// <param name="dTIC">methods OUT param the total ion count to return from the method</param>
        private static void GetSpectrumStatistics(double[] dMZ, double[] dIntensity,
            out double dMinX, out double dMaxX, out double dMaxY, out double dBasePeakMZ,
            out double dBasePeakValue, out double dTIC)
        {
            // An empty spectrum leaves MinX at double.MaxValue, MaxX and MaxY at double.MinValue,
            // and the base peak and TIC at 0.
            dMinX = double.MaxValue;
            dMaxX = double.MinValue;
            dMaxY = double.MinValue;
            dBasePeakMZ = 0;
            dBasePeakValue = 0;
            dTIC = 0;

            int nMZs = dMZ.Length;
            for (int j = 0; j < nMZs; ++j)
            {
                if (dMZ[j] > dMaxX)
                {
                    dMaxX = dMZ[j];
                }
                if (dMZ[j] < dMinX)
                {
                    dMinX = dMZ[j];
                }
                // The strict comparison keeps the first of equal maxima as the base peak.
                if (dIntensity[j] > dMaxY)
                {
                    dMaxY = dIntensity[j];
                    dBasePeakMZ = dMZ[j];
                    dBasePeakValue = dIntensity[j];
                }
                dTIC += dIntensity[j];
            }
        }

        #endregion Archer Translation (MassHunter 1.0)
    }
}
