/*
 * Reads and writes mass-spectrometry datasets held in netCDF files through the AIACommon wrappers,
 * keeping state for each open file in a static client table keyed by its netCDF id. A caller opens
 * a file with ms_open_write or ms_open_read, which registers the id and then defines or looks up
 * dimensions and variables. The global, instrument, per-scan and per-group calls find that state
 * again through client_index. Descriptor tables of variables and attributes drive generic read and
 * write loops, which reach the fields of the data classes through integer offset keys and
 * IAddressable. Enumerated values travel as text through a sorted literal table, and ms_close
 * releases the id.
 */
using System;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    ///	Reads and writes mass-spectrometry datasets in the netCDF AIA template.
    /// </summary>
    public class GCMSAIA
    {
        /// <summary>
        /// Floating null marker. write_attributes skips any float or double whose integer part is
        /// -9999. put_default, MakeNull and read_attributes store it when an attribute or variable
        /// is absent.
        /// </summary>
        private const float MS_NULL_FLT = -9999.0f;
        /// <summary>
        /// Integer null marker. It is also the value that write_attributes compares every numeric
        /// attribute with after truncating to int, so the float marker and this one are detected by
        /// the same test.
        /// </summary>
        private const int MS_NULL_INT = -9999;
        /// <summary>
        /// Byte null marker, stored by put_default and by read_attributes for NC_BYTE attributes.
        /// None of the attribute tables below declare that type, so these paths are reached only if
        /// such a row is added.
        /// </summary>
        private const byte MS_NULL_BYTE = 0xff;

        /// <summary>
        /// Return value of ms_get_cdffile_type for a file that has ms_template_revision and a
        /// scan_number dimension. MS_ERROR (-1) is returned when neither file type is recognised.
        /// </summary>
        private const int CDF_MS_TYPE = 0;
        /// <summary>
        /// Return value of ms_get_cdffile_type for a file that lacks ms_template_revision but has
        /// aia_template_revision and an ordinate_values variable.
        /// </summary>
        private const int CDF_GC_TYPE = 1;

        #region Datastructure Offsets
        /* GCMSAlia structure definitions for API					*/
        /* Some structures have a list of offsets defined independently */
        /* of the structure itself, this is because .NET doesn't include*/
        /* offsetof(s,f) facilities										*/

        internal const int OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS =				0x00;
        /// <summary>
        /// Keys into MS_Admin_Data. They are only compared in the switch statements of
        /// RetrieveByOffset and AssignByOffset and in the admin_attributes rows. Strings step by 8
        /// and ints by 4, but no memory is addressed. A duplicate key inside one group would stop
        /// the switch from compiling.
        /// </summary>
        internal const int OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION =				0x08;
        internal const int OFFSET_MS_ADMIN_DATA_NETCDF_REVISION =						0x10;
        internal const int OFFSET_MS_ADMIN_DATA_LANGUAGES =							0x18;
        internal const int OFFSET_MS_ADMIN_DATA_COMMENTS =							0x20;
        internal const int OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN =						0x28;
        internal const int OFFSET_MS_ADMIN_DATA_DATASET_OWNER =						0x30;
        internal const int OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME =					0x38;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE =					0x40;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME =				0x48;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0 =					0x50;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1 =					0x58;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2 =					0x60;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3 =					0x68;
        internal const int OFFSET_MS_ADMIN_DATA_OPERATOR_NAME =						0x70;
        internal const int OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME =				0x78;
        internal const int OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME =				0x80;
        internal const int OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE =				0x88;
        internal const int OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT =					0x90;
        internal const int OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME =				0x98;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0 =					0xa0;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1 =					0xa8;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2 =					0xb0;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3 =					0xb8;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0 =				0xc0;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1 =				0xc8;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2 =				0xd0;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3 =				0xd8;
        internal const int OFFSET_MS_ADMIN_DATA_ERROR_LOG =							0xe0;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_TYPE =						0xe8;
        internal const int OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED =				0xec;
        internal const int OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED =				0xf0;
        internal const int OFFSET_MS_ADMIN_DATA_NUMBER_INSTRUMENT_COMPONENTS = 		0xf4;

        /// <summary>
        /// Keys into MS_Instrument_Data. instrument_variables pairs each text key with a 32-byte
        /// row of a variable indexed by instrument_number. inst_no is the row index and is never
        /// written as a variable itself.
        /// </summary>
        private const int OFFSET_MS_INSTRUMENT_DATA_INST_NO =						0x00;
        private const int OFFSET_MS_INSTRUMENT_DATA_NAME =							0x04;
        private const int OFFSET_MS_INSTRUMENT_DATA_ID =							0x0c;
        private const int OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER =					0x14;
        private const int OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER =					0x1c;
        private const int OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER =					0x24;
        private const int OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION =				0x2c;
        private const int OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION =				0x34;
        private const int OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM =				0x3c;
        private const int OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE =			0x44;
        private const int OFFSET_MS_INSTRUMENT_DATA_COMMENTS =						0x4c;

        /// <summary>
        /// Keys into MS_Sample_Data, used by the sample_attributes table. Every sample field is a
        /// global attribute, so these keys never appear in a variable table.
        /// </summary>
        private const int OFFSET_MS_SAMPLE_DATA_INTERNAL_ID =							0x00;
        private const int OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID =							0x08;
        private const int OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME =					0x10;
        private const int OFFSET_MS_SAMPLE_DATA_OWNER =								0x18;
        private const int OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME =						0x20;
        private const int OFFSET_MS_SAMPLE_DATA_MATRIX =								0x28;
        private const int OFFSET_MS_SAMPLE_DATA_STORAGE =								0x30;
        private const int OFFSET_MS_SAMPLE_DATA_DISPOSAL =							0x38;
        private const int OFFSET_MS_SAMPLE_DATA_HISTORY =								0x40;
        private const int OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE =						0x48;
        private const int OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS =						0x50;
        private const int OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING =						0x58;
        private const int OFFSET_MS_SAMPLE_DATA_COMMENTS =							0x60;
        private const int OFFSET_MS_SAMPLE_DATA_STATE =								0x68;

        /// <summary>
        /// Keys into MS_Test_Data, used by test_attributes. The enum-typed fields behind these keys
        /// are stored in the file as literal text from ms_enums.
        /// </summary>
        private const int OFFSET_MS_TEST_DATA_SEPARATION_TYPE =						0x00;
        private const int OFFSET_MS_TEST_DATA_MS_INLET =								0x04;
        private const int OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE =					0x08;
        private const int OFFSET_MS_TEST_DATA_IONIZATION_MODE =						0x0c;
        private const int OFFSET_MS_TEST_DATA_IONIZATION_POLARITY =					0x10;
        private const int OFFSET_MS_TEST_DATA_ELECTRON_ENERGY =						0x14;
        private const int OFFSET_MS_TEST_DATA_LASER_WAVELENGTH =						0x18;
        private const int OFFSET_MS_TEST_DATA_REAGENT_GAS =							0x1c;
        private const int OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE =					0x20;
        private const int OFFSET_MS_TEST_DATA_FAB_TYPE =								0x24;
        private const int OFFSET_MS_TEST_DATA_FAB_MATRIX =							0x28;
        private const int OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE =					0x2c;
        private const int OFFSET_MS_TEST_DATA_FILAMENT_CURRENT =						0x30;
        private const int OFFSET_MS_TEST_DATA_EMISSION_CURRENT =						0x34;
        private const int OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL =				0x38;
        private const int OFFSET_MS_TEST_DATA_DETECTOR_TYPE =							0x3c;
        private const int OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL =					0x40;
        private const int OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL =			0x44;
        private const int OFFSET_MS_TEST_DATA_RESOLUTION_TYPE =						0x48;
        private const int OFFSET_MS_TEST_DATA_RESOLUTION_METHOD =						0x4c;
        private const int OFFSET_MS_TEST_DATA_SCAN_FUNCTION =							0x50;
        private const int OFFSET_MS_TEST_DATA_SCAN_DIRECTION =						0x54;
        private const int OFFSET_MS_TEST_DATA_SCAN_LAW =								0x58;
        private const int OFFSET_MS_TEST_DATA_SCAN_TIME =								0x5c;
        private const int OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE =				0x60;
        private const int OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE =				0x64;
        private const int OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE =				0x68;
        private const int OFFSET_MS_TEST_DATA_COMMENTS =								0x6c;

        /// <summary>
        /// Keys into MS_Raw_Data_Global. The step from 0xb4 to 0xb6 follows the two-byte uniform
        /// flag, but again only uniqueness within the group matters to the switches that use them.
        /// </summary>
        private const int OFFSET_MS_RAW_DATA_GLOBAL_NSCANS =							0x00;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_HAS_MASSES =						0x04;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_HAS_TIMES =						0x08;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_MASS_FACTOR =						0x0c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR =						0x14;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR =				0x1c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET =				0x24;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_MASS_UNITS =						0x2c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_UNITS =						0x30;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS =				0x34;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TOTAL_INTENSITY_UNITS =			0x38;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_MASS_FORMAT =					0x3c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_FORMAT =						0x40;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FORMAT =				0x44;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_MASS_LABEL =						0x48;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_LABEL =						0x50;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL =					0x58;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER =			0x60;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MIN =			0x64;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MAX =			0x6c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN =			0x74;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX =			0x7c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN =		0x84;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX =		0x8c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MIN =				0x94;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MAX =				0x9c;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME =						0xa4;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME =						0xac;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_FLAG =					0xb4;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS =						0xb6;

        /// <summary>
        /// Keys into MS_Raw_Per_Scan. raw_variables uses the scalar ones as data_offset values, and
        /// the array keys are reached only through direct field use or AssignByOffset.
        /// </summary>
        private const int OFFSET_MS_RAW_PER_SCAN_SCAN_NO =							0x00;
        private const int OFFSET_MS_RAW_PER_SCAN_POINTS =								0x04;
        private const int OFFSET_MS_RAW_PER_SCAN_FLAGS =								0x08;
        private const int OFFSET_MS_RAW_PER_SCAN_ACTUAL_SCAN_NO =						0x0c;
        private const int OFFSET_MS_RAW_PER_SCAN_TOTAL_INTENSITY =					0x10;
        private const int OFFSET_MS_RAW_PER_SCAN_A_D_RATE =							0x18;
        private const int OFFSET_MS_RAW_PER_SCAN_A_D_COADDITIONS =					0x20;
        private const int OFFSET_MS_RAW_PER_SCAN_SCAN_ACQ_TIME =						0x22;
        private const int OFFSET_MS_RAW_PER_SCAN_SCAN_DURATION =						0x2a;
        private const int OFFSET_MS_RAW_PER_SCAN_INTER_SCAN_TIME =					0x32;
        private const int OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MIN =						0x3a;
        private const int OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MAX =						0x42;
        private const int OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MIN =						0x4a;
        private const int OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MAX =						0x52;
        private const int OFFSET_MS_RAW_PER_SCAN_RESOLUTION =							0x5a;
        private const int OFFSET_MS_RAW_PER_SCAN_MASSES =								0x62;
        private const int OFFSET_MS_RAW_PER_SCAN_TIMES =								0x6a;
        private const int OFFSET_MS_RAW_PER_SCAN_INTENSITIES =						0x72;
        private const int OFFSET_MS_RAW_PER_SCAN_FLAG_PEAKS =							0x7a;
        private const int OFFSET_MS_RAW_PER_SCAN_FLAG_VALUES =						0x82;

        /// <summary>
        /// Keys into MS_Raw_Per_Group, used as data_offset values by group_variables for the counts
        /// and for the three per-group arrays.
        /// </summary>
        private const int OFFSET_MS_RAW_PER_GROUP_GROUP_NO =							0x00;
        private const int OFFSET_MS_RAW_PER_GROUP_MASS_COUNT =						0x04;
        private const int OFFSET_MS_RAW_PER_GROUP_STARTING_SCAN =						0x08;
        private const int OFFSET_MS_RAW_PER_GROUP_MASSES =							0x0c;
        private const int OFFSET_MS_RAW_PER_GROUP_SAMPLING_TIMES =					0x14;
        private const int OFFSET_MS_RAW_PER_GROUP_DELAY_TIMES =						0x1c;

        /// <summary>
        /// Keys into MS_Raw_Library, used by library_variables. Each key names one field that maps
        /// to one variable over scan_number.
        /// </summary>
        private const int OFFSET_MS_RAW_LIBRARY_SCAN_NO =							0x00;
        private const int OFFSET_MS_RAW_LIBRARY_ENTRY_NAME =							0x04;
        private const int OFFSET_MS_RAW_LIBRARY_ENTRY_ID =							0x0c;
        private const int OFFSET_MS_RAW_LIBRARY_ENTRY_NUMBER =							0x14;
        private const int OFFSET_MS_RAW_LIBRARY_SOURCE_DATA_FILE_REFERENCE =			0x18;
        private const int OFFSET_MS_RAW_LIBRARY_CAS_NAME =							0x20;
        private const int OFFSET_MS_RAW_LIBRARY_CAS_NUMBER =							0x28;
        private const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_0 =						0x2c;
        private const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_1 =						0x34;
        private const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_2 =						0x3c;
        private const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_3 =						0x44;
        private const int OFFSET_MS_RAW_LIBRARY_FORMULA =								0x4c;
        private const int OFFSET_MS_RAW_LIBRARY_SMILES =								0x54;
        private const int OFFSET_MS_RAW_LIBRARY_WISWESSER =							0x5c;
        private const int OFFSET_MS_RAW_LIBRARY_MOLFILE_REFERENCE =					0x64;
        private const int OFFSET_MS_RAW_LIBRARY_OTHER_STRUCTURE =						0x6c;
        private const int OFFSET_MS_RAW_LIBRARY_RETENTION_INDEX =						0x74;
        private const int OFFSET_MS_RAW_LIBRARY_RETENTION_TYPE =						0x7c;
        private const int OFFSET_MS_RAW_LIBRARY_ABSOLUTE_RETENTION =					0x84;
        private const int OFFSET_MS_RAW_LIBRARY_RELATIVE_RETENTION =					0x8c;
        private const int OFFSET_MS_RAW_LIBRARY_RETENTION_REFERENCE =					0x94;
        private const int OFFSET_MS_RAW_LIBRARY_RETENTION_CAS =						0x9c;
        private const int OFFSET_MS_RAW_LIBRARY_MP =									0xa0;
        private const int OFFSET_MS_RAW_LIBRARY_BP =									0xa4;
        private const int OFFSET_MS_RAW_LIBRARY_CHEMICAL_MASS =						0xa8;
        private const int OFFSET_MS_RAW_LIBRARY_NOMINAL_MASS =						0xb0;
        private const int OFFSET_MS_RAW_LIBRARY_ACCURATE_MASS =						0xb4;
        private const int OFFSET_MS_RAW_LIBRARY_OTHER_INFO =							0xbc;

        // Return-type constants
        internal const int MS_ERROR =				-1;
        /// <summary>
        /// Because failure is -1, any method here that returns an id or a slot (ms_open_write,
        /// ms_open_read, client_index) reports success with any other value. Callers compare
        /// against MS_ERROR rather than testing for a negative number.
        /// </summary>
        internal const int MS_NO_ERROR =				0;

        #endregion // Datastructure offsets

        // Private constants...
        /// <summary>Length of MS timestamps.</summary>
        internal const int MS_STAMP_LENGTH = 20; 

        /// <summary>Dataset-completeness attribute (version tag).</summary>
        private const string ms_completeness_att = "C1+C2";

        /// <summary>NetCDF template revision attribute (version tag).</summary>
        private const string ms_template_att = "1.0.1";

        /// <summary>NetCDF revision attribute (version tag).</summary>
        private const string ms_netcdf_att = "2.3.2";

        /// <summary>Language in which variables are written.</summary>
        private const string ms_languages_att = "English";

        // Local datastructure offsets ...
        private const int OFFSET_MS_DIMENSIONS__2_BYTE_DIM =				0x00;
        /// <summary>
        /// Keys into MS_Dimensions. The ms_dimensions table uses them, and the dim arrays of
        /// MS_Variable_Data use them to name the dimensions a variable spans. A new dimension needs
        /// a key here, a field, and cases in GetByOffset and AssignByOffset.
        /// </summary>
        private const int OFFSET_MS_DIMENSIONS__4_BYTE_DIM =				0x08;
        private const int OFFSET_MS_DIMENSIONS__8_BYTE_DIM =				0x10;
        private const int OFFSET_MS_DIMENSIONS__16_BYTE_DIM =			0x18;
        private const int OFFSET_MS_DIMENSIONS__32_BYTE_DIM =			0x20;
        private const int OFFSET_MS_DIMENSIONS__64_BYTE_DIM =			0x28;
        private const int OFFSET_MS_DIMENSIONS__128_BYTE_DIM =			0x30;
        private const int OFFSET_MS_DIMENSIONS__255_BYTE_DIM =			0x38;
        private const int OFFSET_MS_DIMENSIONS_RANGE_DIM =					0x40;
        private const int OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM =				0x48;
        private const int OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM =			0x50;
        private const int OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM =		0x58;
        private const int OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM =			0x60;
        private const int OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM =		0x68;
        private const int OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM =			0x70;

        /// <summary>
        /// Keys into MS_Variables. 0x2c, 0x30 and 0x34 have no named constant here; Assign and
        /// Retrieve match them as literals for scan_index_id, point_count_id and flag_count_id. A
        /// new key must avoid those three values.
        /// </summary>
        private const int OFFSET_MS_VARIABLES_ERROR_LOG_ID =							0x00;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID =					0x04;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID =						0x08;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID =						0x0c;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID =					0x10;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID =				0x14;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID =				0x18;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID =				0x1c;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID =				0x20;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID =				0x24;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID =				0x28;
        private const int OFFSET_MS_VARIABLES_MASS_VALUES_ID =						0x38;
        private const int OFFSET_MS_VARIABLES_TIME_VALUES_ID =						0x3c;
        private const int OFFSET_MS_VARIABLES_INTENSITY_VALUES_ID =					0x40;
        private const int OFFSET_MS_VARIABLES_A_D_SAMPLING_RATE_ID =					0x44;
        private const int OFFSET_MS_VARIABLES_A_D_COADDITION_FACTOR_ID =				0x48;
        private const int OFFSET_MS_VARIABLES_SCAN_ACQUISITION_TIME_ID =				0x4c;
        private const int OFFSET_MS_VARIABLES_SCAN_DURATION_ID =						0x50;
        private const int OFFSET_MS_VARIABLES_INTER_SCAN_TIME_ID =					0x54;
        private const int OFFSET_MS_VARIABLES_RESOLUTION_ID =							0x58;
        private const int OFFSET_MS_VARIABLES_ACTUAL_SCAN_ID =						0x5c;
        private const int OFFSET_MS_VARIABLES_TOTAL_INTENSITY_ID =					0x60;
        private const int OFFSET_MS_VARIABLES_MASS_RANGE_MIN_ID =						0x64;
        private const int OFFSET_MS_VARIABLES_MASS_RANGE_MAX_ID =						0x68;
        private const int OFFSET_MS_VARIABLES_TIME_RANGE_MIN_ID =						0x6c;
        private const int OFFSET_MS_VARIABLES_TIME_RANGE_MAX_ID =						0x70;
        private const int OFFSET_MS_VARIABLES_GROUP_MASS_COUNT_ID =					0x74;
        private const int OFFSET_MS_VARIABLES_GROUP_START_ID =						0x78;
        private const int OFFSET_MS_VARIABLES_GROUP_MASSES_ID =						0x7c;
        private const int OFFSET_MS_VARIABLES_GROUP_SAMPLINGS_ID =					0x80;
        private const int OFFSET_MS_VARIABLES_GROUP_DELAYS_ID =						0x84;
        private const int OFFSET_MS_VARIABLES_ENTRY_NAME_ID =							0x88;
        private const int OFFSET_MS_VARIABLES_ENTRY_ID_ID =							0x8c;
        private const int OFFSET_MS_VARIABLES_ENTRY_NUMBER_ID =						0x90;
        private const int OFFSET_MS_VARIABLES_SOURCE_DATA_FILE_ID =					0x94;
        private const int OFFSET_MS_VARIABLES_CAS_NAME_ID =							0x98;
        private const int OFFSET_MS_VARIABLES_CAS_NUMBER_ID =							0x9c;
        private const int OFFSET_MS_VARIABLES_OTHER_NAME_0_ID =						0xa0;
        private const int OFFSET_MS_VARIABLES_OTHER_NAME_1_ID =						0xa4;
        private const int OFFSET_MS_VARIABLES_OTHER_NAME_2_ID =						0xa8;
        private const int OFFSET_MS_VARIABLES_OTHER_NAME_3_ID =						0xac;
        private const int OFFSET_MS_VARIABLES_CHEMICAL_FORMULA_ID =					0xb0;
        private const int OFFSET_MS_VARIABLES_WISWESSER_ID =							0xb4;
        private const int OFFSET_MS_VARIABLES_SMILES_ID =								0xb8;
        private const int OFFSET_MS_VARIABLES_MOLFILE_ID =							0xbc;
        private const int OFFSET_MS_VARIABLES_OTHER_STRUCTURE_ID =					0xc0;
        private const int OFFSET_MS_VARIABLES_RETENTION_INDEX_ID =					0xc4;
        private const int OFFSET_MS_VARIABLES_RETENTION_TYPE_ID =						0xc8;
        private const int OFFSET_MS_VARIABLES_ABSOLUTE_RETENTION_ID =					0xcc;
        private const int OFFSET_MS_VARIABLES_RELATIVE_RETENTION_ID =					0xd0;
        private const int OFFSET_MS_VARIABLES_RETENTION_REFERENCE_NAME_ID =			0xd4;
        private const int OFFSET_MS_VARIABLES_RETENTION_REFERENCE_CAS_ID =			0xd8;
        private const int OFFSET_MS_VARIABLES_MELTING_POINT_ID =						0xdc;
        private const int OFFSET_MS_VARIABLES_BOILING_POINT_ID =						0xe0;
        private const int OFFSET_MS_VARIABLES_CHEMICAL_MASS_ID =						0xe4;
        private const int OFFSET_MS_VARIABLES_NOMINAL_MASS_ID =						0xe8;
        private const int OFFSET_MS_VARIABLES_ACCURATE_MASS_ID =						0xec;
        private const int OFFSET_MS_VARIABLES_ENTRY_OTHER_INFORMATION_ID =			0xf0;

        /// <summary>
        /// Writes value as count decimal digits that end at start+count-1. Digits are filled from
        /// the right and the remaining left positions are padded with '0'. The sign is dropped, so
        /// callers store it separately. Example: start 15, count 4 and value -300 put
        /// '0','3','0','0' into positions 15 to 18. Returns -1 only when the buffer is null.
        /// </summary>
        private static int put_number(byte[] string_,
            int start,
            int count,
            int value)
        {
            int i;

            if (string_ == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            if (value < 0)
            {
                value = - value;
            }

            // Begins at the last position of the field, so the lowest digit lands rightmost and
            // higher digits move left.
            i = start + count - 1;
            while (value != 0)
            {
                string_[i--] = (byte)('0' + (value % 10));
                value /= 10;
            }
            // Positions the digits did not reach become '0'. A value of zero therefore yields
            // count zeros.
            while (i >= start)
            {
                string_[i--] = (byte)'0';
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Parses count bytes starting at start as decimal digits, most significant first. No digit
        /// check is made; each byte adds its distance from '0'. Example: bytes '0','4','2' give 42.
        /// A null buffer returns -1.
        /// </summary>
        internal static int get_number(byte[] string_,
            int start,
            int count)
        {
            int total = 0;

            if (string_ == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            // The post-decrement tests the old value, so exactly count bytes are consumed and
            // start advances past them.
            while (count-- != 0)
            {
                total *= 10;
                total += (string_[start++] - (byte)'0');
            }
            return total;
        }
        #region MS_ReadWrite_Enum 
        /// <summary>
        /// Reads a text attribute and maps it through ms_string_to_enum. It returns -1 when the
        /// name is null, the attribute is missing, empty or not NC_CHAR, the read fails, or the
        /// text is not a known literal. ms_read_variables uses it for the global experiment_type,
        /// so a file without a valid experiment_type cannot be opened for reading.
        /// </summary>
        private int ms_read_enum_attribute(int cdfid,
            int varid,
            string name)
        {
            string stmp = null;
            int ret = 0;
            nc_type type;
            int len;
            object buffer = null;

            if (name == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            // A failed inquiry means the attribute is absent, and the lookup stops before any
            // read.
            if (-1 == AIACommon.ncattinq(cdfid, varid, name, out type, out len))
            {
                return GCMSAIA.MS_ERROR;
            }

            // Only non-empty character attributes can hold an enum literal. Numeric attributes are
            // rejected here even if their value would match an enum number.
            if (len <= 0 || type != nc_type.NC_CHAR)
            {
                return GCMSAIA.MS_ERROR;
            }

            if (-1 == AIACommon.ncattget(cdfid, varid, name, out buffer))
            {
                stmp = null;
                return GCMSAIA.MS_ERROR;
            }

            // 'as' turns any buffer that is not a string into null, and ms_string_to_enum then
            // returns -1 for it.
            stmp = buffer as string;
            ret = ms_string_to_enum(stmp);
            stmp = null;
            if (ret == GCMSAIA.MS_ERROR)
            {
                return GCMSAIA.MS_ERROR;
            }

            return ret;
        }
        #endregion

        #region MS_ReadWrite_String
        /// <summary>
        /// Reads one fixed-width text row of max_size bytes and returns it with trailing spaces and
        /// NULs removed. It returns null when the read fails or nothing remains. Example: a 32-byte
        /// row holding "GC" and 30 spaces returns "GC", and an all-space row returns null.
        /// read_info uses it for every character variable, so blank rows come back as null fields.
        /// </summary>
        private string ms_read_string_variable(int cdfid,
            int varid,
            int arr_index1,
            int arr_index2,
            int max_size)
        {
            // Three slots leave room for two record indexes plus the character position, though
            // the callers pass at most one index.
            int[] start = new int[3];
            int[] count = new int[3];
            string s;
            int i;
            uint len;

            // Buffer sized to one row, which the ncvarget call fills.
            byte[] ch = new byte[max_size];
            // A negative index selects position 0, so a call with -1 for the second index reads
            // from the start of that dimension.
            start[0] = arr_index1 < 0 ? 0 : arr_index1;
            start[1] = arr_index2 < 0 ? 0 : arr_index2;
            start[2] = 0;

            count[0] = arr_index1 < 0 ? max_size : 1;
            count[1] = arr_index2 < 0 ? max_size : 1;
            count[1] = max_size;

            if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, varid, start, count, ch))
            {
                s = null;
                return null;
            }

            // FromByteArray turns the raw row into a string before trimming.
            s = AIACommon.FromByteArray(ch);
            len = (uint)s.Length;

            if (0 == len)
            {
                s = null;
                return null;
            }

            // Walks backward from the end and drops one trailing space or NUL per step, stopping
            // at the first other character. Inner spaces survive, so "A B  " becomes "A B".
            for (i = (int)len - 1; i >= 0; i--)
            {
                if (' ' != s[i] && s[i] != '\0')
                {
                    break;
                }
                s = s.Substring(0, i);
            }

            // A row made only of padding ends here as an empty string and is reported as null.
            // That matches the null that ms_write_string_variable turns into an all-space row.
            if (0 == s.Length)
            {
                s = null;
                return null;
            }

            return s;
        }

        /// <summary>
        /// Writes string_ as one fixed-width text row of max_size bytes, padded with spaces and cut
        /// at max_size. A null string writes a row of spaces. Each char is stored as its low byte,
        /// so only ASCII text round-trips unchanged. Example: max_size 32 and "GC" writes "GC" and
        /// 30 spaces; a 40-character string keeps its first 32. Returns -1 if the put fails.
        /// </summary>
        private int ms_write_string_variable(int cdfid,
            int varid,
            int arr_index1,
            int arr_index2,
            int max_size,
            string string_)
        {
            int[] start = new int[3];
            int[] count = new int[3];
            // Starting from all spaces gives the padding that ms_read_string_variable later
            // strips.
            byte[] ch = System.Text.Encoding.ASCII.GetBytes(new string(' ', max_size));
            int i;

            start[0] = arr_index1 < 0 ? 0 : arr_index1;
            start[1] = arr_index2 < 0 ? 0 : arr_index2;
            start[2] = 0;

            count[0] = arr_index1 < 0 ? max_size : 1;
            count[1] = arr_index2 < 0 ? max_size : 1;
            // The last count slot is the row width, so exactly max_size characters go out whatever
            // the string length.
            count[2] = max_size;

            if (string_ != null)
            {
                // The loop stops at the shorter of the string and the row, which is where long
                // strings are cut.
                for (i = 0; i < Math.Min(string_.Length, ch.Length); i++)
                {
                    // The cast keeps only the low 8 bits of each UTF-16 char.
                    ch[i] = (byte)string_[i];
                }
            }

            // The whole row goes out in one put, so padding and text are written together.
            if (GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, varid, start, count, ch))
            {
                ch = null;
                return GCMSAIA.MS_ERROR;
            }

            ch = null;
            return GCMSAIA.MS_NO_ERROR;
        }
        #endregion
        #region MS_GCMSAIA_File
        /// <summary>
        /// Creates a file and defines its whole layout, returning the netCDF id or -1. The id is
        /// registered first because the dimension and variable steps find their state through
        /// client_index. Dimensions come before variables because each variable definition looks up
        /// dimension ids. ncendef runs last to leave define mode. nscans must be positive and at
        /// least one of do_masses and do_times must be set.
        /// </summary>
        public int ms_open_write(string filename,
            ms_admin_expt_t expt_type,
            int nscans,
            int ninst,
            ms_data_format_t mass_type,
            ms_data_format_t time_type,
            ms_data_format_t inty_type,
            bool do_masses,
            bool do_times)
        {
            int cdfid;

            // A null or empty name fails before any file is created.
            if (filename == null || filename.Length == 0)
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == (cdfid = AIACommon.nccreate(filename, 11)))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == ms_associate_id(cdfid))
            {
                AIACommon.ncclose(cdfid);
                return GCMSAIA.MS_ERROR;
            }

            // nscans of 0 or less fails here. ninst of 0 or less is accepted and means no
            // instrument dimension or instrument variables.
            if (GCMSAIA.MS_ERROR == ms_write_dimensions(cdfid, nscans, ninst))
            {
                AIACommon.ncclose(cdfid);
                return GCMSAIA.MS_ERROR;
            }

            // The formats and array flags are stored in the client entry here. ms_write_per_scan
            // reads them back later to choose types and targets.
            if (GCMSAIA.MS_ERROR == ms_write_variables(cdfid, expt_type, mass_type, time_type, inty_type,
                do_masses, do_times))
            {
                AIACommon.ncclose(cdfid);
                return GCMSAIA.MS_ERROR;
            }

            // Leaving define mode lets the caller write data at once. ms_write_global and
            // ms_write_group_global reenter define mode themselves with ncredef when they add
            // attributes or dimensions.
            AIACommon.ncendef(cdfid);
            return cdfid;
        }
        /// <summary>
        /// Opens an existing file, registers its id, and fills the client's dimension and variable
        /// ids by name, returning the id or -1. Missing optional dimensions and variables are
        /// tolerated. The experiment_type attribute must be present, since it decides whether
        /// library variables are looked up.
        /// </summary>
        public int ms_open_read(string filename)
        {
            int cdfid;

            if (filename == null || filename.Length == 0)
            {
                return GCMSAIA.MS_ERROR;
            }

            // Mode 0 is the netCDF read-only mode.
            if (GCMSAIA.MS_ERROR == (cdfid = AIACommon.ncopen(filename, 0)))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == ms_associate_id(cdfid))
            {
                AIACommon.ncclose(cdfid);
                return GCMSAIA.MS_ERROR;
            }

            // Dimensions are read before variables because ms_read_variables tests the
            // instrument_number id before looking up instrument variables.
            if (GCMSAIA.MS_ERROR == ms_read_dimensions(cdfid))
            {
                AIACommon.ncclose(cdfid);
                return GCMSAIA.MS_ERROR;
            }

            // Fails when the experiment_type attribute is missing or is not one of the literals in
            // ms_enums.
            if (GCMSAIA.MS_ERROR == ms_read_variables(cdfid))
            {
                AIACommon.ncclose(cdfid);
                return GCMSAIA.MS_ERROR;
            }

            return cdfid;
        }
        /// <summary>
        /// Closes the file and then removes its entry from the shared client table. Any later call
        /// with this id fails at client_index.
        /// </summary>
        public void ms_close(int cdfid)
        {
            AIACommon.ncclose(cdfid);
            ms_dissociate_id(cdfid);
        }
        /// <summary>
        /// Converts between the numbers in MS_Date_Time and its text stamp. A nonzero flag builds a
        /// new stamp: year in bytes 0-3, month, day, hour, minute and second as two digits each in
        /// bytes 4-13, a sign at 14, the differential as four digits in 15-18, and NUL at 19. A
        /// zero flag parses a stamp of at least 19 bytes back into the numbers. Returns -1 for a
        /// null object or a short stamp.
        /// </summary>
        private int ms_convert_date(int flag,
            MS_Date_Time dt)
        {
            if (dt == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            if (flag != 0)
            {
                // Allocates MS_STAMP_LENGTH (20) bytes and replaces any earlier stamp array.
                dt.string_ = new byte[GCMSAIA.MS_STAMP_LENGTH];
                if ((dt.string_) == null)
                {
                    return GCMSAIA.MS_ERROR;
                }

                // The year takes four digits and every other date or time part two, matching the
                // positions the parser reads back.
                put_number(dt.string_, 0, 4, dt.year);
                put_number(dt.string_, 4, 2, dt.month);
                put_number(dt.string_, 6, 2, dt.day);
                put_number(dt.string_, 8, 2, dt.hour);
                put_number(dt.string_, 10, 2, dt.minute);
                put_number(dt.string_, 12, 2, dt.second);
                // The sign is chosen before put_number drops it. Zero counts as '+', so a
                // differential of 0 gives "+0000".
                dt.string_[14] = dt.differential >= 0 ? (byte)'+' : (byte)'-';
                put_number(dt.string_, 15, 4, dt.differential);
                // NUL terminator in the last byte, after the 19 characters of the stamp.
                dt.string_[19] = 0;
                return GCMSAIA.MS_NO_ERROR;
            }

            // Byte 19 is not read when parsing, so a 19-byte stamp is enough.
            if (dt.string_ == null || dt.string_.Length < 19)
            {
                return GCMSAIA.MS_ERROR;
            }

            dt.year = get_number(dt.string_, 0, 4);
            dt.month = get_number(dt.string_, 4, 2);
            dt.day = get_number(dt.string_, 6, 2);
            dt.hour = get_number(dt.string_, 8, 2);
            dt.minute = get_number(dt.string_, 10, 2);
            dt.second = get_number(dt.string_, 12, 2);
            // get_number returns the four digits unsigned. Example: "-0300" gives 300 here and
            // -300 after the sign check below.
            dt.differential = get_number(dt.string_, 15, 4);
            // Restores the sign that put_number stripped. Any byte other than '-' at position 14
            // leaves the value positive.
            if ((byte)'-' == dt.string_[14])
            {
                dt.differential = -dt.differential;
            }

            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Copies in_count elements between numeric arrays of the four supported formats; output is
        /// a new array of out_type. Float and double sources that go to short or long are truncated
        /// toward zero unless round_flag adds 0.5 before the cast, which rounds positive values to
        /// nearest. Narrowing to short takes no range check.
        /// </summary>
        private void ms_copy_array(object input,
            ms_data_format_t in_type,
            int in_count,
            out object output,
            ms_data_format_t out_type,
            bool round_flag)
        {
            short[] s_input = null;
            short[] s_output = null;
            int[] i_input = null;
            int[] i_output = null;
            float[] f_input = null;
            float[] f_output = null;
            double[] d_input = null;
            double[] d_output = null;
            int i;

            // The output always has in_count elements of out_type, falling back to short for an
            // unknown format. It is allocated before the input checks, so a null input or a zero
            // count still leaves the caller with a zero-filled array.
            output = make_array(in_count, format_to_datatype(out_type, nc_type.NC_SHORT));

            if ((input == null) || (output == null) || (in_count <= 0))
            {
                return;
            }
            // Picks the typed view of the output. Only the view matching out_type is non-null, and
            // the inner loops rely on that pairing.
            switch (out_type)
            {
                case ms_data_format_t.data_short:
                    s_output = output as short[];
                    break;
                case ms_data_format_t.data_long:
                    i_output = output as int[];
                    break;
                case ms_data_format_t.data_float:
                    f_output = output as float[];
                    break;
                case ms_data_format_t.data_double:
                    d_output = output as double[];
                    break;
                default:
                    // Unknown output format: the zero-filled short array from make_array stays as
                    // the result.
                    return;
            }

            // The input is cast with 'as' in each branch, so in_type must name the real element
            // type of the array. A mismatch gives a null view and the loop cannot read it.
            switch (in_type)
            {
                case ms_data_format_t.data_short:
                    s_input = input as short[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (i = 0; i < in_count; i++)
                            {
                                s_output[i] = s_input[i];
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (i = 0; i < in_count; i++)
                            {
                                i_output[i] = s_input[i];
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (i = 0; i < in_count; i++)
                            {
                                f_output[i] = s_input[i];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (i = 0; i < in_count; i++)
                            {
                                d_output[i] = s_input[i];
                            }
                            break;
                        default:
                            return;
                    }
                    break;

                case ms_data_format_t.data_long:
                    i_input = input as int[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (i = 0; i < in_count; i++)
                            {
                                // Narrowing int to short keeps the low 16 bits in the default
                                // unchecked context. Example: 70000 becomes 4464.
                                s_output[i] = (short)i_input[i];
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (i = 0; i < in_count; i++)
                            {
                                i_output[i] = i_input[i];
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (i = 0; i < in_count; i++)
                            {
                                // int to float is exact up to 2^24; larger values round to the
                                // nearest representable float.
                                f_output[i] = i_input[i];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (i = 0; i < in_count; i++)
                            {
                                d_output[i] = i_input[i];
                            }
                            break;
                        default:
                            return;
                    }
                    break;
                case ms_data_format_t.data_float:

                    f_input = input as float[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (i = 0; i < in_count; i++)
                            {
                                // Rounding adds 0.5 before the truncating cast. Example: 2.6 gives
                                // 3 with round_flag and 2 without; -2.6 gives -2 either way,
                                // because -2.1 also truncates toward zero.
                                s_output[i] = (short)(f_input[i] + (round_flag ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (i = 0; i < in_count; i++)
                            {
                                i_output[i] = (int)(f_input[i] + (round_flag ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (i = 0; i < in_count; i++)
                            {
                                f_output[i] = f_input[i];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (i = 0; i < in_count; i++)
                            {
                                // float widens to double exactly.
                                d_output[i] = f_input[i];
                            }
                            break;
                        default:
                            return;
                    }
                    break;
                case ms_data_format_t.data_double:
                    d_input = input as double[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (i = 0; i < in_count; i++)
                            {
                                s_output[i] = (short)(d_input[i] + (round_flag ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (i = 0; i < in_count; i++)
                            {
                                i_output[i] = (int)(d_input[i] + (round_flag ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (i = 0; i < in_count; i++)
                            {
                                // Narrowing to float keeps about seven significant digits.
                                f_output[i] = (float)d_input[i];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (i = 0; i < in_count; i++)
                            {
                                d_output[i] = d_input[i];
                            }
                            break;
                        default:
                            return;
                    }
                    break;
            }
        }

        #endregion
        #region MS_ENUM
        /// <summary>
        /// Number of literal pairs in ms_enums (90). Both lookups use it as their bound.
        /// </summary>
        internal int ENUM_COUNT
        {
            get
            {
                return ms_enums.Length; 
            }
        }

        /// <summary>
        /// Linear search by numeric value, returning the template literal or null when no entry has
        /// that value. write_attributes treats null as nothing to write, so an unknown enum value
        /// leaves its attribute out of the file. Searching by value alone works because the enums
        /// at the end of the class share one non-overlapping range, 0 through 89.
        /// </summary>
        private string ms_enum_to_string(int enum_value)
        {
            int i;

            for (i = 0; i < ENUM_COUNT; i++)
            {
                if (ms_enums[i].enum_value == (int)enum_value)
                {
                    return ms_enums[i].literal_value;
                }
            }

            return null;
        }
        /// <summary>
        /// Binary search over ms_enums by literal, returning the enum value or -1. It depends on
        /// the table being sorted by the same culture-sensitive string.Compare used here. The match
        /// is case-sensitive, so "electron impact" is not found. With 90 entries a lookup needs at
        /// most seven probes.
        /// </summary>
        private int ms_string_to_enum(string literal_value)
        {
            int lo = 0;
            int hi = ENUM_COUNT - 1;
            int mid, cmp;

            if (literal_value == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            while (lo <= hi)
            {
                // The midpoint is rounded down. A match returns at once, and a miss narrows lo and
                // hi until the range is empty.
                mid = (hi + lo) / 2;
                cmp = string.Compare(literal_value, ms_enums[mid].literal_value);
                if (cmp < 0)
                {
                    hi = mid - 1;
                }
                else if (cmp > 0)
                {
                    lo = mid + 1;
                }
                else
                {
                    return ms_enums[mid].enum_value;
                }
            }

            // -1 is MS_ERROR, so callers that store this result cannot tell an unknown literal
            // from an error value.
            return GCMSAIA.MS_ERROR;
        }

        /// <summary>
        /// Literal-to-value table shared by both lookups. Entries must stay in ascending
        /// string.Compare order for the binary search, so a new literal must be inserted at its
        /// sorted place, not appended. Its value must also stay distinct from every other entry for
        /// the reverse lookup.
        /// </summary>
        private static EnumLiteral[] ms_enums = {
													new EnumLiteral("Arbitrary Intensity Units", (int)GCMSAIA.ms_data_intensity_t.intensity_arbitrary),
													new EnumLiteral("Arbitrary Mass Units", (int)GCMSAIA.ms_data_mass_t.mass_arbitrary),
													new EnumLiteral("Arbitrary Time Units", (int)GCMSAIA.ms_data_time_t.time_arbitrary),
													new EnumLiteral("Atmospheric Pressure Chemical Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_apci),
													new EnumLiteral("Atmospheric Pressure Chemical Ionization Inlet", (int)GCMSAIA.ms_test_inlet_t.inlet_apci),
													new EnumLiteral("Capillary Direct", (int)GCMSAIA.ms_test_inlet_t.inlet_capillary),
													new EnumLiteral("Capillary Zone Electrophoresis", (int)GCMSAIA.ms_test_separation_t.separation_cze),
													new EnumLiteral("Centroided Mass Spectrum", (int)GCMSAIA.ms_admin_expt_t.expt_centroid),
													new EnumLiteral("Chemical Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_ci),
													new EnumLiteral("Constant Resolution", (int)GCMSAIA.ms_test_res_t.resolution_constant),
													new EnumLiteral("Continuum Mass Spectrum", (int)GCMSAIA.ms_admin_expt_t.expt_continuum),
													new EnumLiteral("Conversion Dynode Electron Multiplier", (int)GCMSAIA.ms_test_detector_t.detector_dynode_em),
													new EnumLiteral("Conversion Dynode Photomultiplier", (int)GCMSAIA.ms_test_detector_t.detector_dynode_pm),
													new EnumLiteral("Counts Per Second", (int)GCMSAIA.ms_data_intensity_t.intensity_cps),
													new EnumLiteral("Current", (int)GCMSAIA.ms_data_intensity_t.intensity_current),
													new EnumLiteral("Direct Inlet Probe", (int)GCMSAIA.ms_test_inlet_t.inlet_direct),
													new EnumLiteral("Double", (int) GCMSAIA.ms_data_format_t.data_double),
													new EnumLiteral("Down", (int)GCMSAIA.ms_test_direction_t.direction_down),
													new EnumLiteral("Electron Impact", (int)GCMSAIA.ms_test_ioniz_t.ionization_ei),
													new EnumLiteral("Electron Multiplier", (int)GCMSAIA.ms_test_detector_t.detector_em),
													new EnumLiteral("Electrospray Inlet", (int)GCMSAIA.ms_test_inlet_t.inlet_es),
													new EnumLiteral("Electrospray Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_es),
													new EnumLiteral("Exponential", (int)GCMSAIA.ms_test_law_t.law_exponential),
													new EnumLiteral("Faraday Cup", (int)GCMSAIA.ms_test_detector_t.detector_cup),
													new EnumLiteral("Fast Atom Bombardment", (int)GCMSAIA.ms_test_ioniz_t.ionization_fab),
													new EnumLiteral("Field Desorption", (int)GCMSAIA.ms_test_ioniz_t.ionization_fd),
													new EnumLiteral("Field Flow Fractionation", (int)GCMSAIA.ms_test_separation_t.separation_fff),
													new EnumLiteral("Field Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_fi),
													new EnumLiteral("Float", (int) GCMSAIA.ms_data_format_t.data_float),
													new EnumLiteral("Flow Injection Analysis", (int)GCMSAIA.ms_test_inlet_t.inlet_fia),
													new EnumLiteral("Focal Plane Array", (int)GCMSAIA.ms_test_detector_t.detector_focal),
													new EnumLiteral("Gas", (int)GCMSAIA.ms_sample_state_t.state_gas),
													new EnumLiteral("Gas-Liquid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_glc),
													new EnumLiteral("Gas-Solid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_gsc),
													new EnumLiteral("Infusion", (int)GCMSAIA.ms_test_inlet_t.inlet_infusion),
													new EnumLiteral("Ion Exchange Liquid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_ielc),
													new EnumLiteral("Ion Pair Liquid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_iplc),
													new EnumLiteral("Jet Separator", (int)GCMSAIA.ms_test_inlet_t.inlet_jet),
													new EnumLiteral("Laser Desorption", (int)GCMSAIA.ms_test_ioniz_t.ionization_ld),
													new EnumLiteral("Library Mass Spectrum", (int)GCMSAIA.ms_admin_expt_t.expt_library),
													new EnumLiteral("Linear", (int)GCMSAIA.ms_test_law_t.law_linear),
													new EnumLiteral("Liquid", (int)GCMSAIA.ms_sample_state_t.state_liquid),
													new EnumLiteral("Long", (int) GCMSAIA.ms_data_format_t.data_long),
													new EnumLiteral("M/Z", (int)GCMSAIA.ms_data_mass_t.mass_m_z),
													new EnumLiteral("Mass Scan", (int)GCMSAIA.ms_test_function_t.function_scan),
													new EnumLiteral("Membrane Separator", (int)GCMSAIA.ms_test_inlet_t.inlet_membrane),
													new EnumLiteral("Moving Belt", (int)GCMSAIA.ms_test_inlet_t.inlet_belt),
													new EnumLiteral("Multicollector", (int)GCMSAIA.ms_test_detector_t.detector_multicoll),
													new EnumLiteral("Negative Polarity", (int)GCMSAIA.ms_test_polarity_t.polarity_minus),
													new EnumLiteral("No Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_none),
													new EnumLiteral("Normal Phase Liquid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_nplc),
													new EnumLiteral("Open Split", (int)GCMSAIA.ms_test_inlet_t.inlet_opensplit),
													new EnumLiteral("Other Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_other),
													new EnumLiteral("Other Detector", (int)GCMSAIA.ms_test_detector_t.detector_other),
													new EnumLiteral("Other Direction", (int)GCMSAIA.ms_test_direction_t.direction_other),
													new EnumLiteral("Other Function", (int)GCMSAIA.ms_test_function_t.function_other),
													new EnumLiteral("Other Inlet", (int)GCMSAIA.ms_test_inlet_t.inlet_other),
													new EnumLiteral("Other Intensity", (int)GCMSAIA.ms_data_intensity_t.intensity_other),
													new EnumLiteral("Other Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_other),
													new EnumLiteral("Other Law", (int)GCMSAIA.ms_test_law_t.law_other),
													new EnumLiteral("Other Liquid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_olc),
													new EnumLiteral("Other Mass", (int)GCMSAIA.ms_data_mass_t.mass_other),
													new EnumLiteral("Other Probe", (int)GCMSAIA.ms_test_inlet_t.inlet_probe),
													new EnumLiteral("Other State", (int)GCMSAIA.ms_sample_state_t.state_other),
													new EnumLiteral("Other Time", (int)GCMSAIA.ms_data_time_t.time_other),
													new EnumLiteral("Particle Beam", (int)GCMSAIA.ms_test_inlet_t.inlet_pb),
													new EnumLiteral("Photomultiplier", (int)GCMSAIA.ms_test_detector_t.detector_pm),
													new EnumLiteral("Plasma", (int)GCMSAIA.ms_sample_state_t.state_plasma),
													new EnumLiteral("Plasma Desorption", (int)GCMSAIA.ms_test_ioniz_t.ionization_pd),
													new EnumLiteral("Positive Polarity", (int)GCMSAIA.ms_test_polarity_t.polarity_plus),
													new EnumLiteral("Proportional Resolution", (int)GCMSAIA.ms_test_res_t.resolution_proportional),
													new EnumLiteral("Quadratic", (int)GCMSAIA.ms_test_law_t.law_quadratic),
													new EnumLiteral("Reservoir", (int)GCMSAIA.ms_test_inlet_t.inlet_reservoir),
													new EnumLiteral("Reverse Phase Liquid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_rplc),
													new EnumLiteral("Seconds", (int)GCMSAIA.ms_data_time_t.time_seconds),
													new EnumLiteral("Selected Ion Detection", (int)GCMSAIA.ms_test_function_t.function_sid),
													new EnumLiteral("Septum", (int)GCMSAIA.ms_test_inlet_t.inlet_septum),
													new EnumLiteral("Short", (int) GCMSAIA.ms_data_format_t.data_short),
													new EnumLiteral("Size Exclusion Liquid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_selc),
													new EnumLiteral("Solid", (int)GCMSAIA.ms_sample_state_t.state_solid),
													new EnumLiteral("Spark Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_spark),
													new EnumLiteral("Supercritical Fluid", (int)GCMSAIA.ms_sample_state_t.state_supercrit),
													new EnumLiteral("Supercritical Fluid Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_sfc),
													new EnumLiteral("Thermal Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_thermal),
													new EnumLiteral("Thermospray Inlet", (int)GCMSAIA.ms_test_inlet_t.inlet_ts),
													new EnumLiteral("Thermospray Ionization", (int)GCMSAIA.ms_test_ioniz_t.ionization_ts),
													new EnumLiteral("Thin Layer Chromatography", (int)GCMSAIA.ms_test_separation_t.separation_tlc),
													new EnumLiteral("Total Counts", (int)GCMSAIA.ms_data_intensity_t.intensity_counts),
													new EnumLiteral("Up", (int)GCMSAIA.ms_test_direction_t.direction_up),
													new EnumLiteral("Volts", (int)GCMSAIA.ms_data_intensity_t.intensity_volts)
												};
        #endregion
        #region MS_TypeDefs
        /// <summary>
        /// Pairs a netCDF storage type with the matching MS data format. ms_types lists the four
        /// pairs searched by format_to_datatype and datatype_to_format.
        /// </summary>
        internal struct Unnamed_MS_Types
        {
            internal nc_type cdf_type;
            internal ms_data_format_t ms_fmt;

            internal Unnamed_MS_Types(nc_type nct, ms_data_format_t mdft)
            {
                cdf_type = nct;
                ms_fmt = mdft;
            }
        }

        /// <summary>
        /// Number of rows in ms_types, used as the loop bound of both type lookups.
        /// </summary>
        internal static int nTypes 
        {
            get { return ms_types.Length; }
        }

        /// <summary>
        /// One row per numeric format: short with NC_SHORT, long with the 32-bit NC_INT, float with
        /// NC_FLOAT and double with NC_DOUBLE. NC_CHAR and NC_BYTE have no row, so the lookups
        /// return the caller's default for them.
        /// </summary>
        internal static Unnamed_MS_Types[] ms_types =
        {
            new Unnamed_MS_Types(nc_type.NC_SHORT, ms_data_format_t.data_short),
            new Unnamed_MS_Types(nc_type.NC_INT, ms_data_format_t.data_long),
            new Unnamed_MS_Types(nc_type.NC_FLOAT, ms_data_format_t.data_float),
            new Unnamed_MS_Types(nc_type.NC_DOUBLE, ms_data_format_t.data_double)
        };
        #endregion // MS_TypeDefs
        #region Datastructures AID_Defs_Structures

        /// <summary>
        /// Holds a timestamp both as numbers and as the 20-byte text stamp built or parsed by
        /// ms_convert_date. differential is a signed value of up to four digits whose sign is kept
        /// at byte 14 of the stamp.
        /// </summary>
        internal class MS_Date_Time
        {
            internal byte[] string_;
            internal int year;
            internal int month;
            internal int day;
            internal int hour;
            internal int minute;
            internal int second;
            internal int differential;
        }

        /// <summary>
        /// Administrative metadata, stored as global attributes of the file. The first four fields
        /// are filled with fixed tags only while ms_write_global runs. number_instrument_components
        /// is not an attribute: ms_read_global sets it from the instrument_number dimension.
        /// error_log is the one field written as a variable.
        /// </summary>
        public class MS_Admin_Data : IAddressable
        {
            public string dataset_completeness; 
            public string ms_template_revision; 
            /// <summary>
            /// Internal, unlike its neighbours, so outside callers see only the copy read back from
            /// the file.
            /// </summary>
            internal string netcdf_revision;
            public string languages; 
            public string comments;
            public string dataset_origin; 
            public string dataset_owner;
            public string netcdf_date_time;
            public string experiment_title; 
            public string experiment_date_time;
            public string experiment_x_ref_0; 
            public string experiment_x_ref_1; 
            public string experiment_x_ref_2; 
            public string experiment_x_ref_3; 
            public string operator_name;
            public string pre_expt_program_name; 
            public string post_expt_program_name;
            public string source_file_reference;
            public string source_file_format; 
            public string source_file_date_time;
            public string external_file_ref_0;
            public string external_file_ref_1;
            public string external_file_ref_2;
            public string external_file_ref_3;
            public string calibration_history_0;
            public string calibration_history_1;
            public string calibration_history_2;
            public string calibration_history_3;
            public string error_log;
            /// <summary>
            /// Written as the literal from ms_enums and required when a file is opened for reading.
            /// </summary>
            public ms_admin_expt_t experiment_type;
            public int number_times_processed; 
            public int number_times_calibrated;
            /// <summary>
            /// Not in admin_attributes. ms_read_global sets it to the instrument_number length or
            /// to -1 when that dimension is absent.
            /// </summary>
            public int number_instrument_components;

            //From interface IAddressable
            public object RetrieveByOffset(uint offset)
            {
                object retval;
                switch (offset)
                {
                    case OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS:
                        retval = dataset_completeness; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION:
                        retval = ms_template_revision; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_REVISION:
                        retval = netcdf_revision; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_LANGUAGES:
                        retval = languages;
                        break;
                    case OFFSET_MS_ADMIN_DATA_COMMENTS:
                        retval = comments; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN:
                        retval = dataset_origin; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_DATASET_OWNER:
                        retval = dataset_owner; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME:
                        retval = netcdf_date_time; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE:
                        retval = experiment_title; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME:
                        retval = experiment_date_time; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0:
                        retval = experiment_x_ref_0; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1:
                        retval = experiment_x_ref_1; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2:
                        retval = experiment_x_ref_2; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3:
                        retval = experiment_x_ref_3; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_OPERATOR_NAME:
                        retval = operator_name; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME:
                        retval = pre_expt_program_name;
                        break;
                    case OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME:
                        retval = post_expt_program_name; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE:
                        retval = source_file_reference; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT:
                        retval = source_file_format; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME:
                        retval = source_file_date_time; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0:
                        retval = external_file_ref_0; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1:
                        retval = external_file_ref_1; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2:
                        retval = external_file_ref_2; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3:
                        retval = external_file_ref_3; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0:
                        retval = calibration_history_0; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1:
                        retval = calibration_history_1; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2:
                        retval = calibration_history_2; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3:
                        retval = calibration_history_3; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_ERROR_LOG:
                        retval = error_log; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_TYPE:
                        // The enum is boxed as ms_admin_expt_t. write_attributes unboxes it as
                        // int, which the runtime allows because int is the underlying type.
                        retval = experiment_type; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED:
                        retval = number_times_processed; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED:
                        retval = number_times_calibrated; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_INSTRUMENT_COMPONENTS:
                        retval = number_instrument_components; 
                        break;
                    default:
                        // Unknown keys return null, which write_attributes treats as an unset text
                        // value.
                        retval = null; 
                        break;
                }
                return retval;
            }

            /// <summary>
            /// Stores into the field named by the key and ignores unknown keys. Strings go through
            /// 'as', so a non-string becomes null. The enum and int fields use unboxing casts,
            /// which need a box of exactly that type or of the enum's underlying int, and throw
            /// InvalidCastException for anything else, such as a boxed short.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS:
                        dataset_completeness = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION:
                        ms_template_revision = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_REVISION:
                        netcdf_revision = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_LANGUAGES:
                        languages = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_COMMENTS:
                        comments = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN:
                        dataset_origin = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_DATASET_OWNER:
                        dataset_owner = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME:
                        netcdf_date_time = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE:
                        experiment_title = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME:
                        experiment_date_time = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0:
                        experiment_x_ref_0 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1:
                        experiment_x_ref_1 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2:
                        experiment_x_ref_2 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3:
                        experiment_x_ref_3 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_OPERATOR_NAME:
                        operator_name = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME:
                        pre_expt_program_name = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME:
                        post_expt_program_name = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE:
                        source_file_reference = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT:
                        source_file_format = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME:
                        source_file_date_time = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0:
                        external_file_ref_0 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1:
                        external_file_ref_1 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2:
                        external_file_ref_2 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3:
                        external_file_ref_3 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0:
                        calibration_history_0 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1:
                        calibration_history_1 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2:
                        calibration_history_2 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3:
                        calibration_history_3 = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_ERROR_LOG:
                        error_log = objectToAssign as string; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_TYPE: 
                        // init_attributes and read_attributes pass a boxed int here. Unboxing it
                        // into the enum works because the enum's underlying type is int.
                        experiment_type = (ms_admin_expt_t)objectToAssign; 
                        break;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED:
                        // read_attributes and put_default both pass boxed ints for NC_INT
                        // attributes, which this cast needs.
                        number_times_processed = (int)objectToAssign;
                        break;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED:
                        number_times_calibrated = (int)objectToAssign;
                        break;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_INSTRUMENT_COMPONENTS:
                        number_instrument_components = (int)objectToAssign;
                        break;
                }
            }
        }
      
        /// <summary>
        /// One instrument component. inst_no picks the row of the instrument_number dimension, and
        /// each text field maps to a 32-byte row in instrument_variables.
        /// </summary>
        public class MS_Instrument_Data : INetCDFNullable, IAddressable
        {
            public int inst_no;
            public string name; 
            public string id;
            public string manufacturer;
            public string model_number;
            public string serial_number; 
            public string software_version;
            public string firmware_version;
            public string operating_system;
            public string application_software;
            public string comments;

            /// <summary>
            /// Null state: inst_no -9999 and every string null. ms_init_instrument reaches it
            /// through init_indexed_variables.
            /// </summary>
            public void MakeNull()
            {
                inst_no = MS_NULL_INT;
                name = null; 
                id = null; 
                manufacturer = null;
                model_number = null; 
                serial_number = null; 
                software_version = null;
                firmware_version = null; 
                operating_system = null; 
                application_software = null;
                comments = null;
            }

            /// <summary>
            /// Returns the field for a key, or null for an unknown key.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                object retval;
                switch (offset)
                {
                    case OFFSET_MS_INSTRUMENT_DATA_INST_NO:
                        retval = inst_no; break;
                    case OFFSET_MS_INSTRUMENT_DATA_NAME:
                        retval = name; break;
                    case OFFSET_MS_INSTRUMENT_DATA_ID:
                        retval = id; break;
                    case OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER:
                        retval = manufacturer; break;
                    case OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER:
                        retval = model_number; break;
                    case OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER:
                        retval = serial_number; break;
                    case OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION:
                        retval = software_version; break;
                    case OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION:
                        retval = firmware_version; break;
                    case OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM:
                        retval = operating_system; break;
                    case OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE:
                        retval = application_software; break;
                    case OFFSET_MS_INSTRUMENT_DATA_COMMENTS:
                        retval = comments; break;
                    default:
                        retval = null; break;
                }
                return retval;
            }

            /// <summary>
            /// Only inst_no needs a boxed int; the text fields accept anything and keep it only if
            /// it is a string.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_INSTRUMENT_DATA_INST_NO:
                        inst_no = (int)objectToAssign; break;
                    case OFFSET_MS_INSTRUMENT_DATA_NAME:
                        name = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_ID:
                        id = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER:
                        manufacturer = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER:
                        model_number = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER:
                        serial_number = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION:
                        software_version = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION:
                        firmware_version = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM:
                        operating_system = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE:
                        application_software = objectToAssign as string; break;
                    case OFFSET_MS_INSTRUMENT_DATA_COMMENTS:
                        comments = objectToAssign as string; break;
                }
            }
        }

        /// <summary>
        /// Sample description written and read as global attributes through sample_attributes.
        /// state is the one enumerated field and defaults to 8, the value of state_other, when the
        /// file lacks it.
        /// </summary>
        public class MS_Sample_Data : IAddressable
        {
            internal string internal_id;
            internal string external_id;
            internal string receipt_date_time;
            internal string owner;
            internal string procedure_name;
            internal string matrix;
            internal string storage;
            internal string disposal;
            internal string history;
            internal string prep_procedure;
            internal string prep_comments;
            internal string manual_handling;
            internal string comments;
            /// <summary>
            /// Stored in the file as a literal such as "Liquid" or "Gas".
            /// </summary>
            internal ms_sample_state_t state;
            #region IAddressable Members

            public object RetrieveByOffset(uint offset)
            {
                object retval;
                switch (offset)
                {
                    case OFFSET_MS_SAMPLE_DATA_INTERNAL_ID: 
                        retval = internal_id; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID: 
                        retval = external_id; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME: 
                        retval = receipt_date_time; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_OWNER: 
                        retval = owner; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME: 
                        retval = procedure_name; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_MATRIX: 
                        retval = matrix; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_STORAGE: 
                        retval = storage; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_DISPOSAL: 
                        retval = disposal; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_HISTORY: 
                        retval = history; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE: 
                        retval = prep_procedure; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS: 
                        retval = prep_comments; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING: 
                        retval = manual_handling; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_COMMENTS: 
                        retval = comments; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_STATE: 
                        // Boxed as the enum; write_attributes unboxes it as int for the literal
                        // lookup.
                        retval = state; 
                        break;
                    default: 
                        retval = null; 
                        break;
                }
                return retval;
            }

            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_SAMPLE_DATA_INTERNAL_ID: 
                        internal_id = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID: 
                        external_id = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME: 
                        receipt_date_time = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_OWNER: 
                        owner = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME: 
                        procedure_name = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_MATRIX: 
                        matrix = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_STORAGE: 
                        storage = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_DISPOSAL: 
                        disposal = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_HISTORY: 
                        history = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE: 
                        prep_procedure = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS: 
                        prep_comments = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING: 
                        manual_handling = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_COMMENTS: 
                        comments = objectToAssign as string; 
                        break;
                    case OFFSET_MS_SAMPLE_DATA_STATE: 
                        // Accepts a boxed int as well as the enum, which read_attributes relies on
                        // because ms_string_to_enum returns int.
                        state = (ms_sample_state_t)objectToAssign; 
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// Test settings kept as global attributes through test_attributes. Enum fields are written
        /// as literals from ms_enums, float fields as NC_FLOAT attributes, and strings as text.
        /// Floats whose integer part is -9999 and null strings are left out when writing.
        /// </summary>
        public class MS_Test_Data : IAddressable
        {
            internal ms_test_separation_t separation_type; 
            /// <summary>
            /// Public, unlike most test fields. Defaults to inlet_direct when the attribute is
            /// absent.
            /// </summary>
            public ms_test_inlet_t ms_inlet; 
            internal float ms_inlet_temperature;
            internal ms_test_ioniz_t ionization_mode; 
            internal ms_test_polarity_t ionization_polarity; 
            internal float electron_energy;
            internal float laser_wavelength; 
            internal string reagent_gas; 
            internal float reagent_gas_pressure;
            internal string fab_type; 
            internal string fab_matrix; 
            internal float source_temperature; 
            internal float filament_current;
            internal float emission_current; 
            internal float accelerating_potential; 
            internal ms_test_detector_t detector_type;
            internal float detector_potential; 
            internal float detector_entrance_potential;
            internal ms_test_res_t resolution_type; 
            internal string resolution_method;
            internal ms_test_function_t scan_function;
            internal ms_test_direction_t scan_direction;
            internal ms_test_law_t scan_law;
            /// <summary>
            /// Null marker -9999 until set. Such a value is skipped when writing.
            /// </summary>
            internal float scan_time;
            internal string mass_calibration_file; 
            internal string external_reference_file;
            internal string internal_reference_file; 
            internal string comments;

            public object RetrieveByOffset(uint offset)
            {
                object retval;
                switch (offset)
                {
                    case OFFSET_MS_TEST_DATA_SEPARATION_TYPE: 
                        retval = separation_type; 
                        break;
                    case OFFSET_MS_TEST_DATA_MS_INLET: 
                        retval = ms_inlet; 
                        break;
                    case OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE:
                        // Returned as a boxed float, which write_attributes unboxes with a float
                        // cast for NC_FLOAT attributes.
                        retval = ms_inlet_temperature; break;
                    case OFFSET_MS_TEST_DATA_IONIZATION_MODE:
                        retval = ionization_mode; break;
                    case OFFSET_MS_TEST_DATA_IONIZATION_POLARITY:
                        retval = ionization_polarity; break;
                    case OFFSET_MS_TEST_DATA_ELECTRON_ENERGY:
                        retval = electron_energy; break;
                    case OFFSET_MS_TEST_DATA_LASER_WAVELENGTH:
                        retval = laser_wavelength; break;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS:
                        retval = reagent_gas; break;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE:
                        retval = reagent_gas_pressure; break;
                    case OFFSET_MS_TEST_DATA_FAB_TYPE:
                        retval = fab_type; break;
                    case OFFSET_MS_TEST_DATA_FAB_MATRIX:
                        retval = fab_matrix; break;
                    case OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE:
                        retval = source_temperature; break;
                    case OFFSET_MS_TEST_DATA_FILAMENT_CURRENT:
                        retval = filament_current; break;
                    case OFFSET_MS_TEST_DATA_EMISSION_CURRENT:
                        retval = emission_current; break;
                    case OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL:
                        retval = accelerating_potential; break;
                    case OFFSET_MS_TEST_DATA_DETECTOR_TYPE:
                        retval = detector_type; break;
                    case OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL:
                        retval = detector_potential; break;
                    case OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL:
                        retval = detector_entrance_potential; break;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_TYPE:
                        retval = resolution_type; break;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_METHOD:
                        retval = resolution_method; break;
                    case OFFSET_MS_TEST_DATA_SCAN_FUNCTION:
                        retval = scan_function; break;
                    case OFFSET_MS_TEST_DATA_SCAN_DIRECTION:
                        retval = scan_direction; break;
                    case OFFSET_MS_TEST_DATA_SCAN_LAW:
                        retval = scan_law; break;
                    case OFFSET_MS_TEST_DATA_SCAN_TIME:
                        retval = scan_time; break;
                    case OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE:
                        retval = mass_calibration_file; break;
                    case OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE:
                        retval = external_reference_file; break;
                    case OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE:
                        retval = internal_reference_file; break;
                    case OFFSET_MS_TEST_DATA_COMMENTS:
                        retval = comments; break;
                    default:    
                        retval = null; break;
                }
                return retval;
            }
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_TEST_DATA_SEPARATION_TYPE:
                        // Enum fields accept a boxed int or the enum itself.
                        separation_type = (ms_test_separation_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_MS_INLET:
                        ms_inlet = (ms_test_inlet_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE:
                        // Float fields need a boxed float. put_default and read_attributes both
                        // supply one for NC_FLOAT attributes.
                        ms_inlet_temperature = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_IONIZATION_MODE:
                        ionization_mode = (ms_test_ioniz_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_IONIZATION_POLARITY:
                        ionization_polarity = (ms_test_polarity_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_ELECTRON_ENERGY:
                        electron_energy = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_LASER_WAVELENGTH:
                        laser_wavelength = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS:
                        reagent_gas = objectToAssign as string; break;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE:
                        reagent_gas_pressure = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_FAB_TYPE:
                        fab_type = objectToAssign as string; break;
                    case OFFSET_MS_TEST_DATA_FAB_MATRIX:
                        fab_matrix = objectToAssign as string; break;
                    case OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE:
                        source_temperature = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_FILAMENT_CURRENT:
                        filament_current = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_EMISSION_CURRENT:
                        emission_current = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL:
                        accelerating_potential = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_DETECTOR_TYPE:
                        detector_type = (ms_test_detector_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL:
                        detector_potential = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL:
                        detector_entrance_potential = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_TYPE:
                        resolution_type = (ms_test_res_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_METHOD:
                        resolution_method = objectToAssign as string; break;
                    case OFFSET_MS_TEST_DATA_SCAN_FUNCTION:
                        scan_function = (ms_test_function_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_SCAN_DIRECTION:
                        scan_direction = (ms_test_direction_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_SCAN_LAW:
                        scan_law = (ms_test_law_t)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_SCAN_TIME:
                        scan_time = (float)objectToAssign; break;
                    case OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE:
                        mass_calibration_file = objectToAssign as string; break;
                    case OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE:
                        external_reference_file = objectToAssign as string; break;
                    case OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE:
                        internal_reference_file = objectToAssign as string; break;
                    case OFFSET_MS_TEST_DATA_COMMENTS:
                        comments = objectToAssign as string; break;
                }
            }
        }
      
        /// <summary>
        /// Dataset-wide raw data description. Units, labels, scale factors and the intensity offset
        /// are attached to the mass, time and intensity variables as attributes. Formats, axis
        /// ranges and times are global attributes. nscans, has_masses and has_times come from the
        /// file structure in ms_read_global, not from attributes.
        /// </summary>
        public class MS_Raw_Data_Global : IAddressable
        {
            /// <summary>
            /// Set by ms_read_global from the scan_number dimension length.
            /// </summary>
            public int nscans; 
            /// <summary>
            /// Set by ms_read_global from whether mass_values exists. When writing, ms_open_write's
            /// do_masses decides instead.
            /// </summary>
            public bool has_masses; 
            public bool has_times;
            public double mass_factor; 
            public double time_factor; 
            public double intensity_factor;
            public double intensity_offset; 
            internal ms_data_mass_t mass_units; 
            internal ms_data_time_t time_units;
            internal ms_data_intensity_t intensity_units;
            internal ms_data_intensity_t total_intensity_units; 
            /// <summary>
            /// Written as a literal such as "Short" or "Double". The format actually used for the
            /// arrays is fixed at ms_open_write.
            /// </summary>
            public ms_data_format_t mass_format;
            public ms_data_format_t time_format; 
            public ms_data_format_t intensity_format; 
            internal string mass_label;
            internal string time_label; 
            internal string intensity_label; 
            internal int starting_scan_number; 
            internal double mass_axis_global_min;
            internal double mass_axis_global_max; 
            internal double time_axis_global_min; 
            internal double time_axis_global_max;
            internal double intensity_axis_global_min; 
            internal double intensity_axis_global_max;
            internal double calibrated_mass_min; 
            internal double calibrated_mass_max; 
            internal double run_time;
            internal double delay_time; 
            /// <summary>
            /// Written as an NC_SHORT attribute, so the field is a short.
            /// </summary>
            internal short uniform_flag; 
            internal string comments;

            public object RetrieveByOffset(uint offset)
            {
                object retval;
                switch (offset)
                {
                    case OFFSET_MS_RAW_DATA_GLOBAL_NSCANS:
                        // nscans is not in raw_data_attributes, so this path serves direct callers
                        // only.
                        retval = nscans; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_HAS_MASSES:
                        retval = has_masses; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_HAS_TIMES:
                        retval = has_times; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_FACTOR:
                        retval = mass_factor; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR:
                        retval = time_factor; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR:
                        retval = intensity_factor; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET:
                        retval = intensity_offset; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_UNITS:
                        retval = mass_units; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_UNITS:
                        retval = time_units; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS:
                        retval = intensity_units; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TOTAL_INTENSITY_UNITS:
                        retval = total_intensity_units; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_FORMAT:
                        retval = mass_format; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_FORMAT:
                        retval = time_format; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FORMAT:
                        retval = intensity_format; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_LABEL:
                        retval = mass_label; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_LABEL:
                        retval = time_label; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL:
                        retval = intensity_label; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER:
                        retval = starting_scan_number; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MIN:
                        retval = mass_axis_global_min; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MAX:
                        retval = mass_axis_global_max; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN:
                        retval = time_axis_global_min; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX:
                        retval = time_axis_global_max; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN:
                        retval = intensity_axis_global_min; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX:
                        retval = intensity_axis_global_max; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MIN:
                        retval = calibrated_mass_min; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MAX:
                        retval = calibrated_mass_max; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME:
                        retval = run_time; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME:
                        retval = delay_time; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_FLAG:
                        retval = uniform_flag; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS:
                        retval = comments; break;
                    default:
                        retval = null; break;
                }
                return retval;
            }

            /// <summary>
            /// Double fields accept a boxed float as well as a boxed double.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_DATA_GLOBAL_NSCANS:
                        // Unboxing casts: nscans needs a boxed int, the flags boxed bools.
                        nscans = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_HAS_MASSES:
                        has_masses = (bool)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_HAS_TIMES:
                        has_times = (bool)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_FACTOR:
                        // The type is checked first because unboxing a float box straight to
                        // double throws. put_default supplies a boxed double here, read_attributes
                        // a boxed double, and other callers may pass either.
                        Type t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            mass_factor = (float)objectToAssign;
                        }
                        else
                        {
                            mass_factor = (double)objectToAssign;
                        }
                        break;

                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            time_factor = (float)objectToAssign;
                        }
                        else
                        {
                            time_factor = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            intensity_factor = (float)objectToAssign;
                        }
                        else
                        {
                            intensity_factor = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            intensity_offset = (float)objectToAssign;
                        }
                        else
                        {
                            intensity_offset = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_UNITS:
                        // Enum unit fields accept the boxed enum or a boxed int, as
                        // init_attributes passes default values.
                        mass_units = (ms_data_mass_t)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_UNITS:
                        time_units = (ms_data_time_t)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS:
                        intensity_units = (ms_data_intensity_t)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TOTAL_INTENSITY_UNITS:
                        total_intensity_units = (ms_data_intensity_t)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_FORMAT:
                        mass_format = (ms_data_format_t)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_FORMAT:
                        time_format = (ms_data_format_t)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FORMAT:
                        intensity_format = (ms_data_format_t)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_LABEL:
                        mass_label = objectToAssign as string; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_LABEL:
                        time_label = objectToAssign as string; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL:
                        intensity_label = objectToAssign as string; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER:
                        starting_scan_number = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MIN:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            mass_axis_global_min = (float)objectToAssign;
                        }
                        else
                        {
                            mass_axis_global_min = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MAX:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            mass_axis_global_max = (float)objectToAssign;
                        }
                        else
                        {
                            mass_axis_global_max = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            time_axis_global_min = (float)objectToAssign;
                        }
                        else
                        {
                            time_axis_global_min = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            time_axis_global_max = (float)objectToAssign;
                        }
                        else
                        {
                            time_axis_global_max = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            intensity_axis_global_min = (float)objectToAssign;
                        }
                        else
                        {
                            intensity_axis_global_min = (double)objectToAssign;
                        }

                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            intensity_axis_global_max = (float)objectToAssign;
                        }
                        else
                        {
                            intensity_axis_global_max = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MIN:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            calibrated_mass_min = (float)objectToAssign;
                        }
                        else
                        {
                            calibrated_mass_min = (double)objectToAssign;
                        } 
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MAX:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            calibrated_mass_max = (float)objectToAssign;
                        }
                        else
                        {
                            calibrated_mass_max = (double)objectToAssign;
                        }
                        break;

                    case OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            run_time = (float)objectToAssign;
                        }
                        else
                        {
                            run_time = (double)objectToAssign;
                        }
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME:
                        t = objectToAssign.GetType();
                        if (typeof(float) == t)
                        {
                            delay_time = (float)objectToAssign;
                        }
                        else
                        {
                            delay_time = (double)objectToAssign;
                        }
                        break;
                    // The uniform flag accepts a boxed int as well as a boxed short.
                    case OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_FLAG:
                        t = objectToAssign.GetType();
                        if (typeof(int) == t)
                        {
                            uniform_flag = (short)(int)objectToAssign;
                        }
                        else
                        {
                            uniform_flag = (short)objectToAssign;
                        } 
                        break;
                    case OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS:
                        comments = objectToAssign as string; break;
                }
            }
        }
        
        /// <summary>
        /// One scan. The scalar fields are stored at record scan_no of the variables in
        /// raw_variables. points and flags are the counts of the scan's data. masses, times and
        /// intensities hold arrays in the file's formats (short[], int[], float[] or double[]) as
        /// made by make_array. After reading, flag_peaks is int[] and flag_values short[].
        /// </summary>
        public class MS_Raw_Per_Scan : INetCDFNullable, IAddressable
        {
            public int scan_no; 
            public int points; 
            public int flags; 
            public int actual_scan_no;
            /// <summary>
            /// ms_read_TIC reads this column for every scan at once.
            /// </summary>
            public double total_intensity; 
            internal double a_d_rate; 
            internal short a_d_coadditions;
            /// <summary>
            /// Source of the retention times that ms_read_TIC returns.
            /// </summary>
            public double scan_acq_time; 
            internal double scan_duration;
            internal double inter_scan_time; 
            public double mass_range_min; 
            public double mass_range_max;
            internal double time_range_min; 
            internal double time_range_max; 
            internal double resolution;
            /// <summary>
            /// Typed array whose element type follows the mass format of the file;
            /// ms_write_per_scan passes it to ncvarput unchanged.
            /// </summary>
            public object masses; 
            internal object times; 
            public object intensities; 
            /// <summary>
            /// Positions of flagged peaks. ms_write_per_scan stores them in the mass array, or the
            /// time array when masses is null, after the scan's points.
            /// </summary>
            public int[] flag_peaks;
            public short[] flag_values;

            /// <summary>
            /// Sets every scalar to -9999 and drops the arrays. ms_init_per_scan then overrides
            /// scan_no, points and flags.
            /// </summary>
            public void MakeNull()
            {
                scan_no = MS_NULL_INT;

                points = MS_NULL_INT;
                flags = MS_NULL_INT;
                actual_scan_no = MS_NULL_INT;
                total_intensity = MS_NULL_FLT;
                a_d_rate = MS_NULL_FLT;
                // -9999 fits in a short, so the constant converts without a cast.
                a_d_coadditions = MS_NULL_INT;
                scan_acq_time = MS_NULL_FLT;
                scan_duration = MS_NULL_FLT;
                inter_scan_time = MS_NULL_FLT;
                mass_range_min = MS_NULL_FLT;
                mass_range_max = MS_NULL_FLT;
                time_range_min = MS_NULL_FLT;
                time_range_max = MS_NULL_FLT;
                resolution = MS_NULL_FLT;
                masses = null;
                times = null;
                intensities = null;
                flag_peaks = null;
                flag_values = null;
            }
            #region IAddressable Members

            public object RetrieveByOffset(uint offset)
            {
                object retval;
                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_NO: 
                        retval = scan_no; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_POINTS: 
                        retval = points; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAGS: 
                        retval = flags; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_ACTUAL_SCAN_NO: 
                        retval = actual_scan_no; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TOTAL_INTENSITY: 
                        retval = total_intensity; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_RATE: 
                        retval = a_d_rate; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_COADDITIONS: 
                        // Boxed as a short, matching the NC_SHORT row in raw_variables.
                        retval = a_d_coadditions; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_ACQ_TIME: 
                        retval = scan_acq_time; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_DURATION: 
                        retval = scan_duration; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_INTER_SCAN_TIME: 
                        retval = inter_scan_time; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MIN: 
                        retval = mass_range_min; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MAX: 
                        retval = mass_range_max; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MIN: 
                        retval = time_range_min; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MAX: 
                        retval = time_range_max; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_RESOLUTION: 
                        retval = resolution; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_MASSES: 
                        retval = masses; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TIMES: 
                        retval = times; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_INTENSITIES: 
                        retval = intensities; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_PEAKS: 
                        retval = flag_peaks; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_VALUES: 
                        retval = flag_values; 
                        break;
                    default: 
                        retval = null; 
                        break;
                }
                return retval;
            }

            /// <summary>
            /// Reached from read_info and put_default. Double fields need a boxed double and
            /// a_d_coadditions a boxed short, matching the NC_DOUBLE and NC_SHORT rows of
            /// raw_variables.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_NO: 
                        scan_no = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_POINTS: 
                        points = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAGS: 
                        flags = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_ACTUAL_SCAN_NO: 
                        actual_scan_no = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TOTAL_INTENSITY: 
                        total_intensity = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_RATE: 
                        a_d_rate = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_COADDITIONS: 
                        a_d_coadditions = (short)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_ACQ_TIME: 
                        scan_acq_time = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_DURATION: 
                        scan_duration = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_INTER_SCAN_TIME: 
                        inter_scan_time = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MIN:
                        mass_range_min = (double)objectToAssign;
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MAX:
                        mass_range_max = (double)objectToAssign;
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MIN:
                        time_range_min = (double)objectToAssign;
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MAX:
                        time_range_max = (double)objectToAssign;
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_RESOLUTION:
                        resolution = (double)objectToAssign;
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_MASSES:
                        // Only a double[] is kept here, and any other array type stores null.
                        // ms_read_per_scan sets masses and intensities directly, so typed arrays
                        // from the file still arrive.
                        masses = objectToAssign as double[];
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_TIMES:
                        // times keeps whatever object it receives, unlike masses and intensities.
                        times = objectToAssign;
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_INTENSITIES:
                        intensities = objectToAssign as double[];
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_PEAKS:
                        flag_peaks = objectToAssign as int[];
                        break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_VALUES:
                        flag_values = objectToAssign as short[];
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// One group row of group_variables: the mass count and starting scan at index group_no,
        /// and three arrays sized to the group_max_masses dimension. ms_read_per_group pads the
        /// part after mass_count with -9999.
        /// </summary>
        internal class MS_Raw_Per_Group : IAddressable
        {
            internal int group_no;
            internal int mass_count;
            internal int starting_scan;
            /// <summary>
            /// Read and written as one whole row of group_max_masses doubles.
            /// </summary>
            internal double[] masses;
            internal double[] sampling_times;
            internal double[] delay_times;

            #region IAddressable Members

            public object RetrieveByOffset(uint offset)
            {
                object retval;

                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_GROUP_GROUP_NO: 
                        retval = group_no; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_MASS_COUNT: 
                        retval = mass_count; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_STARTING_SCAN: 
                        retval = starting_scan; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_MASSES: 
                        retval = masses; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_SAMPLING_TIMES: 
                        retval = sampling_times; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_DELAY_TIMES: 
                        retval = delay_times; 
                        break;
                    default: 
                        retval = null; 
                        break;
                }

                return retval;
            }

            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_GROUP_GROUP_NO: 
                        group_no = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_MASS_COUNT: 
                        mass_count = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_STARTING_SCAN: 
                        starting_scan = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_MASSES: 
                        // Only a double[] is kept; other array types store null.
                        masses = objectToAssign as double[]; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_SAMPLING_TIMES: 
                        sampling_times = objectToAssign as double[]; 
                        break;
                    case OFFSET_MS_RAW_PER_GROUP_DELAY_TIMES: 
                        delay_times = objectToAssign as double[]; 
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// Library entry data for one scan, written and read only for expt_library experiments.
        /// Each field maps to one library_variables row at index scan_no.
        /// </summary>
        public class MS_Raw_Library : INetCDFNullable, IAddressable
        {
            internal int scan_no;
            internal string entry_name;
            internal string entry_id;
            internal int entry_number;
            internal string source_data_file_reference;
            internal string cas_name;
            internal int cas_number;
            internal string other_name_0;
            internal string other_name_1;
            internal string other_name_2;
            internal string other_name_3;
            internal string formula;
            internal string smiles;
            internal string wiswesser;
            internal string molfile_reference;
            internal string other_structure;
            internal double retention_index;
            internal string retention_type;
            internal double absolute_retention;
            internal double relative_retention;
            internal string retention_reference;
            internal int retention_cas;
            internal float mp;
            internal float bp;
            internal double chemical_mass;
            internal int nominal_mass;
            internal double accurate_mass;
            internal string other_info;

            /// <summary>
            /// Sets numbers to their null markers and strings to null. The file-bound fields are
            /// then either skipped by write paths or replaced on read.
            /// </summary>
            public void MakeNull()
            {
                scan_no = MS_NULL_INT;
                entry_name = null;
                entry_id = null;
                entry_number = MS_NULL_INT;
                source_data_file_reference = null;
                cas_name = null;
                cas_number = MS_NULL_INT;
                other_name_0 = null;
                other_name_1 = null;
                other_name_2 = null;
                other_name_3 = null;
                formula = null;
                smiles = null;
                wiswesser = null;
                molfile_reference = null;
                other_structure = null;
                // Double fields hold -9999 as a double, which read_info's put_default also uses
                // for absent variables.
                retention_index = MS_NULL_FLT;
                retention_type = null;
                absolute_retention = MS_NULL_FLT;
                relative_retention = MS_NULL_FLT;
                retention_reference = null;
                retention_cas = MS_NULL_INT;
                mp = MS_NULL_FLT;
                bp = MS_NULL_FLT;
                chemical_mass = MS_NULL_FLT;
                nominal_mass = MS_NULL_INT;
                accurate_mass = MS_NULL_FLT;
                other_info = null;
            }
            #region IAddressable Members

            public object RetrieveByOffset(uint offset)
            {
                object retval;
                switch (offset)
                {
                    case OFFSET_MS_RAW_LIBRARY_SCAN_NO: 
                        retval = scan_no; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_NAME: 
                        retval = entry_name; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_ID: 
                        retval = entry_id; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_NUMBER: 
                        retval = entry_number; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_SOURCE_DATA_FILE_REFERENCE: 
                        retval = source_data_file_reference; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NAME: 
                        retval = cas_name; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NUMBER: 
                        retval = cas_number; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_0: 
                        retval = other_name_0; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_1: 
                        retval = other_name_1; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_2: 
                        retval = other_name_2; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_3: 
                        retval = other_name_3; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_FORMULA: 
                        retval = formula; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_SMILES: 
                        retval = smiles; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_WISWESSER: 
                        retval = wiswesser; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_MOLFILE_REFERENCE: 
                        retval = molfile_reference; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_STRUCTURE: 
                        retval = other_structure; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_INDEX: 
                        retval = retention_index; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_TYPE: 
                        retval = retention_type; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ABSOLUTE_RETENTION: 
                        retval = absolute_retention; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RELATIVE_RETENTION: 
                        retval = relative_retention; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_REFERENCE: 
                        retval = retention_reference; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_CAS: 
                        retval = retention_cas; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_MP: 
                        retval = mp; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_BP: 
                        retval = bp; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CHEMICAL_MASS: 
                        retval = chemical_mass; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_NOMINAL_MASS: 
                        retval = nominal_mass; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ACCURATE_MASS: 
                        retval = accurate_mass; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_INFO: 
                        retval = other_info; 
                        break;
                    default: 
                        retval = null; 
                        break;
                }
                return retval;
            }

            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_LIBRARY_SCAN_NO: 
                        scan_no = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_NAME: 
                        entry_name = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_ID: 
                        entry_id = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_NUMBER: 
                        entry_number = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_SOURCE_DATA_FILE_REFERENCE: 
                        source_data_file_reference =  objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NAME: 
                        cas_name = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NUMBER: 
                        cas_number = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_0: 
                        other_name_0 =  objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_1: 
                        other_name_1 =  objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_2: 
                        other_name_2 =  objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_3: 
                        other_name_3 =  objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_FORMULA: 
                        formula = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_SMILES: 
                        smiles = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_WISWESSER: 
                        wiswesser = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_MOLFILE_REFERENCE: 
                        molfile_reference = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_STRUCTURE: 
                        other_structure = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_INDEX: 
                        // Needs a boxed double, as put_default supplies for NC_DOUBLE rows.
                        retention_index = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_TYPE: 
                        retention_type = objectToAssign as string; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ABSOLUTE_RETENTION: 
                        absolute_retention = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RELATIVE_RETENTION: 
                        relative_retention = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_REFERENCE: 
                        retention_reference =  objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_CAS: 
                        retention_cas = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_MP: 
                        // mp and bp need boxed floats, as put_default supplies for their NC_FLOAT
                        // rows.
                        mp = (float)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_BP: 
                        bp = (float)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CHEMICAL_MASS: 
                        chemical_mass = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_NOMINAL_MASS: 
                        nominal_mass = (int)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_ACCURATE_MASS: 
                        accurate_mass = (double)objectToAssign; 
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_INFO: 
                        other_info =  objectToAssign as string; 
                        break;
                }
            }
            #endregion
        }
        #endregion // Public_Datastructures
        #region MS_DIMENSIONS
        /// <summary>
        /// Row count of ms_dimensions, the dimensions defined or looked up by name in a loop.
        /// scan_number, instrument_number and the group dimensions are handled separately.
        /// </summary>
        internal int nDims 
        {
            get { return ms_dimensions.Length; }
        }

        /// <summary>
        /// A netCDF dimension id and its length. As a struct it is copied on every get, so a
        /// changed copy must be stored back to take effect.
        /// </summary>
        internal struct ms_dim
        {
            internal int id;
            internal int size;
        }

        /// <summary>
        /// Dimension ids and lengths for one client. GetByOffset and AssignByOffset let the
        /// descriptor tables reach a field by key. A fresh instance starts with every id and size
        /// at 0; absent dimensions get id -1 when read.
        /// </summary>
        internal class MS_Dimensions
        {
            /// <summary>
            /// Widths of fixed text fields, set from ms_dimensions and used as row lengths for
            /// character variables.
            /// </summary>
            internal ms_dim _2_byte_dim;
            internal ms_dim _4_byte_dim;
            internal ms_dim _8_byte_dim;
            internal ms_dim _16_byte_dim;
            internal ms_dim _32_byte_dim;
            internal ms_dim _64_byte_dim;
            internal ms_dim _128_byte_dim;
            internal ms_dim _255_byte_dim;
            internal ms_dim range_dim;
            /// <summary>
            /// Length comes from ms_open_write's nscans or from the file, and sizes every per-scan
            /// variable.
            /// </summary>
            internal ms_dim scan_number_dim;
            /// <summary>
            /// Defined with length 0, which netCDF treats as the unlimited dimension, so point
            /// arrays can grow scan by scan.
            /// </summary>
            internal ms_dim point_number_dim;
            /// <summary>
            /// id -1 means no instrument variables exist, and ms_write_variables and
            /// ms_read_variables both test that.
            /// </summary>
            internal ms_dim instrument_number_dim;
            /// <summary>
            /// Defined only by ms_write_group_global; ms_read_group_global treats id -1 as no
            /// groups.
            /// </summary>
            internal ms_dim group_number_dim;
            internal ms_dim group_max_masses_dim;
            internal ms_dim error_number_dim;

            /// <summary>
            /// Returns a copy of the addressed dimension. Unknown keys give an empty ms_dim with id
            /// 0 and size 0, not an error value.
            /// </summary>
            internal ms_dim GetByOffset(int offset)
            {
                ms_dim retVal;
                switch (offset)
                {
                    case OFFSET_MS_DIMENSIONS__2_BYTE_DIM:
                        retVal = _2_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__4_BYTE_DIM:
                        retVal = _4_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__8_BYTE_DIM:
                        retVal = _8_byte_dim; break;
                    case OFFSET_MS_DIMENSIONS__16_BYTE_DIM:
                        retVal = _16_byte_dim; break;
                    case OFFSET_MS_DIMENSIONS__32_BYTE_DIM:
                        retVal = _32_byte_dim; break;
                    case OFFSET_MS_DIMENSIONS__64_BYTE_DIM:
                        retVal = _64_byte_dim; break;
                    case OFFSET_MS_DIMENSIONS__128_BYTE_DIM:
                        retVal = _128_byte_dim; break;
                    case OFFSET_MS_DIMENSIONS__255_BYTE_DIM:
                        retVal = _255_byte_dim; break;
                    case OFFSET_MS_DIMENSIONS_RANGE_DIM:
                        retVal = range_dim; break;
                    case OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM:
                        retVal = scan_number_dim; break;
                    case OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM:
                        retVal = point_number_dim; break;
                    case OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM:
                        retVal = instrument_number_dim; break;
                    case OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM:
                        retVal = group_number_dim; break;
                    case OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM:
                        retVal = group_max_masses_dim; break;
                    case OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM:
                        retVal = error_number_dim; break;
                    default:
                        // The default struct has id 0, which is a valid-looking netCDF id, so keys
                        // must match the constants exactly.
                        retVal = default(ms_dim); break;
                }
                return retVal;
            }
            /// <summary>
            /// Overwrites the addressed field with the given copy; unknown keys are ignored.
            /// </summary>
            internal void AssignByOffset(int offset, ms_dim ms_dim_operand)
            {
                switch (offset)
                {
                    case OFFSET_MS_DIMENSIONS__2_BYTE_DIM:
                        _2_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS__4_BYTE_DIM:
                        _4_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS__8_BYTE_DIM:
                        _8_byte_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS__16_BYTE_DIM:
                        _16_byte_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS__32_BYTE_DIM:
                        _32_byte_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS__64_BYTE_DIM:
                        _64_byte_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS__128_BYTE_DIM:
                        _128_byte_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS__255_BYTE_DIM:
                        _255_byte_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS_RANGE_DIM:
                        range_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM:
                        scan_number_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM:
                        point_number_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM:
                        instrument_number_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM:
                        group_number_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM:
                        group_max_masses_dim = ms_dim_operand; break;
                    case OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM:
                        error_number_dim = ms_dim_operand; break;
                }
            }
        }
        /// <summary>
        /// Row of ms_dimensions: the MS_Dimensions key, the netCDF name, and the length to define.
        /// </summary>
        internal struct MS_Dimension_Data
        {
            internal uint offset;
            internal string name;
            internal int size;

            internal MS_Dimension_Data(uint offset, string name, int size)
            {
                this.offset = offset;
                this.name = name;
                this.size = size;
            }
        }

        /// <summary>
        /// Fixed dimensions created for every file. The byte-string ones set the widths of
        /// character variables, range has length 2, and error_number has length 1, so the error log
        /// holds one 64-byte row. point_number gets 0, netCDF's unlimited length, which lets
        /// ms_write_per_scan append points without knowing the total in advance.
        /// </summary>
        private static MS_Dimension_Data[] ms_dimensions =
        {
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__2_BYTE_DIM, "_2_byte_string", 2),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__4_BYTE_DIM, "_4_byte_string", 4),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__8_BYTE_DIM, "_8_byte_string", 8),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__16_BYTE_DIM, "_16_byte_string", 16),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__32_BYTE_DIM, "_32_byte_string", 32),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__64_BYTE_DIM, "_64_byte_string", 64),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__128_BYTE_DIM, "_128_byte_string", 128),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__255_BYTE_DIM, "_255_byte_string", 255),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS_RANGE_DIM, "range", 2),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM, "point_number", 0),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM, "error_number", 1)
        };
        #endregion // Dimensions

        #region MS_VARIABLES
        /// <summary>
        /// netCDF variable ids for one client, addressed by key from the descriptor tables. Assign
        /// and Retrieve throw ApplicationException for a key they do not know, unlike the data
        /// classes, which ignore it or return null.
        /// </summary>
        internal class MS_Variables : IAddressable
        {
            /// <summary>
            /// Id of the error_log variable over error_number and _64_byte_string.
            /// </summary>
            internal int error_log_id;
            internal int instrument_name_id;
            internal int instrument_id_id;
            internal int instrument_mfr_id;
            internal int instrument_model_id;
            internal int instrument_serial_no_id;
            internal int instrument_sw_version_id;
            internal int instrument_fw_version_id;
            internal int instrument_os_version_id;
            internal int instrument_app_version_id;
            internal int instrument_comments_id;
            /// <summary>
            /// Per-scan start position of each scan's points in the shared value arrays; set
            /// outside the tables because it has no named key.
            /// </summary>
            internal int scan_index_id;
            internal int point_count_id;
            internal int flag_count_id;
            /// <summary>
            /// -1 when the file has no mass array, as ms_write_variables sets for do_masses false.
            /// </summary>
            internal int mass_values_id;
            internal int time_values_id;
            internal int intensity_values_id;
            internal int a_d_sampling_rate_id;
            internal int a_d_coaddition_factor_id;
            internal int scan_acquisition_time_id;
            internal int scan_duration_id;
            internal int inter_scan_time_id;
            internal int resolution_id;
            internal int actual_scan_id;
            internal int total_intensity_id;
            internal int mass_range_min_id;
            internal int mass_range_max_id;
            internal int time_range_min_id;
            internal int time_range_max_id;
            internal int group_mass_count_id;
            internal int group_start_id;
            internal int group_masses_id;
            internal int group_samplings_id;
            internal int group_delays_id;
            internal int entry_name_id;
            internal int entry_id_id;
            internal int entry_number_id;
            internal int source_data_file_id;
            internal int CAS_name_id;
            internal int CAS_number_id;
            internal int other_name_0_id;
            internal int other_name_1_id;
            internal int other_name_2_id;
            internal int other_name_3_id;
            internal int chemical_formula_id;
            internal int wiswesser_id;
            internal int smiles_id;
            internal int molfile_id;
            internal int other_structure_id;
            internal int retention_index_id;
            internal int retention_type_id;
            internal int absolute_retention_id;
            internal int relative_retention_id;
            internal int retention_reference_name_id;
            internal int retention_reference_CAS_id;
            internal int melting_point_id;
            internal int boiling_point_id;
            internal int chemical_mass_id;
            internal int nominal_mass_id;
            internal int accurate_mass_id;
            internal int entry_other_information_id;

            /// <summary>
            /// Unboxes the id, so callers must pass a boxed int such as the result of ncvardef or
            /// ncvarid.
            /// </summary>
            public void AssignByOffset(uint offset, object oValue)
            {
                Assign(offset, (int)oValue);
            }

            private void Assign(uint offset, int i32Value)
            {
                switch (offset)
                {
                    case OFFSET_MS_VARIABLES_ERROR_LOG_ID:
                        error_log_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID:
                        instrument_name_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID:
                        instrument_id_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID:
                        instrument_mfr_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID:
                        instrument_model_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID:
                        instrument_serial_no_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID:
                        instrument_sw_version_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID:
                        instrument_fw_version_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID:
                        instrument_os_version_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID:
                        instrument_app_version_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID:
                        instrument_comments_id = i32Value; break;
                    case 0x2c:
                        // Literal key without a named constant; Retrieve matches the same literal.
                        scan_index_id = i32Value; break;
                    case 0x30:
                        point_count_id = i32Value; break;
                    case 0x34:
                        flag_count_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_MASS_VALUES_ID:
                        mass_values_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_TIME_VALUES_ID:
                        time_values_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INTENSITY_VALUES_ID:
                        intensity_values_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_A_D_SAMPLING_RATE_ID:
                        a_d_sampling_rate_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_A_D_COADDITION_FACTOR_ID:
                        a_d_coaddition_factor_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_SCAN_ACQUISITION_TIME_ID:
                        scan_acquisition_time_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_SCAN_DURATION_ID:
                        scan_duration_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_INTER_SCAN_TIME_ID:
                        inter_scan_time_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_RESOLUTION_ID:
                        resolution_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_ACTUAL_SCAN_ID:
                        actual_scan_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_TOTAL_INTENSITY_ID:
                        total_intensity_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_MASS_RANGE_MIN_ID:
                        mass_range_min_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_MASS_RANGE_MAX_ID:
                        mass_range_max_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_TIME_RANGE_MIN_ID:
                        time_range_min_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_TIME_RANGE_MAX_ID:
                        time_range_max_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_GROUP_MASS_COUNT_ID:
                        group_mass_count_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_GROUP_START_ID:
                        group_start_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_GROUP_MASSES_ID:
                        group_masses_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_GROUP_SAMPLINGS_ID:
                        group_samplings_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_GROUP_DELAYS_ID:
                        group_delays_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_ENTRY_NAME_ID:
                        entry_name_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_ENTRY_ID_ID:
                        entry_id_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_ENTRY_NUMBER_ID:
                        entry_number_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_SOURCE_DATA_FILE_ID:
                        source_data_file_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_CAS_NAME_ID:
                        CAS_name_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_CAS_NUMBER_ID:
                        CAS_number_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_0_ID:
                        other_name_0_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_1_ID:
                        other_name_1_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_2_ID:
                        other_name_2_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_3_ID:
                        other_name_3_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_CHEMICAL_FORMULA_ID:
                        chemical_formula_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_WISWESSER_ID:
                        wiswesser_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_SMILES_ID:
                        smiles_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_MOLFILE_ID:
                        molfile_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_OTHER_STRUCTURE_ID:
                        other_structure_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_RETENTION_INDEX_ID:
                        retention_index_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_RETENTION_TYPE_ID:
                        retention_type_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_ABSOLUTE_RETENTION_ID:
                        absolute_retention_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_RELATIVE_RETENTION_ID:
                        relative_retention_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_RETENTION_REFERENCE_NAME_ID:
                        retention_reference_name_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_RETENTION_REFERENCE_CAS_ID:
                        retention_reference_CAS_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_MELTING_POINT_ID:
                        melting_point_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_BOILING_POINT_ID:
                        boiling_point_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_CHEMICAL_MASS_ID:
                        chemical_mass_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_NOMINAL_MASS_ID:
                        nominal_mass_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_ACCURATE_MASS_ID:
                        accurate_mass_id = i32Value; break;
                    case OFFSET_MS_VARIABLES_ENTRY_OTHER_INFORMATION_ID:
                        entry_other_information_id = i32Value; break;
                    default:
                        // Unknown keys throw rather than being ignored, so a table row with a bad
                        // key fails loudly on first use.
                        throw new System.ApplicationException(
                            string.Format("Invalid offset argument {0} to MS_Variables.Assign ", offset));
                }
            }

            /// <summary>
            /// Boxes the int from Retrieve for the IAddressable interface.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                return Retrieve(offset);
            }
            internal int Retrieve(uint u32Offset)
            {
                int value;
                switch (u32Offset)
                {
                    case OFFSET_MS_VARIABLES_ERROR_LOG_ID:
                        value = error_log_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID:
                        value = instrument_name_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID:
                        value = instrument_id_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID:
                        value = instrument_mfr_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID:
                        value = instrument_model_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID:
                        value = instrument_serial_no_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID:
                        value = instrument_sw_version_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID:
                        value = instrument_fw_version_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID:
                        value = instrument_os_version_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID:
                        value = instrument_app_version_id; break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID:
                        value = instrument_comments_id; break;
                    case 0x2c:
                        value = scan_index_id; break;
                    case 0x30:
                        value = point_count_id; break;
                    case 0x34:
                        value = flag_count_id; break;
                    case OFFSET_MS_VARIABLES_MASS_VALUES_ID:
                        value = mass_values_id; break;
                    case OFFSET_MS_VARIABLES_TIME_VALUES_ID:
                        value = time_values_id; break;
                    case OFFSET_MS_VARIABLES_INTENSITY_VALUES_ID:
                        value = intensity_values_id; break;
                    case OFFSET_MS_VARIABLES_A_D_SAMPLING_RATE_ID:
                        value = a_d_sampling_rate_id; break;
                    case OFFSET_MS_VARIABLES_A_D_COADDITION_FACTOR_ID:
                        value = a_d_coaddition_factor_id; break;
                    case OFFSET_MS_VARIABLES_SCAN_ACQUISITION_TIME_ID:
                        value = scan_acquisition_time_id; break;
                    case OFFSET_MS_VARIABLES_SCAN_DURATION_ID:
                        value = scan_duration_id; break;
                    case OFFSET_MS_VARIABLES_INTER_SCAN_TIME_ID:
                        value = inter_scan_time_id; break;
                    case OFFSET_MS_VARIABLES_RESOLUTION_ID:
                        value = resolution_id; break;
                    case OFFSET_MS_VARIABLES_ACTUAL_SCAN_ID:
                        value = actual_scan_id; break;
                    case OFFSET_MS_VARIABLES_TOTAL_INTENSITY_ID:
                        value = total_intensity_id; break;
                    case OFFSET_MS_VARIABLES_MASS_RANGE_MIN_ID:
                        value = mass_range_min_id; break;
                    case OFFSET_MS_VARIABLES_MASS_RANGE_MAX_ID:
                        value = mass_range_max_id; break;
                    case OFFSET_MS_VARIABLES_TIME_RANGE_MIN_ID:
                        value = time_range_min_id; break;
                    case OFFSET_MS_VARIABLES_TIME_RANGE_MAX_ID:
                        value = time_range_max_id; break;
                    case OFFSET_MS_VARIABLES_GROUP_MASS_COUNT_ID:
                        value = group_mass_count_id; break;
                    case OFFSET_MS_VARIABLES_GROUP_START_ID:
                        value = group_start_id; break;
                    case OFFSET_MS_VARIABLES_GROUP_MASSES_ID:
                        value = group_masses_id; break;
                    case OFFSET_MS_VARIABLES_GROUP_SAMPLINGS_ID:
                        value = group_samplings_id; break;
                    case OFFSET_MS_VARIABLES_GROUP_DELAYS_ID:
                        value = group_delays_id; break;
                    case OFFSET_MS_VARIABLES_ENTRY_NAME_ID:
                        value = entry_name_id; break;
                    case OFFSET_MS_VARIABLES_ENTRY_ID_ID:
                        value = entry_id_id; break;
                    case OFFSET_MS_VARIABLES_ENTRY_NUMBER_ID:
                        value = entry_number_id; break;
                    case OFFSET_MS_VARIABLES_SOURCE_DATA_FILE_ID:
                        value = source_data_file_id; break;
                    case OFFSET_MS_VARIABLES_CAS_NAME_ID:
                        value = CAS_name_id; break;
                    case OFFSET_MS_VARIABLES_CAS_NUMBER_ID:
                        value = CAS_number_id; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_0_ID:
                        value = other_name_0_id; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_1_ID:
                        value = other_name_1_id; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_2_ID:
                        value = other_name_2_id; break;
                    case OFFSET_MS_VARIABLES_OTHER_NAME_3_ID:
                        value = other_name_3_id; break;
                    case OFFSET_MS_VARIABLES_CHEMICAL_FORMULA_ID:
                        value = chemical_formula_id; break;
                    case OFFSET_MS_VARIABLES_WISWESSER_ID:
                        value = wiswesser_id; break;
                    case OFFSET_MS_VARIABLES_SMILES_ID:
                        value = smiles_id; break;
                    case OFFSET_MS_VARIABLES_MOLFILE_ID:
                        value = molfile_id; break;
                    case OFFSET_MS_VARIABLES_OTHER_STRUCTURE_ID:
                        value = other_structure_id; break;
                    case OFFSET_MS_VARIABLES_RETENTION_INDEX_ID:
                        value = retention_index_id; break;
                    case OFFSET_MS_VARIABLES_RETENTION_TYPE_ID:
                        value = retention_type_id; break;
                    case OFFSET_MS_VARIABLES_ABSOLUTE_RETENTION_ID:
                        value = absolute_retention_id; break;
                    case OFFSET_MS_VARIABLES_RELATIVE_RETENTION_ID:
                        value = relative_retention_id; break;
                    case OFFSET_MS_VARIABLES_RETENTION_REFERENCE_NAME_ID:
                        value = retention_reference_name_id; break;
                    case OFFSET_MS_VARIABLES_RETENTION_REFERENCE_CAS_ID:
                        value = retention_reference_CAS_id; break;
                    case OFFSET_MS_VARIABLES_MELTING_POINT_ID:
                        value = melting_point_id; break;
                    case OFFSET_MS_VARIABLES_BOILING_POINT_ID:
                        value = boiling_point_id; break;
                    case OFFSET_MS_VARIABLES_CHEMICAL_MASS_ID:
                        value = chemical_mass_id; break;
                    case OFFSET_MS_VARIABLES_NOMINAL_MASS_ID:
                        value = nominal_mass_id; break;
                    case OFFSET_MS_VARIABLES_ACCURATE_MASS_ID:
                        value = accurate_mass_id; break;
                    case OFFSET_MS_VARIABLES_ENTRY_OTHER_INFORMATION_ID:
                        value = entry_other_information_id; break;
                    default:
                        throw new ApplicationException(string.Format("Invalid offset argument {0} to MS_Variables.Retrieve ", u32Offset));
                }
                return value;
            }
        }
        /// <summary>
        /// Describes one netCDF variable. offset is its key in MS_Variables, data_offset the key of
        /// the matching field in the data class, and dim holds MS_Dimensions keys for up to two
        /// dimensions, with -1 in an unused slot. ndim decides which branch of write_info and
        /// read_info moves the data.
        /// </summary>
        internal class MS_Variable_Data
        {
            internal uint offset;
            internal string name;
            internal nc_type datatype;
            /// <summary>
            /// For two-dimensional text read or written with no record index, row j uses key
            /// data_offset + j in the data class.
            /// </summary>
            internal int data_offset;
            internal int ndim;
            /// <summary>
            /// The initializer is replaced by the array passed to the constructor.
            /// </summary>
            internal int[] dim = new int[2];

            internal MS_Variable_Data(uint offset, string name, nc_type datatype, int data_offset, int ndim, int[] dim)
            {
                this.offset = offset;
                this.name = name;
                this.datatype = datatype;
                this.data_offset = data_offset;
                this.ndim = ndim;
                this.dim = dim;
            }
        }
        #endregion // Variables

        #region MS_ATTRIBUTES
        /// <summary>
        /// Describes one attribute. offset keys the data class field. id is -1 for a global
        /// attribute, or otherwise the MS_Variables key of the variable it is attached to.
        /// mandatory makes read_attributes fail when the attribute is missing. enumerated marks
        /// text stored as an ms_enums literal, with default_value used when it is absent.
        /// </summary>
        internal class MS_Attribute_Data
        {
            internal uint offset;
            internal string name;
            internal int id;
            internal nc_type datatype;
            /// <summary>
            /// Nonzero means the read fails when the attribute is missing; writes ignore it.
            /// </summary>
            internal int mandatory;
            internal int enumerated;
            internal int default_value;

            internal MS_Attribute_Data(uint offset, string name, int id, nc_type datatype, int mandatory,
                int enumerated,
                int default_value)
            {
                this.offset = offset;
                this.name = name;
                this.id = id;
                this.datatype = datatype;
                this.mandatory = mandatory;
                this.enumerated = enumerated;
                this.default_value = default_value;
            }
        }
        #endregion // Attributes

        #region Global_Variables
        /// <summary>CDF clients (file descriptors), associated with an MS dataset.</summary>
        internal static MS_Client_Data[] ms_clients = null;

        /// <summary>Number of CDF clients (file descriptors) associated with MS datasets.</summary>
        internal static int ms_client_count = 0;

        /// <summary>
        /// State for one open file: its id, the data formats, whether mass and time arrays exist,
        /// the dimension and variable ids, and total_count. total_count is the number of slots
        /// already used in the unlimited point_number arrays and is advanced by ms_write_per_scan.
        /// </summary>
        internal class MS_Client_Data
        {
            internal int cdfid;
            internal ms_admin_expt_t expt_type;
            internal ms_data_format_t mass_type, time_type, inty_type;
            internal bool has_masses;
            internal bool has_times;
            /// <summary>
            /// Starts at 0 in ms_associate_id and only grows, so each scan written lands after
            /// every earlier one.
            /// </summary>
            internal int total_count;
            /// <summary>
            /// Each client owns its own dimension and variable records, so several files can be
            /// open at once.
            /// </summary>
            internal MS_Dimensions dims = new MS_Dimensions();
            internal MS_Variables vars = new MS_Variables();
        }

        /// <summary>Error variable set.</summary>
        private MS_Variable_Data[] error_variables =
        {
            new MS_Variable_Data(OFFSET_MS_VARIABLES_ERROR_LOG_ID, "error_log", nc_type.NC_CHAR,
                OFFSET_MS_ADMIN_DATA_ERROR_LOG, 2,
                new int[]{OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM, OFFSET_MS_DIMENSIONS__64_BYTE_DIM})
        };

        /// <summary>
        /// Per-scan scalar variables, each one-dimensional over scan_number, so scan_no is the
        /// record index when one scan is written or read. Storage types must match the boxed types
        /// the MS_Raw_Per_Scan fields accept: NC_SHORT for the coaddition factor, NC_INT for the
        /// actual scan number, NC_DOUBLE for the rest.
        /// </summary>
        private static MS_Variable_Data[] raw_variables =
						  {
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_A_D_SAMPLING_RATE_ID,
								  "a_d_sampling_rate", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_A_D_RATE, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_A_D_COADDITION_FACTOR_ID,
								  "a_d_coaddition_factor", nc_type.NC_SHORT,
								  OFFSET_MS_RAW_PER_SCAN_A_D_COADDITIONS, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_SCAN_ACQUISITION_TIME_ID,
								  "scan_acquisition_time", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_SCAN_ACQ_TIME, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_SCAN_DURATION_ID,
								  "scan_duration", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_SCAN_DURATION, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INTER_SCAN_TIME_ID,
								  "inter_scan_time", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_INTER_SCAN_TIME, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_RESOLUTION_ID,
								  "resolution", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_RESOLUTION, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_ACTUAL_SCAN_ID,
								  "actual_scan_number", nc_type.NC_INT,
								  OFFSET_MS_RAW_PER_SCAN_ACTUAL_SCAN_NO, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_TOTAL_INTENSITY_ID,
								  "total_intensity", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_TOTAL_INTENSITY, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_MASS_RANGE_MIN_ID,
								  "mass_range_min", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MIN, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_MASS_RANGE_MAX_ID,
								  "mass_range_max", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MAX, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_TIME_RANGE_MIN_ID,
								  "time_range_min", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MIN, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_TIME_RANGE_MAX_ID,
								  "time_range_max", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MAX, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1})
						   };

        /// <summary>
        /// Per-group variables over group_number. The three two-dimensional ones hold rows of
        /// group_max_masses doubles and move as whole rows at index group_no.
        /// </summary>
        private static MS_Variable_Data[] group_variables =
                        {
							new MS_Variable_Data(OFFSET_MS_VARIABLES_GROUP_MASS_COUNT_ID,
								 "group_mass_count", nc_type.NC_INT,
								 OFFSET_MS_RAW_PER_GROUP_MASS_COUNT, 1,
								 new int[]{OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM, -1}),
							new MS_Variable_Data(OFFSET_MS_VARIABLES_GROUP_START_ID,
								 "group_starting_scan", nc_type.NC_INT,
								 OFFSET_MS_RAW_PER_GROUP_STARTING_SCAN, 1,
								 new int[]{OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM, -1}),
							new MS_Variable_Data(OFFSET_MS_VARIABLES_GROUP_MASSES_ID,
								 "group_masses", nc_type.NC_DOUBLE,
								 OFFSET_MS_RAW_PER_GROUP_MASSES, 2,
								 new int[]{OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM, OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM}),
							new MS_Variable_Data(OFFSET_MS_VARIABLES_GROUP_SAMPLINGS_ID,
								 "group_sampling_times", nc_type.NC_DOUBLE,
								 OFFSET_MS_RAW_PER_GROUP_SAMPLING_TIMES, 2,
								 new int[]{OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM, OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM}),
							new MS_Variable_Data(OFFSET_MS_VARIABLES_GROUP_DELAYS_ID,
								 "group_delay_times", nc_type.NC_DOUBLE,
								 OFFSET_MS_RAW_PER_GROUP_DELAY_TIMES, 2,
								 new int[]{OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM, OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM}),
						   };

        /// <summary>
        /// Instrument text variables, each a 32-byte row per instrument_number entry. Longer values
        /// are cut to 32 characters by ms_write_string_variable.
        /// </summary>
        private static MS_Variable_Data[] instrument_variables =
						  {
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID,
								  "instrument_name", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_NAME, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID,
								  "instrument_id", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_ID, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID,
								  "instrument_mfr", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID,
								  "instrument_model", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID,
								  "instrument_serial_no", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID,
								  "instrument_sw_version", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID,
								  "instrument_fw_version", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID,
								  "instrument_os_version", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID,
								  "instrument_app_version", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID,
								  "instrument_comments", nc_type.NC_CHAR,
								  OFFSET_MS_INSTRUMENT_DATA_COMMENTS, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM})
						  };
        /// <summary>
        /// Library variables over scan_number. Numeric fields are single values per scan, and text
        /// fields are fixed-width rows of 32 to 255 bytes. They are defined and read only for
        /// library experiments.
        /// </summary>
        private static MS_Variable_Data[] library_variables =
						  {
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_ENTRY_NAME_ID,
								  "entry_name", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_ENTRY_NAME, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_ENTRY_ID_ID,
								  "entry_id", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_ENTRY_ID, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_ENTRY_NUMBER_ID,
								  "entry_number", nc_type.NC_INT,
								  OFFSET_MS_RAW_LIBRARY_ENTRY_NUMBER, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_SOURCE_DATA_FILE_ID,
								  "source_data_file_reference", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_SOURCE_DATA_FILE_REFERENCE, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_CAS_NAME_ID,
								  "CAS_name", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_CAS_NAME, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_CAS_NUMBER_ID,
								  "CAS_number", nc_type.NC_INT,
								  OFFSET_MS_RAW_LIBRARY_CAS_NUMBER, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_OTHER_NAME_0_ID,
								  "other_name_0", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_OTHER_NAME_0, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_OTHER_NAME_1_ID,
								  "other_name_1", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_OTHER_NAME_1, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_OTHER_NAME_2_ID,
								  "other_name_2", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_OTHER_NAME_2, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_OTHER_NAME_3_ID,
								  "other_name_3", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_OTHER_NAME_3, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_CHEMICAL_FORMULA_ID,
								  "chemical_formula", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_FORMULA, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__64_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_SMILES_ID,
								  "smiles", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_SMILES, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_WISWESSER_ID,
								  "wiswesser", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_WISWESSER, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__128_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_MOLFILE_ID,
								  "molfile_reference", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_MOLFILE_REFERENCE, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_OTHER_STRUCTURE_ID,
								  "other_structure", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_OTHER_STRUCTURE, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__128_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_RETENTION_INDEX_ID,
								  "retention_index", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_LIBRARY_RETENTION_INDEX, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_RETENTION_TYPE_ID,
								  "retention_type", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_RETENTION_TYPE, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_RELATIVE_RETENTION_ID,
								  "relative_retention", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_LIBRARY_RELATIVE_RETENTION, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_ABSOLUTE_RETENTION_ID,
								  "absolute_retention", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_LIBRARY_ABSOLUTE_RETENTION, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_RETENTION_REFERENCE_NAME_ID,
								  "retention_reference_name", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_RETENTION_REFERENCE, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__128_BYTE_DIM}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_RETENTION_REFERENCE_CAS_ID,
								  "retention_reference_CAS", nc_type.NC_INT,
								  OFFSET_MS_RAW_LIBRARY_RETENTION_CAS, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_MELTING_POINT_ID,
								  "melting_point", nc_type.NC_FLOAT,
								  OFFSET_MS_RAW_LIBRARY_MP, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_BOILING_POINT_ID,
								  "boiling_point", nc_type.NC_FLOAT,
								  OFFSET_MS_RAW_LIBRARY_BP, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_CHEMICAL_MASS_ID,
								  "chemical_mass", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_LIBRARY_CHEMICAL_MASS, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_NOMINAL_MASS_ID,
								  "nominal_mass", nc_type.NC_INT,
								  OFFSET_MS_RAW_LIBRARY_NOMINAL_MASS, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_ACCURATE_MASS_ID,
								  "accurate_mass", nc_type.NC_DOUBLE,
								  OFFSET_MS_RAW_LIBRARY_ACCURATE_MASS, 1,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, -1}),
							  new MS_Variable_Data(OFFSET_MS_VARIABLES_ENTRY_OTHER_INFORMATION_ID,
								  "entry_other_information", nc_type.NC_CHAR,
								  OFFSET_MS_RAW_LIBRARY_OTHER_INFO, 2,
								  new int[]{OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM, OFFSET_MS_DIMENSIONS__255_BYTE_DIM})
						  };

        /// <summary>
        /// Global attributes of MS_Admin_Data. read_attributes fails when dataset_completeness,
        /// ms_template_revision, netcdf_revision, netcdf_file_date_time_stamp or
        /// experiment_date_time_stamp is missing. experiment_type is the only enumerated row,
        /// defaulting to 0, the value of expt_centroid.
        /// </summary>
        private static MS_Attribute_Data[] admin_attributes =
						  {
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS,
								  "dataset_completeness", -1, nc_type.NC_CHAR, 1, 0, 0), /* = "C1+C2", Mandatory */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION,
								  "ms_template_revision", -1, nc_type.NC_CHAR, 1, 0, 0), /* = "1.0.1", Mandatory */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NETCDF_REVISION,
								  "netcdf_revision", -1, nc_type.NC_CHAR, 1, 0, 0), /* = "2.3.2", Mandatory */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_LANGUAGES,
								  "languages", -1, nc_type.NC_CHAR, 0, 0, 0), /* = "English" */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_COMMENTS,
								  "administrative_comments", -1, nc_type.NC_CHAR, 0, 0, 0),
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN,
								  "dataset_origin", -1, nc_type.NC_CHAR, 0, 0, 0),
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_DATASET_OWNER,
								  "dataset_owner", -1, nc_type.NC_CHAR, 0, 0, 0),
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME,
								  "netcdf_file_date_time_stamp", -1, nc_type.NC_CHAR, 1, 0, 0), /* Mandatory */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE,
								  "experiment_title", -1, nc_type.NC_CHAR, 0, 0, 0), /* !Mandatory */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME,
								  "experiment_date_time_stamp", -1, nc_type.NC_CHAR, 1, 0, 0), /* Mandatory */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0,
								  "experiment_x_ref_0", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1,
								  "experiment_x_ref_1", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2,
								  "experiment_x_ref_2", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3,
								  "experiment_x_ref_3", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_OPERATOR_NAME,
								  "operator_name", -1, nc_type.NC_CHAR, 0, 0, 0),
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME,
								  "pre_experiment_program_name", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME,
								  "post_experiment_program_name", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE,
								  "source_file_reference", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT,
								  "source_file_format", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME,
								  "source_file_date_time_stamp", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0,
								  "external_file_ref_0", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1,
								  "external_file_ref_1", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2,
								  "external_file_ref_2", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3,
								  "external_file_ref_3", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(
							      OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0,
								  "calibration_history_0",
                                  -1, nc_type.NC_CHAR, 0, 0, 0),
							  new MS_Attribute_Data(
								  OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1,
								  "calibration_history_1",
                                  -1, nc_type.NC_CHAR, 0, 0, 0),
							  new MS_Attribute_Data(
								  OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2,
								  "calibration_history_2",
								  -1, nc_type.NC_CHAR, 0, 0, 0),
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3,
								  "calibration_history_3", -1, nc_type.NC_CHAR, 0, 0, 0), 
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_TYPE,
								  "experiment_type", -1, nc_type.NC_CHAR, 0, 1, 0), /* Enumerated */
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED,
								  "number_of_times_processed", -1, nc_type.NC_INT, 0, 0, 0),
							  new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED,
								  "number_of_times_calibrated", -1, nc_type.NC_INT, 0, 0,
                                  0),
						  };
				
				/// <summary>
				/// Global attributes for sample data. sample_state defaults to 8, the value of
				/// state_other, when absent.
				/// </summary>
				private static MS_Attribute_Data[] sample_attributes =
									  {
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_INTERNAL_ID,
											  "sample_internal_id", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID,
											  "sample_external_id", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME,
											  "sample_receipt_date_time_stamp", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_OWNER,
											  "sample_owner", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME,
											  "sample_procedure_name", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_MATRIX,
											  "sample_matrix", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_STORAGE,
											  "sample_storage", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_DISPOSAL,
											  "sample_disposal", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_HISTORY,
											  "sample_history", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE,
											  "sample_prep_procedure", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS,
											  "sample_prep_comments", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING,
											  "sample_manual_handling", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_COMMENTS,
											  "sample_comments", -1, nc_type.NC_CHAR, 0, 0, 0),
										  new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_STATE,
											  "sample_state", -1, nc_type.NC_CHAR, 0, 1, 8)
									  };

						/// <summary>
						/// Global test attributes. Enumerated defaults are values of the enums
						/// below: 0x16 is separation_none, 0x1b inlet_direct, 0x27 ionization_ei,
						/// 0x34 polarity_plus, 0x36 detector_em, 0x3e resolution_constant, 0x40
						/// function_scan, 0x43 direction_up and 0x46 law_linear.
						/// </summary>
						private static MS_Attribute_Data[] test_attributes =
											  {
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SEPARATION_TYPE,
													  "test_separation_type", -1, nc_type.NC_CHAR, 0, 1, 0x16),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_MS_INLET,
													  "test_ms_inlet", -1, nc_type.NC_CHAR, 0, 1, 0x1b),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE,
													  "test_ms_inlet_temperature", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_IONIZATION_MODE,
													  "test_ionization_mode", -1, nc_type.NC_CHAR, 0, 1, 0x27),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_IONIZATION_POLARITY,
													  "test_ionization_polarity", -1, nc_type.NC_CHAR, 0, 1, 0x34),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_ELECTRON_ENERGY,
													  "test_electron_energy", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_LASER_WAVELENGTH,
													  "test_laser_wavelength", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_REAGENT_GAS,
													  "test_reagent_gas", -1, nc_type.NC_CHAR, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE,
													  "test_reagent_gas_pressure", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_FAB_TYPE,
													  "test_fab_type", -1, nc_type.NC_CHAR, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_FAB_MATRIX,
													  "test_fab_matrix", -1, nc_type.NC_CHAR, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE,
													  "test_source_temperature", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_FILAMENT_CURRENT,
													  "test_filament_current", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_EMISSION_CURRENT,
													  "test_emission_current", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL,
													  "test_accelerating_potential", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_DETECTOR_TYPE,
													  "test_detector_type", -1, nc_type.NC_CHAR, 0, 1, 0x36),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL,
													  "test_detector_potential", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL,
													  "test_detector_entrance_potential", -1, nc_type.NC_FLOAT, 0, 0,
													  0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_RESOLUTION_TYPE,
													  "test_resolution_type", -1, nc_type.NC_CHAR, 0, 1, 0x3e),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_RESOLUTION_METHOD,
													  "test_resolution_method", -1, nc_type.NC_CHAR, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_FUNCTION,
													  "test_scan_function", -1, nc_type.NC_CHAR, 0, 1, 0x40),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_DIRECTION,
													  "test_scan_direction", -1, nc_type.NC_CHAR, 0, 1, 0x43),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_LAW,
													  "test_scan_law", -1, nc_type.NC_CHAR, 0, 1, 0x46),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_TIME,
													  "test_scan_time", -1, nc_type.NC_FLOAT, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE,
													  "mass_calibration_file", -1, nc_type.NC_CHAR, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE,
													  "test_external_reference_file", -1, nc_type.NC_CHAR, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE,
													  "test_internal_reference_file", -1, nc_type.NC_CHAR, 0, 0, 0),
												  new MS_Attribute_Data(OFFSET_MS_TEST_DATA_COMMENTS,
													  "test_comments", -1, nc_type.NC_CHAR, 0, 0, 0)
											  };

							  /// <summary>
							  /// Raw data attributes. Some are global (id -1) and some are attached
							  /// to the mass, time, intensity or total_intensity variables as
							  /// units, scale_factor, add_offset or long_name. Enumerated defaults:
							  /// 0x4a is data_short, 0x4b data_long, 0x4e mass_m_z, 0x51
							  /// time_seconds and 0x58 intensity_arbitrary. Attached rows use
							  /// variable ids, so the variables must be defined before these are
							  /// written.
							  /// </summary>
							  private static MS_Attribute_Data[] raw_data_attributes =
													{
														// Global Attributes
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_MASS_FORMAT,
															"raw_data_mass_format", -1, nc_type.NC_CHAR, 0, 1, 0x4a),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_FORMAT,
															"raw_data_time_format", -1, nc_type.NC_CHAR, 0, 1, 0x4a),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FORMAT,
															"raw_data_intensity_format", -1, nc_type.NC_CHAR, 0, 1, 0x4b),
														// Variable Attributes
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_MASS_UNITS,
															"units", OFFSET_MS_VARIABLES_MASS_VALUES_ID, nc_type.NC_CHAR, 0, 1, 0x4e),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_UNITS,
															"units", OFFSET_MS_VARIABLES_TIME_VALUES_ID, nc_type.NC_CHAR, 0, 1, 0x51),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS,
															"units", OFFSET_MS_VARIABLES_INTENSITY_VALUES_ID, nc_type.NC_CHAR, 0, 1, 0x58),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET,
															"add_offset", OFFSET_MS_VARIABLES_INTENSITY_VALUES_ID, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_MASS_FACTOR,
															"scale_factor", OFFSET_MS_VARIABLES_MASS_VALUES_ID, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR,
															"scale_factor", OFFSET_MS_VARIABLES_TIME_VALUES_ID, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR,
															"scale_factor", OFFSET_MS_VARIABLES_INTENSITY_VALUES_ID, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TOTAL_INTENSITY_UNITS,
															"units", OFFSET_MS_VARIABLES_TOTAL_INTENSITY_ID, nc_type.NC_CHAR, 0, 1, 0x58),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_MASS_LABEL,
															"long_name", OFFSET_MS_VARIABLES_MASS_VALUES_ID, nc_type.NC_CHAR, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_LABEL,
															"long_name", OFFSET_MS_VARIABLES_TIME_VALUES_ID, nc_type.NC_CHAR, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL,
															"long_name", OFFSET_MS_VARIABLES_INTENSITY_VALUES_ID, nc_type.NC_CHAR, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER,
															"starting_scan_number", -1, nc_type.NC_INT, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MAX,
															"global_mass_max", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_MASS_AXIS_GLOBAL_MIN,
															"global_mass_min", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN,
															"global_time_min", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX,
															"global_time_max", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN,
															"global_intensity_min", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX,
															"global_intensity_max", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MIN,
															"calibrated_mass_min", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_CALIBRATED_MASS_MAX,
															"calibrated_mass_max", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME,
															"actual_run_time_length", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME,
															"actual_delay_time", -1, nc_type.NC_DOUBLE, 0, 0, 0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_FLAG,
															"raw_data_uniform_sampling_flag", -1, nc_type.NC_SHORT, 0, 0,
															0),
														new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS,
															"raw_data_comments", -1, nc_type.NC_CHAR, 0, 0, 0),
													};
        #endregion

        #region Table_Helpers
        /// <summary>
        /// Row counts of the descriptor tables, passed as loop bounds to the generic readers and
        /// writers. This one belongs to the instance table error_variables; the others are static.
        /// </summary>
        private int nError
        {
            get { return error_variables.Length; }
        }

        private static int nRawP
        {
            get { return raw_variables.Length; }
        }

        private static int nGroupP
        {
            get { return group_variables.Length; }
        }

        private static int nInst
        {
            get { return instrument_variables.Length; }
        }

        private static int nLib
        {
            get { return library_variables.Length; }
        }

        private static int nAdminA
        {
            get { return admin_attributes.Length; }
        }

        private static int nSamp
        {
            get { return sample_attributes.Length; }
        }

        private static int nTest
        {
            get { return test_attributes.Length; }
        }

        private static int nRaw
        {
            get { return raw_data_attributes.Length; }
        }

        /// <summary>
        /// Maps an MS format to its netCDF type through ms_types and returns default_type for any
        /// other value. Callers pass NC_SHORT for masses and times and NC_INT for intensities as
        /// fallbacks.
        /// </summary>
        private static nc_type format_to_datatype(ms_data_format_t fmt, nc_type default_type)
        {
            for (int i = 0; i < nTypes; i++)
            {
                if (fmt == ms_types[i].ms_fmt)
                {
                    return ms_types[i].cdf_type;
                }
            }
            return default_type;
        }

        /// <summary>
        /// Reverse of format_to_datatype. NC_CHAR, NC_BYTE or any unlisted type gives default_fmt.
        /// </summary>
        private static ms_data_format_t datatype_to_format(nc_type typ, ms_data_format_t default_fmt)
        {
            for (int i = 0; i < nTypes; i++)
            {
                if (typ == ms_types[i].cdf_type)
                {
                    return ms_types[i].ms_fmt;
                }
            }
            return default_fmt;
        }

        /// <summary>
        /// Stores the null marker for a numeric type, boxed as that type. Text and unknown types
        /// are left unchanged.
        /// </summary>
        private static void put_default(nc_type datatype, IAddressable values, uint offset)
        {
            switch (datatype)
            {
                case nc_type.NC_BYTE:
                    values.AssignByOffset(offset, MS_NULL_BYTE);
                    break;
                case nc_type.NC_SHORT:
                    // The marker is boxed as short, and the double one as double, so that the
                    // unboxing casts in the target fields' AssignByOffset succeed.
                    values.AssignByOffset(offset, (short)MS_NULL_INT);
                    break;
                case nc_type.NC_INT:
                    values.AssignByOffset(offset, MS_NULL_INT);
                    break;
                case nc_type.NC_FLOAT:
                    values.AssignByOffset(offset, MS_NULL_FLT);
                    break;
                case nc_type.NC_DOUBLE:
                    values.AssignByOffset(offset, (double)MS_NULL_FLT);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Allocates a zero-filled array of npts elements of the CLR type matching datatype, or
        /// null for text and byte types. Read paths hand it to ncvarget as the destination, and
        /// ms_copy_array uses it for its output.
        /// </summary>
        private static object make_array(int npts, nc_type datatype)
        {
            switch (datatype)
            {
                case nc_type.NC_SHORT:
                    return new short[npts];
                case nc_type.NC_INT:
                    return new int[npts];
                case nc_type.NC_FLOAT:
                    return new float[npts];
                case nc_type.NC_DOUBLE:
                    return new double[npts];
                default:
                    return null;
            }
        }

        /// <summary>
        /// Resets an indexed record by calling its MakeNull.
        /// </summary>
        private static void init_indexed_variables(INetCDFNullable values, int nDefs, MS_Variable_Data[] defs, bool clear)
        {
            values.MakeNull();
        }

        /// <summary>
        /// Defines each variable in defs. For each of its ndim dimensions the id is looked up in
        /// dimens by key, and the id from ncvardef is stored into varbls under the variable's key.
        /// Must run in define mode after the dimensions exist. Returns -1 only for bad arguments.
        /// </summary>
        private int write_variables(int cdfid, int nDefs, MS_Variables varbls, MS_Dimensions dimens, MS_Variable_Data[] defs)
        {
            int i, j;
            // Three slots, while the tables use at most two dimensions.
            int[] dims = new int[3];

            if (nDefs <= 0 || varbls == null || dimens == null || defs == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            for (i = 0; i < nDefs; i++)
            {
                for (j = 0; j < defs[i].ndim; j++)
                {
                    // dim holds MS_Dimensions keys, so a dimension never defined yields the stored
                    // id, which is 0 for a fresh client.
                    dims[j] = dimens.GetByOffset(defs[i].dim[j]).id;
                }
                varbls.AssignByOffset(defs[i].offset,
                    AIACommon.ncvardef(cdfid, defs[i].name, defs[i].datatype, defs[i].ndim, dims));
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Looks each variable up by name and stores the returned id, including the failure value
        /// for a variable the file lacks. read_info later treats a failed inquiry on such an id as
        /// an absent variable.
        /// </summary>
        private int read_variables(int cdfid, int nDefs, MS_Variables varbls, MS_Dimensions dimens, MS_Variable_Data[] defs)
        {
            if (nDefs <= 0 || varbls == null || dimens == null || defs == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            for (int i = 0; i < nDefs; i++)
            {
                varbls.AssignByOffset(defs[i].offset, AIACommon.ncvarid(cdfid, defs[i].name));
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Resets each attribute field to its unset state. Enumerated text gets its default enum
        /// value, other text null, and numbers the -9999 marker through put_default.
        /// write_attributes skips all of these except enumerated defaults, which it writes as their
        /// literals.
        /// </summary>
        private static void init_attributes(IAddressable values, int nAtts, MS_Attribute_Data[] atts, int clear)
        {
            if (atts == null || values == null)
            {
                return;
            }

            for (int i = 0; i < nAtts; i++)
            {
                if (nc_type.NC_CHAR == atts[i].datatype)
                {
                    if (atts[i].enumerated != 0)
                    {
                        // default_value is a plain int; the enum fields' AssignByOffset unboxes it
                        // into their enum type.
                        values.AssignByOffset(atts[i].offset, atts[i].default_value);
                    }
                    else
                    {
                        values.AssignByOffset(atts[i].offset, null);
                    }
                }
                else
                {
                    put_default(atts[i].datatype, values, atts[i].offset);
                }
            }
        }

        /// <summary>
        /// Writes each attribute whose value is set, in table order, and stops with -1 at the first
        /// failing put or unsupported type. Text is written with its length plus one, so a
        /// terminating NUL is counted. Enumerated fields become literals first. Numbers are skipped
        /// when their integer part is -9999, so -9999.0 and -9999.7 both count as unset.
        /// </summary>
        private int write_attributes(int cdfid, int nAtt, MS_Variables varbls, MS_Attribute_Data[] atts, IAddressable values)
        {
            int i;
            // len carries over between rows only until each branch sets it again.
            int len = 1;

            if (nAtt <= 0 || varbls == null || atts == null || values == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            for (i = 0; i < nAtt; i++)
            {
                int varid, ivalue;
                double dvalue;
                bool write = true;
                object value;

                switch (atts[i].datatype)
                {
                    case nc_type.NC_CHAR:
                        if (atts[i].enumerated != 0)
                        {
                            // RetrieveByOffset returns the boxed enum; unboxing it as int works
                            // because int is the underlying type.
                            value = ms_enum_to_string((int)values.RetrieveByOffset(atts[i].offset));
                        }
                        else
                        {
                            value = values.RetrieveByOffset(atts[i].offset);
                        }
                        // Unset text and enum values with no literal both end here and are
                        // skipped.
                        if (value == null)
                        {
                            write = false;
                        }
                        else
                        {
                            // Example: "English" has 7 characters and goes out with len 8.
                            len = (value as string).Length + 1;
                        }
                        break;
                    case nc_type.NC_BYTE:
                        len = 1;
                        value = values.RetrieveByOffset(atts[i].offset);
                        ivalue = (int)value;
                        if (MS_NULL_INT == ivalue)
                        {
                            write = false;
                        }
                        value = new byte[] { (byte)value };
                        break;
                    case nc_type.NC_SHORT:
                        len = 1;
                        value = values.RetrieveByOffset(atts[i].offset);
                        ivalue = (short)value;
                        if (MS_NULL_INT == ivalue)
                        {
                            write = false;
                        }
                        // Numeric values go out as one-element arrays with len 1.
                        value = new short[] { (short)value };
                        break;
                    case nc_type.NC_INT:
                        len = 1;
                        value = values.RetrieveByOffset(atts[i].offset);
                        ivalue = (int)value;
                        if (MS_NULL_INT == ivalue)
                        {
                            write = false;
                        }
                        value = new int[] { ivalue };
                        break;
                    case nc_type.NC_FLOAT:
                        len = 1;
                        value = values.RetrieveByOffset(atts[i].offset);
                        float fvalue = (float)value;
                        dvalue = fvalue;
                        // The truncating cast means only the integer part is compared with the
                        // marker.
                        if (MS_NULL_INT == (int)dvalue)
                        {
                            write = false;
                        }
                        value = new float[] { fvalue };
                        break;
                    case nc_type.NC_DOUBLE:
                        len = 1;
                        value = values.RetrieveByOffset(atts[i].offset);
                        dvalue = (double)value;
                        if (MS_NULL_INT == (int)dvalue)
                        {
                            write = false;
                        }
                        value = new double[] { dvalue };
                        break;
                    default:
                        // Any other type stops the loop; attributes already written stay in the
                        // file.
                        return GCMSAIA.MS_ERROR;
                }

                if (write)
                {
                    if (-1 == atts[i].id)
                    {
                        varid = -1;
                    }
                    else
                    {
                        // The variable id is fetched by the key stored in the attribute row, so
                        // attached attributes need their variable defined first.
                        varid = (int)varbls.RetrieveByOffset((uint)atts[i].id);
                    }

                    if (GCMSAIA.MS_ERROR == AIACommon.ncattput(cdfid, varid, atts[i].name, atts[i].datatype, len, value))
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                }
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Reads each attribute into values. A present attribute must have exactly the table's
        /// type, and a missing mandatory one fails the read. A missing optional one gets its unset
        /// value: the enum default, null text, or -9999. A numeric attribute takes the first
        /// element of the object[] the wrapper returns.
        /// </summary>
        private int read_attributes(int cdfid, int nAtts, MS_Variables varbls, MS_Attribute_Data[] atts, IAddressable values)
        {
            if (nAtts <= 0 || varbls == null || atts == null || values == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            for (int i = 0; i < nAtts; i++)
            {
                bool found;
                int varid;
                int len;
                nc_type type;
                object buffer;

                if (-1 == atts[i].id)
                {
                    varid = -1;
                }
                else
                {
                    // Uses the int Retrieve directly, so an unknown key throws instead of
                    // returning null.
                    varid = varbls.Retrieve((uint)atts[i].id);
                }

                if (GCMSAIA.MS_ERROR == AIACommon.ncattinq(cdfid, varid, atts[i].name, out type, out len))
                {
                    found = false;
                }
                else
                {
                    found = true;
                }

                // A type mismatch stops the whole read. Earlier fields are filled, and later ones
                // keep their previous values.
                if (found && type != atts[i].datatype)
                {
                    return GCMSAIA.MS_ERROR;
                }

                // Mandatory attributes are checked only after the type test, so a present
                // attribute of the wrong type reports the same error.
                if (atts[i].mandatory != 0 && !found)
                {
                    return GCMSAIA.MS_ERROR;
                }

                switch (atts[i].datatype)
                {
                    case nc_type.NC_CHAR:
                        if (found)
                        {
                            if (GCMSAIA.MS_ERROR == AIACommon.ncattget(cdfid, varid, atts[i].name, out buffer))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            if (atts[i].enumerated != 0)
                            {
                                // An unknown literal maps to -1, which is then stored as the enum
                                // field's value.
                                values.AssignByOffset(atts[i].offset, ms_string_to_enum(buffer as string));
                            }
                            else
                            {
                                values.AssignByOffset(atts[i].offset, buffer as string);
                            }
                        }
                        else if (atts[i].enumerated != 0)
                        {
                            // Absent enumerated attributes get the table's default, the same value
                            // init_attributes gives.
                            values.AssignByOffset(atts[i].offset, atts[i].default_value);
                        }
                        else
                        {
                            values.AssignByOffset(atts[i].offset, null);
                        }
                        break;
                    case nc_type.NC_BYTE:
                        byte byteValue = MS_NULL_BYTE;
                        if (found)
                        {
                            if (GCMSAIA.MS_ERROR == AIACommon.ncattget(cdfid, varid, atts[i].name, out buffer))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            byteValue = (byte)(buffer as object[])[0];
                        }
                        values.AssignByOffset(atts[i].offset, byteValue);
                        break;
                    case nc_type.NC_SHORT:
                        // The marker stays when the attribute is absent, so an absent short reads
                        // as -9999.
                        short shortValue = MS_NULL_INT;
                        if (found)
                        {
                            if (GCMSAIA.MS_ERROR == AIACommon.ncattget(cdfid, varid, atts[i].name, out buffer))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            shortValue = (short)(buffer as object[])[0];
                        }
                        values.AssignByOffset(atts[i].offset, shortValue);
                        break;
                    case nc_type.NC_INT:
                        int intValue = MS_NULL_INT;
                        if (found)
                        {
                            if (GCMSAIA.MS_ERROR == AIACommon.ncattget(cdfid, varid, atts[i].name, out buffer))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            intValue = (int)(buffer as object[])[0];
                        }
                        values.AssignByOffset(atts[i].offset, intValue);
                        break;
                    case nc_type.NC_FLOAT:
                        float floatValue = MS_NULL_FLT;
                        if (found)
                        {
                            if (GCMSAIA.MS_ERROR == AIACommon.ncattget(cdfid, varid, atts[i].name, out buffer))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            floatValue = (float)(buffer as object[])[0];
                        }
                        values.AssignByOffset(atts[i].offset, floatValue);
                        break;
                    case nc_type.NC_DOUBLE:
                        double doubleValue = MS_NULL_FLT;
                        if (found)
                        {
                            if (GCMSAIA.MS_ERROR == AIACommon.ncattget(cdfid, varid, atts[i].name, out buffer))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            doubleValue = (double)(buffer as object[])[0];
                        }
                        values.AssignByOffset(atts[i].offset, doubleValue);
                        break;
                    default:
                        return GCMSAIA.MS_ERROR;
                }
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Writes the table's variables from values. With index below 0 the whole variable is
        /// written: scalars through ncvarput1, one-dimensional text as one row, and two-dimensional
        /// text row by row with keys data_offset + j. With index 0 or above only record index is
        /// written, as a one-element array for numbers or one text row. Other shapes return -1.
        /// </summary>
        private int write_info(int cdfid, MS_Variables varbls, MS_Dimensions dimens, int index, int nvals,
            IAddressable values, MS_Variable_Data[] var_data)
        {
            int i, j;
            int[] count = new int[2];
            int[] start = new int[2];

            if (varbls == null || dimens == null || values == null || var_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            for (i = 0; i < nvals; i++)
            {
                // Ids come from MS_Variables by the row's key, and an unknown key there throws.
                int varid = (int)varbls.RetrieveByOffset(var_data[i].offset);

                if (index < 0)
                {
                    if (var_data[i].ndim == 0)
                    {
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        start[0] = 0;
                        // Scalar variables need an int field, since the value is unboxed as int.
                        int scalar = (int)values.RetrieveByOffset((uint)var_data[i].data_offset);
                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarput1(cdfid, varid, start, scalar))
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                    }
                    else if (1 == var_data[i].ndim)
                    {
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            // One-dimensional text writes a single row whose width is the
                            // dimension length.
                            count[0] = dimens.GetByOffset(var_data[i].dim[0]).size;
                            if (GCMSAIA.MS_ERROR == ms_write_string_variable(cdfid, varid, index, -1, count[0],
                                (string)values.RetrieveByOffset((uint)var_data[i].data_offset)))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                        else
                        {
                            start[0] = 0;
                            count[0] = dimens.GetByOffset(var_data[i].dim[0]).size;
                            // A whole one-dimensional numeric variable is taken from a byte[]
                            // field.
                            byte[] data = (byte[])values.RetrieveByOffset((uint)var_data[i].data_offset);
                            if (GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, varid, start, count, data))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                    }
                    else if (2 == var_data[i].ndim)
                    {
                        // Two-dimensional variables without an index are only supported for text.
                        if (nc_type.NC_CHAR != var_data[i].datatype)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        // Example: error_log over error_number (1) by 64 bytes writes one row from
                        // key OFFSET_MS_ADMIN_DATA_ERROR_LOG + 0. A table with more rows would
                        // need consecutive keys in the data class.
                        int rows = dimens.GetByOffset(var_data[i].dim[0]).size;
                        for (j = 0; j < rows; j++)
                        {
                            count[0] = dimens.GetByOffset(var_data[i].dim[1]).size;
                            if (GCMSAIA.MS_ERROR == ms_write_string_variable(cdfid, varid, j, -1, count[0],
                                (string)values.RetrieveByOffset((uint)(var_data[i].data_offset + j))))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                    }
                    else
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                }
                else
                {
                    // A record write needs at least one dimension to index.
                    if (var_data[i].ndim == 0)
                    {
                        return GCMSAIA.MS_ERROR;
                    }

                    if (1 == var_data[i].ndim)
                    {
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        // The record index is the only start position, since one value is written.
                        start[0] = index;
                        object value = values.RetrieveByOffset((uint)var_data[i].data_offset);
                        // Boxes are tested as double, then float, then short, and anything else is
                        // unboxed as int. The one-element array's element type therefore follows
                        // the field's type.
                        if (value is double)
                        {
                            value = new double[] { (double)value };
                        }
                        else if (value is float)
                        {
                            value = new float[] { (float)value };
                        }
                        else if (value is short)
                        {
                            value = new short[] { (short)value };
                        }
                        else
                        {
                            value = new int[] { (int)value };
                        }
                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarput1(cdfid, varid, start, value))
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                    }
                    else if (2 == var_data[i].ndim)
                    {
                        // One row of dim[1] length at record index.
                        count[0] = 1;
                        count[1] = dimens.GetByOffset(var_data[i].dim[1]).size;
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            // Text rows go through ms_write_string_variable, so they are padded or
                            // cut to the row width.
                            if (GCMSAIA.MS_ERROR == ms_write_string_variable(cdfid, varid, index, -1, count[1],
                                (string)values.RetrieveByOffset((uint)var_data[i].data_offset)))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                        else
                        {
                            // Numeric rows start at column 0 of record index and take the whole
                            // row from a byte[] field.
                            start[0] = index;
                            start[1] = 0;
                            byte[] row = (byte[])values.RetrieveByOffset((uint)var_data[i].data_offset);
                            if (GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, varid, start, count, row))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                    }
                    else
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                }
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Mirror of write_info. Each variable is first inquired. A present variable must match the
        /// table's type and rank or the read fails; an absent one gives its fields null markers
        /// through put_default instead of failing. Scalars read at a record index arrive boxed as
        /// short, int or double by datatype and are stored through AssignByOffset.
        /// </summary>
        private int read_info(int cdfid, MS_Variables varbls, MS_Dimensions dimens, int index, int nvals,
            IAddressable values, MS_Variable_Data[] var_data)
        {
            int i, j;
            nc_type datatype;
            int natts, ndims;
            int[] dim_ids = new int[3];
            bool exists;
            int[] start = new int[3];
            int[] count = new int[3];

            if (nvals <= 0 || varbls == null || dimens == null || values == null || var_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            for (i = 0; i < nvals; i++)
            {
                object value;
                int varid = (int)varbls.RetrieveByOffset(var_data[i].offset);

                // A failed inquiry, including one on the failure id stored for a missing variable,
                // counts as absent.
                if (GCMSAIA.MS_ERROR == AIACommon.ncvarinq(cdfid, varid, null, out datatype, out ndims, dim_ids, out natts))
                {
                    exists = false;
                }
                else
                {
                    exists = true;
                }

                if (exists)
                {
                    // Type and rank are checked only for variables that exist, so absent optional
                    // variables never fail the read.
                    if (datatype != var_data[i].datatype)
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                    if (ndims != var_data[i].ndim)
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                }

                if (index < 0)
                {
                    if (var_data[i].ndim == 0)
                    {
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        if (exists)
                        {
                            start[0] = 0;
                            value = values.RetrieveByOffset((uint)var_data[i].data_offset);
                            // The value is read through a ref object that starts as the current
                            // field value, but the result is not stored back into the field here.
                            if (GCMSAIA.MS_ERROR == AIACommon.ncvarget1(cdfid, varid, start, ref value))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                        else
                        {
                            // Absent scalar: the field gets the marker for its type.
                            put_default(var_data[i].datatype, values, (uint)var_data[i].data_offset);
                        }
                    }
                    else if (1 == var_data[i].ndim)
                    {
                        count[0] = dimens.GetByOffset(var_data[i].dim[0]).size;
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            // Text is read whether or not the variable exists; a failed read
                            // stores null.
                            values.AssignByOffset((uint)var_data[i].data_offset,
                                ms_read_string_variable(cdfid, varid, index, -1, count[0]));
                        }
                        else if (exists)
                        {
                            start[0] = 0;
                            // The destination is the array already held by the field, so the field
                            // must hold an array of the right size before the call.
                            if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, varid, start, count,
                                values.RetrieveByOffset((uint)var_data[i].data_offset)))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                        else
                        {
                            // Absent arrays get markers element by element under keys data_offset
                            // + j.
                            for (j = 0; j < count[0]; j++)
                            {
                                put_default(var_data[i].datatype, values, (uint)(var_data[i].data_offset + j));
                            }
                        }
                    }
                    else if (2 == var_data[i].ndim)
                    {
                        // Two-dimensional variables without an index are read only as text, one
                        // row per key.
                        if (nc_type.NC_CHAR != var_data[i].datatype)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        count[0] = dimens.GetByOffset(var_data[i].dim[0]).size;
                        count[1] = dimens.GetByOffset(var_data[i].dim[1]).size;
                        for (j = 0; j < count[0]; j++)
                        {
                            // Row j goes to key data_offset + j, the same layout write_info uses.
                            values.AssignByOffset((uint)(var_data[i].data_offset + j),
                                ms_read_string_variable(cdfid, varid, j, -1, count[1]));
                        }
                    }
                    else
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                }
                else
                {
                    // A record read needs at least one dimension to index.
                    if (var_data[i].ndim == 0)
                    {
                        return GCMSAIA.MS_ERROR;
                    }

                    if (1 == var_data[i].ndim)
                    {
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        // Only the record index is set, since one value is read.
                        start[0] = index;
                        if (exists)
                        {
                            object scalar;
                            double dvalue = 0.0;
                            int ivalue = 0;
                            // short values are read into a one-element array and unwrapped below.
                            // int and other values travel as boxed scalars through the ref
                            // parameter.
                            short[] svalue = new short[1];

                            switch (var_data[i].datatype)
                            {
                                case nc_type.NC_SHORT:
                                    scalar = svalue;
                                    break;
                                case nc_type.NC_INT:
                                    scalar = ivalue;
                                    break;
                                default:
                                    scalar = dvalue;
                                    break;
                            }

                            if (GCMSAIA.MS_ERROR == AIACommon.ncvarget1(cdfid, varid, start, ref scalar))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            if (nc_type.NC_SHORT == var_data[i].datatype)
                            {
                                scalar = svalue[0];
                            }
                            // Stores the box returned by the read; the field's unboxing cast must
                            // match it.
                            values.AssignByOffset((uint)var_data[i].data_offset, scalar);
                        }
                        else
                        {
                            // Absent per-record variable: the field gets its type's marker.
                            put_default(var_data[i].datatype, values, (uint)var_data[i].data_offset);
                        }
                    }
                    else if (2 == var_data[i].ndim)
                    {
                        count[0] = 0;
                        count[1] = dimens.GetByOffset(var_data[i].dim[1]).size;
                        if (nc_type.NC_CHAR == var_data[i].datatype)
                        {
                            // Text row for this record, trimmed; an absent variable yields null.
                            values.AssignByOffset((uint)var_data[i].data_offset,
                                ms_read_string_variable(cdfid, varid, index, -1, count[1]));
                        }
                        else if (exists)
                        {
                            // Numeric rows read into the array held by the field, which
                            // ms_read_per_group allocates beforehand.
                            start[0] = index;
                            start[1] = 0;
                            if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, varid, start, count,
                                values.RetrieveByOffset((uint)var_data[i].data_offset)))
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                        }
                        else
                        {
                            // Absent row: each element gets the marker under key data_offset + j.
                            for (j = 0; j < count[1]; j++)
                            {
                                put_default(var_data[i].datatype, values, (uint)(var_data[i].data_offset + j));
                            }
                        }
                    }
                    else
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                }
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Linear search of the shared client table for cdfid. Returns its slot, or -1 when the
        /// table is empty or the id was never registered. Every call after opening starts here, so
        /// ids not obtained from ms_open_write or ms_open_read fail.
        /// </summary>
        private static int client_index(int cdfid)
        {
            if (ms_clients == null || ms_client_count == 0)
            {
                return GCMSAIA.MS_ERROR;
            }

            for (int i = 0; i < ms_client_count; i++)
            {
                if (cdfid == ms_clients[i].cdfid)
                {
                    return i;
                }
            }
            return GCMSAIA.MS_ERROR;
        }

        /// <summary>
        /// Defines the fixed dimensions, then scan_number with nscans, then instrument_number when
        /// instrument_count is positive. Ids and sizes are recorded in the client's MS_Dimensions.
        /// Without instruments the id is set to -1, which ms_write_variables tests before defining
        /// instrument variables.
        /// </summary>
        private int ms_write_dimensions(int cdfid, int nscans, int instrument_count)
        {
            if (nscans <= 0)
            {
                return GCMSAIA.MS_ERROR;
            }

            int i, index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            for (i = 0; i < nDims; i++)
            {
                // GetByOffset returns a copy, so the copy is filled and stored back with
                // AssignByOffset below.
                ms_dim dim = dims.GetByOffset((int)ms_dimensions[i].offset);
                dim.id = AIACommon.ncdimdef(cdfid, ms_dimensions[i].name, ms_dimensions[i].size);
                if (GCMSAIA.MS_ERROR == dim.id)
                {
                    return GCMSAIA.MS_ERROR;
                }
                // The length is taken from the table, so point_number records 0 rather than the
                // unlimited dimension's current length.
                dim.size = ms_dimensions[i].size;
                dims.AssignByOffset((int)ms_dimensions[i].offset, dim);
            }

            if (GCMSAIA.MS_ERROR == (dims.scan_number_dim.id = AIACommon.ncdimdef(cdfid, "scan_number", nscans)))
            {
                return GCMSAIA.MS_ERROR;
            }
            dims.scan_number_dim.size = nscans;

            if (instrument_count > 0)
            {
                if (GCMSAIA.MS_ERROR == (dims.instrument_number_dim.id =
                    AIACommon.ncdimdef(cdfid, "instrument_number", instrument_count)))
                {
                    return GCMSAIA.MS_ERROR;
                }
                dims.instrument_number_dim.size = instrument_count;
            }
            else
            {
                dims.instrument_number_dim.id = -1;
                dims.instrument_number_dim.size = 0;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Looks up every known dimension by name and records its id and length. A missing one gets
        /// the failure id -1, and table rows also get length 0, so the later instrument and group
        /// tests see it as absent.
        /// </summary>
        private int ms_read_dimensions(int cdfid)
        {
            int i, dimid, size, index;

            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            for (i = 0; i < nDims; i++)
            {
                size = 0;
                dimid = AIACommon.ncdimid(cdfid, ms_dimensions[i].name);
                if (GCMSAIA.MS_ERROR != dimid)
                {
                    // For point_number this gives the current length of the unlimited dimension,
                    // that is, the points and flags already stored.
                    AIACommon.ncdiminq(cdfid, dimid, null, out size);
                }
                ms_dim dim = dims.GetByOffset((int)ms_dimensions[i].offset);
                dim.id = dimid;
                dim.size = size;
                dims.AssignByOffset((int)ms_dimensions[i].offset, dim);
            }

            dims.scan_number_dim.id = AIACommon.ncdimid(cdfid, "scan_number");
            if (GCMSAIA.MS_ERROR != dims.scan_number_dim.id)
            {
                AIACommon.ncdiminq(cdfid, dims.scan_number_dim.id, null, out dims.scan_number_dim.size);
            }

            dims.instrument_number_dim.id = AIACommon.ncdimid(cdfid, "instrument_number");
            if (GCMSAIA.MS_ERROR != dims.instrument_number_dim.id)
            {
                AIACommon.ncdiminq(cdfid, dims.instrument_number_dim.id, null, out dims.instrument_number_dim.size);
            }

            dims.group_number_dim.id = AIACommon.ncdimid(cdfid, "group_number");
            if (GCMSAIA.MS_ERROR != dims.group_number_dim.id)
            {
                AIACommon.ncdiminq(cdfid, dims.group_number_dim.id, null, out dims.group_number_dim.size);
            }

            dims.group_max_masses_dim.id = AIACommon.ncdimid(cdfid, "group_max_masses");
            if (GCMSAIA.MS_ERROR != dims.group_max_masses_dim.id)
            {
                AIACommon.ncdiminq(cdfid, dims.group_max_masses_dim.id, null, out dims.group_max_masses_dim.size);
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Records the chosen formats in the client entry and defines variables in a set order:
        /// error log, per-scan scalars, the scan_index, point_count and flag_count indexes, the
        /// value arrays over point_number, then instrument and library variables when they apply.
        /// Mass and time arrays exist only when requested; otherwise their ids are -1.
        /// </summary>
        private int ms_write_variables(int cdfid, ms_admin_expt_t expt_type, ms_data_format_t mass_fmt,
            ms_data_format_t time_fmt, ms_data_format_t intensity_fmt, bool do_masses, bool do_times)
        {
            int[] dim_ids = new int[2];

            // At least one of the mass and time arrays is required.
            if (!(do_masses | do_times))
            {
                return GCMSAIA.MS_ERROR;
            }

            nc_type datatype;
            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;
            ms_clients[index].expt_type = expt_type;
            ms_clients[index].mass_type = mass_fmt;
            ms_clients[index].time_type = time_fmt;
            ms_clients[index].inty_type = intensity_fmt;
            ms_clients[index].has_masses = do_masses;
            ms_clients[index].has_times = do_times;

            if (GCMSAIA.MS_ERROR == write_variables(cdfid, nError, vars, dims, error_variables))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == write_variables(cdfid, nRawP, vars, dims, raw_variables))
            {
                return GCMSAIA.MS_ERROR;
            }

            dim_ids[0] = dims.scan_number_dim.id;
            // The three index variables share the scan_number dimension set in dim_ids[0].
            if (GCMSAIA.MS_ERROR == (vars.scan_index_id = AIACommon.ncvardef(cdfid, "scan_index", nc_type.NC_INT, 1, dim_ids)))
            {
                return GCMSAIA.MS_ERROR;
            }
            if (GCMSAIA.MS_ERROR == (vars.point_count_id = AIACommon.ncvardef(cdfid, "point_count", nc_type.NC_INT, 1, dim_ids)))
            {
                return GCMSAIA.MS_ERROR;
            }
            if (GCMSAIA.MS_ERROR == (vars.flag_count_id = AIACommon.ncvardef(cdfid, "flag_count", nc_type.NC_INT, 1, dim_ids)))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (do_masses)
            {
                // An unlisted format falls back to NC_SHORT for masses and times; intensities fall
                // back to NC_INT below.
                datatype = format_to_datatype(ms_clients[index].mass_type, nc_type.NC_SHORT);
                // All value arrays share point_number, so the same position in each belongs to the
                // same point.
                dim_ids[0] = dims.point_number_dim.id;
                if (GCMSAIA.MS_ERROR == (vars.mass_values_id = AIACommon.ncvardef(cdfid, "mass_values", datatype, 1, dim_ids)))
                {
                    return GCMSAIA.MS_ERROR;
                }
            }
            else
            {
                vars.mass_values_id = -1;
            }

            if (do_times)
            {
                datatype = format_to_datatype(ms_clients[index].time_type, nc_type.NC_SHORT);
                dim_ids[0] = dims.point_number_dim.id;
                if (GCMSAIA.MS_ERROR == (vars.time_values_id = AIACommon.ncvardef(cdfid, "time_values", datatype, 1, dim_ids)))
                {
                    return GCMSAIA.MS_ERROR;
                }
            }
            else
            {
                vars.time_values_id = -1;
            }

            datatype = format_to_datatype(ms_clients[index].inty_type, nc_type.NC_INT);
            dim_ids[0] = dims.point_number_dim.id;
            if (GCMSAIA.MS_ERROR == (vars.intensity_values_id = AIACommon.ncvardef(cdfid, "intensity_values", datatype, 1, dim_ids)))
            {
                return GCMSAIA.MS_ERROR;
            }

            // Instrument variables exist only when ms_write_dimensions defined instrument_number.
            if (-1 != dims.instrument_number_dim.id &&
                GCMSAIA.MS_ERROR == write_variables(cdfid, nInst, vars, dims, instrument_variables))
            {
                return GCMSAIA.MS_ERROR;
            }

            // Library variables exist only for library experiments; the per-scan library calls
            // test the same type.
            if (ms_admin_expt_t.expt_library == expt_type &&
                GCMSAIA.MS_ERROR == write_variables(cdfid, nLib, vars, dims, library_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Fills the client's variable ids by name and works out what the file holds. has_masses
        /// and has_times become true only when those variables exist. Each value format comes from
        /// the stored type, falling back to short for masses and times and long for intensities.
        /// experiment_type must be readable, since it decides whether library variables are looked
        /// up.
        /// </summary>
        private int ms_read_variables(int cdfid)
        {
            int expt, index;
            MS_Dimensions dims;
            MS_Variables vars;
            int ndims, natts;
            nc_type datatype;
            int[] dim_ids = new int[5];

            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            dims = ms_clients[index].dims;
            vars = ms_clients[index].vars;

            if (GCMSAIA.MS_ERROR == read_variables(cdfid, nError, vars, dims, error_variables))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == read_variables(cdfid, nRawP, vars, dims, raw_variables))
            {
                return GCMSAIA.MS_ERROR;
            }

            vars.scan_index_id = AIACommon.ncvarid(cdfid, "scan_index");
            vars.point_count_id = AIACommon.ncvarid(cdfid, "point_count");
            vars.flag_count_id = AIACommon.ncvarid(cdfid, "flag_count");

            // Reset before each inquiry, so a missing variable yields the fallback format.
            datatype = nc_type.NC_SHORT;
            if (GCMSAIA.MS_ERROR != (vars.mass_values_id = AIACommon.ncvarid(cdfid, "mass_values")))
            {
                ms_clients[index].has_masses = true;
                AIACommon.ncvarinq(cdfid, vars.mass_values_id, null, out datatype, out ndims, dim_ids, out natts);
            }
            // Set even when mass_values is absent; has_masses stays false and the per-scan reader
            // then skips masses.
            ms_clients[index].mass_type = datatype_to_format(datatype, ms_data_format_t.data_short);

            datatype = nc_type.NC_SHORT;
            if (GCMSAIA.MS_ERROR != (vars.time_values_id = AIACommon.ncvarid(cdfid, "time_values")))
            {
                ms_clients[index].has_times = true;
                AIACommon.ncvarinq(cdfid, vars.time_values_id, null, out datatype, out ndims, dim_ids, out natts);
            }
            ms_clients[index].time_type = datatype_to_format(datatype, ms_data_format_t.data_short);

            datatype = nc_type.NC_INT;
            if (GCMSAIA.MS_ERROR != (vars.intensity_values_id = AIACommon.ncvarid(cdfid, "intensity_values")))
            {
                AIACommon.ncvarinq(cdfid, vars.intensity_values_id, null, out datatype, out ndims, dim_ids, out natts);
            }
            ms_clients[index].inty_type = datatype_to_format(datatype, ms_data_format_t.data_long);

            // Instrument ids are looked up only when ms_read_dimensions found instrument_number.
            if (-1 != dims.instrument_number_dim.id &&
                GCMSAIA.MS_ERROR == read_variables(cdfid, nInst, vars, dims, instrument_variables))
            {
                return GCMSAIA.MS_ERROR;
            }

            // -1 from the enum reader means missing or unknown text, and the open fails.
            if (GCMSAIA.MS_ERROR == (expt = ms_read_enum_attribute(cdfid, -1, "experiment_type")))
            {
                return GCMSAIA.MS_ERROR;
            }
            ms_clients[index].expt_type = (ms_admin_expt_t)expt;

            if (ms_admin_expt_t.expt_library == ms_clients[index].expt_type &&
                GCMSAIA.MS_ERROR == read_variables(cdfid, nLib, vars, dims, library_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }
        #endregion

        #region MS_API
        /// <summary>
        /// Writes the global metadata of an open file. It reenters define mode, writes the admin,
        /// sample, test and raw attribute sets in that order, leaves define mode, and then writes
        /// the error log variable, which needs data mode. All four objects are required.
        /// </summary>
        public int ms_write_global(int cdfid, MS_Admin_Data admin_data, MS_Sample_Data sample_data,
            MS_Test_Data test_data, MS_Raw_Data_Global raw_data)
        {
            if (admin_data == null || sample_data == null || test_data == null || raw_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            int result, index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            // Attributes can only be added in define mode, which ms_open_write left.
            AIACommon.ncredef(cdfid);

            // The four fixed tags are placed in the caller's object only for this write. They are
            // reset to null right after, before the result is checked, so the caller never sees
            // them, even on failure.
            admin_data.dataset_completeness = ms_completeness_att;
            admin_data.ms_template_revision = ms_template_att;
            admin_data.netcdf_revision = ms_netcdf_att;
            admin_data.languages = ms_languages_att;

            result = write_attributes(cdfid, nAdminA, vars, admin_attributes, admin_data);

            admin_data.dataset_completeness = null;
            admin_data.ms_template_revision = null;
            admin_data.netcdf_revision = null;
            admin_data.languages = null;

            if (GCMSAIA.MS_ERROR == result)
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == write_attributes(cdfid, nSamp, vars, sample_attributes, sample_data))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == write_attributes(cdfid, nTest, vars, test_attributes, test_data))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == write_attributes(cdfid, nRaw, vars, raw_data_attributes, raw_data))
            {
                return GCMSAIA.MS_ERROR;
            }

            // Data mode is needed before the error log variable can be written.
            AIACommon.ncendef(cdfid);

            // Index -1 writes the whole error_log variable, one 64-byte row.
            if (GCMSAIA.MS_ERROR == write_info(cdfid, vars, dims, -1, nError, admin_data, error_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Reads the four attribute sets and the error log, then fills fields that come from the
        /// file's structure. nscans comes from the scan_number length, the instrument count from
        /// instrument_number (or -1 when that id is not positive), and the mass and time flags from
        /// what ms_read_variables found.
        /// </summary>
        public int ms_read_global(int cdfid, MS_Admin_Data admin_data, MS_Sample_Data sample_data,
            MS_Test_Data test_data, MS_Raw_Data_Global raw_data)
        {
            if (admin_data == null || sample_data == null || test_data == null || raw_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            if (GCMSAIA.MS_ERROR == read_attributes(cdfid, nAdminA, vars, admin_attributes, admin_data))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == read_attributes(cdfid, nSamp, vars, sample_attributes, sample_data))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == read_attributes(cdfid, nTest, vars, test_attributes, test_data))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == read_attributes(cdfid, nRaw, vars, raw_data_attributes, raw_data))
            {
                return GCMSAIA.MS_ERROR;
            }

            // Index -1 reads the whole error_log variable into admin_data.
            if (GCMSAIA.MS_ERROR == read_info(cdfid, vars, dims, -1, nError, admin_data, error_variables))
            {
                return GCMSAIA.MS_ERROR;
            }

            raw_data.nscans = dims.scan_number_dim.size;
            if (dims.instrument_number_dim.id > 0)
            {
                admin_data.number_instrument_components = dims.instrument_number_dim.size;
            }
            else
            {
                admin_data.number_instrument_components = -1;
            }
            raw_data.has_masses = ms_clients[index].has_masses;
            raw_data.has_times = ms_clients[index].has_times;
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Writes one instrument row at index inst_no. The file must have been created with a
        /// positive instrument count, since the instrument variables exist only then.
        /// </summary>
        public int ms_write_instrument(int cdfid, MS_Instrument_Data inst_data)
        {
            if (inst_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            if (GCMSAIA.MS_ERROR == write_info(cdfid, vars, dims, inst_data.inst_no, nInst, inst_data, instrument_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Reads instrument row inst_no after checking it is below the instrument_number length.
        /// With no instrument dimension that length is 0, so every non-negative request fails.
        /// </summary>
        public int ms_read_instrument(int cdfid, MS_Instrument_Data inst_data)
        {
            if (inst_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            if (inst_data.inst_no >= dims.instrument_number_dim.size)
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == read_info(cdfid, vars, dims, inst_data.inst_no, nInst, inst_data, instrument_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Writes one scan. Scalars go to record scan_no, then the point, flag and start-position
        /// indexes are set. The scan's points are appended to the shared value arrays at
        /// total_count, followed by its flags. Flag peaks go into the mass array, or the time array
        /// when masses is null, and flag values into the intensity array, each converted to the
        /// file's type. Library data is written only for library experiments.
        /// </summary>
        public int ms_write_per_scan(int cdfid, MS_Raw_Per_Scan raw_data, MS_Raw_Library lib_data)
        {
            int varid;
            int[] start = new int[2];
            int[] count = new int[2];
            object buffer;
            nc_type datatype;
            int index;

            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            if (raw_data != null)
            {
                if (GCMSAIA.MS_ERROR == write_info(cdfid, vars, dims, raw_data.scan_no, nRawP, raw_data, raw_variables))
                {
                    return GCMSAIA.MS_ERROR;
                }

                // The three index variables are written at the scan's record.
                start[0] = raw_data.scan_no;
                if (GCMSAIA.MS_ERROR == AIACommon.ncvarput1(cdfid, vars.point_count_id, start, raw_data.points))
                {
                    return GCMSAIA.MS_ERROR;
                }
                if (GCMSAIA.MS_ERROR == AIACommon.ncvarput1(cdfid, vars.flag_count_id, start, raw_data.flags))
                {
                    return GCMSAIA.MS_ERROR;
                }
                // scan_index records where this scan's data starts in the value arrays, before
                // total_count moves on.
                if (GCMSAIA.MS_ERROR == AIACommon.ncvarput1(cdfid, vars.scan_index_id, start, ms_clients[index].total_count))
                {
                    return GCMSAIA.MS_ERROR;
                }

                // Example: a first scan with 100 points and 2 flags fills positions 0 to 99 with
                // points and 100 to 101 with flags, leaving total_count at 102, where the next
                // scan starts. Scans are laid out in call order.
                if (raw_data.points > 0)
                {
                    start[0] = ms_clients[index].total_count;
                    count[0] = raw_data.points;

                    // Intensities are always written; the array's element type should match the
                    // intensity format chosen at open.
                    if (GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, vars.intensity_values_id, start, count, raw_data.intensities))
                    {
                        return GCMSAIA.MS_ERROR;
                    }

                    // Masses are written only when both supplied and defined in the file.
                    if (raw_data.masses != null && ms_clients[index].has_masses &&
                        GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, vars.mass_values_id, start, count, raw_data.masses))
                    {
                        return GCMSAIA.MS_ERROR;
                    }

                    if (raw_data.times != null && ms_clients[index].has_times &&
                        GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, vars.time_values_id, start, count, raw_data.times))
                    {
                        return GCMSAIA.MS_ERROR;
                    }

                    // Advanced before the flags, so they land right after the points.
                    ms_clients[index].total_count += raw_data.points;

                    if (raw_data.flags > 0)
                    {
                        start[0] = ms_clients[index].total_count;
                        count[0] = raw_data.flags;

                        // The flag target follows the same choice as the reader: masses when
                        // present, else times.
                        if (raw_data.masses != null)
                        {
                            varid = vars.mass_values_id;
                            datatype = format_to_datatype(ms_clients[index].mass_type, nc_type.NC_SHORT);
                        }
                        else
                        {
                            varid = vars.time_values_id;
                            datatype = format_to_datatype(ms_clients[index].time_type, nc_type.NC_SHORT);
                        }

                        // Peaks are int[]; any other file type gets a converted copy first.
                        if (datatype != nc_type.NC_INT)
                        {
                            if ((buffer = make_array(raw_data.flags, datatype)) == null)
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            // The buffer from make_array is replaced, because ms_copy_array
                            // allocates its own output.
                            ms_copy_array(raw_data.flag_peaks, ms_data_format_t.data_long, raw_data.flags, out buffer,
                                datatype_to_format(datatype, ms_data_format_t.data_long), false);
                        }
                        else
                        {
                            buffer = raw_data.flag_peaks;
                        }

                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, varid, start, count, buffer))
                        {
                            return GCMSAIA.MS_ERROR;
                        }

                        // Flag values are short[]; any other intensity format gets a converted
                        // copy.
                        if (ms_clients[index].inty_type != ms_data_format_t.data_short)
                        {
                            if ((buffer = make_array(raw_data.flags,
                                format_to_datatype(ms_clients[index].inty_type, nc_type.NC_SHORT))) == null)
                            {
                                return GCMSAIA.MS_ERROR;
                            }
                            ms_copy_array(raw_data.flag_values, ms_data_format_t.data_short, raw_data.flags, out buffer,
                                ms_clients[index].inty_type, false);
                        }
                        else
                        {
                            buffer = raw_data.flag_values;
                        }

                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarput(cdfid, vars.intensity_values_id, start, count, buffer))
                        {
                            return GCMSAIA.MS_ERROR;
                        }

                        // Flags use point slots too, so the running count includes them.
                        ms_clients[index].total_count += raw_data.flags;
                    }
                }
            }

            if (lib_data != null && ms_admin_expt_t.expt_library == ms_clients[index].expt_type &&
                GCMSAIA.MS_ERROR == write_info(cdfid, vars, dims, lib_data.scan_no, nLib, lib_data, library_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Reads one scan written by ms_write_per_scan: the scalars at scan_no, the start position
        /// and counts, then the points from scan_index and the flags right after them. Arrays are
        /// allocated in the file's formats. Flag peaks come back as int[] and flag values as
        /// short[]. Peaks are read from the mass array when masses exist, otherwise from the time
        /// array.
        /// </summary>
        public int ms_read_per_scan(int cdfid, MS_Raw_Per_Scan raw_data, MS_Raw_Library lib_data)
        {
            int[] start = new int[3];
            int[] count = new int[3];
            nc_type mass_datatype, time_datatype, inty_datatype;
            nc_type flag_datatype = nc_type.NC_INT;
            int flag_varid, index;

            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            // Defaults before the format checks: the time array as NC_INT. The branches below
            // replace them when arrays exist.
            flag_varid = vars.time_values_id;
            mass_datatype = format_to_datatype(ms_clients[index].mass_type, nc_type.NC_SHORT);
            time_datatype = format_to_datatype(ms_clients[index].time_type, nc_type.NC_SHORT);
            inty_datatype = format_to_datatype(ms_clients[index].inty_type, nc_type.NC_INT);

            if (raw_data != null)
            {
                if (GCMSAIA.MS_ERROR == read_info(cdfid, vars, dims, raw_data.scan_no, nRawP, raw_data, raw_variables))
                {
                    return GCMSAIA.MS_ERROR;
                }

                start[0] = raw_data.scan_no;
                object value;
                int scan_index = 0;

                // ncvarget1 works through a ref object, so each read starts from a boxed int and
                // the result is unboxed as int.
                value = scan_index;
                if (GCMSAIA.MS_ERROR == AIACommon.ncvarget1(cdfid, vars.scan_index_id, start, ref value))
                {
                    return GCMSAIA.MS_ERROR;
                }
                scan_index = (int)value;

                value = raw_data.points;
                if (GCMSAIA.MS_ERROR == AIACommon.ncvarget1(cdfid, vars.point_count_id, start, ref value))
                {
                    return GCMSAIA.MS_ERROR;
                }
                raw_data.points = (int)value;

                value = raw_data.flags;
                if (GCMSAIA.MS_ERROR == AIACommon.ncvarget1(cdfid, vars.flag_count_id, start, ref value))
                {
                    return GCMSAIA.MS_ERROR;
                }
                raw_data.flags = (int)value;

                // Arrays from an earlier scan are dropped, so a scan with no points returns none.
                raw_data.masses = null;
                raw_data.times = null;
                raw_data.intensities = null;
                raw_data.flag_peaks = null;
                raw_data.flag_values = null;

                if (raw_data.points > 0)
                {
                    start[0] = scan_index;
                    count[0] = raw_data.points;

                    if (ms_clients[index].has_times)
                    {
                        flag_datatype = format_to_datatype(ms_clients[index].time_type, nc_type.NC_SHORT);
                        flag_varid = vars.time_values_id;
                        if ((raw_data.times = make_array(raw_data.points, time_datatype)) == null)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, vars.time_values_id, start, count, raw_data.times))
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                    }

                    // Runs after the time branch, so when both arrays exist the mass array becomes
                    // the flag source, matching the writer.
                    if (ms_clients[index].has_masses)
                    {
                        flag_datatype = mass_datatype;
                        flag_varid = vars.mass_values_id;
                        if ((raw_data.masses = make_array(raw_data.points, mass_datatype)) == null)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, vars.mass_values_id, start, count, raw_data.masses))
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                    }

                    if ((raw_data.intensities = make_array(raw_data.points, inty_datatype)) == null)
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                    if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, vars.intensity_values_id, start, count, raw_data.intensities))
                    {
                        return GCMSAIA.MS_ERROR;
                    }

                    if (raw_data.flags > 0)
                    {
                        // Flags follow the points. Example: scan_index 100 and 50 points put the
                        // flags at 150.
                        start[0] = scan_index + raw_data.points;
                        count[0] = raw_data.flags;

                        object buffer;
                        object converted;

                        if ((buffer = make_array(raw_data.flags, flag_datatype)) == null)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, flag_varid, start, count, buffer))
                        {
                            AIACommon.blow_away_array(ref buffer);
                            return GCMSAIA.MS_ERROR;
                        }
                        // Peaks stored as float or double are truncated to int. Example: 57.9
                        // becomes 57.
                        ms_copy_array(buffer, datatype_to_format(flag_datatype, ms_data_format_t.data_long), raw_data.flags,
                            out converted, ms_data_format_t.data_long, false);
                        raw_data.flag_peaks = converted as int[];
                        AIACommon.blow_away_array(ref buffer);

                        if ((buffer = make_array(raw_data.flags, inty_datatype)) == null)
                        {
                            return GCMSAIA.MS_ERROR;
                        }
                        if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, vars.intensity_values_id, start, count, buffer))
                        {
                            AIACommon.blow_away_array(ref buffer);
                            return GCMSAIA.MS_ERROR;
                        }
                        // Values are narrowed to short: float intensities truncate, and ints keep
                        // their low 16 bits.
                        ms_copy_array(buffer, datatype_to_format(inty_datatype, ms_data_format_t.data_short), raw_data.flags,
                            out converted, ms_data_format_t.data_short, false);
                        raw_data.flag_values = converted as short[];
                        AIACommon.blow_away_array(ref buffer);
                    }
                }
            }

            // Library fields are read only for library experiments, whatever lib_data holds.
            if (lib_data != null && ms_admin_expt_t.expt_library == ms_clients[index].expt_type &&
                GCMSAIA.MS_ERROR == read_info(cdfid, vars, dims, lib_data.scan_no, nLib, lib_data, library_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Reads the total intensity and acquisition time of every scan in one pass each, returning
        /// the count and two arrays of scan_number length. On a read failure both arrays are null
        /// and the count is 0. An unknown id returns -1 with the same cleared outputs.
        /// </summary>
        public int ms_read_TIC(int cdfid, out int nTic, out double[] tic, out double[] rTime)
        {
            nTic = 0;
            tic = null;
            rTime = null;

            int index;
            MS_Dimensions dims;
            MS_Variables vars;
            int[] start = new int[2];
            int[] count = new int[2];

            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            dims = ms_clients[index].dims;
            vars = ms_clients[index].vars;

            // The count comes from the dimension recorded at open, so it matches the file's
            // scan_number length.
            nTic = dims.scan_number_dim.size;
            tic = new double[nTic];
            rTime = new double[nTic];

            start[0] = 0;
            count[0] = nTic;

            if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, vars.total_intensity_id, start, count, tic))
            {
                tic = null;
                rTime = null;
                nTic = 0;
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == AIACommon.ncvarget(cdfid, vars.scan_acquisition_time_id, start, count, rTime))
            {
                tic = null;
                rTime = null;
                nTic = 0;
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Adds the group_number and group_max_masses dimensions with the given sizes, both at
        /// least 1. It reenters define mode for the change and leaves it afterwards.
        /// </summary>
        private int ms_write_group_global(int cdfid, int nGroups, int maxGroup)
        {
            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (nGroups < 1 || maxGroup < 1)
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;

            AIACommon.ncredef(cdfid);

            if (GCMSAIA.MS_ERROR == (dims.group_number_dim.id = AIACommon.ncdimdef(cdfid, "group_number", nGroups)))
            {
                return GCMSAIA.MS_ERROR;
            }
            dims.group_number_dim.size = nGroups;

            if (GCMSAIA.MS_ERROR == (dims.group_max_masses_dim.id = AIACommon.ncdimdef(cdfid, "group_max_masses", maxGroup)))
            {
                return GCMSAIA.MS_ERROR;
            }
            dims.group_max_masses_dim.size = maxGroup;

            AIACommon.ncendef(cdfid);
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Returns the group count and the maximum masses per group as recorded at open. If either
        /// dimension is missing, both stay 0 and the call still succeeds.
        /// </summary>
        private int ms_read_group_global(int cdfid, out int nGroups, out int maxGroup)
        {
            nGroups = 0;
            maxGroup = 0;

            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            if (-1 == dims.group_number_dim.id || -1 == dims.group_max_masses_dim.id)
            {
                return GCMSAIA.MS_NO_ERROR;
            }

            nGroups = dims.group_number_dim.size;
            maxGroup = dims.group_max_masses_dim.size;
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Writes one group row at group_no after checking it is below the group count.
        /// </summary>
        private int ms_write_per_group(int cdfid, MS_Raw_Per_Group group_data)
        {
            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (group_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            // A file without group dimensions has a recorded count of 0 or -1 handling, so no
            // group number passes when the size is 0.
            if (group_data.group_no >= dims.group_number_dim.size)
            {
                return GCMSAIA.MS_ERROR;
            }

            if (GCMSAIA.MS_ERROR == write_info(cdfid, vars, dims, group_data.group_no, nGroupP, group_data, group_variables))
            {
                return GCMSAIA.MS_ERROR;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Allocates row buffers of group_max_masses length, reads group group_no into them, and
        /// pads positions from mass_count on with -9999. Example: 5 slots and mass_count 3 leave
        /// slots 3 and 4 at -9999. On failure the arrays are dropped and mass_count is set to 0.
        /// </summary>
        private int ms_read_per_group(int cdfid, MS_Raw_Per_Group group_data)
        {
            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            if (group_data == null)
            {
                return GCMSAIA.MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[index].dims;
            MS_Variables vars = ms_clients[index].vars;

            if (group_data.group_no >= dims.group_number_dim.size)
            {
                return GCMSAIA.MS_ERROR;
            }

            int max_masses = dims.group_max_masses_dim.size;
            // read_info reads rows into these arrays through RetrieveByOffset, so they must exist
            // first.
            group_data.masses = new double[max_masses];
            group_data.sampling_times = new double[max_masses];
            group_data.delay_times = new double[max_masses];

            if (GCMSAIA.MS_ERROR == read_info(cdfid, vars, dims, group_data.group_no, nGroupP, group_data, group_variables))
            {
                group_data.masses = null;
                group_data.sampling_times = null;
                group_data.delay_times = null;
                group_data.mass_count = 0;
                return GCMSAIA.MS_ERROR;
            }

            // When mass_count is already at or beyond max_masses the loop does nothing.
            for (int i = group_data.mass_count; i < max_masses; i++)
            {
                group_data.masses[i] = MS_NULL_FLT;
                group_data.sampling_times[i] = MS_NULL_FLT;
                group_data.delay_times[i] = MS_NULL_FLT;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Resets each non-null attribute object to its unset state with init_attributes; null
        /// objects are skipped.
        /// </summary>
        public void ms_init_global(int clear, MS_Admin_Data admin_data, MS_Sample_Data sample_data,
            MS_Test_Data test_data, MS_Raw_Data_Global raw_data)
        {
            if (admin_data != null)
            {
                init_attributes(admin_data, nAdminA, admin_attributes, clear);
            }

            if (sample_data != null)
            {
                init_attributes(sample_data, nSamp, sample_attributes, clear);
            }

            if (test_data != null)
            {
                init_attributes(test_data, nTest, test_attributes, clear);
            }

            if (raw_data != null)
            {
                init_attributes(raw_data, nRaw, raw_data_attributes, clear);
            }
        }

        /// <summary>
        /// Resets a non-null instrument record through its MakeNull.
        /// </summary>
        public void ms_init_instrument(bool clear, MS_Instrument_Data inst_data)
        {
            if (inst_data != null)
            {
                init_indexed_variables(inst_data, nInst, instrument_variables, clear);
            }
        }

        /// <summary>
        /// After MakeNull, scan_no becomes -1 and the counts 0, so an initialized record has no
        /// points or flags. Library data also gets scan_no -1.
        /// </summary>
        public void ms_init_per_scan(bool clear, MS_Raw_Per_Scan raw_data, MS_Raw_Library lib_data)
        {
            if (raw_data != null)
            {
                init_indexed_variables(raw_data, nRawP, raw_variables, clear);
                raw_data.scan_no = -1;
                raw_data.points = 0;
                raw_data.flags = 0;
                raw_data.masses = null;
                raw_data.times = null;
                raw_data.intensities = null;
                raw_data.flag_peaks = null;
                raw_data.flag_values = null;
            }

            if (lib_data != null)
            {
                init_indexed_variables(lib_data, nLib, library_variables, clear);
                lib_data.scan_no = -1;
            }
        }

        /// <summary>
        /// Sets the three counters to -9999 and drops the three arrays.
        /// </summary>
        private void ms_init_per_group(bool clear, MS_Raw_Per_Group group_data)
        {
            if (group_data != null)
            {
                if (clear)
                {
                    group_data.masses = null;
                    group_data.sampling_times = null;
                    group_data.delay_times = null;
                }
                group_data.group_no = MS_NULL_INT;
                group_data.mass_count = MS_NULL_INT;
                group_data.starting_scan = MS_NULL_INT;
                group_data.masses = null;
                group_data.sampling_times = null;
                group_data.delay_times = null;
            }
        }

        /// <summary>
        /// Registers cdfid in the shared table if it is absent, growing the array by one. The new
        /// entry starts with short masses and times, long intensities, no mass or time arrays, and
        /// a point count of 0. Calling again with an id already present leaves its entry untouched.
        /// </summary>
        private int ms_associate_id(int cdfid)
        {
            if (GCMSAIA.MS_ERROR != client_index(cdfid))
            {
                return GCMSAIA.MS_NO_ERROR;
            }

            if (ms_client_count != 0)
            {
                // Array.Resize copies the existing entries into a longer array, so slots keep
                // their order.
                Array.Resize(ref ms_clients, ms_client_count + 1);
            }
            else
            {
                ms_clients = new MS_Client_Data[1];
            }

            int index = ms_client_count;
            ms_clients[index] = new MS_Client_Data();
            ms_client_count++;

            ms_clients[index].cdfid = cdfid;
            ms_clients[index].mass_type = ms_data_format_t.data_short;
            ms_clients[index].time_type = ms_data_format_t.data_short;
            ms_clients[index].inty_type = ms_data_format_t.data_long;
            ms_clients[index].has_masses = false;
            ms_clients[index].has_times = false;
            ms_clients[index].total_count = 0;
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Removes the entry for cdfid by shifting later entries down one slot and shrinking the
        /// array, or setting it to null when the last entry goes. An unknown id returns -1.
        /// </summary>
        private int ms_dissociate_id(int cdfid)
        {
            int index;
            if (GCMSAIA.MS_ERROR == (index = client_index(cdfid)))
            {
                return GCMSAIA.MS_ERROR;
            }

            for (int i = index; i < ms_client_count - 1; i++)
            {
                ms_clients[i] = ms_clients[i + 1];
            }
            ms_client_count--;

            if (ms_client_count != 0)
            {
                Array.Resize(ref ms_clients, ms_client_count);
            }
            else
            {
                ms_clients = null;
            }
            return GCMSAIA.MS_NO_ERROR;
        }

        /// <summary>
        /// Classifies a file without registering it. A point_number dimension is required. If
        /// ms_template_revision is missing, the file is the GC type only when it has
        /// aia_template_revision and an ordinate_values variable. Otherwise a scan_number dimension
        /// makes it the MS type. The finally block closes the file on every path after a successful
        /// open.
        /// </summary>
        public int ms_get_cdffile_type(string cdffile)
        {
            nc_type type;
            int len;

            int cdfid = AIACommon.ncopen(cdffile, 0);
            if (cdfid == GCMSAIA.MS_ERROR)
            {
                return GCMSAIA.MS_ERROR;
            }

            try
            {
                if (AIACommon.ncdimid(cdfid, "point_number") == GCMSAIA.MS_ERROR)
                {
                    return GCMSAIA.MS_ERROR;
                }

                if (AIACommon.ncattinq(cdfid, -1, "ms_template_revision", out type, out len) == GCMSAIA.MS_ERROR)
                {
                    if (AIACommon.ncattinq(cdfid, -1, "aia_template_revision", out type, out len) == GCMSAIA.MS_ERROR)
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                    if (AIACommon.ncvarid(cdfid, "ordinate_values") == GCMSAIA.MS_ERROR)
                    {
                        return GCMSAIA.MS_ERROR;
                    }
                    return CDF_GC_TYPE;
                }

                if (AIACommon.ncdimid(cdfid, "scan_number") == GCMSAIA.MS_ERROR)
                {
                    return GCMSAIA.MS_ERROR;
                }
                return CDF_MS_TYPE;
            }
            finally
            {
                // Runs for every return inside the try, so the temporary id never stays open.
                AIACommon.ncclose(cdfid);
            }
        }
        #endregion

        #region MS_Enums
        /// <summary>
        /// Experiment types; expt_library turns on the library variables. Values across all these
        /// enums form one range, 0 to 89, without overlap, which lets ms_enum_to_string look up a
        /// literal by number alone.
        /// </summary>
        public enum ms_admin_expt_t
        {
            expt_centroid = 0,
            expt_continuum = 1,
            expt_library = 2,
        }

        /// <summary>
        /// Storage formats of the value arrays, mapped to netCDF types by ms_types; data_long is a
        /// 32-bit int.
        /// </summary>
        public enum ms_data_format_t
        {
            data_short = 74,
            data_long = 75,
            data_float = 76,
            data_double = 77,
        }

        /// <summary>
        /// Intensity units, written as "units" attributes on the intensity and total_intensity
        /// variables.
        /// </summary>
        internal enum ms_data_intensity_t
        {
            intensity_counts = 84,
            intensity_cps = 85,
            intensity_volts = 86,
            intensity_current = 87,
            intensity_arbitrary = 88,
            intensity_other = 89,
        }

        internal enum ms_data_mass_t
        {
            mass_m_z = 78,
            mass_arbitrary = 79,
            mass_other = 80,
        }

        internal enum ms_data_time_t
        {
            time_seconds = 81,
            time_arbitrary = 82,
            time_other = 83,
        }

        /// <summary>
        /// Sample states; state_other (8) is the default for sample_state.
        /// </summary>
        internal enum ms_sample_state_t
        {
            state_solid = 3,
            state_liquid = 4,
            state_gas = 5,
            state_supercrit = 6,
            state_plasma = 7,
            state_other = 8,
        }

        internal enum ms_test_detector_t
        {
            detector_em = 54,
            detector_pm = 55,
            detector_focal = 56,
            detector_cup = 57,
            detector_dynode_em = 58,
            detector_dynode_pm = 59,
            detector_multicoll = 60,
            detector_other = 61,
        }

        internal enum ms_test_direction_t
        {
            direction_up = 67,
            direction_down = 68,
            direction_other = 69,
        }

        internal enum ms_test_function_t
        {
            function_scan = 64,
            function_sid = 65,
            function_other = 66,
        }

        /// <summary>
        /// Inlet types; public because MS_Test_Data.ms_inlet is public.
        /// </summary>
        public enum ms_test_inlet_t
        {
            inlet_membrane = 23,
            inlet_capillary = 24,
            inlet_opensplit = 25,
            inlet_jet = 26,
            inlet_direct = 27,
            inlet_septum = 28,
            inlet_pb = 29,
            inlet_reservoir = 30,
            inlet_belt = 31,
            inlet_apci = 32,
            inlet_fia = 33,
            inlet_es = 34,
            inlet_infusion = 35,
            inlet_ts = 36,
            inlet_probe = 37,
            inlet_other = 38,
        }

        internal enum ms_test_ioniz_t
        {
            ionization_ei = 39,
            ionization_ci = 40,
            ionization_fab = 41,
            ionization_fd = 42,
            ionization_fi = 43,
            ionization_es = 44,
            ionization_ts = 45,
            ionization_apci = 46,
            ionization_pd = 47,
            ionization_ld = 48,
            ionization_spark = 49,
            ionization_thermal = 50,
            ionization_other = 51,
        }

        internal enum ms_test_law_t
        {
            law_linear = 70,
            law_exponential = 71,
            law_quadratic = 72,
            law_other = 73,
        }

        internal enum ms_test_polarity_t
        {
            polarity_plus = 52,
            polarity_minus = 53,
        }

        internal enum ms_test_res_t
        {
            resolution_constant = 62,
            resolution_proportional = 63,
        }

        /// <summary>
        /// Separation types; separation_none (22) is the default for test_separation_type.
        /// </summary>
        internal enum ms_test_separation_t
        {
            separation_glc = 9,
            separation_gsc = 10,
            separation_nplc = 11,
            separation_rplc = 12,
            separation_ielc = 13,
            separation_selc = 14,
            separation_iplc = 15,
            separation_olc = 16,
            separation_sfc = 17,
            separation_tlc = 18,
            separation_fff = 19,
            separation_cze = 20,
            separation_other = 21,
            separation_none = 22,
        }
        #endregion
    }
}
