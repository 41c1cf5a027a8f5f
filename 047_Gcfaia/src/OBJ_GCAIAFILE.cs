/*
 * Reads chromatograms from GC AIA CDF files through one GCAIA library wrapper, and writes such
 * files from other chromatograph formats. Reading the header opens the file, loads the global
 * admin, sample and raw records plus instrument record 0 into cached header strings and a scan
 * count, then closes it. Each chromatogram request reopens the file, reads the TIC with times in
 * seconds, and returns times in minutes, with optional intensity autoscaling. gcfaia_PerformXlate
 * loads a source file chosen by its instrument code and writes its header, a formatted timestamp
 * and its TIC into a new CDF file. gcfaia_GCAIAToMH copies an AIA chromatogram into a .D data file
 * through a base data writer, and the file handle field is set back to -1 after each read closes
 * the file.
 */
namespace Gcf_aia
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Schema;
    using Agilent.MassSpectrometry;
    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.MassSpectrometry.MSDChem;
    using Gcf_aia.Properties;
    using System.Reflection;

    /// <summary>
    /// Serves one AIA file through IChromatographicDataFile. Header fields are cached in the m_
    /// strings by GetDataFileHeader and handed out by GetHeaderString, while the chromatogram
    /// itself is read from disk again on every GetChromatogramByTime call. Instances built only
    /// with the public constructor have no header loaded until GetDataFileHeader runs.
    /// </summary>
    public class OBJ_GCAIAFILE : OBJ_BASECLASS, IChromatographicDataFile, IDisposable
    {
        #region Enumerations
        // ****************************************
        internal enum ms_data_format_t
        {
            data_short = 22,
            data_long = 23,
            data_float = 24,
            data_double = 25
        } // END: ms_data_format_t
        // ============================================
        internal enum ms_data_time_t
        {
            time_seconds = 26,
            time_minutes = 27,
            time_arbitrary = 28,
            time_other = 29
        }// END: ms_data_time_t
        // ============================================
        internal enum ms_data_intensity_t
        {
            intensity_counts = 30,
            intensity_cps = 31,
            intensity_volts = 32,
            intensity_current = 33,
            intensity_arbitrary = 34,
            intensity_other = 35
        }// END: ms_data_intensity_t
        // ============================================
        internal enum ms_data_uniform_t
        {
            uniform_yes = 36,
            uniform_no = 37,
            uniform_undetermined = 38
        } // END: ms_data_uniform_t
        // ============================================
        internal enum ms_test_separation_t
        {
            separation_glc = 6,
            separation_gsc = 7,
            separation_nplc = 8,
            separation_rplc = 9,
            separation_ielc = 10,
            separation_selc = 11,
            separation_iplc = 12,
            separation_olc = 13,
            separation_sfc = 14,
            separation_tlc = 15,
            separation_fff = 16,
            separation_cze = 17,
            separation_gc = 18,
            separation_lc = 19,
            separation_other = 20,
            separation_none = 21
        } // END: ms_test_separation_t
        // ============================================
        internal enum ms_sample_state_t
        {
            state_solid = 0,
            state_liquid = 1,
            state_gas = 2,
            state_supercrit = 3,
            state_plasma = 4,
            state_other = 5
        } // END: ms_sample_state_t
        #endregion Enumerations

        #region Variables
        /// <summary>
        /// Every gc_ and ms_ helper below goes through this one wrapper instance. The file handles
        /// it returns are plain ints, and gcfaia_PerformXlate treats -1 from ms_open_write as
        /// failure.
        /// </summary>
        private Agilent.MassSpectrometry.GCAIA g_GCAIA = new Agilent.MassSpectrometry.GCAIA();
        private const int MS_ERROR = (-1);
        private const int MS_NO_ERROR = 0;
        private const int EXPECTED_BARCODE = 0;
        private const int SAMPLE_AMOUNT = 1;
        /// <summary>
        /// Header fields that GetDataFileHeader fills and GetHeaderString returns. They start as
        /// empty strings, so GetHeaderString yields empty text rather than null for an object whose
        /// header has not been read.
        /// </summary>
        private string m_sourceName = string.Empty;
        private string m_inlet = string.Empty;
        private string m_dataName = string.Empty;
        private string m_miscInfo = string.Empty;
        private string m_operatorName = string.Empty;
        private string m_instName = string.Empty;
        private string m_dateAcq = string.Empty;
        private string m_methName = string.Empty;
        /// <summary>
        /// Holds the absolute path once gcfaia_NewDescriptor has run; the public constructor stores
        /// whatever path it is given, unchanged.
        /// </summary>
        private string m_fullFileName = string.Empty;
        /// <summary>
        /// Built by SetDisplayFileName and used by ToString and the headerstringDispFileName code;
        /// it stays empty until gcfaia_NewDescriptor runs.
        /// </summary>
        private string m_dispFileName = string.Empty;
        /// <summary>
        /// Start and end retention times, in minutes when no time factor is set. They are written
        /// only as a side effect of GetChromatogramByTime, so GetTimeRange reports 0 for both until
        /// a chromatogram has been read.
        /// </summary>
        private double m_dStartRetTime;
        private double m_dEndRetTime;
        /// <summary>
        /// Scan count from the raw record's nscans, set by GetDataFileHeader; GetChromatogramByTime
        /// sizes its output arrays and its loop bound from it, and GetNumPoints returns it.
        /// </summary>
        private uint m_nScans;
        /// <summary>
        /// A value above 0 turns on intensity autoscaling in GetChromatogramByTime and the misc
        /// info prefix in GetDataFileHeader; OBJOP_CREATE passes -1, which turns both off.
        /// </summary>
        private double m_intensity_factor;
        /// <summary>
        /// A value above 0 rescales returned times: GetChromatogramByTime divides seconds by 60 /
        /// m_time_factor. A value of 0 or less behaves like 1, giving minutes.
        /// </summary>
        private double m_time_factor;
        /// <summary>
        /// -1 means no file is open. Dispose closes the handle only when it differs from -1.
        /// </summary>
        private int m_MS10FileHandle = -1;
        /// <summary>
        /// Record objects shared by GetDataFileHeader; gc_init_global creates them on first use
        /// when they are still null.
        /// </summary>
        Agilent.MassSpectrometry.GCAIA.MS_Admin_Data admin_data;
        Agilent.MassSpectrometry.GCAIA.MS_Sample_Data sample_data;
        Agilent.MassSpectrometry.GCAIA.MS_Raw_Data_Global raw_data;
        #endregion Variables

        #region private_methods_
        /// <summary>
        /// Returns the library's handle for the opened file without checking it; callers store it
        /// in m_MS10FileHandle.
        /// </summary>
        private int gc_open_read(string fileName)
        {
            return g_GCAIA.ms_open_read(fileName);
        }

        /// <summary>
        /// Collects the source file's header strings in gcfaia_PerformXlate, where each field is
        /// filled through an out argument and then passed on to SetDestinationCDFGlobals.
        /// </summary>
        internal class fhs
        {
            internal string fileName = string.Empty;
            internal string miscInfo = string.Empty;
            internal string dataName = string.Empty;
            internal string dateAcq = string.Empty;
            internal string inlet = string.Empty;
            internal string operatorName = string.Empty;
            internal string methName = string.Empty;
        }

        internal class GC_Admin_Data
        {
            private int proxy;

            #region Constructor
            internal GC_Admin_Data(int proxy)
            {
                this.proxy = proxy;
            }
            #endregion Constructor

            #region Property_Definitions_
            internal string dataset_completeness
            {
                get;
                set;
            } = string.Empty;

            internal string ms_template_revision { get; set; } = string.Empty;

            internal string netcdf_revision = string.Empty;

            internal ms_test_separation_t separation_experiment_type { get; set; }

            internal string languages = string.Empty;

            internal int number_times_processed { get; set; }

            internal int number_times_calibrated { get; set; }

            internal string comments = string.Empty;

            internal string dataset_origin
            {
                get;
                set;
            } = string.Empty;

            internal string dataset_owner = string.Empty;

            internal string netcdf_date_time
            {
                get;
                set;
            } = string.Empty;

            internal string experiment_title
            {
                get;
                set;
            } = string.Empty;

            internal string experiment_date_time
            {
                get;
                set;
            } = string.Empty;

            internal string experiment_x_ref_0 = string.Empty;

            internal string experiment_x_ref_1 = string.Empty;

            internal string experiment_x_ref_2 = string.Empty;

            internal string experiment_x_ref_3 = string.Empty;

            internal string operator_name
            {
                get;
                set;
            } = string.Empty;

            internal string pre_expt_program_name = string.Empty;

            internal string post_expt_program_name = string.Empty;

            internal string source_file_reference
            {
                get;
                set;
            } = string.Empty;

            internal string source_file_format = string.Empty;

            internal string source_file_date_time = string.Empty;

            internal string external_file_ref_0
            {
                get;
                set;
            } = string.Empty;

            internal string external_file_ref_1 = string.Empty;

            internal string external_file_ref_2 = string.Empty;

            internal string external_file_ref_3 = string.Empty;

            internal string calibration_history_0 = string.Empty;

            internal string calibration_history_1 = string.Empty;

            internal string calibration_history_2 = string.Empty;

            internal string calibration_history_3 = string.Empty;

            internal string error_log = string.Empty;

            internal int number_instrument_components;
            #endregion Property_Definitions_
        }

        internal class GC_Sample_Data
        {
            private int proxy;

            #region Constructor
            internal GC_Sample_Data(int proxy)
            {
                this.proxy = proxy;
            }
            #endregion Constructor

            #region Property_Definitions_
            internal string external_id
            {
                get;
            }

            internal string internal_id = string.Empty;

            internal string receipt_date_time = string.Empty;

            internal string owner = string.Empty;

            internal string procedure_name = string.Empty;

            internal string matrix = string.Empty;

            internal string storage = string.Empty;

            internal string disposal = string.Empty;

            internal string history = string.Empty;

            internal string prep_procedure = string.Empty;

            internal string prep_comments = string.Empty;

            internal string manual_handling = string.Empty;

            internal ms_sample_state_t state = ms_sample_state_t.state_other;

            internal string comments = string.Empty;
            #endregion Property_Definitions_
        }
        internal class GC_Raw_Data_Global
        {
            private int proxy;

            #region Constructor
            internal GC_Raw_Data_Global(int proxy)
            {
                this.proxy = proxy;
            }
            #endregion Constructor

            #region Property_Definitions_
            internal ms_data_time_t retention_unit { get; set; } = ms_data_time_t.time_arbitrary;

            internal ms_data_uniform_t uniform_sampling_flag { get; set; } = ms_data_uniform_t.uniform_undetermined;

            internal ms_data_intensity_t intensity_units = ms_data_intensity_t.intensity_arbitrary;

            internal int nscans
            {
                get;
                set;
            }

            internal int has_times
            {
                get;
                set;
            }

            internal double intensity_factor
            {
                get;
                set;
            }

            internal double intensity_offset
            {
                get;
                set;
            }

            internal double time_factor
            {
                get;
                set;
            }

            internal string comments = string.Empty;
            #endregion Property_Definitions_
        }

        /// <summary>
        /// Callers use clear = false before filling or reading the records and clear = true once
        /// they are done with them. The records are passed by ref so a caller's null locals come
        /// back as new instances; SetDestinationCDFGlobals depends on that, since it starts with
        /// all three records null.
        /// </summary>
        private int gc_init_global(bool clear,
                                       ref Agilent.MassSpectrometry.GCAIA.MS_Admin_Data admin_data,
                                       ref Agilent.MassSpectrometry.GCAIA.MS_Sample_Data sample_data,
                                       ref Agilent.MassSpectrometry.GCAIA.MS_Raw_Data_Global raw_data)
        {
            // The records are handed to the library by value, so the library cannot replace them;
            // only the null checks below can swap in new objects.
            g_GCAIA.ms_init_global(clear ? 1 : 0,
                                 admin_data,
                                 sample_data,
                                 raw_data);

            if (object.ReferenceEquals(admin_data, null))
                admin_data = new Agilent.MassSpectrometry.GCAIA.MS_Admin_Data();

            if (object.ReferenceEquals(sample_data, null))
                sample_data = new Agilent.MassSpectrometry.GCAIA.MS_Sample_Data();

            if (object.ReferenceEquals(raw_data, null))
                raw_data = new Agilent.MassSpectrometry.GCAIA.MS_Raw_Data_Global();

            // Returns 0 whatever ms_init_global reported.
            return (0);
        }

        /// <summary>
        /// Fills the three records from an open handle and returns the library's status code
        /// unchanged.
        /// </summary>
        private int gc_read_global(int m_hFile,
                                    Agilent.MassSpectrometry.GCAIA.MS_Admin_Data admin_data,
                                        Agilent.MassSpectrometry.GCAIA.MS_Sample_Data sample_data,
                                        Agilent.MassSpectrometry.GCAIA.MS_Raw_Data_Global raw_data)
        {
            return g_GCAIA.ms_read_global(m_hFile,
                                        admin_data,
                                        sample_data,
                                        raw_data);
        }

        /// <summary>
        /// After the library call the ref argument is always replaced with a new, empty record, so
        /// the caller's variable is never null afterwards but no longer refers to the object that
        /// was passed in.
        /// </summary>
        private void gc_init_instrument(bool clear, ref Agilent.MassSpectrometry.GCAIA.MS_Instrument_Data instrument_data)
        {
            g_GCAIA.ms_init_instrument(clear, instrument_data);
            instrument_data = new Agilent.MassSpectrometry.GCAIA.MS_Instrument_Data();
        }

        internal class GC_Instrument_Data
        {
            private int proxy;

            #region Constructor
            internal GC_Instrument_Data(int proxy)
            {
                this.proxy = proxy;
            }
            #endregion Constructor

            #region Property_Definitions_
            internal int inst_no
            {
                get;
                set;
            }

            internal string name
            {
                get;
                set;
            }

            internal string id
            {
                get;
                set;
            }

            internal string manufacturer
            {
                get;
                set;
            }

            internal string model_number
            {
                get;
                set;
            }

            internal string serial_number
            {
                get;
                set;
            }

            internal string software_version
            {
                get;
                set;
            }

            internal string firmware_version
            {
                get;
                set;
            }

            internal string operating_system
            {
                get;
                set;
            }

            internal string application_software
            {
                get;
                set;
            }

            internal string comments
            {
                get;
                set;
            }
            #endregion Property_Definitions_
        }

        /// <summary>
        /// Reads one instrument record from an open handle. GetDataFileHeader sets inst_no on the
        /// record before calling, here to 0 for the first instrument.
        /// </summary>
        private int gc_read_instrument(int m_hFile, Agilent.MassSpectrometry.GCAIA.MS_Instrument_Data instrument_data)
        {
            return g_GCAIA.ms_read_instrument(m_hFile,
                                            instrument_data);
        }

        /// <summary>
        /// Returns 0 whatever the library's close did.
        /// </summary>
        private int gc_close(int m_hFile)
        {
            g_GCAIA.ms_close(m_hFile);
            return 0;
        }

        private void blow_away_tic_array()
        {
        }

        /// <summary>
        /// Reads the whole TIC as float arrays from the library and widens both to double copies.
        /// Times come back in seconds, as the conversions in GetChromatogramByTime show.
        /// </summary>
        private int gc_read_TIC(int m_hFile,
                                        ref uint u32Scans,
                                        out double[] dIntensity,
                                        out double[] dRTsec)
        {
            dIntensity = null;
            dRTsec = null;
            double[] dIntensityArray = null;
            double[] dRTsecArray = null;
            float[] fIntensity;
            float[] fRTsec;
            int lNumberOfScansInFloatArray;

            // This is a bit of a pain.  The problem is we don't know how to
            // marshal the call from GetChromatogramByTime directly to the TIC
            // retrieval function.
            int iRetVal = g_GCAIA.ms_read_TIC(m_hFile, out lNumberOfScansInFloatArray, out fIntensity, out fRTsec);
            // A nonzero status returns at once, leaving both out arrays null.
            if (iRetVal != 0)
                return iRetVal;
            dIntensityArray = new double[fIntensity.Length];
            dRTsecArray = new double[fRTsec.Length];
            // The loop bound is the intensity array's length, so the time array must be at least
            // as long as the intensity array.
            for (int i = 0; i < dIntensityArray.Length; i++)
            {
                dIntensityArray[i] = (double)fIntensity[i];
                dRTsecArray[i] = (double)fRTsec[i];
            }
            dIntensity = dIntensityArray;
            dRTsec = dRTsecArray;
            return iRetVal;
        }

        /// <summary>
        /// Creates a CDF file for writing with room for nScans scans and nInst instrument records.
        /// A nonzero do_times becomes true; gcfaia_PerformXlate passes 1. The returned handle is -1
        /// on failure, as the caller checks.
        /// </summary>
        private int ms_open_write(string filename, int nScans, int nInst, int do_times)
        {
            Boolean bDoTimes = (do_times == 0) ? false : true;

            int retCode = g_GCAIA.ms_open_write(filename, nScans, nInst, bDoTimes);
            return retCode;
        }

        /// <summary>
        /// Forwards one TIC block to the library. tic and rTime are parallel arrays of nTic
        /// entries, with rTime in seconds as gcfaia_PerformXlate prepares them; delay, run and
        /// interval describe the same time axis.
        /// </summary>
        private void ms_write_TIC(int hOutFile,
                                            int nTic,
                                            float fDetMax,
                                            float fDetMin,
                                            float fDly,
                                            float fRun,
                                            float fInterv,
                                            float[] tic,
                                            float[] rTime)
        {
            g_GCAIA.ms_write_TIC(hOutFile,
                                                        nTic,
                                                        fDetMax,
                                                        fDetMin,
                                                        fDly,
                                                        fRun,
                                                        fInterv,
                                                        tic,
                                                        rTime);
        }

        /// <summary>
        /// Returns the library's status, which is 0 on success; SetDestinationCDFGlobals treats -1
        /// as a failed write.
        /// </summary>
        private int gc_write_global(int m_hFile,
                                        Agilent.MassSpectrometry.GCAIA.MS_Admin_Data admin_data,
                                        Agilent.MassSpectrometry.GCAIA.MS_Sample_Data sample_data,
                                        Agilent.MassSpectrometry.GCAIA.MS_Raw_Data_Global raw_data)
        {
            int ret_val = g_GCAIA.ms_write_global(m_hFile, admin_data, sample_data, raw_data);
            if (ret_val != 0)
                return ret_val;
            return (0);
        }

        /// <summary>
        /// Writes one instrument record; the record's inst_no picks its slot among the nInst slots
        /// reserved by ms_open_write.
        /// </summary>
        private int gc_write_instrument(int hOutFile, Agilent.MassSpectrometry.GCAIA.MS_Instrument_Data inst_data)
        {
            int iRetVal = g_GCAIA.ms_write_instrument(hOutFile, inst_data);
            return iRetVal;
        }

        #endregion private_methods_

        #region internal_methods
        /// <summary>
        /// Throws CommandProcessorException with IDS_ERR_FCOMMON_DATAFILE for a null or empty name
        /// or a file that does not exist, using the name as given in the message. Otherwise it
        /// builds the object, stores the scale factors, reads the header and sets the display name,
        /// in that order.
        /// </summary>
        internal static void gcfaia_NewDescriptor(string strDataFileName, double intensityFactor, double timeFactor, out OBJ_GCAIAFILE gcaiaFile)
        {
            // check to see if the filename is not empty first
            if (String.IsNullOrEmpty(strDataFileName))
                throw new CommandProcessorException("IDS_ERR_FCOMMON_DATAFILE",
                                                string.Format(Resources.IDS_ERR_FCOMMON_DATAFILE,
                                                              strDataFileName));

            // make the file names fully qaulified path names
            String strFullName;
            // GetFullPath resolves a relative name against the current directory, so the stored
            // path does not change if the working directory changes later.
            strFullName = Path.GetFullPath(strDataFileName);

            if (File.Exists(strFullName) == false)
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_DATAFILE",
                                                    string.Format(Resources.IDS_ERR_FCOMMON_DATAFILE,
                                                                  strDataFileName));
            }

            // create object1
            CreateGCAIAFileObj(strFullName, out gcaiaFile);
            // The factors must be set before GetDataFileHeader, which builds m_miscInfo from them.
            gcaiaFile.m_intensity_factor = intensityFactor;
            gcaiaFile.m_time_factor = timeFactor;
            gcaiaFile.m_fullFileName = strFullName;
            // Opens, reads and closes the file, filling the header fields and m_nScans.
            gcaiaFile.GetDataFileHeader();

            // Alter the display name to make it friendlier.  If the header string starts
            // with "[BSB", up to its first seven characters are kept as a device prefix.
            // Then the name of the directory containing the datafile is added.
            String oldDispName;
            gcaiaFile.GetHeaderString(HeaderStringCodes.headerstringOperatorName, out oldDispName);
            // The caller's original name is passed, not the full path, so for a bare name such as
            // "data.cdf" the folder part is empty and the display name is just "data.cdf".
            gcaiaFile.SetDisplayFileName(strDataFileName, oldDispName);
        }

        /// <summary>
        /// Display name is an optional device prefix plus the parent folder name, combined with the
        /// file name. For example, "C:\runs\Sample12\data.cdf" with an operator string "[BSB123xyz"
        /// gives deviceID "[BSB123Sample12" and a display name of that prefix, a separator and
        /// "data.cdf". Without the prefix it is "Sample12" joined with "data.cdf".
        /// </summary>
        private void SetDisplayFileName(string fullPathName, string oldDispName)
        {
            String strDataFileName = Path.GetFileName(fullPathName);
            String sampleLogFolderName = Path.GetFileName(Path.GetDirectoryName(fullPathName));
            String deviceID;
            // Math.Min keeps a string shorter than seven characters, such as "[BSB1", whole
            // instead of overrunning it.
            if (oldDispName.StartsWith("[BSB"))
                deviceID = oldDispName.Substring(0, Math.Min(oldDispName.Length, 7));
            else
                deviceID = string.Empty;
            deviceID += sampleLogFolderName;
            this.m_dispFileName = Path.Combine(deviceID, strDataFileName);
        }

        /// <summary>
        /// Copies an AIA chromatogram into a .D data file. Creates a checksumming writer, creates
        /// the target against the schema file, starts a data block, and then builds a Sample with
        /// two custom attributes. The source is opened through OBJOP_CREATE, its signal is written
        /// and the sample fields are filled by ProcessAIAGCFile, and the sample is written.
        /// EndStoringData runs in finally so the data block is closed even if reading the source
        /// throws.
        /// </summary>
        internal static void gcfaia_GCAIAToMH(string source, string destination)
        {
            // Create a base data writer
            IBaseDataWriter iWriter = new BaseDataWriter();
            iWriter.GenerateChecksum = true;

            // Create data file
            string resourcePath = Path.Combine(Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName, "MSDChemMSScan.xsd");
            string ext = Path.GetExtension(destination);
            if (0 != string.Compare(ext, "D"))
            {
                // ChangeExtension replaces any existing extension, so "out.cdf" becomes "out.D".
                destination = Path.ChangeExtension(destination, ".D");
            }
            iWriter.CreateDataFile(destination, resourcePath, false);

            // Begin writing data
            Contents storedContents = SetUpContents("TST");
            iWriter.BeginStoringData(storedContents);
            try
            {
                Sample storedSample = new Sample();
                storedSample.DataFileNamePath = "testDataFileNamePath";
                storedSample.AcqMethodNamePath = "testAcqFileNamePath";
                storedSample.CustomAttributes = new SampleCustomAttribute[2];
                storedSample.CustomAttributes[0] = new SampleCustomAttribute();
                storedSample.CustomAttributes[0].AttributeName = "Expected Barcode";
                storedSample.CustomAttributes[0].AttributeValue = "";
                storedSample.CustomAttributes[1] = new SampleCustomAttribute();
                storedSample.CustomAttributes[1].AttributeName = "Sample Amount";
                storedSample.CustomAttributes[1].AttributeValue = "1.0";

                OBJ_GCAIAFILE goTest;

                // OBJOP_CREATE reads the header with both factors at -1, so the chromatogram comes
                // back unscaled with times in minutes.
                OBJOP_CREATE(source, out goTest);

                // Must run before WriteSample, since it fills the sample's name, user, acquisition
                // time and method path from the source header.
                goTest.ProcessAIAGCFile(iWriter, source, destination, storedSample);

                iWriter.WriteSample(storedSample);
            }
            finally
            {
                iWriter.EndStoringData();
            }
        }

        /// <summary>
        /// Rereads the header, reads the full chromatogram, and writes it as one non-MS signal. It
        /// then copies header values into the sample: the name always (falling back to
        /// "testSampleName"), acquisition time when a date is present, and the user name and method
        /// path only when the sample has none yet.
        /// </summary>
        private void ProcessAIAGCFile(IBaseDataWriter iWriter, string source, string destination,
            Agilent.MassSpectrometry.DataAnalysis.Sample sample)
        {
            GetDataFileHeader();

            double[] pdTimesMin;
            double[] pdIntensity;
            // Equal bounds make GetChromatogramByTime return every scan in the file.
            GetChromatogramByTime(0, 0, out pdTimesMin, out pdIntensity);

            // Write the signal
            int signalOrdinalInRun = 1;
            // The first two times give the start and step: points at 0.50 and 0.51 minutes give
            // start 0.50 and interval 0.01. The chromatogram therefore needs at least two points.
            WriteNonMSData(iWriter, pdTimesMin[0], pdTimesMin[1], pdIntensity, "GC-AIA", signalOrdinalInRun);

            if (0 < m_dataName.Length)
                sample.SampleName = m_dataName;
            else
                sample.SampleName = "testSampleName";
            if (0 == sample.UserName.Length && 0 < m_operatorName.Length)
                sample.UserName = m_operatorName;
            if (0 < m_dateAcq.Length)
                sample.AcqTime = FromAIADateTime(m_dateAcq);
            // gcfaia_GCAIAToMH presets AcqMethodNamePath to a non-empty value, so on that path the
            // header method name is not copied here.
            if (0 == sample.AcqMethodNamePath.Length && 0 < m_methName.Length)
                sample.AcqMethodNamePath = m_methName;
        }

        /// <summary>
        /// Reads fixed digit positions: year from characters 0-3, then month, day, hour, minute and
        /// second as two-digit pairs. A field that is too short or does not parse stays 0.
        /// "19960710224215+0000" becomes 10 July 1996 22:42:15.
        /// </summary>
        private static DateTime FromAIADateTime(string aiaDateTime)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int minute = 0;
            int second = 0;

            if (4 <= aiaDateTime.Length)
                int.TryParse(aiaDateTime.Substring(0, 4), out year);
            if (6 <= aiaDateTime.Length)
                int.TryParse(aiaDateTime.Substring(4, 2), out month);
            if (8 <= aiaDateTime.Length)
                int.TryParse(aiaDateTime.Substring(6, 2), out day);
            if (10 <= aiaDateTime.Length)
                int.TryParse(aiaDateTime.Substring(8, 2), out hour);
            if (12 < aiaDateTime.Length)
                int.TryParse(aiaDateTime.Substring(10, 2), out minute);
            if (14 < aiaDateTime.Length)
                int.TryParse(aiaDateTime.Substring(12, 2), out second);

            // Any impossible combination, such as month 0 from a string like "1996" alone, makes
            // the constructor throw, and the catch turns that into DateTime.MinValue.
            try
            {
                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Writes one device block holding one signal. The writer must also implement
        /// IBaseNonMSDataWriter. Begin and End must bracket AddSignal.
        /// </summary>
        private void WriteNonMSData(IBaseDataWriter iWriter, double dFirstChromPoint, double dSecondChromPoint,
            double[] chromPoints, string strModelName, int iSignalOrdinal)
        {
            IBaseNonMSDataWriter iNmsdWriter = (iWriter as IBaseNonMSDataWriter);

            Device nmsDeviceInfo = new Device();
            nmsDeviceInfo.DeviceName = "GC";
            nmsDeviceInfo.ModelName = strModelName;
            nmsDeviceInfo.OrdinalNumber = iSignalOrdinal;
            nmsDeviceInfo.SerialNumber = "1";
            nmsDeviceInfo.DeviceType = DeviceType.Chromatographic;
            nmsDeviceInfo.StoredDataType = StoredDataType.AllNonMS;
            iNmsdWriter.BeginWritingNonMSDataForDevice(nmsDeviceInfo);

            double dStartTime = dFirstChromPoint;
            double dEndTime = dSecondChromPoint;
            // The fifth argument is the step between points, not an end time, so the signal is
            // described as evenly spaced from dStartTime.
            iNmsdWriter.AddSignal("My Chromatogram", "The Main Signal", dStartTime, dEndTime - dStartTime, "intensity", chromPoints);

            iNmsdWriter.EndWritingNonMSDataForDevice();
        }

        /// <summary>
        /// AcquiredTime is the moment of conversion, not the acquisition time from the file.
        /// </summary>
        private static Contents SetUpContents(string strInstrumentName)
        {
            return new Contents
            {
                AcquiredTime = DateTime.Now,
                InstrumentName = strInstrumentName,
                MeasurementType = MeasurementType.Chromatographic
            };
        }

        /// <summary>
        /// Mutable date parts shared by the date parsers, the time-zone helpers and
        /// gc_convert_date. differential is a signed offset in hhmm form, so 100 prints as "+0100"
        /// and -530 as "-0530". string_ holds the formatted result.
        /// </summary>
        internal class GC_Date_Time
        {
            internal int year;
            internal int month;
            internal int day;
            internal int hour;
            internal int minute;
            internal int second;
            internal int differential;
            internal string string_ = string.Empty;
        }

        /// <summary>
        /// Converts a chromatograph file into an AIA CDF file. The instrument code from
        /// ChromatographFileType picks the loader and, later, the date parser. The full time range
        /// is read, the target opened, header strings gathered, globals and instrument records
        /// written, then the TIC written in seconds and the file closed. The loader is disposed in
        /// finally whichever path is taken.
        /// </summary>
        internal static void gcfaia_PerformXlate(string sourceFileName, string destinationFileName, CommandProcessor cp)
        {
            Gcfpaws.OBJ_GC5890FILE g5890pro = null;
            Gcf6890.OBJ_GC6890FILE g6890pro = null;
            Gcf7890.OBJ_GC7890FILE g7890pro = null;

            int iinstno = MSDChemUtil.ChromatographFileType(sourceFileName);

            try
            {
                IChromatographicDataFile gcprofile;

                // Built only to reach the instance write helpers; no file is read through it.
                OBJ_GCAIAFILE destinationFile = new OBJ_GCAIAFILE(destinationFileName);

                switch (iinstno)
                {
                    case 5890:
                        Gcfpaws.OBJ_GC5890FILE.OBJOP_CREATE(sourceFileName, out g5890pro);
                        gcprofile = g5890pro;
                        break;
                    case 6890:
                        Gcf6890.OBJ_GC6890FILE.OBJOP_CREATE(sourceFileName, out g6890pro);
                        gcprofile = g6890pro;
                        break;
                    case 7890:
                    // Any code other than 5890 or 6890 uses the 7890 loader.
                    default:
                        Gcf7890.OBJ_GC7890FILE.OBJOP_CREATE(sourceFileName, out g7890pro);
                        gcprofile = g7890pro;
                        break;
                }

                string destCDFname = destinationFileName;

                // get the retention time
                double dStartRetTime, dEndRetTime;
                double[] pdTimeArray;
                double[] pdIntensityArray;
                gcprofile.GetTimeRange(out dStartRetTime, out dEndRetTime);
                // The loaders return times in minutes; they are scaled to seconds below.
                gcprofile.GetChromatogramByTime(dStartRetTime, dEndRetTime, out pdTimeArray, out pdIntensityArray);

                // MS open write, with room for the two instrument records SetDestinationCDFGlobals writes
                int iDestCDF = destinationFile.ms_open_write(destCDFname, pdTimeArray.Length, 2, 1);

                // A failed open returns silently without an exception; the finally block still
                // disposes the loader.
                if (-1 == iDestCDF)
                    return;

                // Get the required file header information
                fhs fHS = new fhs();
                gcprofile.GetHeaderString(HeaderStringCodes.headerstringSampleName, out fHS.dataName);
                gcprofile.GetHeaderString(HeaderStringCodes.headerstringMiscInfo, out fHS.miscInfo);
                gcprofile.GetHeaderString(HeaderStringCodes.headerstringInletString, out fHS.inlet);
                gcprofile.GetHeaderString(HeaderStringCodes.headerstringOperatorName, out fHS.operatorName);
                gcprofile.GetHeaderString(HeaderStringCodes.headerstringDateTime, out fHS.dateAcq);
                gcprofile.GetHeaderString(HeaderStringCodes.headerstringMethodName, out fHS.methName);
                // Only the source file's name without its folder goes into source_file_reference.
                GetChannelInfo(sourceFileName, out fHS.fileName);

                // Initialize globals
                destinationFile.SetDestinationCDFGlobals(iDestCDF,
                                                            destCDFname,
                                                            fHS.fileName,
                                                            fHS.miscInfo,
                                                            fHS.dataName,
                                                            fHS.operatorName,
                                                            fHS.methName,
                                                            fHS.dateAcq,
                                                            pdTimeArray.Length,
                                                            iinstno);

                // Write data values
                float[] fTimeArray = new float[pdTimeArray.Length];
                float[] fIntensityArray = new float[pdTimeArray.Length];

                for (int i = 0; i < pdTimeArray.Length; i++)
                {
                    // Minutes to seconds: 1.5 minutes becomes 90 seconds.
                    fTimeArray[i] = (float)(pdTimeArray[i] * 60);
                    fIntensityArray[i] = (float)pdIntensityArray[i];
                }

                // Delay is the first time, run is last minus first, and the interval is run over
                // n-1 steps. For 601 points from 60 to 660 seconds this gives fDly 60, fRun 600
                // and fInterv 1.0. The code indexes the first and last element, so it needs at
                // least one point.
                float fDly = fTimeArray[0];
                float fRun = fTimeArray[pdTimeArray.Length - 1] - fDly;
                float fInterv = (float)(fRun / (pdTimeArray.Length - 1.0));

                // Fixed detector limits written with every file, not taken from the data.
                float fDetMax = 3000000000.0F;
                float fDetMin = 0;

                destinationFile.ms_write_TIC(iDestCDF,
                                                pdTimeArray.Length,
                                                fDetMax,
                                                fDetMin,
                                                fDly,
                                                fRun,
                                                fInterv,
                                                fIntensityArray,
                                                fTimeArray);
                fIntensityArray = null;
                fTimeArray = null;

                // Only reached on the success path; an exception from SetDestinationCDFGlobals
                // skips this close.
                destinationFile.gc_close(iDestCDF);

                fHS = null;
            }
            finally
            {
                // Disposes the loader made for the same code. The null-conditional calls cover an
                // exception thrown before the loader was created.
                switch (iinstno)
                {
                    case 5890:
                        g5890pro?.Dispose();
                        break;
                    case 6890:
                        g6890pro?.Dispose();
                        break;
                    case 7890:
                    default:
                        g7890pro?.Dispose();
                        break;
                }
            }
        }

        /// <summary>
        /// This returns the text after the last backslash (or system separator), or the whole
        /// string if there is none.
        /// </summary>
        static private void GetChannelInfo(String strToAnalyze, out String strEnd)
        {
            // Scans back from the last character to the last separator and steps one past it:
            // "C:\data\run1.ch" finds the separator at index 7 and returns "run1.ch" from index 8.
            int nEnd = strToAnalyze.Length - 1;
            for (; nEnd >= 0; nEnd--)
            {
                if ('\\' == strToAnalyze[nEnd] || System.IO.Path.DirectorySeparatorChar == strToAnalyze[nEnd])
                {
                    ++nEnd;
                    break;
                }
            }

            strEnd = strToAnalyze.Substring(nEnd);
        }

        #region SetDestinationCDFGlobals_
        // sets the required globals for the destination CDF file before writing those values
        private void SetDestinationCDFGlobals(int hDestCDF,
                                                                string destCDFname,
                                                                string FileName,
                                                                string miscInfo,
                                                                string dataName,
                                                                string operatorName,
                                                                string methName,
                                                                string DateAcq,
                                                                int nScans,
                                                                int iinstno)
        {
            Agilent.MassSpectrometry.GCAIA.MS_Admin_Data admin = null;
            Agilent.MassSpectrometry.GCAIA.MS_Sample_Data sample = null;
            Agilent.MassSpectrometry.GCAIA.MS_Raw_Data_Global raw = null;
            int ret_val;

            // Initialize
            gc_init_global(false, ref admin, ref sample, ref raw);

            // Each optional text field below is set to null when the source value is null or
            // empty, so missing header values are stored as absent rather than as empty text.
            admin.dataset_completeness = "C1";
            // not required
            admin.ms_template_revision = "1.01";

            // Comments (= misc info)
            if (!string.IsNullOrEmpty(miscInfo))
                admin.comments = miscInfo;
            else
                admin.comments = null;

            admin.dataset_origin = "Example City, EX";
            //OPTIONAL; anything is fine
            admin.dataset_owner = null;

            // A name for this experiment (=dataName)
            if (!string.IsNullOrEmpty(dataName))
                admin.experiment_title = dataName;
            else
                admin.experiment_title = null;


            // Uses the library's own enum type, as the record field requires.
            admin.separation_experiment_type = Agilent.MassSpectrometry.GCAIA.ms_test_separation_t.separation_gc;

            GC_Date_Time dt;
            // Same selection rule as the loader switch: 5890 and 6890 have their own parsers and
            // every other code uses the 7890 parser.
            if (iinstno == 5890)
            {
                convert_5890datestring(DateAcq, out dt);
            }
            else if (6890 == iinstno)
            {
                convert_6890datestring(DateAcq, out dt);
            }
            else
            {
                convert_7890datestring(DateAcq, out dt);
            }
            // Formats dt into string_: 10 July 1996 22:42:15 with differential 100 becomes
            // "19960710224215+0100".
            gc_convert_date(dt);

            admin.experiment_date_time = dt.string_;

            System.DateTime st = System.DateTime.Now;

            // dt is reused, and every date part is overwritten with the current local time, so the
            // CDF creation time is "now" rather than the acquisition time.
            convert_time(dt, st);
            gc_convert_date(dt);

            admin.netcdf_date_time = dt.string_;


            admin.experiment_x_ref_0 = null;
            // Not required
            admin.experiment_x_ref_1 = null;
            admin.experiment_x_ref_2 = null;
            admin.experiment_x_ref_3 = null;

            // Operator name
            if (!string.IsNullOrEmpty(operatorName))
                admin.operator_name = operatorName;
            else
                admin.operator_name = null;


            // Named originating file name
            if (!string.IsNullOrEmpty(FileName))
                admin.source_file_reference = FileName;
            else
                admin.source_file_reference = null;


            admin.source_file_format = null;
            // Not required
            admin.source_file_date_time = null;


            if (!string.IsNullOrEmpty(methName))
                admin.external_file_ref_0 = methName;
            else
                admin.external_file_ref_0 = null;

            admin.external_file_ref_1 = null;
            admin.external_file_ref_2 = null;
            admin.external_file_ref_3 = null;
            admin.languages = null;
            // The output is recorded as processed once and never calibrated.
            admin.number_times_processed = 1;
            admin.number_times_calibrated = 0;

            admin.calibration_history_0 = null;
            admin.calibration_history_1 = null;
            admin.calibration_history_2 = null;
            admin.calibration_history_3 = null;
            // OPTIONAL
            admin.post_expt_program_name = null;
            admin.pre_expt_program_name = null;

            admin.error_log = null;
            // OPTIONAL

            admin.number_instrument_components = Settings.Default.NumberOfInstruments;

            // Times are in seconds with unit factors and no intensity offset, matching the seconds
            // that gcfaia_PerformXlate writes with ms_write_TIC.
            raw.nscans = nScans;
            raw.retention_unit = Agilent.MassSpectrometry.GCAIA.ms_data_time_t.time_seconds;
            raw.uniform_sampling_flag = Agilent.MassSpectrometry.GCAIA.ms_data_uniform_t.uniform_yes;
            raw.time_factor = 1.0;
            raw.intensity_factor = 1.0;
            raw.intensity_offset = 0.0;
            raw.has_times = false;

            ret_val = gc_write_global(hDestCDF,
                                        admin,
                                        sample,
                                        raw);

            // Only -1 counts as a failed write; any other return value is accepted.
            if (ret_val == (-1))
                throw new CommandProcessorException("IDS_ERR_FCOMMON_WRITE",
                                                            string.Format(Resources.IDS_ERR_FCOMMON_WRITE,
                                                                          destCDFname));

            // Clears the records once the write is done, before the instrument records are
            // written.
            gc_init_global(true, ref admin, ref sample, ref raw);

            String inst_name = "Gas Chromatograph";
            // The model string embeds the instrument code, so the 5890, 6890 and 7890 sources each
            // produce a different model number.
            String instrumentName = string.Format("Example {0}", iinstno);

            ret_val = WriteInstrument(hDestCDF,
                                                0,
                                                inst_name,
                                                null,
                                                "Example Instruments",
                                                instrumentName,
                                                null,
                                                null,
                                                null,
                                                null,
                                                null,
                                                null);

            if (ret_val == (-1))
                throw new CommandProcessorException("IDS_ERR_FCOMMON_WRITE",
                                                    string.Format(Resources.IDS_ERR_FCOMMON_WRITE,
                                                                  destCDFname));

            inst_name = "Mass Spectrometer";

            // The second record carries only a name; all other fields are null.
            ret_val = WriteInstrument(hDestCDF,
                                                1,
                                                inst_name,
                                                null,
                                                null,
                                                null,
                                                null,
                                                null,
                                                null,
                                                null,
                                                null,
                                                null);

            if (ret_val == -1)
                throw new CommandProcessorException("IDS_ERR_FCOMMON_WRITE",
                                                    string.Format(Resources.IDS_ERR_FCOMMON_WRITE,
                                                                  destCDFname));
        }

        // writes the instrument data to the data stream
        private short WriteInstrument(int cdfid,
                                        int inst_no,
                                        string name,
                                        string id,
                                        string manufacturer,
                                        string model_number,
                                        string serial_number,
                                        string software_version,
                                        string firmware_version,
                                        string operating_system,
                                        string application_software,
                                        string comments)
        {
            Agilent.MassSpectrometry.GCAIA.MS_Instrument_Data ins_data = null;

            // ins_data comes back non-null because gc_init_instrument always replaces its ref
            // argument.
            gc_init_instrument(false, ref ins_data);

            ins_data.inst_no = inst_no;
            ins_data.name = name == null ? null : name;
            ins_data.id = id == null ? null : id;
            ins_data.manufacturer = manufacturer == null ? null : manufacturer;
            ins_data.model_number = model_number == null ? null : model_number;
            ins_data.serial_number = serial_number == null ? null : serial_number;
            ins_data.software_version = software_version == null ? null : software_version;
            ins_data.firmware_version = firmware_version == null ? null : firmware_version;
            ins_data.operating_system = operating_system == null ? null : operating_system;
            ins_data.application_software = application_software == null ? null : application_software;
            ins_data.comments = comments == null ? null : comments;

            // Write INSTRUMENT DATA
            int ret_val = gc_write_instrument(cdfid, ins_data);

            // The record is cleared whether or not the write succeeded, and the result is checked
            // only afterwards.
            gc_init_instrument(true, ref ins_data);

            // A failed write returns -1, which the caller reports as IDS_ERR_FCOMMON_WRITE.
            if (ret_val == (-1))
                return (-1);

            return (0);
        }

        // get the gmt correction
        static private void convert_time(GC_Date_Time dt, System.DateTime st)
        {
            // A null dt is left alone.
            if (dt == null)
                return;

            dt.year = st.Year;
            dt.month = st.Month;
            dt.day = st.Day;
            dt.hour = st.Hour;
            dt.minute = st.Minute;
            dt.second = st.Second;

            System.DateTime ut = System.DateTime.Now;

            System.TimeSpan deltaTime = ut.ToLocalTime() - ut;

            int deltaHours = (int)(deltaTime.TotalHours);
            int deltaMinutes = (int)(deltaTime.TotalMinutes);
            short dst = (short)(ut.IsDaylightSavingTime() ? 1 : 0);

            dst -= (short)deltaHours;

            dt.differential = dst * 100;
            // A delta with a half-hour part moves the offset 30 minutes toward the sign of the
            // hours: a 330-minute delta gives hours 5, hence -500, and then -530.
            if (0 != (deltaMinutes % 60))
            {
                if (0 < deltaMinutes)
                    dt.differential -= 30;
                else
                    dt.differential += 30;
            }
        }

        /// <summary>
        /// Parses "day Mon year hour:minute am|pm". " 10 Jul 96 10:42 pm" gives day 10, month 7,
        /// year 1996, hour 22 and minute 42, with seconds 0. A complete parse with an a or p marker
        /// ends in ApplyGMTCorrection. Any check that fails falls through to the end, where
        /// convert_time replaces all fields with the current time. dt is set at the start, so the
        /// caller always gets an object back.
        /// </summary>
        static private void convert_5890datestring(string strDateTime, out GC_Date_Time dt)
        {
            GC_Date_Time tdt;
            tdt = new GC_Date_Time();
            dt = tdt;
            int index = 0;

            // advance past leading whitespace, if any
            for (; (index < strDateTime.Length) && (' ' == strDateTime[index]); ++index) ;

            int fieldValue;
            if ((index != strDateTime.Length) && ((strDateTime[index] >= '0') && (strDateTime[index] <= '9')))
            {
                // getnumfromstring moves index past the digits and returns -1 if they run to the
                // end of the string, so every field must be followed by more text.
                fieldValue = getnumfromstring(strDateTime, ref index);
                if ((fieldValue > 0) && (index < strDateTime.Length))
                {
                    tdt.day = fieldValue;

                    // advance past whitespace
                    for (; (index < strDateTime.Length) && (' ' == strDateTime[index]); ++index) ;

                    // Month names match case-sensitively against monarray, so "Jul" matches but
                    // "JUL" does not.
                    fieldValue = matchmonth(strDateTime, index);
                    if ((fieldValue > 0) && (strDateTime[index + 3] != '\0'))
                    {
                        tdt.month = fieldValue;
                        index += 3;

                        // advance past whitespace
                        for (; (' ' == strDateTime[index]) && (strDateTime[index] != '\0'); ++index) ;

                        if ((index != strDateTime.Length) && ((strDateTime[index] >= '0') && (strDateTime[index] <= '9')))
                        {
                            fieldValue = getnumfromstring(strDateTime, ref index);
                            if ((fieldValue >= 0) && (index != strDateTime.Length))
                            {
                                // Two-digit years pivot at 70: 05 becomes 2005 and 96 becomes
                                // 1996; values from 100 to 1899 get 1900 added, so 123 becomes
                                // 2023; 1900 and above are kept.
                                if (fieldValue < 100)
                                {
                                    if (fieldValue < 70)
                                        fieldValue += 2000;
                                    else
                                        fieldValue += 1900;
                                }
                                else if (fieldValue < 1900)
                                {
                                    fieldValue += 1900;
                                }

                                tdt.year = fieldValue;

                                // advance past whitespace
                                for (; (index < strDateTime.Length) && (' ' == strDateTime[index]); ++index) ;

                                if ((index != strDateTime.Length) && ((strDateTime[index] >= '0') && (strDateTime[index] <= '9')))
                                {
                                    fieldValue = getnumfromstring(strDateTime, ref index);
                                    // An hour of 0 fails this check, so only 1 to 12 style hours
                                    // are accepted.
                                    if ((fieldValue > 0) && (strDateTime[index] != '\0'))
                                    {
                                        tdt.hour = fieldValue;
                                        ++index;

                                        // The instrument essentially gives us an HH:MM:SS ... I'm going to enforce correct
                                        // processing here.
                                        if ((strDateTime[index - 1] == ':') && (index != strDateTime.Length) && ((strDateTime[index] >= '0') && (strDateTime[index] <= '9')))
                                        {
                                            fieldValue = getnumfromstring(strDateTime, ref index);
                                            if ((fieldValue >= 0) && (index != strDateTime.Length))
                                            {
                                                tdt.minute = fieldValue;
                                                tdt.second = 0;

                                                // advance past whitespace
                                                for (; ((' ' == strDateTime[index]) && (index < strDateTime.Length)); ++index) ;

                                                bool bAmPm = true;
                                                // Only lowercase markers are recognised: 12 am
                                                // becomes hour 0, 1 to 11 pm get 12 added, and 12 pm
                                                // stays 12.
                                                if ('a' == strDateTime[index])
                                                {
                                                    if (tdt.hour == 12)
                                                        tdt.hour = 0;
                                                }
                                                else if ('p' == strDateTime[index])
                                                {
                                                    if (tdt.hour != 12)
                                                        tdt.hour += 12;
                                                }
                                                else
                                                {
                                                    bAmPm = false;
                                                }

                                                // Without an am or pm marker the parsed values are
                                                // dropped in favour of the current time below.
                                                if (bAmPm)
                                                {
                                                    ApplyGMTCorrection(tdt);
                                                    return;
                                                }
                                            }   // integer minute verification
                                        }

                                    }       // integer hour verification
                                }
                            }           // integer year verification
                        }
                    }           // month combination verification
                }
            }

            // Reached on any parse failure.
            System.DateTime st = System.DateTime.Now;

            convert_time(tdt, st);
        }        // END: convert_5890datestring

        /// <summary>
        /// Accumulates consecutive decimal digits starting at index and leaves index on the first
        /// character after them. "12:30" from index 0 returns 12 with index 2. When the digits
        /// reach the end of the string it returns -1 instead, so callers reject a number that ends
        /// the text; no digits at index gives 0.
        /// </summary>
        static private int getnumfromstring(string strNumeral, ref int index)
        {
            int val = 0;
            int pos = index;

            for (; (pos < strNumeral.Length) && (strNumeral[pos] >= '0') && (strNumeral[pos] <= '9'); ++pos)
            {
                val = (val * 10) + (strNumeral[pos] - '0');
            }

            index = pos;

            if (pos == strNumeral.Length)
                return (-1);
            return (val);
        }
        // gets the number (1-12) which corresponds to the month

        static private int matchmonth(string strMonth, int index)
        {
            int val;
            int ret = -1;

            if (index >= strMonth.Length)
                return -1;

            string pos = strMonth.Substring(index);

            if (3 > pos.Length)
                return -1;

            pos = pos.Substring(0, 3);

            for (val = 0; (ret == -1) && (val < 12); ++val)
            {
                if (0 == string.Compare(monarray[val], pos))
                {
                    ret = 1;
                    break;
                }
            }

            if (ret == 1)
                return val + 1;
            return -1;
        }

        /// <summary>
        /// Days per month for a non-leap year, indexed by month - 1; callers add February's leap
        /// day themselves.
        /// </summary>
        static private int[] mondaytbl = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        static private string[] monarray = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>
        /// Brings dt back into range after ApplyGMTCorrection shifted the hour. A non-negative
        /// differential borrows: hour -1 on 1 March 2024 becomes 23:00 on 29 February 2024, and on
        /// 1 January it becomes 31 December of the previous year. A negative differential carries:
        /// hour 25 on 31 December 1999 becomes 01:00 on 1 January 2000. With bMinutes the minutes
        /// shift by 30 first, carrying into or borrowing from the hour.
        /// </summary>
        static private void CheckDateRollover(GC_Date_Time dt, bool bMinutes)
        {
            if (0 <= dt.differential)
            {
                if (bMinutes)
                {
                    if (30 <= dt.minute)
                        dt.minute -= 30;
                    else
                    {
                        dt.minute += 30;
                        --dt.hour;
                    }
                }

                if (0 > dt.hour)
                {
                    dt.hour += 24;
                    --dt.day;

                    if (1 > dt.day)
                    {
                        if (1 == dt.month)
                        {
                            dt.month = 12;
                            dt.day = 31;
                            --dt.year;
                        }
                        else
                        {
                            --dt.month;
                            dt.day = mondaytbl[dt.month - 1];    // skip Dec/Jan
                            // Leap years follow the Gregorian rule: divisible by 4, and not by 100
                            // unless also by 400, so 2000 has a 29 February and 1900 does not.
                            if ((dt.month == 2) && (0 == (dt.year % 4)) &&
                                ((0 != (dt.year % 100)) || (0 == (dt.year % 400))))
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
                    if (30 > dt.minute)
                        dt.minute += 30;
                    else
                    {
                        dt.minute -= 30;
                        ++dt.hour;
                    }
                }

                if (23 < dt.hour)
                {
                    dt.hour -= 24;
                    ++dt.day;

                    int daysInMonth = mondaytbl[dt.month - 1];

                    // correct because dt.day maxed out before +1
                    if ((2 == dt.month) && (0 == (dt.year % 4)))
                    {
                        if ((0 != (dt.year % 100)) || (0 == (dt.year % 400)))
                            ++daysInMonth;       // February
                    }

                    if (dt.day > daysInMonth)
                    {
                        dt.day -= daysInMonth;
                        ++dt.month;

                        // consider December 31 --> January 1
                        if (12 < dt.month)
                        {
                            ++dt.year;
                            dt.month = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A dash with no slash selects the dash parser: "10-Jul-96,22:42:15" is dash format, while
        /// "7/10/1996 10:42:15 PM" and a string with both characters are not.
        /// </summary>
        static private bool IsDashFormatDate(string date)
        {
            string trimDate = date;
            if (0 <= trimDate.IndexOf("-") &&
                0 > trimDate.IndexOf("/"))
                return true;
            return false;
        }

        /// <summary>
        /// Case-insensitive three-letter month lookup returning 1 to 12, or 0 for anything else,
        /// which leaves the month field at 0.
        /// </summary>
        static private int GetMonth(string month)
        {
            if (0 == string.Compare(month, "Jan", true))
                return 1;
            if (0 == string.Compare(month, "Feb", true))
                return 2;
            if (0 == string.Compare(month, "Mar", true))
                return 3;
            if (0 == string.Compare(month, "Apr", true))
                return 4;
            if (0 == string.Compare(month, "May", true))
                return 5;
            if (0 == string.Compare(month, "Jun", true))
                return 6;
            if (0 == string.Compare(month, "Jul", true))
                return 7;
            if (0 == string.Compare(month, "Aug", true))
                return 8;
            if (0 == string.Compare(month, "Sep", true))
                return 9;
            if (0 == string.Compare(month, "Oct", true))
                return 10;
            if (0 == string.Compare(month, "Nov", true))
                return 11;
            if (0 == string.Compare(month, "Dec", true))
                return 12;

            return 0;
        }

        /// <summary>
        /// Splits "day-Mon-year,hour:min:sec" at the two dashes, the comma and two colons, found in
        /// that order; any missing separator returns false. "10-Jul-05, 09:30:15" gives day 10,
        /// month 7, year 2005, hour 9, minute 30 and second 15, since int.TryParse accepts the
        /// space after the comma. A numeric field that does not parse becomes 0, and the method
        /// still returns true.
        /// </summary>
        static private bool ConvertDashFormatDate(string date, GC_Date_Time dt)
        {
            string trimDate = date;
            trimDate.Trim();

            int fDash = trimDate.IndexOf("-");
            if (0 > fDash)
                return false;

            int sDash = trimDate.IndexOf("-", fDash + 1);
            if (0 > sDash)
                return false;

            int comma = trimDate.IndexOf(",", sDash + 1);
            if (0 > comma)
                return false;

            int firstColon = trimDate.IndexOf(":", comma + 1);
            if (0 > firstColon)
                return false;

            int secondColon = trimDate.IndexOf(":", firstColon + 1);
            if (0 > secondColon)
                return false;

            string day;
            string month;
            string year;
            string hour;
            string min;
            string sec;
            int len;

            len = fDash - 0;
            day = trimDate.Substring(0, len);

            len = sDash - (fDash + 1);
            month = trimDate.Substring(fDash + 1, len);

            len = comma - (sDash + 1);
            year = trimDate.Substring(sDash + 1, len);

            len = firstColon - (comma + 1);
            hour = trimDate.Substring(comma + 1, len);

            len = secondColon - (firstColon + 1);
            min = trimDate.Substring(firstColon + 1, len);

            sec = trimDate.Substring(secondColon + 1);

            int.TryParse(day, out dt.day);
            dt.month = GetMonth(month);
            int.TryParse(year, out dt.year);
            // Years under 100 get 2000 added here, without the pivot at 70 that the slash and 5890
            // parsers use.
            if (100 > dt.year)
                dt.year += 2000;
            int.TryParse(hour, out dt.hour);
            int.TryParse(min, out dt.minute);
            int.TryParse(sec, out dt.second);

            // The differential is reset here and then set by ApplyGMTCorrection in the caller.
            dt.differential = 0;
            return true;
        }

        /// <summary>
        /// Picks the dash or slash parser from the string's separators. A successful parse gets the
        /// time-zone adjustment; a failed one is replaced with the current time by convert_time, so
        /// dt is always set.
        /// </summary>
        static private void convert_6890datestring(string pdate, out GC_Date_Time dt)
        {
            GC_Date_Time tdt = new GC_Date_Time();

            bool bSuccess;

            if (IsDashFormatDate(pdate))
            {
                bSuccess = ConvertDashFormatDate(pdate, tdt);
            }
            else
            {   // 7/10/1996 10:42:15 PM
                bSuccess = ConvertSlashFormatDate(pdate, tdt);
            }
            if (bSuccess)
            {
                ApplyGMTCorrection(tdt);
            }
            else
            {
                System.DateTime st = System.DateTime.Now;
                convert_time(tdt, st);
            }
            dt = tdt;
        }

        /// <summary>
        /// Sets dt.differential in hhmm form from the machine's current DST flag and its
        /// local-to-UTC difference, adding or subtracting 30 when that difference has a minutes
        /// part. It then subtracts the DST flag from the hour and lets CheckDateRollover carry the
        /// result: at hour 0 during DST the hour becomes -1 and rolls back to 23 on the previous
        /// day.
        /// </summary>
        static private void ApplyGMTCorrection(GC_Date_Time dt)
        {
            bool bMinutes = false;

            System.DateTime ut = System.DateTime.Now;
            short dst = (short)(ut.IsDaylightSavingTime() ? 1 : 0);
            System.TimeSpan deltaTime = ut.ToUniversalTime() - ut;

            int deltaHours = deltaTime.Hours;
            int deltaMinutes = deltaTime.Minutes;
            dst -= (short)(deltaHours / 60);
            dt.differential = dst * 100;

            if (0 != deltaMinutes)
            {
                bMinutes = true;
                // Setting bMinutes also makes CheckDateRollover shift the minutes by 30.
                dt.differential += (deltaHours <= 0) ? 30 : (-30);
            }

            dt.hour -= dst;
            CheckDateRollover(dt, bMinutes);
        }

        /// <summary>
        /// Uses DateTime.TryParse with the current culture. If parsing fails, dtTmp stays
        /// DateTime.MinValue, so the fields become midnight on 1 January of year 1 before the
        /// correction. Seconds are always set to 0.
        /// </summary>
        static private void convert_7890datestring(string strDate, out GC_Date_Time dt)
        {
            DateTime dtTmp;

            DateTime.TryParse(strDate, out dtTmp);

            // Now convert
            dt = new GC_Date_Time();

            dt.day = dtTmp.Day;
            dt.month = dtTmp.Month;
            dt.year = dtTmp.Year;
            dt.hour = dtTmp.Hour;
            dt.minute = dtTmp.Minute;
            dt.second = 0;

            ApplyGMTCorrection(dt);
        }


        /// <summary>
        /// Parses "M/D/YYYY h:mm:ss AM|PM" into dt and returns false at the first field that fails.
        /// "7/10/1996 10:42:15 PM" gives month 7, day 10, year 1996, hour 22, minute 42 and second
        /// 15. Fields already parsed stay in dt after a failure, but the caller then overwrites
        /// them.
        /// </summary>
        static private bool ConvertSlashFormatDate(string strDate, GC_Date_Time dt)
        {
            int fieldValue;
            int index = 0;

            // advance past leading whitespace, if any
            for (; (index < strDate.Length) && (' ' == strDate[index]); ++index) ;

            // integer month verification
            if ((index == strDate.Length) || ((strDate[index] < '0') || (strDate[index] > '9')))
                return false;
            fieldValue = getnumfromstring(strDate, ref index);
            // A month of 0, or a number that ends the string, rejects the date.
            if ((fieldValue <= 0) || (index == strDate.Length))
                return false;
            dt.month = fieldValue;

            // advance past / characters
            for (; ('/' == strDate[index]) && (index < strDate.Length); ++index) ;

            // integer day verification
            fieldValue = getnumfromstring(strDate, ref index);
            // The day is stored before it is checked, so a rejected day can remain in dt.
            dt.day = fieldValue;
            if ((fieldValue <= 0) || (index >= strDate.Length))
                return false;

            for (; ('/' == strDate[index]) && (index < strDate.Length); ++index) ;

            // integer year verification
            if ((index == strDate.Length) || ((strDate[index] < '0') || (strDate[index] > '9')))
                return false;
            fieldValue = getnumfromstring(strDate, ref index);
            if ((fieldValue < 0) || (index == strDate.Length))
                return false;

            // Same year pivot as the 5890 parser: 69 becomes 2069, 70 becomes 1970.
            if (fieldValue < 100)
            {
                if (fieldValue < 70)
                    fieldValue += 2000;
                else
                    fieldValue += 1900;
            }
            else if (fieldValue < 1900)
            {
                fieldValue += 1900;
            }

            dt.year = fieldValue;

            // advance past whitespace
            for (; (index < strDate.Length) && (' ' == strDate[index]); ++index) ;

            // integer hour verification
            if ((index == strDate.Length) || ((strDate[index] < '0') || (strDate[index] > '9')))
                return false;
            fieldValue = getnumfromstring(strDate, ref index);
            // An hour of 0 is rejected, so 24-hour strings such as "0:15:00" fail.
            if ((fieldValue <= 0) || (index == strDate.Length))
                return false;
            dt.hour = fieldValue;

            // Steps over the character that ended the hour; it must be ':' and be followed by a
            // digit.
            ++index;

            if (':' != strDate[index - 1] || (index == strDate.Length) ||
                ((strDate[index] < '0') || (strDate[index] > '9')))
            {
                return false;
            }
            fieldValue = getnumfromstring(strDate, ref index);
            if ((fieldValue < 0) || (index == strDate.Length))
                return false;
            dt.minute = fieldValue;

            ++index;

            if (':' != strDate[index - 1] || (index == strDate.Length) ||
                ((strDate[index] < '0') || (strDate[index] > '9')))
            {
                return false;
            }
            fieldValue = getnumfromstring(strDate, ref index);
            if ((fieldValue < 0) || (index == strDate.Length))
                return false;
            dt.second = fieldValue;

            for (; ((' ' == strDate[index]) && (index < strDate.Length)); ++index) ;

            // The marker is matched in either case, unlike the 5890 parser. A time with no AM or
            // PM returns false, so the caller falls back to the current time.
            if (('a' == strDate[index]) || ('A' == strDate[index]))
            {
                if (dt.hour == 12)
                    dt.hour = 0;
            }
            else if (('p' == strDate[index]) || ('P' == strDate[index]))
            {
                if (12 != dt.hour)
                    dt.hour += 12;
            }
            else
            {
                return false;
            }

            return true;
        }
        #endregion SetDestinationCDFGlobals_

        /// <summary>
        /// Builds string_ as year (4 digits), month, day, hour, minute and second (2 digits each),
        /// then a sign and the absolute differential in 4 digits, 19 characters for in-range
        /// values. 7 March 2005 09:05:00 with differential -500 gives "20050307090500-0500".
        /// Returns -1 only for a null dt.
        /// </summary>
        static private int gc_convert_date(GC_Date_Time dt)
        {
            // validity (only null is checked)
            if (dt == null)
                return -1;

            StringBuilder sFullString = new StringBuilder(20);

            // make a formatted numerical string
            put_number(sFullString, 4, dt.year);
            put_number(sFullString, 2, dt.month);
            put_number(sFullString, 2, dt.day);
            put_number(sFullString, 2, dt.hour);
            put_number(sFullString, 2, dt.minute);
            put_number(sFullString, 2, dt.second);
            sFullString.Append(((dt.differential >= 0) ? '+' : '-'));
            put_number(sFullString, 4, Math.Abs(dt.differential));

            dt.string_ = sFullString.ToString();
            return 0;
        }

        /// <summary>
        /// Builds a format such as "{0:00}" with numChars zeros, which pads to at least that many
        /// digits: 7 becomes "07" and 5 in four places "0005". Wider values print in full, so a
        /// year of 12345 takes five characters.
        /// </summary>
        static private void put_number(StringBuilder sFullString, int numChars, int intToFormat)
        {
            StringBuilder sFormat = new StringBuilder(10);

            sFormat.Append("{0:");
            for (int i = 0; i < numChars; ++i)
            {
                sFormat.Append("0");
            }
            sFormat.Append("}");

            string sSmallNumb = string.Format(sFormat.ToString(), intToFormat);
            sFullString.Append(sSmallNumb);
        }
        #endregion internal_methods


        #region IChromatographicDataFile_Members
        /// <summary>
        /// Stores the path only; no file is opened and no header is read.
        /// </summary>
        public OBJ_GCAIAFILE(string fullPath)
        {
            m_fullFileName = fullPath;
        }

        /// <summary>
        /// Opens the file, reads the global records and, when there is at least one instrument
        /// component, instrument record 0 for the instrument name. It copies the header values into
        /// the m_ fields, stores the scan count, clears the records and closes the file. Fields
        /// whose source value is null keep their previous contents.
        /// </summary>
        private void GetDataFileHeader()
        {
            String fname = m_fullFileName;

            m_MS10FileHandle = gc_open_read(fname);

            gc_init_global(false, ref admin_data, ref sample_data, ref raw_data);

            gc_read_global(m_MS10FileHandle, admin_data, sample_data, raw_data);

            if ( admin_data.number_instrument_components > 0 ) {
                Agilent.MassSpectrometry.GCAIA.MS_Instrument_Data instrument_data = null;
                gc_init_instrument(false, ref instrument_data);

                instrument_data.inst_no = 0;
                gc_read_instrument(m_MS10FileHandle, instrument_data);
                m_instName = instrument_data.name;

                gc_init_instrument(true, ref instrument_data);

            } else {
                m_instName = string.Empty;
            }

            m_dataName = admin_data.experiment_title;

            // An empty or missing experiment title falls back to the sample's external id.
            if ( string.IsNullOrEmpty(m_dataName) ) {
                m_dataName = sample_data.external_id;
            }

            if ( m_intensity_factor > 0.0 ) {
                m_miscInfo = "Y autoscaled, ";
            }

            // With a time factor of 2 the prefix is "X scale =" followed by "2.0" right-aligned in
            // 15 characters and then ", ". With both factors at -1, as OBJOP_CREATE passes,
            // m_miscInfo gets no prefix and holds only the comments.
            if ( m_time_factor > 0.0 ) {
                m_miscInfo = "X scale =";
                m_miscInfo += string.Format("{0,15:F1}", m_time_factor);
                m_miscInfo += ", ";
            }

            if ( admin_data.comments != null ) {
                m_miscInfo += admin_data.comments;
            }

            if ( admin_data.operator_name != null ) {
                m_operatorName = admin_data.operator_name;
            }

            if ( admin_data.experiment_date_time != null ) {
                m_dateAcq = admin_data.experiment_date_time;
            }

            if ( admin_data.external_file_ref_0 != null ) {
                m_methName = admin_data.external_file_ref_0;
            }

            if ( admin_data.source_file_reference != null ) {
                m_sourceName = admin_data.source_file_reference;
            }

            // The raw record's scan count becomes the unsigned scan count that
            // GetChromatogramByTime loops over.
            m_nScans = (uint)raw_data.nscans;
            // The records are cleared before the file is closed, and the handle is reset so
            // Dispose will not close it again.
            gc_init_global(true, ref admin_data, ref sample_data, ref raw_data);
            gc_close(m_MS10FileHandle);
            m_MS10FileHandle = -1;
        }

        private static void CreateGCAIAFileObj(String fullPath, out OBJ_GCAIAFILE ppDataFileObj)
        {
            ppDataFileObj = new OBJ_GCAIAFILE(fullPath);
        }

        /// <summary>
        /// Returns the scans whose time in seconds lies inside the inclusive window, with times
        /// divided by 60 / m_time_factor, or by 60 when no factor is set: 90 seconds becomes 1.5
        /// minutes. Equal bounds select the whole file. As a side effect it sets the start and end
        /// retention times from the first and last scan of the file, whatever the window. When
        /// m_intensity_factor is above 0, intensities are scaled so the larger of the maximum and
        /// the minimum's magnitude maps to 1,000,000.
        /// </summary>
        public void GetChromatogramByTime(double dTimeRangeLowInMinutes,
                                  double dTimeRangeHighInMinutes,
                                  out double[] timesInMinutes,
                                  out double[] intensities)
        {
            double dStartInSeconds;
            double dEndInSeconds;

            if (dTimeRangeLowInMinutes == dTimeRangeHighInMinutes)
            {
                // Equal bounds, including 0 and 0 as ProcessAIAGCFile passes, mean everything from
                // 0 to Int32.MaxValue seconds.
                dStartInSeconds = 0;
                dEndInSeconds = Int32.MaxValue;
            }
            else
            {
                dStartInSeconds = dTimeRangeLowInMinutes * 60.0;
                dEndInSeconds = dTimeRangeHighInMinutes * 60.0;
            }

            String fname = m_fullFileName;

            m_MS10FileHandle = gc_open_read(fname);

            double[] rettimesInMinutes, retintensities;

            // The loop below reads m_nScans entries from both returned arrays, so the TIC must
            // hold at least as many scans as the header reports.
            gc_read_TIC(m_MS10FileHandle, ref m_nScans, out retintensities, out rettimesInMinutes);

            // Both output arrays are sized to every scan in the file and cut to the lm_nscans scans
            // inside the window at the end.
            timesInMinutes = new double[m_nScans];
            intensities = new double[m_nScans];

            // get rid of 60.0 divisions below
            double dnorm = 60.0;
            double dReadTime = 0.0;


            // timeFactor => desired time factor...set to 1.0 if not specified by client

            if (m_time_factor <= 0.0)
                dnorm = 60.0 / 1.0;

            else
                dnorm = 60.0 / m_time_factor;

            double maxintense = -10000.0;
            double minintense = 10000.0;
            uint lm_nscans = 0;

            int index;
            double dIntensity;
            for (index = 0; index < m_nScans; ++index)
            {
                dReadTime = rettimesInMinutes[index];   // in secs
                if ((dReadTime >= dStartInSeconds) &&
                    (dReadTime <= dEndInSeconds))
                {
                    // NOTE:
                    // rettimesInMinutes is no longer in minutes ... it is in seconds after 
                    // the conversion, hence the division below
                    timesInMinutes[lm_nscans] = dReadTime / dnorm;
                    intensities[lm_nscans] = retintensities[index];
                    ++lm_nscans;
                }
                // The start time always comes from scan 0, even when that scan lies outside the
                // window.
                if (0 == index)
                    m_dStartRetTime = dReadTime / dnorm;

                dIntensity = retintensities[index];
                if (dIntensity > maxintense)
                    maxintense = dIntensity;
                else if (dIntensity < minintense)
                    minintense = dIntensity;
            }
            double dIntRangeMax = maxintense;
            double dIntRangeMin = minintense;
            // dReadTime still holds the last scan's time, so the end time is the file's last scan
            // rather than the window's end.
            m_dEndRetTime = dReadTime / dnorm;

            blow_away_tic_array();
            gc_close(m_MS10FileHandle);
            m_MS10FileHandle = -1;

            if (m_intensity_factor > 0.0)
            {
                if ( minintense < 0.0 )
                    minintense = (-minintense);
                // For values from 0 to 250,000 the maximum is 250,000, so the factor is 1,000,000
                // / 250,000 = 4 and every intensity is multiplied by 4.
                if ( minintense < maxintense )
                    dIntensity = 1000000.0 / maxintense;
                else
                    dIntensity = 1000000.0 / minintense;

                // apply scaling factor to range
                dIntRangeMax = maxintense * dIntensity;
                dIntRangeMin = minintense * dIntensity;

                // apply
                for (index = 0; index < m_nScans; ++index)
                    intensities[index] *= dIntensity;
            }
            // Trims both arrays from m_nScans down to the lm_nscans points that fell inside the
            // window.
            Array.Resize(ref timesInMinutes, (int)lm_nscans);
            Array.Resize(ref intensities, (int)lm_nscans);
        }

        /// <summary>
        /// Always returns 0; no integer header codes are supported.
        /// </summary>
        public void GetHeaderInteger(HeaderIntegerCodes integerCode, out int integerValue)
        {
            integerValue = 0;
        }

        /// <summary>
        /// Returns the cached header field for the code. The version and AignID codes give empty
        /// text, and every code not listed, including the method name, returns m_methName.
        /// </summary>
        public void GetHeaderString(HeaderStringCodes stringCode, out string stringValue)
        {
            switch (stringCode)
            {
                case HeaderStringCodes.headerstringDataFileVersion:
                case HeaderStringCodes.headerstringAignID:
                    stringValue = string.Empty;
                    break;

            case HeaderStringCodes.headerstringDataFileName:
                    stringValue = m_fullFileName;
                    break;

                case HeaderStringCodes.headerstringDispFileName:
                    stringValue = m_dispFileName;
                    break;

                case HeaderStringCodes.headerstringSampleName:
                    stringValue = m_dataName;
                    break;

                case HeaderStringCodes.headerstringMiscInfo:
                    stringValue = m_miscInfo;
                    break;

                case HeaderStringCodes.headerstringInstName:
                    stringValue = m_instName;
                    break;

                case HeaderStringCodes.headerstringInletString:
                    stringValue = m_inlet;
                    break;

                case HeaderStringCodes.headerstringOperatorName:
                    stringValue = m_operatorName;
                    break;

                case HeaderStringCodes.headerstringDateTime:
                    stringValue = m_dateAcq;
                    break;

                default:
                    stringValue = m_methName;
                    break;
            }
        }

        /// <summary>
        /// Reports the header's scan count, not the number of points a windowed
        /// GetChromatogramByTime call returned.
        /// </summary>
        public void GetNumPoints(out uint numberOfPoints)
        {
            numberOfPoints = m_nScans;
        }

        public String GetSignalDescriptionFormatString()
        {
            return Resources.IDS_MS_TIC_DESCRIPTION;
        }
        #endregion IChromatographicDataFile_Members

        /// <summary>
        /// The stored time is multiplied by 1000 and GetTimeRange divides by 60000, so the net
        /// effect is a division by 60: a stored 1.5 is reported as 0.025.
        /// </summary>
        private double GetStartRetentionTime()
        {
            return m_dStartRetTime * 1000;
        }

        private double GetEndRetentionTime()
        {
            return m_dEndRetTime * 1000;
        }

        /// <summary>
        /// Both values are 0 until GetChromatogramByTime has set the stored start and end times.
        /// </summary>
        public void GetTimeRange(out double lowTimeInMinutes,
                                 out double highTimeInMinutes)
        {
            double value = GetStartRetentionTime();
            value /= 60000.0;
            lowTimeInMinutes = value;

            value = GetEndRetentionTime();
            value /= 60000.0;
            highTimeInMinutes = value;
        }

        /// <summary>
        /// Duplication is not supported and always throws.
        /// </summary>
        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate)
        {
            throw new Exception(Resources.ERR_NOT_IMPLEMENTED);
        }

        /// <summary>
        /// Closes any open handle through Dispose.
        /// </summary>
        public override void OBJOP_DESTROY()   // OK to not throw
        {
            Dispose();
            GC.SuppressFinalize(this);
        }
        // ToString affects how object is displayed in variable pane.
        public override String ToString()
        {
            // Formats the display name into the resource string; it is empty for an object not
            // created through gcfaia_NewDescriptor.
            return String.Format(Resources.IDS_GC_AIA_FILE_ID, m_dispFileName);
        }

        public static String OBJOP_GETCLASS()
        {
            return "GC AIA File";
        }

        /// <summary>
        /// The object returned has both factors at -1, so no autoscaling and times in minutes, with
        /// its header read and display name set. gcfaia_NewDescriptor throws
        /// CommandProcessorException if the file is missing.
        /// </summary>
        public static void OBJOP_CREATE(String fileName, out  OBJ_GCAIAFILE newObject)
        {
            newObject = new OBJ_GCAIAFILE(fileName);
            OBJ_GCAIAFILE.gcfaia_NewDescriptor(fileName, -1, -1, out newObject);
        }

        /// <summary>
        /// Closes the handle only while one is open and then resets it to -1, so calling Dispose
        /// again does nothing.
        /// </summary>
        public void Dispose()
        {
            if (-1 != m_MS10FileHandle) {
                gc_close(m_MS10FileHandle);
                m_MS10FileHandle = -1;
            }
        }
    }
}
