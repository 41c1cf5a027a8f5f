using System;
using System.Linq;
using System.Text;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// The only instance field is the error_variables table. Open-file state lives in the static
    /// ms_clients table, so every GCAIA object sees the same registered files, and any of them can
    /// use a cdfid returned by another. Public entry points take that cdfid and look up the client
    /// entry with client_index before doing anything else.
    /// </summary>
    public class GCAIA
    {
        #region Private

        /// <summary>
        /// Keys for the members of MS_Raw_Data_Global. The numbers act only as switch labels in
        /// RetrieveByOffset and AssignByOffset and as the offset column of raw_data_attributes, so
        /// each must stay distinct, and a change here must be mirrored in both places.
        /// </summary>
        private const int OFFSET_MS_RAW_DATA_GLOBAL_NSCANS = 0;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_HAS_TIMES = 4;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR = 8;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET = 16;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS = 24;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL = 28;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER = 36;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN = 40;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX = 48;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN = 56;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX = 64;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_RETENTION_UNIT = 72;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR = 76;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME = 84;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME = 92;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_SAMPLING_FLAG = 100;
        private const int OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS = 104;

        // Class MS_Raw_Data_Global
        public class MS_Raw_Data_Global : IAddressable
        {
            /// <summary>
            /// Set by ms_read_global from the size of the point_number dimension, so it reflects
            /// the file's actual scan count rather than any attribute value. raw_data_attributes
            /// has no row for it, so ms_write_global never writes it.
            /// </summary>
            public int nscans;
            /// <summary>
            /// Copied from the client entry's has_times at the end of ms_read_global. True means
            /// retention times are stored in raw_data_retention; false means ms_read_TIC derives
            /// them from the actual_delay_time and actual_sampling_interval scalars.
            /// </summary>
            public bool has_times;
            /// <summary>
            /// Travels as the scale_factor attribute of the ordinate_values variable, not as a
            /// global attribute, because its raw_data_attributes row names ORDINATE_VALUES as the
            /// owner. MS_NULL_FLT (-9999) marks it as absent.
            /// </summary>
            public double intensity_factor;
            /// <summary>
            /// The add_offset attribute of ordinate_values, with the same owner and the same -9999
            /// null convention as intensity_factor.
            /// </summary>
            public double intensity_offset;
            /// <summary>
            /// Enumerated: held here as a numeric code but stored in the file as the detector_unit
            /// string literal from ms_enums. When the attribute is absent, a read yields
            /// intensity_arbitrary (90), the default from raw_data_attributes.
            /// </summary>
            internal ms_data_intensity_t intensity_units;
            /// <summary>
            /// The long_name attribute of ordinate_values. On read it is null when the attribute is
            /// absent, and write_attributes skips it when it is null.
            /// </summary>
            internal string intensity_label;
            /// <summary>
            /// Global NC_INT attribute; -9999 means it is absent, and write_attributes then leaves
            /// it out of the file.
            /// </summary>
            internal int starting_scan_number;
            /// <summary>
            /// These four limits map to the global_time_min/max and global_intensity_min/max
            /// NC_DOUBLE attributes. Any of them whose integer part is -9999 is treated as absent
            /// when writing.
            /// </summary>
            internal double time_axis_global_min;
            internal double time_axis_global_max;
            internal double intensity_axis_global_min;
            internal double intensity_axis_global_max;
            /// <summary>
            /// Enumerated, written as its literal, for example 83 as 'Seconds'. It defaults to
            /// time_seconds (83) when the retention_unit attribute is missing from a file.
            /// </summary>
            public ms_data_time_t retention_unit;
            /// <summary>
            /// Global double attribute named time_factor; -9999 marks it as absent.
            /// </summary>
            public double time_factor;
            /// <summary>
            /// Global double attribute named actual_run_time_length. It is separate from the scalar
            /// variable with the same name that ms_write_TIC fills from fRun.
            /// </summary>
            internal double run_time;
            /// <summary>
            /// Global double attribute named actual_delay_time. It is distinct from the scalar
            /// variable of that name that ms_read_TIC uses to compute retention times.
            /// </summary>
            internal double delay_time;
            /// <summary>
            /// Attribute of ordinate_values that ms_read_global uses to decide has_times.
            /// uniform_undetermined (94) is both the default when the attribute is absent and the
            /// value that makes ms_read_global fall back on which timing variables exist.
            /// </summary>
            public ms_data_uniform_t uniform_sampling_flag;
            /// <summary>
            /// Stored as the global raw_data_comments attribute; null means absent.
            /// </summary>
            internal string comments;

            /// <summary>
            /// Boxes the member named by offset so the table-driven loops can read any field
            /// generically. Enum members come back boxed as their enum type, which write_attributes
            /// unboxes to int. An offset with no case returns null.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch(offset)
                {
                    case OFFSET_MS_RAW_DATA_GLOBAL_NSCANS: return nscans;
                    case OFFSET_MS_RAW_DATA_GLOBAL_HAS_TIMES: return has_times;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR: return intensity_factor;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET: return intensity_offset;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS: return intensity_units;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL: return intensity_label;
                    case OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER: return starting_scan_number;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN: return time_axis_global_min;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX: return time_axis_global_max;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN: return intensity_axis_global_min;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX: return intensity_axis_global_max;
                    case OFFSET_MS_RAW_DATA_GLOBAL_RETENTION_UNIT: return retention_unit;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR: return time_factor;
                    case OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME: return run_time;
                    case OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME: return delay_time;
                    case OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_SAMPLING_FLAG: return uniform_sampling_flag;
                    case OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS: return comments;
                }
                return null;
            }

            /// <summary>
            /// Unboxes objectToAssign into the member named by offset. int and bool members need
            /// exactly that boxed type, so a boxed short or long throws InvalidCastException. Enum
            /// members accept the boxed enum or a boxed int. String members use as, so a non-string
            /// stores null. Offsets with no case are ignored silently.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                Type typeToAssign;
                switch (offset)
                {
                    case OFFSET_MS_RAW_DATA_GLOBAL_NSCANS: nscans = (int)objectToAssign;return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_HAS_TIMES: has_times = (bool)objectToAssign; return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR: 
                        // Double members accept a boxed float as well as a boxed double.
                        // put_default supplies MS_NULL_FLT as a float for NC_DOUBLE attributes,
                        // and unboxing a float straight to double would throw. For example, a
                        // boxed -9999.0F is widened to -9999.0 here.
                        typeToAssign =objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            intensity_factor = (float)objectToAssign;
                        else   
                            intensity_factor = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET:
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            intensity_offset = (float)objectToAssign;
                        else   
                            intensity_offset = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS: intensity_units = (ms_data_intensity_t)objectToAssign; return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL: intensity_label = objectToAssign as string; return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER: starting_scan_number = (int)objectToAssign; return;
                    // The time and intensity axis limits, time_factor, run_time and delay_time
                    // repeat this float-or-double branch. Any other boxed type, such as an int,
                    // throws at the double cast.
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN:
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            time_axis_global_min = (float)objectToAssign;
                        else   
                            time_axis_global_min = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX: 
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            time_axis_global_max = (float)objectToAssign;
                        else   
                            time_axis_global_max = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN: 
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            intensity_axis_global_min = (float)objectToAssign;
                        else   
                            intensity_axis_global_min = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX:
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            intensity_axis_global_max = (float)objectToAssign;
                        else   
                            intensity_axis_global_max  = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_RETENTION_UNIT: retention_unit = (ms_data_time_t)objectToAssign; return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR: 
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            time_factor = (float)objectToAssign;
                        else   
                            time_factor = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME: 
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            run_time = (float)objectToAssign;
                        else   
                            run_time = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME:
                        typeToAssign = objectToAssign.GetType();
                        if (typeof(float) == typeToAssign)
                            delay_time = (float)objectToAssign;
                        else   
                            delay_time = (double)objectToAssign;
                        return;
                    case OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_SAMPLING_FLAG:
                        typeToAssign = objectToAssign.GetType();
                        // Accepts a boxed ms_data_uniform_t or a boxed int, such as the code that
                        // read_attributes obtains from ms_string_to_enum or the default code that
                        // init_attributes passes. Other boxed types throw.
                        if (typeof(int) == typeToAssign)
                            uniform_sampling_flag = (ms_data_uniform_t)objectToAssign;
                        else   
                            uniform_sampling_flag = (ms_data_uniform_t)objectToAssign;
                        return;
                    // A null or non-string value leaves comments null, which write_attributes
                    // treats as absent.
                    case OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS: comments = objectToAssign as string; return;
                }
            }
        }

        // Class MS_Admin_Data
        //******* Class MS_Admin_Data *****************************************
        internal const int OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS = 0;
        /// <summary>
        /// Keys for the MS_Admin_Data members, paired with the rows of admin_attributes. ERROR_LOG
        /// (224) is also the data_offset of the single error_variables entry, so write_info and
        /// read_info move error_log through this key rather than through an attribute.
        /// </summary>
        internal const int OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION = 8;
        internal const int OFFSET_MS_ADMIN_DATA_NETCDF_REVISION = 16;
        internal const int OFFSET_MS_ADMIN_DATA_LANGUAGES = 24;
        internal const int OFFSET_MS_ADMIN_DATA_COMMENTS = 32;
        internal const int OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN = 40;
        internal const int OFFSET_MS_ADMIN_DATA_DATASET_OWNER = 48;
        internal const int OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME = 56;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE = 64;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME = 72;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0 = 80;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1 = 88;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2 = 96;
        internal const int OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3 = 104;
        internal const int OFFSET_MS_ADMIN_DATA_OPERATOR_NAME = 112;
        internal const int OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME = 120;
        internal const int OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME = 128;
        internal const int OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE = 136;
        internal const int OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT = 144;
        internal const int OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME = 152;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0 = 160;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1 = 168;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2 = 176;
        internal const int OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3 = 184;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0 = 192;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1 = 200;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2 = 208;
        internal const int OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3 = 216;
        /// <summary>
        /// Row r of the error_log variable maps to key 224 + r. Only row 0 has a case in
        /// MS_Admin_Data; later keys return null and store nothing.
        /// </summary>
        internal const int OFFSET_MS_ADMIN_DATA_ERROR_LOG = 224;
        internal const int OFFSET_MS_ADMIN_DATA_SEPARATION_EXPERIMENT_TYPE = 232;
        internal const int OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED = 236;
        internal const int OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED = 240;
        internal const int OFFSET_MS_ADMIN_DATA_NUMBER_INSTRUMENT_COMPONENTS = 244;

        /// <summary>
        /// Global administrative attributes of one file. ms_write_global overwrites the first four
        /// members with fixed values for the write, and ms_read_global fills
        /// number_instrument_components from the instrument_number dimension instead of from an
        /// attribute.
        /// </summary>
        public class MS_Admin_Data : IAddressable
        {
            /// <summary>
            /// Mandatory on read, per admin_attributes. ms_write_global writes ms_completeness_att
            /// here whatever the caller set, then resets the member to null.
            /// </summary>
            public string dataset_completeness;
            /// <summary>
            /// Stored under the attribute name aia_template_revision and mandatory on read.
            /// ms_write_global writes ms_template_att in its place and afterwards sets the member
            /// to null.
            /// </summary>
            public string ms_template_revision;
            /// <summary>
            /// Mandatory on read; ms_write_global writes ms_netcdf_att here.
            /// </summary>
            public string netcdf_revision;
            /// <summary>
            /// Optional on read; ms_write_global writes ms_languages_att ('English') and then
            /// clears the member.
            /// </summary>
            public string languages;
            /// <summary>
            /// Kept as the global administrative_comments attribute.
            /// </summary>
            public string comments;
            public string dataset_origin;
            public string dataset_owner;
            /// <summary>
            /// Stored as dataset_date_time_stamp, a free string; nothing here parses it with
            /// ms_convert_date.
            /// </summary>
            public string netcdf_date_time;
            public string experiment_title;
            /// <summary>
            /// Kept as injection_date_time_stamp and mandatory on read, so a file lacking that
            /// attribute makes ms_read_global fail.
            /// </summary>
            public string experiment_date_time;
            /// <summary>
            /// The four cross-reference strings map one to one to experiment_x_ref_0 through
            /// experiment_x_ref_3.
            /// </summary>
            public string experiment_x_ref_0;
            public string experiment_x_ref_1;
            public string experiment_x_ref_2;
            public string experiment_x_ref_3;
            public string operator_name;
            /// <summary>
            /// The pre- and post-experiment program names are stored under their spelled-out
            /// attribute names, pre_experiment_program_name and post_experiment_program_name.
            /// </summary>
            public string pre_expt_program_name;
            public string post_expt_program_name;
            /// <summary>
            /// Source-file reference, format and time stamp are independent optional strings.
            /// </summary>
            public string source_file_reference;
            public string source_file_format;
            public string source_file_date_time;
            /// <summary>
            /// The four external file references are optional global strings, each absent when
            /// null.
            /// </summary>
            public string external_file_ref_0;
            public string external_file_ref_1;
            public string external_file_ref_2;
            public string external_file_ref_3;
            /// <summary>
            /// The four calibration history strings map to calibration_history_0 through
            /// calibration_history_3.
            /// </summary>
            public string calibration_history_0;
            public string calibration_history_1;
            public string calibration_history_2;
            public string calibration_history_3;
            /// <summary>
            /// Not an attribute: it is row 0 of the error_log character variable, moved by
            /// write_info and read_info through error_variables.
            /// </summary>
            public string error_log;
            /// <summary>
            /// Enumerated, with default separation_gc (21). Code 21 has no literal in ms_enums, so
            /// ms_enum_to_string returns null for it and write_attributes leaves the attribute out.
            /// </summary>
            public ms_test_separation_t separation_experiment_type;
            /// <summary>
            /// The two counts are global NC_INT attributes; -9999 means absent on both read and
            /// write.
            /// </summary>
            public int number_times_processed;
            public int number_times_calibrated;
            /// <summary>
            /// Has no row in admin_attributes. ms_read_global sets it to the instrument_number
            /// dimension size, or to -1 when that dimension's id is not positive.
            /// </summary>
            public int number_instrument_components;

            /// <summary>
            /// Every string member comes back as stored, including null for attributes that were
            /// absent on read. Offsets with no case return null.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch (offset)
                {
                    case OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS: return dataset_completeness;
                    case OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION: return ms_template_revision;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_REVISION: return netcdf_revision;
                    case OFFSET_MS_ADMIN_DATA_LANGUAGES: return languages;
                    case OFFSET_MS_ADMIN_DATA_COMMENTS: return comments;
                    case OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN: return dataset_origin;
                    case OFFSET_MS_ADMIN_DATA_DATASET_OWNER: return dataset_owner;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME: return netcdf_date_time;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE: return experiment_title;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME: return experiment_date_time;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0: return experiment_x_ref_0;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1: return experiment_x_ref_1;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2: return experiment_x_ref_2;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3: return experiment_x_ref_3;
                    case OFFSET_MS_ADMIN_DATA_OPERATOR_NAME: return operator_name;
                    case OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME: return pre_expt_program_name;
                    case OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME: return post_expt_program_name;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE: return source_file_reference;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT: return source_file_format;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME: return source_file_date_time;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0: return external_file_ref_0;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1: return external_file_ref_1;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2: return external_file_ref_2;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3: return external_file_ref_3;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0: return calibration_history_0;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1: return calibration_history_1;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2: return calibration_history_2;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3: return calibration_history_3;
                    case OFFSET_MS_ADMIN_DATA_ERROR_LOG: return error_log;
                    case OFFSET_MS_ADMIN_DATA_SEPARATION_EXPERIMENT_TYPE: return separation_experiment_type;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED: return number_times_processed;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED: return number_times_calibrated;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_INSTRUMENT_COMPONENTS: return number_instrument_components;                    
                }
                return null;
            }

            /// <summary>
            /// String members take objectToAssign as string, so a null or non-string value stores
            /// null. The enum and the three int members unbox and throw on any other boxed type.
            /// Unknown keys are ignored.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS: dataset_completeness = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION: ms_template_revision = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_REVISION: netcdf_revision = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_LANGUAGES: languages = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_COMMENTS: comments = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN: dataset_origin = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_DATASET_OWNER: dataset_owner = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME: netcdf_date_time = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE: experiment_title = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME: experiment_date_time = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0: experiment_x_ref_0 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1: experiment_x_ref_1 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2: experiment_x_ref_2 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3: experiment_x_ref_3 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_OPERATOR_NAME: operator_name = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME: pre_expt_program_name = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME: post_expt_program_name = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE: source_file_reference = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT: source_file_format = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME: source_file_date_time = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0: external_file_ref_0 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1: external_file_ref_1 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2: external_file_ref_2 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3: external_file_ref_3 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0: calibration_history_0 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1: calibration_history_1 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2: calibration_history_2 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3: calibration_history_3 = objectToAssign as string; return;
                    case OFFSET_MS_ADMIN_DATA_ERROR_LOG: error_log = objectToAssign as string; return;
                    // Accepts a boxed int, which is what init_attributes and read_attributes pass
                    // for enumerated attributes, or a boxed ms_test_separation_t.
                    case OFFSET_MS_ADMIN_DATA_SEPARATION_EXPERIMENT_TYPE: separation_experiment_type = (ms_test_separation_t)objectToAssign; return;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED: number_times_processed = (int)objectToAssign; return;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED: number_times_calibrated = (int)objectToAssign; return;
                    case OFFSET_MS_ADMIN_DATA_NUMBER_INSTRUMENT_COMPONENTS: number_instrument_components = (int)objectToAssign; return;
                }                 
            }
        }

        /// <summary>
        /// Sentinel for absent float and double values. put_default and read_attributes store it
        /// for missing attributes, and write_attributes treats as absent any value whose integer
        /// part equals -9999.
        /// </summary>
        const float MS_NULL_FLT = -9999.0F;//     /* Null float value */
        /// <summary>
        /// Sentinel for absent integer values. put_default also uses it for NC_SHORT, and the
        /// MakeNull methods use it for their int and short members.
        /// </summary>
        const int MS_NULL_INT = -9999;// /* Null double or int value */
        /// <summary>
        /// Sentinel stored by put_default and by read_attributes for a missing NC_BYTE value.
        /// </summary>
        const byte MS_NULL_BYTE = 0xFF;// /* Null byte value */
    
        /// <summary>
        /// Returned by ms_get_cdffile_type when the file has a global ms_template_revision
        /// attribute and a scan_number dimension.
        /// </summary>
        const int CDF_MS_TYPE = 0; //    /* AIA CDF type is MS */
        /// <summary>
        /// Returned when ms_template_revision is missing but aia_template_revision and an
        /// ordinate_values variable exist.
        /// </summary>
        const int CDF_GC_TYPE = 1;// /* AIA CDF type is GC */


        // Class  MS_Instrument_Data
        //******* Class  MS_Instrument_Data ********************************
        const int OFFSET_MS_INSTRUMENT_DATA_INST_NO = 0;
        /// <summary>
        /// Keys for MS_Instrument_Data. instrument_variables uses NAME through COMMENTS as
        /// data_offset values. INST_NO has no table entry, because it selects the row to read or
        /// write rather than being stored in one.
        /// </summary>
        const int OFFSET_MS_INSTRUMENT_DATA_NAME = 4;
        const int OFFSET_MS_INSTRUMENT_DATA_ID = 12;
        const int OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER = 20;
        const int OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER = 28;
        const int OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER = 36;
        const int OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION = 44;
        const int OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION = 52;
        const int OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM = 60;
        const int OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE = 68;
        const int OFFSET_MS_INSTRUMENT_DATA_COMMENTS = 76;

        /// <summary>
        /// One row of the instrument component variables. inst_no picks the row of each
        /// two-dimensional [instrument_number × 32-byte] character variable, and the ten strings
        /// are that row's values.
        /// </summary>
        public class MS_Instrument_Data : INetCDFNullable, IAddressable
        {
            /// <summary>
            /// Row index used by ms_write_instrument and ms_read_instrument. ms_read_instrument
            /// rejects values not below the instrument_number dimension size.
            /// </summary>
            public int inst_no;
            /// <summary>
            /// Like the other strings here, it is cut to 32 bytes on write and space-padded. On
            /// read it is trimmed of trailing spaces and NULs, and an all-blank row reads back as
            /// null.
            /// </summary>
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
            /// Reached through init_indexed_variables from ms_init_instrument. Sets inst_no to
            /// MS_NULL_INT (-9999) and all ten strings to null.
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
            /// write_info reads each string from here using the data_offset in
            /// instrument_variables. The row number comes from inst_no, which callers read
            /// directly.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch (offset)
                {
                    case OFFSET_MS_INSTRUMENT_DATA_INST_NO: return inst_no;
                    case OFFSET_MS_INSTRUMENT_DATA_NAME: return name;
                    case OFFSET_MS_INSTRUMENT_DATA_ID: return id;
                    case OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER: return manufacturer;
                    case OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER: return model_number;
                    case OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER: return serial_number;
                    case OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION: return software_version;
                    case OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION: return firmware_version;
                    case OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM: return operating_system;
                    case OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE: return application_software;
                    case OFFSET_MS_INSTRUMENT_DATA_COMMENTS: return comments;
                }
                return null;
            }

            /// <summary>
            /// read_info stores each string it reads for the row. A non-string or null value
            /// becomes null, inst_no requires a boxed int, and unknown keys fall to the empty
            /// default.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_INSTRUMENT_DATA_INST_NO:
                        inst_no = (int)objectToAssign;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_NAME:
                        name = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_ID:
                        id = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER:
                        manufacturer = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER:
                        model_number = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER:
                        serial_number = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION:
                        software_version = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION:
                        firmware_version = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM:
                        operating_system = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE:
                        application_software = objectToAssign as string;
                        break;
                    case OFFSET_MS_INSTRUMENT_DATA_COMMENTS:
                        comments = objectToAssign as string;
                        break;
                    default:
                        break;
                }
            }

                    
        }

        // Class MS_Sample_Data
        //******* Class MS_Sample_Data ****************************************

        const int OFFSET_MS_SAMPLE_DATA_INTERNAL_ID = 0;
        /// <summary>
        /// Keys for MS_Sample_Data, paired with sample_attributes; STATE is the only enumerated
        /// entry.
        /// </summary>
        const int OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID = 8;
        const int OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME = 16;
        const int OFFSET_MS_SAMPLE_DATA_OWNER = 24;
        const int OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME = 32;
        const int OFFSET_MS_SAMPLE_DATA_MATRIX = 40;
        const int OFFSET_MS_SAMPLE_DATA_STORAGE = 48;
        const int OFFSET_MS_SAMPLE_DATA_DISPOSAL = 56;
        const int OFFSET_MS_SAMPLE_DATA_HISTORY = 64;
        const int OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE = 72;
        const int OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS = 80;
        const int OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING = 88;
        const int OFFSET_MS_SAMPLE_DATA_COMMENTS = 96;
        const int OFFSET_MS_SAMPLE_DATA_STATE = 104;

        /// <summary>
        /// Sample-description global attributes, all optional on read. Every member is a string
        /// except state.
        /// </summary>
        public class MS_Sample_Data : IAddressable
        {
            /// <summary>
            /// Stored as sample_internal_id. Null on read when the attribute is absent, and skipped
            /// on write when null.
            /// </summary>
            internal string internal_id;
            /// <summary>
            /// Stored as sample_external_id, with the same null convention as the other strings.
            /// </summary>
            public string external_id;
            /// <summary>
            /// Stored as sample_receipt_date_time_stamp, kept as free text.
            /// </summary>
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
            /// Enumerated, defaulting to state_other (8) when sample_state is absent; written as
            /// the matching literal, for example 3 as 'Solid'.
            /// </summary>
            internal ms_sample_state_t state;

            /// <summary>
            /// Boxes the member for write_attributes; state comes back boxed as ms_sample_state_t
            /// and is unboxed there as int.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch (offset)
                {
                    case OFFSET_MS_SAMPLE_DATA_INTERNAL_ID: return internal_id;
                    case OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID: return external_id;
                    case OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME: return receipt_date_time;
                    case OFFSET_MS_SAMPLE_DATA_OWNER: return owner;
                    case OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME: return procedure_name;
                    case OFFSET_MS_SAMPLE_DATA_MATRIX: return matrix;
                    case OFFSET_MS_SAMPLE_DATA_STORAGE: return storage;
                    case OFFSET_MS_SAMPLE_DATA_DISPOSAL: return disposal;
                    case OFFSET_MS_SAMPLE_DATA_HISTORY: return history;
                    case OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE: return prep_procedure;
                    case OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS: return prep_comments;
                    case OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING: return manual_handling;
                    case OFFSET_MS_SAMPLE_DATA_COMMENTS: return comments;
                    case OFFSET_MS_SAMPLE_DATA_STATE: return state;
                }
                return null;
            }

            /// <summary>
            /// Strings use as string; state needs a boxed int or ms_sample_state_t. Unknown keys do
            /// nothing.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_SAMPLE_DATA_INTERNAL_ID: internal_id = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID: external_id = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME: receipt_date_time = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_OWNER: owner = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME: procedure_name = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_MATRIX: matrix = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_STORAGE: storage = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_DISPOSAL: disposal = objectToAssign as string; return;
                        case OFFSET_MS_SAMPLE_DATA_HISTORY: history  = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE:  prep_procedure= objectToAssign as string; return;
                        case OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS: prep_comments = objectToAssign as string; return;
                        case OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING: manual_handling = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_COMMENTS: comments = objectToAssign as string; return;
                    case OFFSET_MS_SAMPLE_DATA_STATE: state = (ms_sample_state_t)objectToAssign; return;
                }
            }
        }

        /// <summary>
        /// Keys for MS_Test_Data, paired with the rows of test_attributes.
        /// </summary>
        const int OFFSET_MS_TEST_DATA_SEPARATION_TYPE = 0;
        const int OFFSET_MS_TEST_DATA_MS_INLET = 4;
        const int OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE = 8;
        const int OFFSET_MS_TEST_DATA_IONIZATION_MODE = 12;
        const int OFFSET_MS_TEST_DATA_IONIZATION_POLARITY= 16;
        const int OFFSET_MS_TEST_DATA_ELECTRON_ENERGY = 20;
        const int OFFSET_MS_TEST_DATA_LASER_WAVELENGTH = 24;
        const int OFFSET_MS_TEST_DATA_REAGENT_GAS = 28;
        const int OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE = 32;
        const int OFFSET_MS_TEST_DATA_FAB_TYPE = 36;
        const int OFFSET_MS_TEST_DATA_FAB_MATRIX = 40;
        const int OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE = 44;
        const int OFFSET_MS_TEST_DATA_FILAMENT_CURRENT = 48;
        const int OFFSET_MS_TEST_DATA_EMISSION_CURRENT = 52;
        const int OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL = 56;
        const int OFFSET_MS_TEST_DATA_DETECTOR_TYPE = 60;
        const int OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL = 64;
        const int OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL= 68;
        const int OFFSET_MS_TEST_DATA_RESOLUTION_TYPE = 72;
        const int OFFSET_MS_TEST_DATA_RESOLUTION_METHOD = 76;
        const int OFFSET_MS_TEST_DATA_SCAN_FUNCTION = 80;
        const int OFFSET_MS_TEST_DATA_SCAN_DIRECTION = 84;
        const int OFFSET_MS_TEST_DATA_SCAN_LAW = 88;
        const int OFFSET_MS_TEST_DATA_SCAN_TIME = 92;
        const int OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE = 96;
        const int OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE = 100;
        const int OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE = 104;
        const int OFFSET_MS_TEST_DATA_COMMENTS = 108;

        /// <summary>
        /// Instrument test settings. Float members must be assigned boxed floats, as put_default
        /// and read_attributes supply for NC_FLOAT; a boxed double would throw at the unbox.
        /// </summary>
        public class MS_Test_Data : IAddressable
        {
            /// <summary>
            /// Enumerated; defaults to separation_none (24), 'No Chromatography'.
            /// </summary>
            internal ms_test_separation_t separation_type;
            /// <summary>
            /// Enumerated; defaults to inlet_direct (29), 'Direct Inlet Probe'.
            /// </summary>
            public ms_test_inlet_t ms_inlet;
            /// <summary>
            /// NC_FLOAT; -9999 marks it absent. The same holds for the other float members below.
            /// </summary>
            internal float ms_inlet_temperature;
            /// <summary>
            /// Enumerated; defaults to ionization_ei (41), 'Electron Impact'.
            /// </summary>
            internal ms_test_ioniz_t ionization_mode;
            /// <summary>
            /// Enumerated; defaults to polarity_plus (54), 'Positive Polarity'.
            /// </summary>
            internal ms_test_polarity_t ionization_polarity;
            internal float electron_energy;
            internal float laser_wavelength;
            /// <summary>
            /// Free-text strings such as reagent_gas are null when absent.
            /// </summary>
            internal string reagent_gas;
            internal float reagent_gas_pressure;
            internal string fab_type;
            internal string fab_matrix;
            internal float source_temperature;
            internal float filament_current;
            internal float emission_current;
            internal float accelerating_potential;
            /// <summary>
            /// Enumerated; defaults to detector_em (56), 'Electron Multiplier'.
            /// </summary>
            internal ms_test_detector_t detector_type;
            internal float detector_potential;
            internal float detector_entrance_potential;
            /// <summary>
            /// Enumerated; defaults to resolution_constant (64), 'Constant Resolution'.
            /// </summary>
            internal ms_test_res_t resolution_type;
            internal string resolution_method;
            /// <summary>
            /// Enumerated; defaults to function_scan (66), 'Mass Scan'.
            /// </summary>
            internal ms_test_function_t scan_function;
            /// <summary>
            /// Enumerated; defaults to direction_up (69), 'Up'.
            /// </summary>
            internal ms_test_direction_t scan_direction;
            /// <summary>
            /// Enumerated; defaults to law_linear (72), 'Linear'.
            /// </summary>
            internal ms_test_law_t scan_law;
            internal float scan_time;
            /// <summary>
            /// Its attribute name in test_attributes is mass_calibration_file, without the test_
            /// prefix the other rows carry.
            /// </summary>
            internal string mass_calibration_file;
            internal string external_reference_file;
            internal string internal_reference_file;
            internal string comments;

            /// <summary>
            /// Float members come back as boxed floats and enums as their enum type; unknown
            /// offsets return null.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch(offset)
                {
                    case OFFSET_MS_TEST_DATA_SEPARATION_TYPE:
                        return separation_type;
                    case OFFSET_MS_TEST_DATA_MS_INLET:
                        return ms_inlet;
                    case OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE:
                        return ms_inlet_temperature;
                    case OFFSET_MS_TEST_DATA_IONIZATION_MODE:
                        return ionization_mode;
                    case OFFSET_MS_TEST_DATA_IONIZATION_POLARITY:
                        return ionization_polarity;
                    case OFFSET_MS_TEST_DATA_ELECTRON_ENERGY:
                        return electron_energy;
                    case OFFSET_MS_TEST_DATA_LASER_WAVELENGTH:
                        return laser_wavelength;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS:
                        return reagent_gas;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE:
                        return reagent_gas_pressure;
                    case OFFSET_MS_TEST_DATA_FAB_TYPE:
                        return fab_type;
                    case OFFSET_MS_TEST_DATA_FAB_MATRIX:
                        return fab_matrix;
                    case OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE:
                        return source_temperature;
                    case OFFSET_MS_TEST_DATA_FILAMENT_CURRENT:
                        return filament_current;
                    case OFFSET_MS_TEST_DATA_EMISSION_CURRENT:
                        return emission_current;
                    case OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL:
                        return accelerating_potential;
                    case OFFSET_MS_TEST_DATA_DETECTOR_TYPE:
                        return detector_type;
                    case OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL:
                        return detector_potential;
                    case OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL:
                        return detector_entrance_potential;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_TYPE:
                        return resolution_type;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_METHOD:
                        return resolution_method;
                    case OFFSET_MS_TEST_DATA_SCAN_FUNCTION:
                        return scan_function;
                    case OFFSET_MS_TEST_DATA_SCAN_DIRECTION:
                        return scan_direction;
                    case OFFSET_MS_TEST_DATA_SCAN_LAW:
                        return scan_law;
                    case OFFSET_MS_TEST_DATA_SCAN_TIME:
                        return scan_time;
                    case OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE:
                        return mass_calibration_file;
                    case OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE:
                        return external_reference_file;
                    case OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE:
                        return internal_reference_file;
                    case OFFSET_MS_TEST_DATA_COMMENTS:
                        return comments;
                }
                return null;
            }

            /// <summary>
            /// Unboxes float members with (float) and enums with their own enum type. A boxed int
            /// is accepted for an enum member but not for a float member.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_TEST_DATA_SEPARATION_TYPE:
                        separation_type = (ms_test_separation_t)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_MS_INLET:
                        ms_inlet = (ms_test_inlet_t)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE:
                        ms_inlet_temperature = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_IONIZATION_MODE:
                        ionization_mode = (ms_test_ioniz_t)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_IONIZATION_POLARITY:
                        ionization_polarity = (ms_test_polarity_t) objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_ELECTRON_ENERGY:
                        electron_energy = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_LASER_WAVELENGTH:
                        laser_wavelength = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS:
                        reagent_gas = objectToAssign as string;
                        return;
                    case OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE:
                        reagent_gas_pressure = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_FAB_TYPE:
                        fab_type = objectToAssign as string;
                        return;
                    case OFFSET_MS_TEST_DATA_FAB_MATRIX:
                        fab_matrix = objectToAssign as string;
                        return;
                    case OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE:
                        source_temperature = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_FILAMENT_CURRENT:
                        filament_current = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_EMISSION_CURRENT:
                        emission_current = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL:
                        accelerating_potential = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_DETECTOR_TYPE:
                        detector_type = (ms_test_detector_t)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL:
                        detector_potential = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL:
                        detector_entrance_potential = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_TYPE:
                        resolution_type = (ms_test_res_t)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_RESOLUTION_METHOD:
                        resolution_method = objectToAssign as string;
                        return;
                    case OFFSET_MS_TEST_DATA_SCAN_FUNCTION:
                        scan_function = (ms_test_function_t) objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_SCAN_DIRECTION:
                        scan_direction = (ms_test_direction_t)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_SCAN_LAW:
                        scan_law = (ms_test_law_t)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_SCAN_TIME:
                        scan_time = (float)objectToAssign;
                        return;
                    case OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE:
                        mass_calibration_file = objectToAssign as string;
                        return;
                    case OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE:
                        external_reference_file = objectToAssign as string;
                        return;
                    case OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE:
                        internal_reference_file = objectToAssign as string;
                        return;
                    case OFFSET_MS_TEST_DATA_COMMENTS:
                        comments = objectToAssign as string;
                        return;
                }
            }
        }

        

        /// <summary>
        /// Holds one date-time both as numeric fields and as an MS_STAMP_LENGTH-byte stamp;
        /// ms_convert_date converts in either direction.
        /// </summary>
        internal class MS_Date_Time
        {
            /// <summary>
            /// Layout filled by ms_convert_date: bytes 0–3 year, 4–5 month, 6–7 day, 8–9 hour,
            /// 10–11 minute, 12–13 second, 14 the sign, 15–18 the differential, 19 a NUL.
            /// </summary>
            internal byte[] string_ = null;
            internal int year;
            internal int month;
            internal int day;
            internal int hour;
            internal int minute;
            internal int second;
            /// <summary>
            /// Signed; its sign is carried by byte 14 of the stamp and its magnitude by four
            /// digits, so magnitudes above 9999 do not fit.
            /// </summary>
            internal int differential;

            public MS_Date_Time()
            {
            }
        }

        /// <summary>
        /// Keys for MS_Raw_Per_Scan members, used by its RetrieveByOffset and AssignByOffset
        /// switches.
        /// </summary>
        const int OFFSET_MS_RAW_PER_SCAN_SCAN_NO = 0;
        const int OFFSET_MS_RAW_PER_SCAN_POINTS = 4;
        const int OFFSET_MS_RAW_PER_SCAN_FLAGS = 8;
        const int OFFSET_MS_RAW_PER_SCAN_ACTUAL_SCAN_NO = 12;
        const int OFFSET_MS_RAW_PER_SCAN_TOTAL_INTENSITY = 16;
        const int OFFSET_MS_RAW_PER_SCAN_A_D_RATE = 24;
        const int OFFSET_MS_RAW_PER_SCAN_A_D_COADDITIONS= 32;
        const int OFFSET_MS_RAW_PER_SCAN_SCAN_ACQ_TIME = 34;
        const int OFFSET_MS_RAW_PER_SCAN_SCAN_DURATION = 42;
        const int OFFSET_MS_RAW_PER_SCAN_INTER_SCAN_TIME= 50;
        const int OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MIN = 58;
        const int OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MAX = 66;
        const int OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MIN = 74;
        const int OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MAX = 82;
        const int OFFSET_MS_RAW_PER_SCAN_RESOLUTION = 90;
        const int OFFSET_MS_RAW_PER_SCAN_MASSES = 98;
        const int OFFSET_MS_RAW_PER_SCAN_TIMES = 106;
        const int OFFSET_MS_RAW_PER_SCAN_INTENSITIES = 114;
        const int OFFSET_MS_RAW_PER_SCAN_FLAG_PEAKS = 122;
        const int OFFSET_MS_RAW_PER_SCAN_FLAG_VALUES = 130;

        // Class MS_Raw_Per_Scan
        //******* Class MS_Raw_Per_Scan ***************************************
        public class MS_Raw_Per_Scan : INetCDFNullable, IAddressable
        {
            /// <summary>
            /// Per-scan record: header values plus the scan's mass, time and intensity arrays.
            /// MakeNull resets every scalar to a -9999 sentinel and every array to null.
            /// </summary>
            public int scan_no;
            public int points;
            public int flags;
            public int actual_scan_no;
            /// <summary>
            /// Doubles here need a boxed double in AssignByOffset; unlike MS_Raw_Data_Global, no
            /// float branch is provided.
            /// </summary>
            public double total_intensity;
            internal double a_d_rate;
            /// <summary>
            /// A short, so AssignByOffset needs a boxed short. MakeNull assigns -9999, which fits
            /// in a short.
            /// </summary>
            internal short a_d_coadditions;
            public double scan_acq_time;
            internal double scan_duration;
            internal double inter_scan_time;
            public double mass_range_min;
            public double mass_range_max;
            internal double time_range_min;
            internal double time_range_max;
            internal double resolution;
            /// <summary>
            /// Typed object: AssignByOffset keeps the value only if it is a double[]; any other
            /// array type stores null.
            /// </summary>
            public object masses;
            /// <summary>
            /// Stored exactly as given, whatever its runtime type.
            /// </summary>
            internal object times;
            /// <summary>
            /// Like masses, only a double[] survives AssignByOffset.
            /// </summary>
            public object intensities;
            /// <summary>
            /// flag_peaks and flag_values are kept only when given as int[] and short[]
            /// respectively.
            /// </summary>
            public int[] flag_peaks;
            public short[] flag_values;

            /// <summary>
            /// Double members get MS_NULL_FLT widened from float, which is exactly -9999.0, so
            /// comparisons against -9999 still hold.
            /// </summary>
            public void MakeNull()
            {
                 scan_no = MS_NULL_INT;
                 points = MS_NULL_INT; 
                 flags  = MS_NULL_INT; 
                 actual_scan_no = MS_NULL_INT; 
                 total_intensity = MS_NULL_FLT; 
                 a_d_rate = MS_NULL_FLT; 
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
                 times= null; 
                 intensities = null; 
                 flag_peaks = null; 
                 flag_values = null;
            }

            /// <summary>
            /// a_d_coadditions comes back boxed as short; arrays are returned as the same
            /// references, not copies.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_NO:return scan_no;
                    case OFFSET_MS_RAW_PER_SCAN_POINTS: return points;
                    case OFFSET_MS_RAW_PER_SCAN_FLAGS: return flags;
                    case OFFSET_MS_RAW_PER_SCAN_ACTUAL_SCAN_NO: return actual_scan_no;
                    case OFFSET_MS_RAW_PER_SCAN_TOTAL_INTENSITY: return total_intensity;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_RATE: return a_d_rate;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_COADDITIONS: return a_d_coadditions;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_ACQ_TIME: return scan_acq_time;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_DURATION: return scan_duration;
                    case OFFSET_MS_RAW_PER_SCAN_INTER_SCAN_TIME: return inter_scan_time;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MIN: return mass_range_min;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MAX: return mass_range_max;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MIN: return time_range_min;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MAX: return time_range_max;
                    case OFFSET_MS_RAW_PER_SCAN_RESOLUTION: return resolution;
                    case OFFSET_MS_RAW_PER_SCAN_MASSES: return masses;
                    case OFFSET_MS_RAW_PER_SCAN_TIMES: return times;
                    case OFFSET_MS_RAW_PER_SCAN_INTENSITIES: return intensities;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_PEAKS: return flag_peaks;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_VALUES: return flag_values;
                }
                return null;

            }
            /// <summary>
            /// Each scalar case unboxes to the member's exact type; the array cases use as, so a
            /// mismatched array type stores null.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_NO: scan_no = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_POINTS: points = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAGS: flags = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_ACTUAL_SCAN_NO: actual_scan_no = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_TOTAL_INTENSITY: total_intensity = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_RATE: a_d_rate = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_A_D_COADDITIONS: a_d_coadditions = (short)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_ACQ_TIME: scan_acq_time = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_SCAN_DURATION: scan_duration = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_INTER_SCAN_TIME: inter_scan_time = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MIN: mass_range_min = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_MASS_RANGE_MAX: mass_range_max = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MIN: time_range_min = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_TIME_RANGE_MAX: time_range_max = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_RESOLUTION: resolution = (double)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_MASSES: masses = objectToAssign as double[]; break;
                    case OFFSET_MS_RAW_PER_SCAN_TIMES: times = objectToAssign; break;
                    case OFFSET_MS_RAW_PER_SCAN_INTENSITIES: intensities = objectToAssign as double[]; break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_PEAKS: flag_peaks = objectToAssign as int[]; break;
                    case OFFSET_MS_RAW_PER_SCAN_FLAG_VALUES: flag_values = objectToAssign as short[]; break;
                }
            }

        }

        /// <summary>
        /// Keys for MS_Raw_Per_Group members, used by its two switches.
        /// </summary>
        const int OFFSET_MS_RAW_PER_GROUP_GROUP_NO = 0;
        const int OFFSET_MS_RAW_PER_GROUP_MASS_COUNT = 4;
        const int OFFSET_MS_RAW_PER_GROUP_STARTING_SCAN = 8;
        const int OFFSET_MS_RAW_PER_GROUP_MASSES=12;
        const int OFFSET_MS_RAW_PER_GROUP_SAMPLING_TIMES = 20;
        const int OFFSET_MS_RAW_PER_GROUP_DELAY_TIMES = 28;



        /// <summary>
        /// Per-group record: group number, mass count, starting scan and three double arrays;
        /// ms_init_per_group resets it to sentinels.
        /// </summary>
        internal class MS_Raw_Per_Group : IAddressable
        {
            internal int group_no;
            internal int mass_count;
            internal int starting_scan;
            /// <summary>
            /// masses, sampling_times and delay_times accept only double[]; any other value stores
            /// null.
            /// </summary>
            internal double[] masses;
            internal double[] sampling_times;
            internal double[] delay_times;

            /// <summary>
            /// Unknown offsets return null; arrays are returned as references.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_GROUP_GROUP_NO:return group_no;
                    case OFFSET_MS_RAW_PER_GROUP_MASS_COUNT: return mass_count;
                    case OFFSET_MS_RAW_PER_GROUP_STARTING_SCAN: return starting_scan;
                    case OFFSET_MS_RAW_PER_GROUP_MASSES: return masses;
                    case OFFSET_MS_RAW_PER_GROUP_SAMPLING_TIMES: return sampling_times;
                    case OFFSET_MS_RAW_PER_GROUP_DELAY_TIMES: return delay_times;
                }
                return null;

            }
            /// <summary>
            /// Ints unbox exactly; the arrays use as double[]. Unknown keys are ignored.
            /// </summary>
            public void AssignByOffset(uint offset, object objectToAssign)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_PER_GROUP_GROUP_NO: group_no = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_GROUP_MASS_COUNT: mass_count = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_GROUP_STARTING_SCAN: starting_scan = (int)objectToAssign; break;
                    case OFFSET_MS_RAW_PER_GROUP_MASSES:masses = objectToAssign as double[]; break;
                    case OFFSET_MS_RAW_PER_GROUP_SAMPLING_TIMES: sampling_times = objectToAssign as double[]; break;
                    case OFFSET_MS_RAW_PER_GROUP_DELAY_TIMES: delay_times = objectToAssign as double[]; break;
                }
            }

        }

        /// <summary>
        /// Keys for MS_Raw_Library members, used by its two switches.
        /// </summary>
        const int OFFSET_MS_RAW_LIBRARY_SCAN_NO = 0;
        const int OFFSET_MS_RAW_LIBRARY_ENTRY_NAME = 4;
        const int OFFSET_MS_RAW_LIBRARY_ENTRY_ID = 12;
        const int OFFSET_MS_RAW_LIBRARY_ENTRY_NUMBER = 20;
        const int OFFSET_MS_RAW_LIBRARY_SOURCE_DATA_FILE_REFERENCE = 24;
        const int OFFSET_MS_RAW_LIBRARY_CAS_NAME = 32;
        const int OFFSET_MS_RAW_LIBRARY_CAS_NUMBER = 40;
        const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_0 = 44;
        const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_1 = 52;
        const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_2 = 60;
        const int OFFSET_MS_RAW_LIBRARY_OTHER_NAME_3 = 68;
        const int OFFSET_MS_RAW_LIBRARY_FORMULA = 76;
        const int OFFSET_MS_RAW_LIBRARY_SMILES = 84;
        const int OFFSET_MS_RAW_LIBRARY_WISWESSER = 92;
        const int OFFSET_MS_RAW_LIBRARY_MOLFILE_REFERENCE= 100;
        const int OFFSET_MS_RAW_LIBRARY_OTHER_STRUCTURE= 108;
        const int OFFSET_MS_RAW_LIBRARY_RETENTION_INDEX = 116;
        const int OFFSET_MS_RAW_LIBRARY_RETENTION_TYPE = 124;
        const int OFFSET_MS_RAW_LIBRARY_ABSOLUTE_RETENTION = 132;
        const int OFFSET_MS_RAW_LIBRARY_RELATIVE_RETENTION = 140;
        const int OFFSET_MS_RAW_LIBRARY_RETENTION_REFERENCE = 148;
        const int OFFSET_MS_RAW_LIBRARY_RETENTION_CAS = 156;
        const int OFFSET_MS_RAW_LIBRARY_MP = 160;
        const int OFFSET_MS_RAW_LIBRARY_BP = 164;
        const int OFFSET_MS_RAW_LIBRARY_CHEMICAL_MASS= 168;
        const int OFFSET_MS_RAW_LIBRARY_NOMINAL_MASS= 176;
        const int OFFSET_MS_RAW_LIBRARY_ACCURATE_MASS= 180;
        const int OFFSET_MS_RAW_LIBRARY_OTHER_INFO = 188;

        // Class MS_Raw_Library
        //******* Class MS_Raw_Library ****************************************
        public class MS_Raw_Library : INetCDFNullable, IAddressable
        {
            /// <summary>
            /// Library-entry record: names, identifiers, structure strings, retention and mass data
            /// for one library spectrum. MakeNull sets numbers to -9999 and strings to null.
            /// </summary>
            internal int scan_no;
            internal string entry_name;
            internal string entry_id;
            internal int entry_number;
            internal string source_data_file_reference;
            internal string cas_name;
            /// <summary>
            /// cas_number, retention_cas and nominal_mass are ints, while the retention and
            /// chemical or accurate masses are doubles.
            /// </summary>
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
            /// <summary>
            /// mp and bp are floats, so AssignByOffset needs boxed floats for them.
            /// </summary>
            internal float mp;
            internal float bp;
            internal double chemical_mass;
            internal int nominal_mass;
            internal double accurate_mass;
            internal string other_info;
            /// <summary>
            /// Doubles and floats get MS_NULL_FLT, ints get MS_NULL_INT, and every string becomes
            /// null.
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
            /// <summary>
            /// Numeric members come back boxed as their own type; unknown offsets return null.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                switch (offset)
                {
                    case OFFSET_MS_RAW_LIBRARY_SCAN_NO: return scan_no;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_NAME: return entry_name;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_ID: return entry_id;
                    case OFFSET_MS_RAW_LIBRARY_ENTRY_NUMBER: return entry_number;
                    case OFFSET_MS_RAW_LIBRARY_SOURCE_DATA_FILE_REFERENCE: return source_data_file_reference;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NAME: return cas_name;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NUMBER: return cas_number;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_0: return other_name_0;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_1: return other_name_1;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_2: return other_name_2;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_3: return other_name_3;
                    case OFFSET_MS_RAW_LIBRARY_FORMULA: return formula;
                    case OFFSET_MS_RAW_LIBRARY_SMILES: return smiles;
                    case OFFSET_MS_RAW_LIBRARY_WISWESSER: return wiswesser;
                    case OFFSET_MS_RAW_LIBRARY_MOLFILE_REFERENCE: return molfile_reference;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_STRUCTURE: return other_structure;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_INDEX: return retention_index;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_TYPE: return retention_type;
                    case OFFSET_MS_RAW_LIBRARY_ABSOLUTE_RETENTION: return absolute_retention;
                    case OFFSET_MS_RAW_LIBRARY_RELATIVE_RETENTION: return relative_retention;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_REFERENCE: return retention_reference;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_CAS: return retention_cas;
                    case OFFSET_MS_RAW_LIBRARY_MP: return mp;
                    case OFFSET_MS_RAW_LIBRARY_BP: return bp;
                    case OFFSET_MS_RAW_LIBRARY_CHEMICAL_MASS: return chemical_mass;
                    case OFFSET_MS_RAW_LIBRARY_NOMINAL_MASS: return nominal_mass;
                    case OFFSET_MS_RAW_LIBRARY_ACCURATE_MASS: return accurate_mass;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_INFO: return other_info;
                }
                return null;
            }
            /// <summary>
            /// Each case unboxes to the member's exact type or uses as string; the default case
            /// ignores unknown keys.
            /// </summary>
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
                        source_data_file_reference = objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NAME:
                        cas_name = objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_CAS_NUMBER:
                        cas_number = (int)objectToAssign;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_0:
                        other_name_0 = objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_1:
                        other_name_1 = objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_2:
                        other_name_2 = objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_OTHER_NAME_3:
                        other_name_3 = objectToAssign as string;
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
                        retention_reference = objectToAssign as string;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_RETENTION_CAS:
                        retention_cas = (int)objectToAssign;
                        break;
                    case OFFSET_MS_RAW_LIBRARY_MP:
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
                        other_info = objectToAssign as string;
                        break;
                    default:
                        break;
                }
            }

        }

        // AIA status codes
        internal const int MS_ERROR =  -1;//	/* MS unsuccessful */
        /// <summary>
        /// Besides reporting status, MS_ERROR doubles as "no id" for dimensions and variables and
        /// as the variable id that addresses global attributes. MS_NO_ERROR (0) is also used as a
        /// plain zero, for example in index comparisons.
        /// </summary>
        internal const int MS_NO_ERROR = 0;//	/* MS successful   */

        // Length of the date/time stamp string.
        internal const int MS_STAMP_LENGTH = 20;
 
        // Offsets into MS_Variables items for the indexed (infodata) types
        private const int OFFSET_MS_VARIABLES_ERROR_LOG_ID = 0;
        /// <summary>
        /// Keys for the variable ids held in MS_Variables. Table rows use them both as the owner of
        /// an attribute and as the slot where a defined or found variable id is stored.
        /// </summary>
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID = 4;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID = 8;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID = 12;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID = 16;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID = 20;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID = 24;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID = 28;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID = 32;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID = 36;
        private const int OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID = 40;
        private const int OFFSET_MS_VARIABLES_RAW_DATA_RETENTION_ID = 44;
        private const int OFFSET_MS_VARIABLES_ORDINATE_VALUES_ID = 48;
        private const int OFFSET_MS_VARIABLES_ACTUAL_RUN_TIME_ID = 52;
        private const int OFFSET_NS_VARIABLES_ACTUAL_SAMPLING_INTERVAL_ID = 56;
        private const int OFFSET_MS_VARIABLES_ACTUAL_DELAY_TIME_ID = 60;
        private const int OFFSET_MS_VARIABLES_DETECTOR_MAXIMUM_VALUE_ID = 64;
        private const int OFFSET_MS_VARIABLES_DETECTOR_MINIMUM_VALUE_ID = 68;
        
        
        // Class MS_Variables
        //******* Class MS_Variables *************************************
        //*
        //* ID numbers for each of the AIA datafile's variables.
        //*

        internal class MS_Variables : IAddressable
        {
            /// <summary>
            /// Holds the netCDF variable ids of one open file. write_variables and
            /// ms_write_variables set them on write; read_variables and ms_read_variables set them
            /// on read. A variable that is not found keeps whatever ncvarid returned, which the
            /// callers compare with MS_ERROR.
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
            /// MS_ERROR when a read file stores no retention times. ms_read_variables then requires
            /// actual_sampling_interval and actual_delay_time to exist.
            /// </summary>
            internal int raw_data_retention_id;
            /// <summary>
            /// Required on read. It also owns the scale_factor, add_offset, long_name and
            /// uniform_sampling_flag attributes.
            /// </summary>
            internal int ordinate_values_id;
            /// <summary>
            /// The five scalar ids below are written by ms_write_TIC and read back by ms_read_TIC
            /// when times are not stored.
            /// </summary>
            internal int actual_run_time_id;
            internal int actual_sampling_interval_id;
            internal int actual_delay_time_id;
            internal int detector_maximum_value_id;
            internal int detector_minimum_value_id;

            /// <summary>
            /// Unboxes to int, so only a boxed int is accepted; read_variables and write_variables
            /// pass the ints from ncvarid and ncvardef.
            /// </summary>
            public void AssignByOffset(uint offset, object oValue)
            {
                Assign(offset, (int)oValue);

            }

            /// <summary>
            /// Unlike the data classes, an unknown offset throws ApplicationException here, so a
            /// table row with a bad key fails immediately rather than being ignored.
            /// </summary>
            private void Assign(uint offset, int i32Value)
            {
                switch (offset)
                {
                    case OFFSET_MS_VARIABLES_ERROR_LOG_ID:
                        error_log_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID:
                        instrument_name_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID:
                        instrument_id_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID: 
                        instrument_mfr_id =i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID: 
                        instrument_model_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID: 
                        instrument_serial_no_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID: 
                        instrument_sw_version_id = i32Value;
                    break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID: 
                        instrument_fw_version_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID: 
                        instrument_os_version_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID: 
                        instrument_app_version_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID: 
                        instrument_comments_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_RAW_DATA_RETENTION_ID: 
                        raw_data_retention_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_ORDINATE_VALUES_ID: 
                        ordinate_values_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_ACTUAL_RUN_TIME_ID: 
                        actual_run_time_id = i32Value;
                        break;
                    case OFFSET_NS_VARIABLES_ACTUAL_SAMPLING_INTERVAL_ID: 
                        actual_sampling_interval_id = i32Value;
                        break; 
                    case OFFSET_MS_VARIABLES_ACTUAL_DELAY_TIME_ID: 
                        actual_delay_time_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_DETECTOR_MAXIMUM_VALUE_ID : 
                        detector_maximum_value_id = i32Value;
                        break;
                    case OFFSET_MS_VARIABLES_DETECTOR_MINIMUM_VALUE_ID :
                        detector_minimum_value_id = i32Value;
                        break;
                    default:
                        throw new System.ApplicationException(string.Format("Invalid offset argument {0} to MS_Variables.Assign ", offset));
                }
            }


            /// <summary>
            /// Boxes the id for IAddressable callers such as write_info and write_attributes;
            /// read_attributes calls Retrieve directly to get an unboxed int.
            /// </summary>
            public object RetrieveByOffset(uint offset)
            {
                return Retrieve(offset);
            }

            /// <summary>
            /// Throws ApplicationException for an offset with no case; the starting zero is never
            /// returned on that path.
            /// </summary>
            internal int Retrieve(uint u32Offset)
            {
                int returnVal = 0;
                switch (u32Offset)
                {
                    case OFFSET_MS_VARIABLES_ERROR_LOG_ID:
                        returnVal = error_log_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID:
                        returnVal = instrument_name_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID:
                        returnVal = instrument_id_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID:
                        returnVal = instrument_mfr_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID:
                        returnVal = instrument_model_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID:
                        returnVal = instrument_serial_no_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID:
                        returnVal = instrument_sw_version_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID:
                        returnVal = instrument_fw_version_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID:
                        returnVal = instrument_os_version_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID:
                        returnVal = instrument_app_version_id;
                        break;
                    case OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID:
                        returnVal = instrument_comments_id;
                        break;
                    case OFFSET_MS_VARIABLES_RAW_DATA_RETENTION_ID:
                        returnVal = raw_data_retention_id;
                        break;
                    case OFFSET_MS_VARIABLES_ORDINATE_VALUES_ID:
                         returnVal = ordinate_values_id;
                        break;
                    case OFFSET_MS_VARIABLES_ACTUAL_RUN_TIME_ID:
                         returnVal = actual_run_time_id;
                        break;
                    case OFFSET_NS_VARIABLES_ACTUAL_SAMPLING_INTERVAL_ID:
                         returnVal = actual_sampling_interval_id;
                        break;
                    case OFFSET_MS_VARIABLES_ACTUAL_DELAY_TIME_ID:
                         returnVal = actual_delay_time_id;
                        break;
                    case OFFSET_MS_VARIABLES_DETECTOR_MAXIMUM_VALUE_ID:
                        returnVal = detector_maximum_value_id;
                        break;
                    case OFFSET_MS_VARIABLES_DETECTOR_MINIMUM_VALUE_ID:
                         returnVal = detector_minimum_value_id;
                        break;
                    default:
                        throw new System.ApplicationException(string.Format("Invalid offset argument {0} to MS_Variables.Retrieve ", u32Offset));
                }
                return returnVal;
            }


        }


        /// <summary>
        /// Fixed values that ms_write_global writes into dataset_completeness,
        /// aia_template_revision, netcdf_revision and languages, whatever the caller has set.
        /// </summary>
        private const string ms_completeness_att = "C1+C2";
        private const string ms_template_att = "1.0.1";
        private const string ms_netcdf_att = "2.3.2";
        private const string ms_languages_att = "English";

        // Class MS_Dimensions
        //******* Class MS_Dimensions *************************************
        //* 
        //* ID numbers for each of the AIA dimensions.
        //*

        private const int OFFSET_MS_DIMENSIONS__2_BYTE_DIM = 0;
        /// <summary>
        /// Keys for the ms_dim slots of MS_Dimensions, used by ms_dimensions and by the dim arrays
        /// of MS_Variable_Data.
        /// </summary>
        private const int OFFSET_MS_DIMENSIONS__4_BYTE_DIM = 8;
        private const int OFFSET_MS_DIMENSIONS__8_BYTE_DIM = 16;
        private const int OFFSET_MS_DIMENSIONS__16_BYTE_DIM = 24;
        private const int OFFSET_MS_DIMENSIONS__32_BYTE_DIM = 32;
        private const int OFFSET_MS_DIMENSIONS__64_BYTE_DIM = 40;
        private const int OFFSET_MS_DIMENSIONS__128_BYTE_DIM = 48;
        private const int OFFSET_MS_DIMENSIONS__255_BYTE_DIM = 56;
        private const int OFFSET_MS_DIMENSIONS_RANGE_DIM = 64;
        private const int OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM = 72;
        private const int OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM = 80;
        private const int OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM = 88;
        private const int OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM = 96;
        private const int OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM = 104;
        private const int OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM = 112;

        /// <summary>
        /// Holds the id and size of each dimension for one open file. ms_dim is a struct, so
        /// GetByOffset returns a copy; callers must change the copy and write it back with
        /// AssignByOffset, as ms_read_dimensions and ms_write_dimensions do.
        /// </summary>
        internal class MS_Dimensions
        {
            /// <summary>
            /// The eight string-length dimensions; instrument variables use the 32-byte one for
            /// every row.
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
            internal ms_dim scan_number_dim;
            /// <summary>
            /// Its size is the scan count: nscans on write, the file's size on read. It governs TIC
            /// length and raw_data.nscans.
            /// </summary>
            internal ms_dim point_number_dim;
            /// <summary>
            /// An id of MS_ERROR and a size of 0 mean the file has no instrument components.
            /// </summary>
            internal ms_dim instrument_number_dim;
            internal ms_dim group_number_dim;
            internal ms_dim group_max_masses_dim;
            /// <summary>
            /// Supplies the row count of the error_log variable through error_variables.
            /// </summary>
            internal ms_dim error_number_dim;
            /// <summary>
            /// Unknown offsets give default(ms_dim), that is id 0 and size 0, rather than an error.
            /// </summary>
            internal ms_dim GetByOffset(int offset)
            {
                ms_dim returnVal;
                switch(offset)
                {
                    case OFFSET_MS_DIMENSIONS__2_BYTE_DIM: 
                        returnVal =  _2_byte_dim;
                         break;
                    case OFFSET_MS_DIMENSIONS__4_BYTE_DIM:
                        returnVal = _4_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__8_BYTE_DIM:
                        returnVal = _8_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__16_BYTE_DIM:
                        returnVal = _16_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__32_BYTE_DIM:
                        returnVal = _32_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__64_BYTE_DIM:
                        returnVal = _64_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__128_BYTE_DIM:
                        returnVal = _128_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS__255_BYTE_DIM:
                        returnVal = _255_byte_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS_RANGE_DIM:
                        returnVal = range_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM:
                        returnVal = scan_number_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM:
                        returnVal = point_number_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM:
                        returnVal = instrument_number_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM:
                        returnVal = group_number_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM:
                        returnVal =  group_max_masses_dim;
                        break;
                    case OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM:
                        returnVal = error_number_dim;
                        break;
                    default:
                        returnVal = default(ms_dim);
                        break;
                }
                return returnVal;
                
            }

            /// <summary>
            /// Replaces the whole slot; unknown offsets are ignored.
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
                        _8_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS__16_BYTE_DIM:
                        _16_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS__32_BYTE_DIM:
                        _32_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS__64_BYTE_DIM:
                        _64_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS__128_BYTE_DIM:
                        _128_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS__255_BYTE_DIM:
                        _255_byte_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS_RANGE_DIM:
                        range_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS_SCAN_NUMBER_DIM:
                        scan_number_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM:
                        point_number_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM:
                        instrument_number_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS_GROUP_NUMBER_DIM:
                        group_number_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS_GROUP_MAX_MASSES_DIM:
                        group_max_masses_dim = ms_dim_operand;
                        break;
                    case OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM:
                        error_number_dim = ms_dim_operand;
                        break;
                    }
            }

        }

        // ===============================
        // ****** Class MS_Client_Data ****

        internal class MS_Client_Data
        {
            /// <summary>
            /// Per-file state kept in ms_clients, found by cdfid. dims and vars are created with
            /// the entry and filled by the open functions.
            /// </summary>
            internal int cdfid;
            internal ms_admin_expt_t expt_type;
            internal ms_data_format_t mass_type;
            internal ms_data_format_t time_type;
            internal ms_data_format_t inty_type;
            internal bool has_masses;
            /// <summary>
            /// False on registration. ms_write_variables sets it to do_times, and ms_read_global
            /// decides it from uniform_sampling_flag or from which variables exist. ms_read_TIC and
            /// ms_write_TIC branch on it.
            /// </summary>
            internal bool has_times;
            /// <summary>
            /// Reset to 0 by ms_associate_id.
            /// </summary>
            internal int total_count;
            internal MS_Dimensions dims = new MS_Dimensions();
            internal MS_Variables vars = new MS_Variables();
            internal MS_Client_Data()
            {

            }
        }
          
        /// <summary>
        /// Static table shared by every GCAIA instance, with one entry per registered file.
        /// ms_associate_id grows it by one, and ms_dissociate_id removes an entry, compacts the
        /// array and sets it to null after the last file closes. While it is non-null, its length
        /// equals ms_client_count.
        /// </summary>
        internal static MS_Client_Data[] ms_clients = null;
        /// <summary>
        /// Kept equal to the length of ms_clients; client_index scans only this many entries.
        /// </summary>
        internal static int ms_client_count = 0;

        #endregion

        // ******************************************************************
        // ****               MS FILE FORMATION FUNCTIONS   *****************
        // ******************************************************************
        //

        public int ms_open_write(string filename, int nscans, int ninst, bool do_times)

        {
            // Creates the file, registers it, defines the fixed and sized dimensions and all
            // variables, then leaves define mode so data can be written. It returns the netCDF id,
            // which every other call takes as its handle. A failed step after creation closes the
            // file and returns MS_ERROR. The mode value 11 is passed to AIACommon.nccreate
            // unchanged.
            int cdfid;

            // A null or empty filename fails before any file is created.
            if (null == filename || filename.Length == 0)
            {
                return MS_ERROR;
            }

            if (MS_ERROR == (cdfid = AIACommon.nccreate(filename, 11)))
            {
                return MS_ERROR;
            }

            if (MS_ERROR == ms_associate_id(cdfid))
            {
                AIACommon.ncclose(cdfid);
                return MS_ERROR;
            }

            // nscans sizes point_number and must be positive. An ninst of zero or less omits
            // instrument_number, and ms_write_variables then defines no instrument variables.
            if (MS_ERROR == ms_write_dimensions(cdfid, nscans, ninst))
            {
                AIACommon.ncclose(cdfid);
                return MS_ERROR;
            }

            // do_times must be true, because ms_write_variables rejects false.
            if (MS_ERROR == ms_write_variables(cdfid, do_times))
            {
                AIACommon.ncclose(cdfid);
                return MS_ERROR;
            }


            // Leaving define mode here means ms_write_global must re-enter it with ncredef before
            // adding attributes.
            AIACommon.ncendef(cdfid);
            return cdfid;
        }

        //* Writes the decimal digits of 'value' right-aligned into
        //* string_[start .. start + count - 1], padding with '0'.
        //*
        //* RETURNS:    MS_ERROR    string_ is null.
        //*             MS_NO_ERROR otherwise.
        static int put_number(
                                  byte[] string_,/*array to install number into  */
                                  int start,       /*where in string_ the number goes  */
                                  int count,       /*how many characters in number     */
                                  int value)    /*value of number to go in string   */
        {
            // Example: value 42 with start 0 and count 4 fills bytes 0..3 with '0','0','4','2'. A
            // negative value is written by its magnitude, so callers keep the sign elsewhere, as
            // ms_convert_date does at byte 14.
            int i;

            if (null == string_)
            {
                return MS_ERROR;
            }

            // The sign is dropped here so that the digit loop below only ever sees a non-negative
            // value.
            if (value < 0)
            {
                value = -value;
            }

            // Digits are produced least significant first, walking i down from the last byte of
            // the field. A value of 0 writes no digits, and the padding loop then fills the whole
            // field with '0'.
            for (i = start + count - 1; 0 != value; value /= 10)
            {
                string_[i--] = (byte)( '0' + (value % 10));
            }
            // Pads whatever the digits did not reach with '0', so the field always holds exactly
            // count characters.
            while (i >= start)
            {
                string_[i--] = (byte)'0';
            }
            return MS_NO_ERROR;
        }

        /// <summary>
        /// Inverse of put_number: reads count ASCII digits from start as a base-10 value, so
        /// '0','7' gives 7. The bytes are not checked to be digits; each contributes its byte value
        /// minus '0'.
        /// </summary>
        internal static int get_number(
            byte[] string_,//   /* value returned               */
            int start,       /*where the number is               */
            int count)       /*how many characters               */
        {
            // A null buffer returns MS_ERROR, the same value a field of digits can never produce,
            // since the result of digits is never negative.
            int value = 0;

            if (null == string_)
            {
                return MS_ERROR;
            }
            while (0 != count--)
            {
                value *= 10;
                value += string_[start++] - '0';
            }
            return value;
        }



        /// <summary>
        /// Reads a character attribute and maps its literal through ms_string_to_enum. Returns the
        /// numeric code, or MS_ERROR when the attribute is missing, is not NC_CHAR, is empty,
        /// cannot be read or has no literal in ms_enums.
        /// </summary>
        int ms_read_enum_attribute(int cdfid, int varid, string name)
        {
            string att_value;
            int retval;
            int att_length;
            nc_type att_type;
            object objValue;

            if (null == name)
            {
                return MS_ERROR;
            }

            if (MS_ERROR == AIACommon.ncattinq(cdfid, varid, name, out att_type, out att_length))
            {

                return MS_ERROR;
            }

            // Only a non-empty NC_CHAR attribute can hold a literal, so every other type or length
            // is rejected before reading.
            if (att_length <= 0 || att_type != nc_type.NC_CHAR)
            {
                return MS_ERROR;
            }

            objValue = null;
            if (MS_ERROR == AIACommon.ncattget(cdfid, varid, name, out objValue))
            {
                att_value = null;
                return MS_ERROR;
            }

            att_value = objValue as string;

            // An unknown literal comes back as MS_ERROR and is passed straight through.
            retval = ms_string_to_enum(att_value);
            att_value = null;
            if (MS_ERROR == retval)
            {
                return MS_ERROR;
            }
            return retval;
        }


        /*
         *END SUBROUTINE NAME:        ms_read_enum_attribute()
         */

        //*BEGIN SUOROUTINE NAME:  ms_read_string_variable( )
        //*
        //*DESCRIPTION:    Reads a string variable from a variable.
        //*
        //*
        //*INPUT FORMAL PARAMTERS:    cdfid       -   Identifies succesfully open AIA datafile
        //*                           varid       -   Identifies valid variable of type string.
        //*                           arr_index1  -   First array index; 0 for single-valued variables.
        //*                           arr_index2  -   Second array index; 0 for single-valued variables.
        //*                           max_size    -   Length of the variable's string byte dimension.
        //*
        //*
        //*OUTPUT PARAMTERS:        NONE
        //*
        //*RETURNS:        null if the function encountered an error
        //*                reading data from the variable.
        //*
        //*                Otherwise the character string read from the variable.
        //*


        string ms_read_string_variable(
                                    int cdfid,
                                    int varid,
                                    int arr_index1,
                                    int arr_index2,
                                     int max_size)
        {
            // Reads max_size bytes at row arr_index1 (0 when negative) of a character variable and
            // returns them as a string with trailing spaces and NULs trimmed. Null is returned on
            // a read error and for an empty or all-blank value. Example: a 32-byte row holding
            // 'GC' followed by blanks returns 'GC'.
            int[] arr = new int[3];
            int[] count = new int[3];
            string string_;


            // A negative index, conventionally MS_ERROR, means "no such dimension" and starts that
            // dimension at 0.
            arr[0] = (arr_index1 < MS_NO_ERROR) ? 0 : arr_index1;
            arr[1] = (arr_index2 < MS_NO_ERROR) ? 0 : arr_index2;
            arr[2] = 0;

            count[0] = (arr_index1 < MS_NO_ERROR) ? max_size : 1;
            count[1] = (arr_index2 < MS_NO_ERROR) ? max_size : 1;
            count[1] = max_size;

            // The buffer is exactly max_size bytes, so max_size must equal the length of the
            // variable's string dimension.
            byte[] bytes = new byte[max_size];
            if (MS_ERROR == AIACommon.ncvarget(cdfid, varid, arr, count, bytes))
            {
               
                bytes = null;
                return null;
            }


            // The bytes are converted as a whole, NULs included; the trimming below removes the
            // trailing ones.
            string_ = AIACommon.FromByteArray(bytes);
            int str_len = string_.Length;
            uint unsearch_len = (uint)str_len;
            if (0 == str_len)
            {
                string_ = null;
                return null;
            }

            // Walks back from the last character, dropping each trailing ' ' or NUL until another
            // character appears. Example: 'AB', NUL, space becomes 'AB'. NULs or spaces before the
            // last real character are kept.
            for (int  indx = (int)unsearch_len - 1; indx >= MS_NO_ERROR; indx--)
            {
              if ((' ' != string_[indx]) && ((char)0 != string_[indx])) 
              {
                break;
              }
              string_ = string_.Substring(0, indx);
            }
            // An all-blank value trims to empty and is reported as null, the same as a missing
            // value.
            if (string_.Length == 0)
            {
              string_ = null;
              return null;
            }
            return string_;
        }



        //*BEGIN SUBROUTINE NAME:    ms_write_string_variable()
        //*
        //*DESCRIPTION:    Writes the given character string into the associated byte dimension
        //*            of a variable if the variable is multi-dimensioned; otherwise into the
        //*            single byte dimension of a single-dimensioned variable.
        //*
        //*    Variables must be of type string; i.e. 'ncvardef' with the type argument set to NC_BYTE
        //*    or NC_CHAR.
        //*
        //*INPUT FORMAL PARAMTERS:    cdfid       -   Identifies succesfully open AIA datafile
        //*                        arr_index1  -   First array index; MS_ERROR for single byte dimension variables.
        //*                        arr_index2  -   Second array index; MS_ERROR for two dimensional variables.
        //*                        max_size    -   Length of the variable's byte dimension.
        //*                        string      -   String to write into variable.
        //*
        //*
        //*OUTPUT PARAMTERS:    NONE
        //*
        //*RETURNS:        MS_ERROR    The function encountered an error.
        //*
        //*            MS_NO_ERROR    The function completed successfully.
        //*
        int ms_write_string_variable(int cdfid,
                                     int varid,
                                     int arr_index1,
                                     int arr_index2,
                                     int max_size,
                                     string string_)
        {
            // Pads string_ with spaces to max_size bytes, cutting longer text, and writes it as
            // one row. With arr_index1 = r and arr_index2 = MS_ERROR, the start is [r, 0, 0] and
            // the counts are [1, max_size, max_size], which is how write_info writes row r of a
            // two-dimensional character variable.
            int[] arr = new int[3];
            int[] count = new int[3];

            // A negative index means the variable lacks that dimension, so its start is 0 and its
            // count is the full max_size.
            arr[0] = (arr_index1 < MS_NO_ERROR) ? 0 : arr_index1;
            arr[1] = (arr_index2 < MS_NO_ERROR) ? 0 : arr_index2;
            arr[2] = 0;

            count[0] = (arr_index1 < MS_NO_ERROR) ? max_size : 1;
            count[1] = (arr_index2 < MS_NO_ERROR) ? max_size : 1;
            count[2] = max_size;

            int i;
            // Starting from max_size spaces means short or null strings are blank-padded rather
            // than NUL-terminated. Example: 'MS' with max_size 8 becomes 'MS' followed by six
            // spaces.
            StringBuilder sb = new StringBuilder(new string(' ', max_size));
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
            if (null != string_)
            {
                // Copies at most max_size characters, so longer text is cut at the buffer end.
                for (i = 0; i < Math.Min(string_.Length, buffer.Length); i++)
                {
                    // Each char is narrowed to its low byte, so characters above U+00FF do not
                    // survive the write.
                    buffer[i] = (byte)string_[i];
                }
            }

            if (MS_ERROR == AIACommon.ncvarput(cdfid, varid, arr, count, buffer))
            {
                buffer = null;
                return MS_ERROR;
            }

            buffer = null;
            return MS_NO_ERROR;
        }


        /// <summary>
        /// Opens the file with mode 0 through ncopen, registers the id, then loads the dimension
        /// and variable ids. The returned id is the handle for ms_read_global, ms_read_TIC and
        /// ms_read_instrument. Files without a point_number dimension or an ordinate_values
        /// variable fail at this stage.
        /// </summary>
        public  int ms_open_read(string filename)
        {
            int cdfid;

            if (null == filename || filename.Length == 0)
            {
                return MS_ERROR;
            }



            if (MS_ERROR == (cdfid = AIACommon.ncopen(filename, 0)))
            {
                return MS_ERROR;
            }

            if (MS_ERROR == ms_associate_id(cdfid))
            {
                AIACommon.ncclose(cdfid);
                return MS_ERROR;
            }

            // point_number is required here; the fixed string dimensions and instrument_number are
            // optional.
            if (MS_ERROR == ms_read_dimensions((int)cdfid))
            {
                AIACommon.ncclose(cdfid);
                return MS_ERROR;
            }

            // Variable ids must be loaded after dimensions, because ms_read_variables checks
            // instrument_number_dim before looking up the instrument variables.
            if (MS_ERROR == ms_read_variables(cdfid))
            {
                AIACommon.ncclose(cdfid);
                return MS_ERROR;
            }

            // The netCDF id doubles as the caller's handle; the client entry stays registered
            // until ms_close.
            return cdfid;
        }


        /// <summary>
        /// Closes the netCDF file and drops its ms_clients entry. Afterwards client_index no longer
        /// finds the id, so later calls with it return MS_ERROR.
        /// </summary>
        public void ms_close(int cdfid)
        {

            AIACommon.ncclose(cdfid);
            ms_dissociate_id(cdfid);
        }

        /// <summary>
        /// A nonzero flag builds dt.string_ from the numeric fields; flag 0 (MS_NO_ERROR) parses
        /// the numeric fields back out of dt.string_. A null dt fails either way.
        /// </summary>
        private int ms_convert_date(int flag, MS_Date_Time dt)
        {
            if (null == dt)
            {
                return MS_ERROR;
            }

            if (MS_NO_ERROR != flag)
            {
                // A fresh MS_STAMP_LENGTH (20) buffer replaces any previous stamp, so an older
                // string_ is never partly reused.
                if ((dt.string_ = new byte[MS_STAMP_LENGTH]) == null)
                {
                    return MS_ERROR;
                }
                // Example: month 3, hour 7 and differential -500 give '03' at bytes 4–5, '07' at
                // 8–9, '-' at 14 and '0500' at 15–18.
                put_number(dt.string_, 0, 4, dt.year);
                put_number(dt.string_, 4, 2, dt.month);
                put_number(dt.string_, 6, 2, dt.day);
                put_number(dt.string_, 8, 2, dt.hour);
                put_number(dt.string_, 10, 2, dt.minute);
                put_number(dt.string_, 12, 2, dt.second);
                // The sign goes in its own byte because put_number writes only the magnitude.
                dt.string_[14] = (byte)(dt.differential >= 0 ? '+' : '-');
                put_number(dt.string_, 15, 4, dt.differential);
                // The NUL at byte 19 ends the 19 visible characters.
                dt.string_[MS_STAMP_LENGTH - 1] = (byte)'\0';
                return MS_NO_ERROR;
            }
            else
            {
                // Parsing needs at least 19 bytes; byte 19 is not read.
                if (null == dt.string_ || dt.string_.Length < MS_STAMP_LENGTH - 1)
                {
                    return MS_ERROR;
                }
                dt.year = get_number(dt.string_, 0, 4);
                dt.month = get_number(dt.string_, 4, 2);
                dt.day = get_number(dt.string_, 6, 2);
                dt.hour = get_number(dt.string_, 8, 2);
                dt.minute = get_number(dt.string_, 10, 2);
                dt.second = get_number(dt.string_, 12, 2);
                // The magnitude comes from bytes 15–18 and the sign from byte 14; any byte other
                // than '-' there counts as positive.
                dt.differential = get_number(dt.string_, 15, 4);
                if ('-' == dt.string_[14])
                    dt.differential = -dt.differential;
                return MS_NO_ERROR;
            }
        }


        private void ms_copy_array(
                                  object input,
                                    ms_data_format_t in_type,
                                    int in_count,
                              out object output,
                                    ms_data_format_t out_type,
                              bool round_flag)
        {
            output = null;
            int indx;

            short[] in_short = null,
                    out_short = null;
            int[] in_long = null,
                    out_long = null;
            float[] in_float = null,
                    out_float = null;
            double[] in_dble = null,
                    out_dble = null;

            if (null == input || null == output || in_count < 1)
            {
                return;
            }

            // out_type picks the typed view of output that the conversions write into; a value
            // outside the four ms_data_format_t members returns with nothing copied.
            switch (out_type)
            {
                case ms_data_format_t.data_short:
                    out_short = output as short[];
                    break;
                case ms_data_format_t.data_long:
                    out_long = output as int[];
                    break;
                case ms_data_format_t.data_float:
                    out_float = output as float[];
                    break;
                case ms_data_format_t.data_double:
                    out_dble = output as double[];
                    break;
                default:
                    return;
            }
            // in_type picks the source view. Each inner switch copies in_count elements with the
            // conversion implied by the pair of types.
            switch (in_type)
            {
                case ms_data_format_t.data_short:
                    in_short = input as short[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_short[indx] = in_short[indx];
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_long[indx] = in_short[indx];
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_float[indx] = in_short[indx];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_dble[indx] = in_short[indx];
                            }
                            break;
                        default:
                            return;
                    }
                    break;
                case ms_data_format_t.data_long:
                    in_long = input as int[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                // Narrowing int to short keeps only the low 16 bits in the default
                                // unchecked context, so 70000 becomes 4464.
                                out_short[indx] = (short)in_long[indx];
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_long[indx] = in_long[indx];
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_float[indx] = in_long[indx];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_dble[indx] = in_long[indx];
                            }
                            break;
                        default:
                            return;
                    }
                    break;

                case ms_data_format_t.data_float:
                    in_float = input as float[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                // With round_flag set, 0.5 is added before the cast, which
                                // truncates toward zero: 2.6 becomes 3, while -2.6 becomes -2,
                                // because -2.1 truncates to -2. Without the flag, 2.6 becomes 2.
                                out_short[indx] = (short)(in_float[indx] + ((round_flag) ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_long[indx] = (int)(in_float[indx] + ((round_flag) ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_float[indx] = in_float[indx];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_dble[indx] = in_float[indx];
                            }
                            break;
                        default:
                            return;
                    }
                    break;
                case ms_data_format_t.data_double:
                    in_dble = input as double[];
                    switch (out_type)
                    {
                        case ms_data_format_t.data_short:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_short[indx] = (short)(in_dble[indx] + ((round_flag) ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_long:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_long[indx] = (int)(in_dble[indx] + ((round_flag) ? 0.5 : 0.0));
                            }
                            break;
                        case ms_data_format_t.data_float:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                // double to float rounds to the nearest float and can lose
                                // precision beyond about seven significant digits.
                                out_float[indx] = (float)in_dble[indx];
                            }
                            break;
                        case ms_data_format_t.data_double:
                            for (indx = 0; indx < in_count; indx++)
                            {
                                out_dble[indx] = (double)in_dble[indx];
                            }
                            break;
                        default:
                            return;
                    }
                    break;
                default:
                    return;
            }
        }

        #region ms_enums

        // Literal values of the AIA enumerated attributes and their numeric codes.
        // ms_string_to_enum() looks entries up by binary search over this table.
        static EnumLiteral[] ms_enums =
        {
            new EnumLiteral("Arbitrary Intensity Units",  90 ),
            new EnumLiteral("Arbitrary Mass Units",81 ), 
            new EnumLiteral("Arbitrary Time Units",  84), 
            new EnumLiteral("Atmospheric Pressure Chemical Ionization", 48 ),
            new EnumLiteral("Atmospheric Pressure Chemical Ionization Inlet",34), 
            new EnumLiteral("Capillary Direct",  26  ),
            new EnumLiteral("Capillary Zone Electrophoresis", 20),
            new EnumLiteral("Centroided Mass Spectrum", 0  ), 
            new EnumLiteral("Chemical Ionization", 42),
            new EnumLiteral("Constant Resolution", 64 ), 
            new EnumLiteral("Continuum Mass Spectrum",  1  ),
            new EnumLiteral("Conversion Dynode Electron Multiplier", 60),
            new EnumLiteral("Conversion Dynode Photomultiplier",  61 ),
            new EnumLiteral("Counts Per Second", 87 ), 
            new EnumLiteral("Current", 89), 
            new EnumLiteral("Direct Inlet Probe", 29 ), 
            new EnumLiteral("Double", 79),
            new EnumLiteral("Down", 70  ),
            new EnumLiteral("Electron Impact",  41 ),
            new EnumLiteral("Electron Multiplier", 56 ),
            new EnumLiteral("Electrospray Inlet",36), 
            new EnumLiteral("Electrospray Ionization", 46),
            new EnumLiteral("Exponential", 73 ), 
            new EnumLiteral("Faraday Cup", 59),
            new EnumLiteral("Fast Atom Bombardment", 43 ), 
            new EnumLiteral("Field Desorption",  44  ),
            new EnumLiteral("Field Flow Fractionation", 19 ), 
            new EnumLiteral("Field Ionization", 45),
            new EnumLiteral("Float", 78),
            new EnumLiteral("Flow Injection Analysis",35), 
            new EnumLiteral("Focal Plane Array", 58),
            new EnumLiteral("Gas", 5 ), 
            new EnumLiteral("Gas-Liquid Chromatography",  9  ),
            new EnumLiteral("Gas-Solid Chromatography",  10 ),
            new EnumLiteral("Infusion", 37 ), 
            new EnumLiteral("Ion Exchange Liquid Chromatography", 13 ),
            new EnumLiteral("Ion Pair Liquid Chromatography", 15 ),
            new EnumLiteral("Jet Separator", 28 ), 
            new EnumLiteral("Laser Desorption", 50 ),
            new EnumLiteral("Library Mass Spectrum", 2 ), 
            new EnumLiteral("Linear", 72),
            new EnumLiteral("Liquid", 4 ), 
            new EnumLiteral("Long", 77),
            new EnumLiteral("M/Z", 80 ), 
            new EnumLiteral("Mass Scan", 66 ),
            new EnumLiteral("Membrane Separator", 25 ),
            new EnumLiteral("Moving Belt",33), 
            new EnumLiteral("Multicollector",  62  ),
            new EnumLiteral("Negative Polarity", 55),
            new EnumLiteral("No Chromatography",  24 ),
            new EnumLiteral("Normal Phase Liquid Chromatography", 11 ),
            new EnumLiteral("Open Split", 27), 
            new EnumLiteral("Other Chromatography", 23 ),
            new EnumLiteral("Other Detector", 63 ), 
            new EnumLiteral("Other Direction",  71  ),
            new EnumLiteral("Other Function", 68  ), 
            new EnumLiteral("Other Inlet", 40 ),
            new EnumLiteral("Other Intensity", 91 ), 
            new EnumLiteral("Other Ionization", 53 ),
            new EnumLiteral("Other Law", 75 ), 
            new EnumLiteral("Other Liquid Chromatography", 16 ),
            new EnumLiteral("Other Mass", 82 ), 
            new EnumLiteral("Other Probe", 39),
            new EnumLiteral("Other State",  8  ), 
            new EnumLiteral("Other Time", 85 ),
            new EnumLiteral("Particle Beam", 31 ), 
            new EnumLiteral("Photomultiplier", 57 ),
            new EnumLiteral("Plasma", 7), 
            new EnumLiteral("Plasma Desorption", 49),
            new EnumLiteral("Positive Polarity", 54 ),
            new EnumLiteral("Proportional Resolution", 65), 
            new EnumLiteral("Quadratic", 74),
            new EnumLiteral("Reservoir", 32), 
            new EnumLiteral("Reverse Phase Liquid Chromatography",  12  ),
            new EnumLiteral("Seconds", 83), 
            new EnumLiteral("Selected Ion Detection", 67 ),
            new EnumLiteral("Septum", 30), 
            new EnumLiteral("Short", 76),
            new EnumLiteral("Size Exclusion Liquid Chromatography", 14 ),
            new EnumLiteral("Solid", 3 ), 
            new EnumLiteral("Spark Ionization",  51  ),
            new EnumLiteral("Supercritical Fluid", 6 ), 
            new EnumLiteral("Supercritical Fluid Chromatography",  17 ),
            new EnumLiteral("Thermal Ionization", 52 ),
            new EnumLiteral("Thermospray Inlet",38), 
            new EnumLiteral("Thermospray Ionization",  47 ),
            new EnumLiteral("Thin Layer Chromatography", 18 ), 
            new EnumLiteral("Total Counts", 86 ),
            new EnumLiteral("Up", 69), 
            new EnumLiteral("Volts",88 ),
        };

        /// <summary>
        /// 90 entries; ms_string_to_enum searches indexes 0 to ENUM_COUNT - 1.
        /// </summary>
        internal int ENUM_COUNT { get { return ms_enums.Length; } }

        /// <summary>
        /// Linear scan by code, because ms_enums is ordered by literal rather than by code. A code
        /// with no entry returns null, for example 21 (separation_gc) or 92–94 (ms_data_uniform_t),
        /// and write_attributes then treats the attribute as absent.
        /// </summary>
        string ms_enum_to_string(int enum_value)
        {
            int indx;
           
            for (indx = 0; indx < ENUM_COUNT; indx++)
            {
                if (enum_value == ms_enums[indx].enum_value)
                {
                    return ms_enums[indx].literal_value;
                }
            }
            return null;
        }



        /// <summary>
        /// Binary search over the literals. It relies on ms_enums being in ascending order under
        /// the same current-culture string.Compare used here, so adding an entry out of order can
        /// hide it or its neighbours. Example for 'Volts': probes land on indexes 44, 67, 78, 84,
        /// 87 and 88, then 89 matches and 88 is returned.
        /// </summary>
        int ms_string_to_enum(string literal_value)
        {
            int ia = 0;//     /* bounds of search */
            int ib = ENUM_COUNT - 1;

            // A null literal, as from a failed or non-string attribute read, maps to MS_ERROR like
            // an unknown one.
            if (null == literal_value)
            {
                return MS_ERROR;
            }
			int mid;
            // The loop ends once ib < ia, meaning the literal is not in the table, and MS_ERROR
            // (-1) is returned.
            while (ib >= ia)
            { /* binary search */
                mid = (ib + ia) / 2;
                int i = string.Compare(literal_value, ms_enums[mid].literal_value);
                if (i < 0)
                {
                    ib = mid - 1;
                }
                else if (i > 0)
                {
                    ia = mid + 1;
                }
                else
                {
                    return ms_enums[mid].enum_value;
                }
            }
            return MS_ERROR;
        }

        #endregion ms_enums

        #region ms_types
 
        /// <summary>
        /// Pairs a netCDF numeric type with the matching ms_data_format_t for the two lookup
        /// helpers.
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
        /// Four pairs, scanned in order by format_to_datatype and datatype_to_format. NC_BYTE and
        /// NC_CHAR have no format and fall back to the caller's default.
        /// </summary>
        internal static Unnamed_MS_Types[] ms_types =
        {
            new Unnamed_MS_Types(nc_type.NC_SHORT,  ms_data_format_t.data_short ), 
            new Unnamed_MS_Types(nc_type.NC_INT,    ms_data_format_t.data_long ), 
            new Unnamed_MS_Types(nc_type.NC_FLOAT,  ms_data_format_t.data_float ), 
            new Unnamed_MS_Types(nc_type.NC_DOUBLE, ms_data_format_t.data_double ), 
        };


         /// <summary>
         /// Loop bound for the two type lookups; it follows the table length.
         /// </summary>
         internal static int nTypes
        {
            get { return ms_types.Length; }
        }

        #endregion ms_types

        /// <summary>
        /// Entry counts of the tables, passed to the generic loops as their nDefs or nAtts bounds.
        /// They are read from the arrays themselves, so adding a row needs no other change.
        /// </summary>
        internal int nDims { get { return ms_dimensions.Length; } }
        private int nError { get { return error_variables.Length; } }
        private static int nInst { get { return instrument_variables.Length; } }
        private static int nAdminA { get { return admin_attributes.Length; } }
        private static int nSamp { get { return sample_attributes.Length; } }
        private static int nTest { get { return test_attributes.Length; } }
        private static int nRaw { get { return raw_data_attributes.Length; } }


        /*
         *BEGIN SUBROUTINE NAME:    ms_associate_id()
         *
         *DESCRIPTION: Registers the file identifier in the client table so that
         *            its dimension and variable identifiers can be stored.
         *
         *
         *INPUT FORMAL PARAMTERS:    cdfid  -    MS file identifier returned by previous call 
         *                                    to ms_open_write() or ms_open_read().
         *
         */
        int ms_associate_id(int cdfid)
        {
            // Adds a client entry for cdfid unless one already exists. A second call for the same
            // id succeeds and leaves the existing dims, vars and has_times untouched.
            if (MS_ERROR != client_index(cdfid))
            {
                return MS_NO_ERROR;
            }
  
            // Array.Resize copies the existing references into an array one longer, so earlier
            // entries keep their identity.
            if (ms_client_count != 0)
            {
                try
                {
                    Array.Resize(ref ms_clients, ms_client_count + 1);
                }
                catch (ArgumentOutOfRangeException) 
                {
    
                    return MS_ERROR;
                }
            }
            else if ((ms_clients = new MS_Client_Data[1]) == null)
            {
                return MS_ERROR;
            }
            // The new entry goes at the old count, the first free slot after the resize.
            int ndx = ms_client_count;

            if ((ms_clients[ndx] = new MS_Client_Data()) == null)
            {

                return MS_ERROR;
            }
            // The count is raised only after the new entry is stored, keeping ms_client_count
            // equal to the array length.
            ms_client_count++;
            ms_clients[ndx].cdfid = cdfid;
            // Start with has_times false; write and read setup decide its real value later.
            ms_clients[ndx].has_times = false;
            ms_clients[ndx].total_count = 0;
            return MS_NO_ERROR;



        }


       /// <summary>
       /// Looks up each dimension of ms_dimensions by name, then point_number (required) and
       /// instrument_number (optional), storing ids and sizes in the client's dims. A missing name
       /// keeps the id returned by ncdimid and a size of 0.
       /// </summary>
       int ms_read_dimensions(int cdfid)

        {
            int indx, nc_id;
            int size;
            int ndx;

            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }

            // dims is a reference to the entry's object, so the writes below land in ms_clients.
            MS_Dimensions dims = ms_clients[ndx].dims;
            
            for (indx  = 0; indx < nDims; indx++) 
            {
              // Reset before each lookup so that a missing dimension records size 0 rather than
              // the previous dimension's size.
              size = 0;
              nc_id = AIACommon.ncdimid(cdfid, ms_dimensions[indx].name);
              if (MS_ERROR != nc_id) 
              {
                AIACommon.ncdiminq(cdfid, nc_id, (string)null, out size);
              }
              // Copy, modify, write back: GetByOffset hands out a struct copy, so assigning to
              // aDim alone would not change dims.
              ms_dim aDim =dims.GetByOffset((int)ms_dimensions[indx].offset);
              aDim.id = nc_id;
              aDim.size = size;
              dims.AssignByOffset((int)ms_dimensions[indx].offset, aDim);
            }

            // Direct field assignment works here because point_number_dim is a field of the class
            // instance, not a copy.
            dims.point_number_dim.id = AIACommon.ncdimid(cdfid, "point_number");
            if (MS_ERROR != dims.point_number_dim.id) 
            {
              AIACommon.ncdiminq(cdfid,dims.point_number_dim.id, (string)null, out dims.point_number_dim.size);
            }
            else 
            {
              // Without point_number there is no scan axis, so the open fails.
              return MS_ERROR;
            }
            // instrument_number is optional. When ncdimid returns MS_ERROR the id stays MS_ERROR,
            // which ms_read_variables checks before reading instrument variables.
            dims.instrument_number_dim.id = AIACommon.ncdimid(cdfid, "instrument_number");
            if (MS_ERROR != dims.instrument_number_dim.id) 
            {
              AIACommon.ncdiminq(cdfid, dims.instrument_number_dim.id, (string)null, out dims.instrument_number_dim.size);
            }

            return MS_NO_ERROR;

        }


       /// <summary>
       /// Defines the fixed string dimensions from ms_dimensions with their table sizes, then
       /// point_number sized nscans and, when instrument_count is positive, instrument_number. Must
       /// run in define mode, before any variable that uses these ids.
       /// </summary>
       int ms_write_dimensions(
                       int cdfid,
                       int nscans,
                       int instrument_count)
       {
           int indx, ndx;
           // nscans of 0 or less is rejected, since point_number must have at least one element.
           if (nscans <= MS_NO_ERROR)
           {
               return MS_ERROR;
           }

           if (MS_ERROR == (ndx = client_index(cdfid)))
           {
               return MS_ERROR;
           }
           MS_Dimensions dims = ms_clients[ndx].dims;

           for (indx = 0; indx < nDims; indx++)
           {
               // Same copy-and-write-back pattern as ms_read_dimensions, because aDim is a struct
               // copy.
               ms_dim aDim = dims.GetByOffset((int)ms_dimensions[indx].offset);
              if (MS_ERROR == (aDim.id = AIACommon.ncdimdef(cdfid,
                                                   ms_dimensions[indx].name,
                                                   ms_dimensions[indx].size)))
              {
                    return MS_ERROR;
              }
              // The size is taken from the table, not from netCDF, so it stays in step with what
              // was defined.
              aDim.size = ms_dimensions[indx].size;
              dims.AssignByOffset((int)ms_dimensions[indx].offset, aDim);
           }

           if (MS_ERROR ==
               (dims.point_number_dim.id =
                AIACommon.ncdimdef(cdfid, "point_number", (int)nscans))) 
           {
              return MS_ERROR;
           }
           // Recorded so that ms_write_TIC can check nTic against it.
           dims.point_number_dim.size = nscans;

           if (instrument_count > 0)
           {
              if (MS_ERROR ==  (dims.instrument_number_dim.id =
                        AIACommon.ncdimdef(cdfid, "instrument_number", instrument_count)))
              {
                    return MS_ERROR;
              }
              dims.instrument_number_dim.size = instrument_count;
           }
           else
           {
              // Marks instrument_number as absent with id MS_ERROR and size 0; ms_write_variables
              // then skips the instrument variables.
              dims.instrument_number_dim.id = MS_ERROR;
              dims.instrument_number_dim.size = MS_NO_ERROR;
           }

           return MS_NO_ERROR;
       }



        /*
         * FUNCTION NAME: ms_init_global 
         *
         * DESCRIPTION:  Initializes current values in the passed structures to 
         *               the default or NULL-value values.
         *
         * INPUT FORMAL PARAMTERS: clear -       passed on to init_attributes()
         *                         admin_data     Valid MS_Admin_Data object
         *                         sample_data    Valid MS_Sample_Data object
         *                         raw_data       Valid MS_Raw_Data_Global object
         */
        public void ms_init_global(
                          int clear,
                          MS_Admin_Data admin_data,
                          MS_Sample_Data sample_data,
                          MS_Raw_Data_Global raw_data)
        {
            // Resets the three objects to the defaults of their attribute tables: enumerated
            // attributes get their default code, other strings null, and numbers the -9999
            // sentinels. Null objects are skipped.
            if (null != admin_data)
            {
                init_attributes(admin_data, nAdminA, admin_attributes, clear);
            }

            if (null != sample_data)
            {
                init_attributes(sample_data, nSamp, sample_attributes, clear);
            }

            if (null != raw_data)
            {
                init_attributes(raw_data, nRaw, raw_data_attributes, clear);
            }


        }



        //* RETURNS:    MS_ERROR    The function encountered an error reading in the 
        //*                        global and 'indexed' data.
        //*
        //*            MS_NO_ERROR    The function successfully loaded the variable identifiers.

        private int ms_read_variables(int cdfid)
        {
            // Finds variable ids by name for an opened file: the error_log variable, the TIC
            // variables and, when instrument_number exists, the instrument variables.
            // ordinate_values must exist. Retention times must either be stored in
            // raw_data_retention or be derivable from the scalar timing variables.
            int ndx;

            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;
            // error_variables has one row, so this only looks up error_log; a missing one is not
            // an error here.
            if (MS_ERROR == (read_variables(cdfid, nError, vars, dims, error_variables)))
            {
                return MS_ERROR;
            }

            // These lookups take the names directly rather than from a table; each id lands in the
            // client's vars.
            vars.raw_data_retention_id = AIACommon.ncvarid(cdfid, "raw_data_retention");
            vars.ordinate_values_id = AIACommon.ncvarid(cdfid, "ordinate_values");
            if (MS_ERROR == vars.ordinate_values_id)
            {
                return MS_ERROR;
            }
            vars.actual_run_time_id = AIACommon.ncvarid(cdfid, "actual_run_time_length");
            vars.actual_sampling_interval_id = AIACommon.ncvarid(cdfid,
                                                     "actual_sampling_interval");
            vars.actual_delay_time_id = AIACommon.ncvarid(cdfid, "actual_delay_time");
            vars.detector_maximum_value_id = AIACommon.ncvarid(cdfid, "detector_maximum_value");
            vars.detector_minimum_value_id = AIACommon.ncvarid(cdfid, "detector_minimum_value");
            // Without raw_data_retention, the file must carry actual_run_time_length,
            // actual_sampling_interval and actual_delay_time; with it, none of them is required.
            if (MS_ERROR == vars.raw_data_retention_id)
            {
                if (MS_ERROR == vars.actual_run_time_id ||
                    MS_ERROR == vars.actual_sampling_interval_id ||
                    MS_ERROR == vars.actual_delay_time_id)
                {
                    return MS_ERROR;
                }
            }
            // Instrument variables are looked up only when the dimension was found, keeping their
            // ids at their previous values otherwise.
            if (MS_ERROR != dims.instrument_number_dim.id)
            {
                if (MS_ERROR == read_variables(cdfid, nInst, vars, dims, instrument_variables))
                {
                    return MS_ERROR;
                }
            }

            return MS_NO_ERROR;


        }

        /*
         *END SUBROUTINE NAME:        ms_read_variables()
         */




        private int ms_write_variables(int cdfid, bool do_times)
        {
            // In define mode, defines the error_log variable, raw_data_retention and
            // ordinate_values as float vectors over point_number, five float scalars, and the
            // instrument variables when instrument_number exists. Each id lands in the client's
            // vars for the later write calls.
            int[] dim_identifiers = new int[2];
            // A false do_times fails at once, so every file this method completes has
            // raw_data_retention and has_times true.
            if (!do_times)
            {
                //* Cannot write ordinate values without times.
                return MS_ERROR;
            }
            int ndx;




            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }
            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;
            // Recorded before any definition so that ms_write_TIC later writes the retention
            // vector.
            ms_clients[ndx].has_times = do_times;

            // The error_log variable uses the error_number and 64-byte dimension ids already
            // stored in dims.
            if (MS_ERROR == (write_variables(cdfid, nError, vars, dims, error_variables)))
            {
                return MS_ERROR;
            }

            // Both per-scan variables share the single point_number dimension, so
            // raw_data_retention and ordinate_values hold one value per scan.
            dim_identifiers[0] = dims.point_number_dim.id;

            if (do_times)
            {
                if (MS_ERROR == (vars.raw_data_retention_id =
                                 AIACommon.ncvardef(cdfid,
                                         "raw_data_retention",
                                         nc_type.NC_FLOAT,
                                         1,
                                         dim_identifiers)))
                {
                      return MS_ERROR;
                }
            }
            else
            {
                vars.raw_data_retention_id = MS_ERROR;
            }
            if (MS_ERROR == (vars.ordinate_values_id =
                             AIACommon.ncvardef(cdfid,
                                     "ordinate_values",
                                     nc_type.NC_FLOAT,
                                     1,
                                     dim_identifiers)))
            {
                return MS_ERROR;
            }

            // The five variables below are scalars defined with rank 0.
            dim_identifiers[0] = MS_NO_ERROR;
            if (MS_ERROR == (vars.actual_run_time_id =
                             AIACommon.ncvardef(cdfid,
                                   "actual_run_time_length",
                                   nc_type.NC_FLOAT,
                                   0,
                                   dim_identifiers)))
            {
              return MS_ERROR;
            }
            if (MS_ERROR == (vars.actual_delay_time_id =
                             AIACommon.ncvardef(cdfid,
                                   "actual_delay_time",
                                   nc_type.NC_FLOAT,
                                   0,
                                   dim_identifiers)))
            {
              return MS_ERROR;
            }
            if (MS_ERROR == (vars.actual_sampling_interval_id =
                             AIACommon.ncvardef(cdfid,
                                   "actual_sampling_interval",
                                   nc_type.NC_FLOAT,
                                   0,
                                   dim_identifiers))) 
            {
              return MS_ERROR;
            }
            if (MS_ERROR == (vars.detector_maximum_value_id =
                             AIACommon.ncvardef(cdfid,
                                   "detector_maximum_value",
                                   nc_type.NC_FLOAT,
                                   0,
                                   dim_identifiers))) 
            {
              return MS_ERROR;
            }
            if (MS_ERROR == (vars.detector_minimum_value_id =
                             AIACommon.ncvardef(cdfid,
                                   "detector_minimum_value",
                                   nc_type.NC_FLOAT,
                                   0,
                                   dim_identifiers))) 
            {
              return MS_ERROR;
            }
            // Instrument variables need instrument_number and the 32-byte dimension, so they are
            // defined only when instrument_number exists.
            if (MS_ERROR != dims.instrument_number_dim.id)
            {
                if (MS_ERROR == write_variables(cdfid, nInst, vars, dims, instrument_variables))
                {
                    return MS_ERROR;
                }
            }

            return MS_NO_ERROR;
         }

        /*
        * FUNCTION NAME: ms_read_TIC
        *
        * DESCRIPTION: Reads the Total Ion Chromatogram and its retention times. 
        *
        * INPUT FORMAL PARAMETERS:  cdfid -     identifies the succesfully open input file.
        *
        * OUTPUT FORMAL PARAMETERS: nTic  -     number of TIC entries (the point_number dimension).
        *                           tic   -     the TIC data.
        *                           rTime -     the retention times, read from the file or
        *                                       computed from delay time and sampling interval.
        *
        * RETURNS:        -1          The function encounted an error.
        *    
        *                  0           The function was successful in reading the TIC data.
        */
        public int ms_read_TIC(int cdfid, out int nTic, out float[] tic, out float[] rTime)
        {
            // Returns the point_number-length intensity vector from ordinate_values and a matching
            // retention-time vector. When the client's has_times is true the times are read from
            // raw_data_retention; otherwise each time is delay + i × interval. On any failure the
            // outputs are reset to 0 and null.
            int ndx;
            nTic = 0;
            tic = null;
            rTime = null;
            int[] corner = new int[2];
            int[] edges = new int[2];
            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }
            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;
            // The length comes from the dimension read when the file was opened, not from the data
            // itself.
            nTic = (int)dims.point_number_dim.size;

            if ((tic = new float[nTic]) == null)
            {
                nTic = 0;
                tic = null;
                return MS_ERROR;
            }
            if ((rTime = new float[nTic]) == null)
            {
                tic = null;
                nTic = 0;
                rTime = null;
                return MS_ERROR;
            }
            // Reads from element 0 for nTic elements, i.e. the whole vector.
            corner[0] = 0;
            edges[0] = nTic;
            if (MS_ERROR == AIACommon.ncvarget(cdfid,
                       (int)vars.ordinate_values_id,
                       corner,
                       edges,
                       tic))
            {
                tic = null;
                rTime = null;
                nTic = 0;
                return MS_ERROR;
            }
            // has_times is false right after ms_open_read, so call ms_read_global first if stored
            // times should be used.
            if (ms_clients[ndx].has_times)
            {
                if (MS_ERROR == AIACommon.ncvarget(cdfid,
                          vars.raw_data_retention_id,
                           corner,
                           edges,
                           rTime))
                {
                    tic = null;
                    rTime = null;
                    nTic = 0;
                    return MS_ERROR;
                }
            }
            else
            {
                int indx;
                nc_type rtyp;
                int rndim;
                int[] dims_u = new int[3];
                corner = new int[3];
                int rnatts;
                float actual_delay_time = 0.0F,
                      actual_sampling_interval = 0.0F;
                corner[0] = 0;
                // The scalar must be NC_FLOAT, because its value is unboxed as float below.
                if (MS_ERROR == AIACommon.ncvarinq(cdfid,
                           vars.actual_delay_time_id,
                           (string)null,
                           out rtyp,
                           out rndim,
                           dims_u,
                           out rnatts))
                {
                    tic = null;
                    rTime = null;
                    nTic = 0;
                    return MS_ERROR;
                }
                // ncvarget1 returns the value through a ref object seeded with a float.
                object dValue = actual_delay_time;
                if (nc_type.NC_FLOAT !=  rtyp || MS_ERROR == AIACommon.ncvarget1(cdfid, vars.actual_delay_time_id, corner, ref dValue))
                {

                    tic = null;
                    rTime = null;
                    nTic = 0;
                    return MS_ERROR;
                }
                actual_delay_time = (float)dValue;

                //* Calculate the retention times...

                if (MS_ERROR == AIACommon.ncvarinq(cdfid, vars.actual_sampling_interval_id, (string)null, out rtyp, out rndim, dims_u, out rnatts))
                {
                    tic = null;
                    rTime = null;
                    nTic = 0;
                    return MS_ERROR;
                }
                dValue = actual_sampling_interval;
                if (nc_type.NC_FLOAT != rtyp || MS_ERROR ==  AIACommon.ncvarget1(cdfid,
                           vars.actual_sampling_interval_id,
                           corner,
                           ref dValue))
                {
                    tic = null;
                    rTime = null;
                    nTic = 0;
                    return MS_ERROR;
                }
                actual_sampling_interval  = (float)dValue;

                // Rejects a series whose last time would pass 3.4e+38, about the largest float,
                // since the float times could not hold it. The check uses doubles, so the product
                // itself cannot overflow.
                if (actual_delay_time + ((double)actual_sampling_interval * (nTic)) > 3.4e+38)
                {
                    tic = null;
                    rTime = null;
                    nTic = 0;
                    return MS_ERROR;
                }

                float[] rTime_ = rTime;
                // Example: delay 0.5, interval 0.2 and nTic 3 give 0.5, 0.7 and 0.9.
                for (indx = 0; indx < nTic; indx++)
                {
                    rTime_[indx] = (float)((indx * actual_sampling_interval) + actual_delay_time);
                }
            }
            return MS_NO_ERROR;




        }
        /*
         *END SUBROUTINE NAME:        ms_read_TIC()
         */

        /*
        * FUNCTION NAME: ms_read_global
        *
        * DESCRIPTION:  Procedure to load in values from the NetCDF input file sharing
        *               administrative, sample and raw data attributes in the form of
        *               NetCDF 'global attributes'.
        *
        * INPUT FORMAL PARAMETERS:  cdfid -         identifies the succesfully open input file.
        *                           admin_data -    receives the administrative values.
        *                           sample_data -   receives the sample values.
        *                           raw_data -      receives the raw data values.
        *
        * OUTPUT PARAMETERS:     NONE
        *
        * RETURNS:        MS_ERROR     The function encountered an error reading in the 
        *                              dataset information.
        *
        *                 MS_NO_ERROR  The function was successful in reading the dataset information.
        */
        public int ms_read_global(
                          int cdfid, /* self explanatory */
                          MS_Admin_Data admin_data,
                          MS_Sample_Data sample_data,
                          MS_Raw_Data_Global raw_data)
        {
            // Fills the admin, sample and raw-data objects from global and ordinate_values
            // attributes, reads the error log row, then sets nscans, number_instrument_components
            // and the client's has_times. Must run before ms_read_TIC for stored times to be used.
            int ndx;

            // All three objects are required, because each is filled in turn and a null would stop
            // the later steps.
            if (null == admin_data || null == sample_data || null == raw_data)
            {
                return MS_ERROR;
            }

            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }
            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;

            // A missing mandatory attribute, or any present attribute with a type other than the
            // table's, fails the whole read and leaves the objects partly filled.
            if (MS_ERROR == read_attributes(cdfid,
                                    nAdminA,
                                    vars,
                                    admin_attributes,
                                    admin_data))
            {
                return MS_ERROR;
            }
            if (MS_ERROR == read_attributes(cdfid,
                                    nSamp,
                                   vars,
                                   sample_attributes,
                                   sample_data))
            {
                return MS_ERROR;
            }
            if (MS_ERROR == read_attributes(cdfid,
                                    nRaw,
                                    vars,
                                    raw_data_attributes,
                                    raw_data))
            {
                return MS_ERROR;
            }
            // Index -1 selects read_info's non-indexed path, which fills error_log from the
            // error_log variable.
            if (MS_ERROR == read_info(cdfid,
                                  vars,
                                  dims,
                                  -1,
                                  nError,
                                  admin_data,
                                  error_variables))
            {
                return MS_ERROR;
            }
            raw_data.nscans = (int)dims.point_number_dim.size;
            // Only a positive dimension id counts as present here; otherwise the count is set to
            // -1.
            if ((int)dims.instrument_number_dim.id > 0)
            {
                admin_data.number_instrument_components = (int)dims.instrument_number_dim.size;
            }
            else
            {
                admin_data.number_instrument_components = -1;
            }

            // Example: with the flag uniform_undetermined, a present raw_data_retention gives
            // has_times true; when it is missing but interval and delay exist, false; with
            // neither, the call fails. A determined flag decides directly: uniform_no means the
            // times are stored.
            if (raw_data.uniform_sampling_flag == ms_data_uniform_t.uniform_undetermined)
            {
                if (MS_ERROR != vars.raw_data_retention_id)
                {
                    ms_clients[ndx].has_times = true;
                }
                else if (MS_ERROR != vars.actual_sampling_interval_id && MS_ERROR != vars.actual_delay_time_id)
                {
                    ms_clients[ndx].has_times = false;
                }
                else
                {
                    return MS_ERROR;
                }
            }
            else
            {
                ms_clients[ndx].has_times = (ms_data_uniform_t.uniform_no == raw_data.uniform_sampling_flag);
            }
            // Mirrors the decision into raw_data so callers can see which kind of time axis
            // ms_read_TIC will return.
            raw_data.has_times = ms_clients[ndx].has_times;
            return MS_NO_ERROR;
        }

        /*
         *END SUBROUTINE NAME:        ms_read_global()
         */



        /*
         *BEGIN SUBROUTINE NAME:    ms_write_TIC()
         *
         *DESCRIPTION:  Writes the Total Ion Chromatogram, its retention times and the
         *              run, delay, interval and detector range values. 
         *
         *INPUT FORMAL PARAMETERS:  cdfid      -    identifies the succesfully open output file.
         *
         *                          nTic       -    number of TIC entries; must equal the
         *                                          point_number dimension.
         *
         *                          tic        -    the TIC data.
         *
         *                          rTime      -    the retention time data.
         *
         *OUTPUT FORMAL PARAMTERS:    NONE
         *
         *RETURNS:        MS_ERROR    The function encounted an error.
         *
         *                MS_NO_ERROR The function was successful in writing the TIC data.
         */

        public int ms_write_TIC(int cdfid,
                       int nTic,
                       float fDetMax,
                       float fDetMin,
                       float fDly,
                       float fRun,
                       float fInterv,
                       float[] tic,
                       float[] rTime)
        {
            // Writes the five timing and detector scalars, the TIC vector and, when has_times, the
            // retention vector. nTic must equal point_number's size, fixed by nscans in
            // ms_open_write. The file must be in data mode, as ms_open_write and ms_write_global
            // leave it.
            int ndx;
            int[] corner = new int[2],
                edges = new int[2];
            


            // Both arrays are required even when has_times is false and rTime is not written.
            if (0 == nTic || null == tic || null == rTime)
            {
                return MS_ERROR;
            }

            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;
            

            // Example: a file opened with nscans 100 accepts only nTic 100.
            if (nTic != dims.point_number_dim.size)
            {
                return MS_ERROR;
            }

            corner[0] = 0;
            // Each scalar is written through ncvarput1 with a zero corner; a failure stops before
            // the vectors are written.
            if (MS_ERROR == AIACommon.ncvarput1(cdfid, vars.actual_run_time_id, corner, fRun))
            {
                return MS_ERROR;
            }
            if (MS_ERROR == AIACommon.ncvarput1(cdfid, vars.actual_sampling_interval_id, corner, fInterv))
            {
                return MS_ERROR;
            }
            if (MS_ERROR == AIACommon.ncvarput1(cdfid, vars.actual_delay_time_id, corner, fDly))
            {
                return MS_ERROR;
            }
            if (MS_ERROR == AIACommon.ncvarput1(cdfid, vars.detector_maximum_value_id, corner, fDetMax))
            {
                return MS_ERROR;
            }
            if (MS_ERROR == AIACommon.ncvarput1(cdfid, vars.detector_minimum_value_id, corner, fDetMin))
            {
                return MS_ERROR;
            }

            corner[0] = 0;
            edges[0] = nTic;
            if (MS_ERROR == AIACommon.ncvarput(cdfid, vars.ordinate_values_id, corner, edges, tic))
            {
                return MS_ERROR;
            }
            // The retention vector is skipped when has_times is false; files built by
            // ms_open_write always have it true.
            if (ms_clients[ndx].has_times &&
               MS_ERROR == AIACommon.ncvarput(cdfid,
                             vars.raw_data_retention_id,
                             corner,
                             edges,
                              rTime))
            {
                return MS_ERROR;
            }
            return MS_NO_ERROR;
        }


         /// <summary>
         /// Example: data_double gives NC_DOUBLE. A format with no ms_types entry returns
         /// default_type.
         /// </summary>
         static nc_type format_to_datatype(ms_data_format_t fmt, nc_type default_type)
         {
             for (int indx = 0; indx < nTypes; indx++)
             {
                 if (fmt == ms_types[indx].ms_fmt)
                 {
                     return ms_types[indx].cdf_type;
                 }
             }
             return default_type;
         }

         /// <summary>
         /// Example: NC_SHORT gives data_short; NC_CHAR or NC_BYTE return default_fmt.
         /// </summary>
         static ms_data_format_t datatype_to_format(nc_type typ, ms_data_format_t default_fmt)
         {
             for (int indx = 0; indx < nTypes; indx++)
             {
                 if (typ == ms_types[indx].cdf_type)
                 {
                     return ms_types[indx].ms_fmt;
                 }
             }
             return default_fmt;
         }

        /// <summary>
        /// Stores the null sentinel for a netCDF type: NC_BYTE gets a boxed byte 0xFF, NC_INT and
        /// NC_SHORT a boxed int -9999, and NC_FLOAT and NC_DOUBLE a boxed float -9999.0F. The
        /// receiving AssignByOffset must accept those boxed types; MS_Raw_Data_Global's
        /// float-or-double branches handle the NC_DOUBLE case. NC_CHAR and other types store
        /// nothing.
        /// </summary>
        static void put_default(nc_type datatype, IAddressable values, uint offset)
        {

            switch (datatype)
            {
                case nc_type.NC_BYTE:
                    values.AssignByOffset(offset, MS_NULL_BYTE);
                    return ;
                case nc_type.NC_INT:
                    values.AssignByOffset(offset, MS_NULL_INT);
                    return ;
                case nc_type.NC_SHORT:
                    values.AssignByOffset(offset, MS_NULL_INT);
                    return ;
                case nc_type.NC_FLOAT:
                    values.AssignByOffset(offset, MS_NULL_FLT);
                    return ;
                case nc_type.NC_DOUBLE:
                    values.AssignByOffset(offset, MS_NULL_FLT);
                    return ;
            }
        }

        /// <summary>
        /// Allocates npts elements of the managed type that matches the netCDF type; NC_BYTE,
        /// NC_CHAR and other types return null.
        /// </summary>
        static object make_array(int npts, nc_type datatype )
         {
             switch(datatype)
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
        /// Resets values through its MakeNull; the result depends only on that method.
        /// </summary>
        static void init_indexed_variables(INetCDFNullable values, int nDefs, MS_Variable_Data[] defs, bool clear)
        {
            values.MakeNull();
        }


        /// <summary>
        /// For each table row, translates its dimension keys into the dimension ids held in dimens,
        /// defines the variable with ncvardef, and stores the returned id in varbls at the row's
        /// offset. The dimensions must already be defined, so ms_write_dimensions runs first. At
        /// most three dimensions fit in dim.
        /// </summary>
        int write_variables(
                            int cdfid,//   /* self explanatory */
                            int nDefs,/*  number of entries in 'defs'   */
                            MS_Variables varbls,
                            MS_Dimensions dimens,
                            MS_Variable_Data[] defs)

        {
            int[] dim = new int[3];
            int indx,
                indx2;



            if (nDefs <= 0 ||
                null == varbls ||
                null == dimens ||
                null == defs)
            {
                return MS_ERROR;
            }

            for (indx = 0; indx < nDefs; indx++)
            {
                // Only the first ndim slots are filled, in the row's dimension order, so the first
                // key becomes the outer dimension.
                for (indx2 = 0; indx2 < defs[indx].ndim; indx2++)
                {
                    dim[indx2] = dimens.GetByOffset(defs[indx].dim[indx2]).id;
                }
                // MS_Variables.AssignByOffset throws if the row's offset has no slot.
                varbls.AssignByOffset(defs[indx].offset, AIACommon.ncvardef(cdfid, defs[indx].name, defs[indx].datatype, defs[indx].ndim, dim));
            }
            return MS_NO_ERROR;
        }

        /// <summary>
        /// Looks each table row's variable up by name and stores whatever ncvarid returns in
        /// varbls; other code compares that value with MS_ERROR to mean "missing".
        /// </summary>
        int read_variables(int cdfid,/*  self-explanatory */
                            int nDefs,    /*  length of 'defs[]'  */
                            MS_Variables varbls,
                            MS_Dimensions dimens,
                            MS_Variable_Data[] defs)
        {

            // A non-positive count or any null argument returns MS_ERROR before anything is
            // stored.
            if (nDefs <= 0 ||
                null == varbls ||
                null == dimens ||
                null == defs)
            {
                return MS_ERROR;
            }
            for (int indx = 0; indx < nDefs; indx++)
            {
                varbls.AssignByOffset(defs[indx].offset, AIACommon.ncvarid(cdfid, defs[indx].name));
            }
            return MS_NO_ERROR;
        }


        /// <summary>
        /// Example: for MS_Sample_Data, sample_state gets 8 (state_other) and the other thirteen
        /// strings get null. Numeric rows go through put_default. Returns silently when atts or
        /// values is null.
        /// </summary>
        private static void init_attributes(IAddressable values,
                                            int nAtts,
                                            MS_Attribute_Data[] atts,
                                            int clear)
        {
            int indx;
            if (null == atts || null ==  values)
            {
                return;
            }
            for (indx = 0; indx < nAtts; indx++)
            {
                if (nc_type.NC_CHAR == atts[indx].datatype)
                {
                    // Enumerated attributes get their default code as a boxed int, which the enum
                    // members accept.
                    if (atts[indx].enumerated != 0)
                    {
                        values.AssignByOffset(atts[indx].offset, atts[indx].default_value);
                    }
                    else
                    {
                        // Non-enumerated strings are cleared so that write_attributes skips them
                        // unless the caller sets a value.
                        values.AssignByOffset(atts[indx].offset, (string)null);
                    }

                }
                else
                {
                    // Numbers get the -9999 sentinel of their type, so write_attributes also skips
                    // them until set.
                    put_default(atts[indx].datatype, values, atts[indx].offset);
                }
            }
        }

        /*
         *END SUBROUTINE NAME:        init_attributes()
         */



        /* RETURNS:    MS_ERROR    The function encountered an error writing out the
         *                        global attributes.
         *
         *            MS_NO_ERROR    The function successfully wrote out the attributes
         *                        that hold a value.
         */
        int write_attributes(int cdfid,/* self explanatory */
                       int nAtt,  /* length of atts[]  */
                       MS_Variables varbls,
                       MS_Attribute_Data[] atts,
                       IAddressable values)


        {
            // For each table row, fetches the member, converts it to the attribute's value array,
            // skips values that are null or equal the sentinel, finds the owning variable
            // (MS_ERROR for global) and writes the attribute. A type outside the six handled
            // returns MS_ERROR at once, leaving earlier attributes written.
            int length = 1;
            int indx;
            if (nAtt <= 0 ||
                null == varbls ||
                null == atts ||
                null ==  values)
            {
                return MS_ERROR;
            }
            for (indx = 0; indx < nAtt; indx++)
            {
                int varId;
                double dValue=0.0;
                bool valid = true;
                object newval = null;
                nc_type dataType = atts[indx].datatype;
                switch(dataType)
                {
                    case nc_type.NC_CHAR:
                        // Enumerated members are turned from code back into their literal, so 83
                        // becomes 'Seconds'; a code with no literal gives null and is skipped.
                        if (atts[indx].enumerated != 0)
                        {
                            newval = ms_enum_to_string((int)values.RetrieveByOffset(atts[indx].offset));
                        }
                        else
                        {
                            newval = values.RetrieveByOffset(atts[indx].offset);
                        }

                        if (null == newval)
                        {
                            valid = false;
                        }
                        else
                        {
                            // Length counts one byte beyond the text, so 'English' is written with
                            // length 8.
                            length = (newval as string).Length + 1;
                        }
                        break;
                    case nc_type.NC_BYTE:
                        length = 1;
                        newval = values.RetrieveByOffset(atts[indx].offset);
                        // The int value is tested against -9999 before being narrowed into a
                        // one-byte array.
                        int bValue = (int)newval;
                        if (MS_NULL_INT == bValue)
                        {
                            valid = false;
                        }
                        newval = new byte[1] { (byte)newval };
                        break;
                    case  nc_type.NC_SHORT:
                        length = 1;
                        newval = values.RetrieveByOffset(atts[indx].offset);
                        short s16Value = (short)newval;
                        // The short is widened and compared with -9999, the value put_default and
                        // MakeNull use.
                        if (MS_NULL_INT == (int)s16Value)
                        {
                            valid = false;
                        }
                        newval = new short[1] {(short)newval};
                        break;
                    case nc_type.NC_INT:
                        length = 1;
                        newval = values.RetrieveByOffset(atts[indx].offset);
                        int s32Value = (int)newval;
                        if (MS_NULL_INT == (int)s32Value)
                        {
                            valid = false;
                        }
                        newval = new int[1]{s32Value};
                        break;
                    // The null test truncates toward zero, so any value above -10000 and at most
                    // -9999, such as -9999.4, counts as absent.
                    case nc_type.NC_FLOAT:
                        length = 1;
                        newval = values.RetrieveByOffset(atts[indx].offset);
                        float fValue = (float)newval;
                        dValue = fValue;
                        if (MS_NULL_INT == (int)dValue)
                        {
                            valid = false;
                        }
                        newval = new float[1] { fValue };
                        break;
                    case nc_type.NC_DOUBLE:
                        length = 1;
                        newval = values.RetrieveByOffset(atts[indx].offset);
                        // Same truncating null test as NC_FLOAT: -9999.7 is skipped, -10000.0 is
                        // written.
                        dValue = (double)newval;
                        if (MS_NULL_INT == (int)dValue)
                        {
                            valid = false;
                        }
                        newval = new double[1] { dValue };
                        break;
                    default:
                        return MS_ERROR;
                }


                if (valid)
                {
                    // MS_ERROR as the owner id means a global attribute; otherwise the owner's id
                    // comes from varbls, for example ordinate_values for scale_factor.
                    if (MS_ERROR == atts[indx].id)
                    {
                        varId = MS_ERROR;
                    }
                    else
                    {
                        varId = (int)varbls.RetrieveByOffset((uint)atts[indx].id);
                    }

                    if (MS_ERROR == AIACommon.ncattput(cdfid,
                                            varId,
                                            atts[indx].name,
                                            atts[indx].datatype,
                                            length,
                                            newval))
                    {
                        return MS_ERROR;
                    }

                }

            }
            return MS_NO_ERROR;
        }
        /*
         *END SUBROUTINE NAME:        write_attributes()  
         */




        /*
         * RETURNS:    MS_ERROR    The function encountered an error reading in the
         *                        global attributes.
         *
         *            MS_NO_ERROR    The function successfully loaded the global attributes.
         */
        int read_attributes(int cdfid,/* open the cdf reference  */
                            int nAtts,/* length of atts[]  */
                            MS_Variables varbls,
                            MS_Attribute_Data[] atts,
                            IAddressable values)
        {

            // For each row: locate the owner, inquire, validate type and mandatory flag, then read
            // and store the value or store the default. Enumerated strings are stored as codes
            // from ms_string_to_enum, which yields MS_ERROR (-1) for an unknown literal.
            if (nAtts <= 0 ||
                null == varbls ||
                null == atts ||
                null ==  values)
            {
                return MS_ERROR;
            }

            int indx;
            for (indx = 0; indx < nAtts; indx++)
            {
                bool att_status;
                int varId;
                nc_type att_type;
                int length;

                if (MS_ERROR == atts[indx].id)
                {
                    varId = MS_ERROR;
                }
                else
                {
                    // Retrieve, not RetrieveByOffset, returns the int id directly, and throws for
                    // a key it does not know.
                    varId = varbls.Retrieve((uint)atts[indx].id);
                }

                if (MS_ERROR == AIACommon.ncattinq(cdfid, varId, atts[indx].name, out att_type, out length))
                {
                    att_status = false;
                }
                else
                {
                    att_status = true;
                }

                // A present attribute whose type differs from the table fails the read, for
                // example scale_factor stored as NC_FLOAT where the table expects NC_DOUBLE.
                if (att_status && att_type != atts[indx].datatype)
                {
                    return MS_ERROR;

                }
                // Mandatory rows must be present; optional ones fall through to their defaults
                // below.
                if (0 != atts[indx].mandatory && !att_status)
                {
                    return MS_ERROR;
                }
                nc_type testType = atts[indx].datatype;
                switch(testType)
                {
                    case nc_type.NC_CHAR:
                        {
                            if (att_status)
                            {

                                object objectToAssign = null;
                                if (MS_ERROR == AIACommon.ncattget(cdfid, varId, atts[indx].name, out objectToAssign))
                                {

                                    return MS_ERROR;
                                }
                                if (0 != atts[indx].enumerated)
                                {
                                    // The literal is mapped to its code, so 'Solid' stores 3 into
                                    // sample state.
                                    values.AssignByOffset(atts[indx].offset, ms_string_to_enum(objectToAssign as string));
                                }
                                else
                                {
                                    string l = objectToAssign as string;
                                    values.AssignByOffset(atts[indx].offset, l);

                                }
                            }
                            else
                            {
                                // An absent enumerated attribute gets the row's default code, the
                                // same value init_attributes would set.
                                if (0 != atts[indx].enumerated)
                                {
                                    values.AssignByOffset(atts[indx].offset, atts[indx].default_value);
                                }
                                else
                                {
                                    // An absent plain string is stored as null, clearing any
                                    // earlier value.
                                    values.AssignByOffset(atts[indx].offset, (string)null);
                                }

                            }
                            break;
                        }

                    case nc_type.NC_BYTE:
                        {
                            byte data = MS_NULL_BYTE;
                            if (att_status)
                            {
                                object objectToAssign = null;
                                if (MS_ERROR == AIACommon.ncattget(cdfid, varId, atts[indx].name, out objectToAssign))
                                {
                                    return MS_ERROR;
                                }
                                // Numeric attributes come back from ncattget as an object array;
                                // only the first element is used, so extra values are ignored.
                                data = (byte)((objectToAssign as object[])[0]);
                            }
                            values.AssignByOffset(atts[indx].offset, data);
                            break;
                        }

                    case nc_type.NC_SHORT:
                        {
                            // An absent short attribute stores -9999 narrowed to short.
                            short data = (short)MS_NULL_INT;
                            if (att_status)
                            {
                                object objectToAssign = null;
                                if (MS_ERROR == AIACommon.ncattget(cdfid, varId, atts[indx].name, out objectToAssign))
                                {
                                    return MS_ERROR;
                                }
                                data = (short)((objectToAssign as object[])[0]);
                            }
                            values.AssignByOffset(atts[indx].offset, data);
                            break;
                        }

                    case nc_type.NC_INT:
                        {
                            int data = (int)MS_NULL_INT;
                            if (att_status)
                            {
                                object objectToAssign = null;
                                if (MS_ERROR == AIACommon.ncattget(cdfid, varId, atts[indx].name, out objectToAssign))
                                {
                                    return MS_ERROR;
                                }
                                data = (int)((objectToAssign as object[])[0]);
                            }
                            values.AssignByOffset(atts[indx].offset, data);
                            break;
                        }

                    case nc_type.NC_FLOAT:
                        {
                            // An absent float stores MS_NULL_FLT; present ones are unboxed from
                            // the first array element.
                            float data = MS_NULL_FLT;
                            if (att_status)
                            {
                                object objectToAssign = null;
                                if (MS_ERROR == AIACommon.ncattget(cdfid, varId, atts[indx].name, out objectToAssign))
                                {
                                    return MS_ERROR;
                                }
                                data = (float)((objectToAssign as object[])[0]);
                            }
                            values.AssignByOffset(atts[indx].offset, data);
                            break;
                        }

                    case nc_type.NC_DOUBLE:
                        {
                            // MS_NULL_FLT widened to double, i.e. -9999.0, marks an absent double.
                            double data = MS_NULL_FLT;
                            if (att_status)
                            {
                                object objectToAssign = null;
                                if (MS_ERROR == AIACommon.ncattget(cdfid, varId, atts[indx].name, out objectToAssign))
                                {
                                    return MS_ERROR;
                                }
                                data = (double)((objectToAssign as object[])[0]);
                            }
                            values.AssignByOffset(atts[indx].offset, data);
                            break;
                        }

                    default:
                        return MS_ERROR;
                };
            }

            return MS_NO_ERROR;


        }



        /*
         *END SUBROUTINE NAME: read_attributes()
         */



        //*BEGIN SUBROUTINE NAME:    write_info()

        /* RETURNS:        MS_ERROR     The function encountered an error.
         *
         *                 MS_NO_ERROR  The function successfully wrote out the indexed (or "data_info")
         *                         data a 'data_info' variable at a time.
         */
        int write_info(
                          int cdfid,/* self explanatory */
                          MS_Variables varbls,/* information for all variables */
                          MS_Dimensions dimens,/* information for all dimensions */
                          int index,     /* index of data_info to write out */
                          int nvals,/* number of entries in var_data  */
                          IAddressable values,/* data to write out */
                          MS_Variable_Data[] var_data) /* variable information */
        {

            // Writes the variables described by var_data from values. index < 0 writes non-indexed
            // variables: scalars, one-dimensional strings or arrays, and two-dimensional strings
            // row by row. index >= 0 writes row index of each variable, as ms_write_instrument
            // does with inst_no.
            int indx, index2;
            int[] dimid = new int[2];
            int[] count = new int[2];
            if (null == varbls ||
                null == dimens ||
                null == values ||
                null == var_data)
            {
                return MS_ERROR;
            }

            for (indx = 0; indx < nvals; indx++)
            {

                // The variable id comes from the row's MS_Variables slot, set by write_variables
                // at open time.
                int varId = (int)varbls.RetrieveByOffset(var_data[indx].offset);
                if (index < 0)
                {
                    // Rank 0 means a scalar, which cannot be a character variable.
                    if (0 == var_data[indx].ndim)
                    {
                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            return MS_ERROR;
                        }
                        dimid[0] = 0;
                        // Scalars are fetched as a boxed int and written as such; other boxed
                        // types throw at the cast.
                        int value = (int)values.RetrieveByOffset((uint)var_data[indx].data_offset);
                        if (MS_ERROR == AIACommon.ncvarput1(cdfid, varId, dimid, value))
                        {
                            return MS_ERROR;
                        }
                    }
                    else if (1 == var_data[indx].ndim)
                    {
                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            // count[0] is the variable's string length, taken from its dimension
                            // size.
                            count[0] = dimens.GetByOffset(var_data[indx].dim[0]).size;
                            if (MS_ERROR == ms_write_string_variable(cdfid,
                                                        varId,
                                                        index,
                                                        MS_ERROR,
                                                        count[0],
                                                        (string)values.RetrieveByOffset((uint)var_data[indx].data_offset)))
                            {
                                return MS_ERROR;
                            }
                        }
                        else
                        {
                            dimid[0] = 0;
                            count[0] = dimens.GetByOffset(var_data[indx].dim[0]).size;
                            // Non-character vectors must be supplied as byte[] by the data object.
                            byte[] vals= (byte[])values.RetrieveByOffset((uint)var_data[indx].data_offset);
                            if (MS_ERROR == AIACommon.ncvarput(cdfid,
                                                    varId,
                                                    dimid,
                                                    count,
                                                    vals))
                            {
                                return MS_ERROR;
                            }

                        }
                    }
                    else if (2 == var_data[indx].ndim)
                    {
                        if (nc_type.NC_CHAR != var_data[indx].datatype)
                        {
                            return MS_ERROR;
                        }
                        // Row r's text comes from the member at data_offset + r. For
                        // error_variables, row 0 is MS_Admin_Data.error_log; later keys have no
                        // case, return null and are written as blank rows.
                        int nr = dimens.GetByOffset(var_data[indx].dim[0]).size;
                        for (index2 = 0; index2 < nr; index2++)
                        {
                            count[0] = dimens.GetByOffset(var_data[indx].dim[1]).size;
                            if (MS_ERROR == ms_write_string_variable(cdfid,
                                                         varId,
                                                         index2,
                                                         MS_ERROR,
                                                         count[0],
                                                         (string)(values.RetrieveByOffset((uint)(var_data[indx].data_offset + index2)))))
                            {
                                return MS_ERROR;
                            }
                        }
                    }
                    else
                    {
                        return MS_ERROR;
                    }
                }
                else
                {
                    // An indexed write needs a variable with at least one dimension to index into.
                    if (0 == var_data[indx].ndim)
                    {
                        return MS_ERROR;
                    }
                    if (1 == var_data[indx].ndim)
                    {
                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            return MS_ERROR;
                        }
                        // The index selects the element of a one-dimensional numeric variable.
                        dimid[0] = index;

                        // The scalar is wrapped in a one-element array of its own type; anything
                        // not double or short is cast to int.
                        object vals = values.RetrieveByOffset((uint)var_data[indx].data_offset);
                        if (vals is double)
                            vals = new double[] { (double)vals };
                        else if (vals is short)
                            vals = new short[] { (short)vals };
                        else
                            vals = new int[] { (int)vals };

                        if (MS_ERROR == AIACommon.ncvarput1(cdfid, varId, dimid, vals))
                        {
                            return MS_ERROR;
                        }
                    }
                    else if (2 == var_data[indx].ndim)
                    {
                        count[0] = 1;
                        // The row length is the second dimension's size, 32 for every instrument
                        // variable.
                        count[1] = dimens.GetByOffset(var_data[indx].dim[1]).size;
                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            // Example: inst_no 1 and 'GC-MS' write bytes [1, 0..31] as 'GC-MS'
                            // followed by 27 spaces.
                            if (MS_ERROR == ms_write_string_variable(cdfid,
                                                      varId,
                                                      index,
                                                      MS_ERROR,
                                                      count[1],
                                                     (string)(values.RetrieveByOffset((uint)var_data[indx].data_offset))))
                            {
                                return MS_ERROR;
                            }
                        }
                        else
                        {
                            dimid[0] = index;
                            dimid[1] = 0;
                            // Non-character rows must be supplied as byte[] of the row length.
                            byte[] vals = (byte[])values.RetrieveByOffset((uint)var_data[indx].data_offset);
                            if (MS_ERROR == AIACommon.ncvarput(cdfid,
                                                    varId,
                                                    dimid,
                                                    count,
                                                    vals))
                            {
                                return MS_ERROR;
                            }
                        }
                    }
                    else
                    {
                        return MS_ERROR;
                    }
                }
            }
            return MS_NO_ERROR;
        }
        /*
         *END SUBROUTINE NAME:        write_info() 
         */




        /*
         *BEGIN SUBROUTINE NAME:        read_info() 

         * RETURNS:     MS_ERROR          The function encounted an error in reading 
         *                                the 'data_info' variables.
         *
         *              MS_NO_ERROR       The function was successful in reading the 'data_info'
         *                                data a 'data_info' variable at a time.
         */
        int read_info(
                         int cdfid,/* self explanatory  */
                         MS_Variables varbls,/* self explanatory  */
                         MS_Dimensions dimens, /* self explanatory  */
                         int index,         /* indexed value to load */
                         int nvals, /* number of entries in var_data */
                         IAddressable values,/* put data here */
                         MS_Variable_Data[] var_data) /* variable information */
        {
            // Mirror of write_info for reading: checks each variable's stored type and rank
            // against var_data, then fills values with strings, arrays or scalars, using
            // put_default sentinels where a non-string variable is missing.
            int indx, index2;
            
            nc_type var_type;
            int nvdims;
            int natts;
            int[] vdims = new int[3];
            bool att_status;
            int[] count = new int[3];
            int[] dimid = new int[3];

            if (nvals <= 0 ||
                null == varbls ||
                null == dimens ||
                null == values ||
                null == var_data)
            {
                return MS_ERROR;
            }

            for (indx = 0; indx < nvals; indx++)
            {

                object objValue;
                // The id may be MS_ERROR for a variable that was not found at open time; the
                // inquiry below then fails and the variable is treated as missing.
                int varid = (int)varbls.RetrieveByOffset(var_data[indx].offset);
                // A failed inquiry means the variable is absent; type and rank are checked only
                // when it is present.
                if (MS_ERROR == AIACommon.ncvarinq(cdfid, varid, (string)null, out var_type, out nvdims, vdims, out natts))
                {
                    att_status = false;
                }
                else
                {
                    att_status = true;
                }

                if (att_status)
                {
                    if (var_type != var_data[indx].datatype)
                    {
                        return MS_ERROR;
                    }
                    if (nvdims != var_data[indx].ndim)
                    {
                        return MS_ERROR;
                    }

                }

                if (index < 0)
                {
                    if (0 == var_data[indx].ndim)
                    {

                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            return MS_ERROR;
                        }
                        // A missing scalar gets the type's sentinel through put_default.
                        if (att_status)
                        {
                            dimid[0] = 0;
                            objValue = values.RetrieveByOffset((uint)var_data[indx].data_offset);
                            if (MS_ERROR == AIACommon.ncvarget1(cdfid, varid, dimid,ref objValue))
                            {
                                return MS_ERROR;
                            }
                        }
                        else
                        {
                            put_default(var_data[indx].datatype, values, (uint)var_data[indx].data_offset);
                        }

                    }
                    else if (1 == var_data[indx].ndim)
                    {
                        count[0] = dimens.GetByOffset(var_data[indx].dim[0]).size;
                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            // Strings are read whether or not the variable was found;
                            // ms_read_string_variable returns null on a failed read, and that null
                            // is what gets stored.
                            values.AssignByOffset((uint)var_data[indx].data_offset, ms_read_string_variable(cdfid, varid, index, MS_ERROR, count[0]));
                            continue;
                        }
                        if (att_status)
                        {
                            dimid[0] = 0;
                            // The data object's member must already be an array of the right
                            // length, because ncvarget fills the object it is given.
                            if (MS_ERROR == AIACommon.ncvarget(cdfid,
                                                    varid,
                                                    dimid,
                                                    count,
                                                    values.RetrieveByOffset((uint)var_data[indx].data_offset)))
                            {
                                return MS_ERROR;
                            }
                            continue;
                        }
                        else
                        {
                            // A missing numeric vector gets a sentinel stored at each key from
                            // data_offset to data_offset + count - 1.
                            for (index2 = 0; index2 < count[0]; index2++)
                            {
                                put_default(var_data[indx].datatype, values, (uint)(var_data[indx].data_offset + index2));
                            }

                            continue;
                        }

                    }
                    else if (2 == var_data[indx].ndim)
                    {
                        if (nc_type.NC_CHAR != var_data[indx].datatype)
                        {
                            return MS_ERROR;
                        }
                        count[0] = dimens.GetByOffset(var_data[indx].dim[0]).size;
                        for (index2 = 0; index2 < count[0]; index2++)
                        {
                            values.AssignByOffset((uint)(var_data[indx].data_offset + index2),
                                    ms_read_string_variable(cdfid,
                                                             varid,
                                                             index2,
                                                             MS_ERROR,
                                                             count[0]));
                        }
                        continue;
                    }
                    else
                    {
                        return MS_ERROR;
                    }
                }
                else
                {
                    // As in write_info, an indexed read needs a dimensioned variable.
                    if (0 == var_data[indx].ndim)
                    {
                        return MS_ERROR;
                    }
                    if (1 == var_data[indx].ndim)
                    {
                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            return MS_ERROR;
                        }
                        dimid[0] = index;
                        if (att_status)
                        {
                            object objectToAssign =null;
                            double d = 0.0;
                            int l = 0;
                            short[] s = new short[1];

                            // The seed passed by ref is a short[1], an int or a double depending
                            // on the type; for NC_SHORT the value is then taken from s[0].
                            switch (var_data[indx].datatype)
                            {
                                case nc_type.NC_SHORT:
                                    objectToAssign = s;
                                    break;
                                case nc_type.NC_INT:
                                    objectToAssign = l;
                                    break;
                                case nc_type.NC_FLOAT:                              
                                case nc_type.NC_DOUBLE:
                                default:
                                    objectToAssign = d;
                                    break;
                            }
                                if (MS_ERROR == AIACommon.ncvarget1(cdfid, varid, dimid, ref objectToAssign))
                                {
                                    return MS_ERROR;
                                }
                            if(nc_type.NC_SHORT == var_data[indx].datatype)
                            {
                                objectToAssign = s[0];
                            }
                            values.AssignByOffset((uint)var_data[indx].data_offset, objectToAssign);
                        }
                        else
                        {

                            // A missing indexed scalar gets the type's sentinel.
                            put_default(var_data[indx].datatype, values, (uint)var_data[indx].data_offset);
                        }

                    }
                    else if (2 == var_data[indx].ndim)
                    {
                        count[0] = 0;
                        count[1] = dimens.GetByOffset(var_data[indx].dim[1]).size;
                        // Example: ms_read_instrument with inst_no 1 reads 32 bytes of row 1 from
                        // each instrument variable, trimmed, into the matching MS_Instrument_Data
                        // string.
                        if (nc_type.NC_CHAR == var_data[indx].datatype)
                        {
                            values.AssignByOffset((uint)var_data[indx].data_offset,
                                    ms_read_string_variable(cdfid,
                                                               varid,
                                                               index,
                                                               MS_ERROR,
                                                               count[1]));
                        }
                        else if (att_status)
                        {
                            dimid[0] = index;
                            dimid[1] = 0;
                            if (MS_ERROR == AIACommon.ncvarget(cdfid,
                                                    varid,
                                                    dimid,
                                                    count,
                                                    values.RetrieveByOffset((uint)var_data[indx].data_offset)))
                            {
                                return MS_ERROR;
                            }
                        }
                        else
                        {
                            // A missing numeric row gets a sentinel at each key of the row.
                            for (index2 = 0; index2 < count[1]; index2++)
                            {
                                put_default(var_data[indx].datatype, values, (uint)(var_data[indx].data_offset + index2));
                            }
                        }
                    }
                    else
                    {
                        return MS_ERROR;
                    }
                }
            }
            return MS_NO_ERROR;
        }
        /*
         *END SUBROUTINE NAME:        read_info() 
         */


        //*BEGIN SUBROUTINE NAME:        client_index()
         //* 
         //* Returns:      MS_ERROR             The function encountered an error
         //* 
         //*               0 or (int) index(+) The function successfuly found the client index.
        static int client_index(int cdfid)
        {
            // Linear search of ms_clients by cdfid; returns the array index (0 is valid) or
            // MS_ERROR when the table is empty or the id is not registered.
            if (null == ms_clients || 0 == ms_client_count)
            {
                return MS_ERROR;
            }

            for (int ndx = 0; ndx < ms_client_count; ndx++)
            {
                if (cdfid == ms_clients[ndx].cdfid)
                {
                    return ndx;
                }
            }
            return MS_ERROR;
        }

        /*
                Function Name:        ms_write_instrument()

                Description:        Write out the instrument component variables for the
                                    component numbered inst_data.inst_no.

                Input Formal Paramters: cdfid       Valid NetCDF file ID.
                                        inst_data   Instrument component data.

                Output Formal Paramters:        NONE.

                Returns:         MS_ERROR      The function failed.
                                 MS_NO_ERROR    The function was successful.
         */

        public int ms_write_instrument(int cdfid, MS_Instrument_Data inst_data)
        {
            // Writes inst_data's ten strings into row inst_data.inst_no of each instrument
            // variable. The file must have been opened with a positive instrument count, so the
            // variables exist, and must be in data mode.
            int ndx;

            if (null == inst_data)
            {
                return MS_ERROR;
            }

            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;

            // Passing inst_no as the index selects write_info's per-row path.
            if (MS_ERROR == write_info(cdfid,
                              vars,
                              dims,
                              inst_data.inst_no,
                              nInst,
                              inst_data,
                              instrument_variables))
            {
                return MS_ERROR;
            }

            return MS_NO_ERROR;
        }

        /*
                Function Name: ms_read_instrument()

                Description: Load the NetCDF header instrument variable information
                            into the specialized structure MS_Instrument_Data.

                Input Formal Paramters: cdfid     Valid NetCDF file ID.
                                        inst_data.inst_no  Valid instrument number

                Output Formal Parameters:            inst_data    receives the instrument values.

                Return:        MS_ERROR        The instrument variables were not found in the 
                                               instrument NetCDF file.

           MS_NO_ERROR        The instrument variables were successfully read.
         */

        public int ms_read_instrument(
                        int cdfid,
                        MS_Instrument_Data inst_data)
        {
            // Reads row inst_data.inst_no of each instrument variable into inst_data's strings.
            // The row must lie below the instrument_number size.
            if (null == inst_data)
            {
                return MS_ERROR;
            }

            int ndx;
            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }
            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;

            // Example: with an instrument_number size of 2, inst_no 0 and 1 are read and 2 fails.
            if (inst_data.inst_no >= dims.instrument_number_dim.size)
            {
                return MS_ERROR;
            }

            // read_info fills the ten strings in place; a failure can leave some of them updated
            // and others not.
            if (MS_ERROR == read_info(cdfid,
                                  vars,
                                  dims,
                                  inst_data.inst_no,
                                  nInst,
                                  inst_data,
                                  instrument_variables))
            {
                return MS_ERROR;
            }

            return MS_NO_ERROR;
        }

        /*
         *END SUBROUTINE NAME:        ms_read_instrument()  
         */


         /*
         *BEGIN SUBROUTINE NAME:        ms_init_global  
         *
         *DESCRIPTION:    Initializes current values in the passed structures to 
         *                the default or NULL-value values.
         *
         *INPUT FORMAL PARAMTERS:     clear -  passed on to init_attributes()
         *        admin_data     Valid MS_Admin_Data object
         *        sample_data      Valid MS_Sample_Data object
         *        test_data      Valid MS_Test_Data object
         *        raw_data       Valid MS_Raw_Data_Global object
         */

        public void ms_init_global(
                          int clear,
                          MS_Admin_Data admin_data,
                          MS_Sample_Data sample_data,
                          MS_Test_Data test_data,
                          MS_Raw_Data_Global raw_data)
        {
            // Same as the four-argument form plus test_data, which takes the test_attributes
            // defaults such as inlet_direct (29) and ionization_ei (41).
            if (null != admin_data)
            {
                init_attributes(admin_data, nAdminA, admin_attributes, clear);
            }

            if (null != sample_data)
            {
                init_attributes(sample_data, nSamp, sample_attributes, clear);
            }

            if (null != test_data)
            {
                init_attributes(test_data, nTest, test_attributes, clear);
            }

            if (null != raw_data)
            {
                init_attributes(raw_data, nRaw, raw_data_attributes, clear);
            }


        }


        /// <summary>
        /// Resets inst_data to its null state, inst_no -9999 and every string null; a null argument
        /// does nothing.
        /// </summary>
        public void ms_init_instrument(bool clear, MS_Instrument_Data inst_data)
        {
            if (null != inst_data)
            {
                init_indexed_variables(inst_data, nInst, instrument_variables, clear);
            }
        }

        /// <summary>
        /// Sets the three counters to -9999 and the three arrays to null; the arrays end up null in
        /// either case of clear.
        /// </summary>
        void ms_init_per_group(bool clear, MS_Raw_Per_Group group_data)
        {
            if (null != group_data)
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
        /// ms_dissociate_id()
        ///
        /// Description: Removes the file identifier from the client table.
        ///
        /// Input Formal Paramters: cdfid -    MS file identifier returned by previous call 
        ///                                    to ms_open_write() or ms_open_read().
        ///
        /// Output Formal Parameters: NONE
        ///
        /// Return:    MS_ERROR - The MS file identifier is not in the client table
        ///                       or the table could not be resized.
        ///                       
        ///            MS_NO_ERROR The identifier was removed. 
        ///
        /// </summary>
        /// <param name="cdfid"></param>
        /// <returns></returns>
        int ms_dissociate_id(int cdfid)
        {
            // Removes cdfid's entry by shifting later entries down one place, then shrinks the
            // array. After the last removal ms_clients becomes null, which client_index treats as
            // empty. Example: removing index 1 of three entries moves entry 2 to index 1 and
            // leaves two.
            int ndx;

            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }

            // The removed entry is dropped here; the shift below then overwrites its slot.
            ms_clients[ndx] =null;
            for (;
                  ndx < ms_client_count - 1;
                  ++ndx)
            {
                ms_clients[ndx] = ms_clients[ndx + 1];
            }
            // The count drops before the resize so the array shrinks to the new count.
            ms_client_count--;
            if (0 != ms_client_count)
            {
                try
                {
                    Array.Resize(ref ms_clients, ms_client_count );
                }
                catch (ArgumentOutOfRangeException)
                {
                    return MS_ERROR;
                }
            }
            else
            {
                // The table is released when it is empty, and ms_associate_id recreates it on the
                // next open.
                ms_clients = null;
            }

            return MS_NO_ERROR;
        }



        /// <summary>
        ///  ms_get_cdffile_type() - Obtain the file type of the input AIA netCDF file.
        ///                          Find the positive result for a test to determine
        ///                          the datafile type per se, GC or MS this code will
        ///                          respond to.
        /// </summary>
        /// <param name="cdffile">The full fielpath obtained by the caller; this
        /// function does not validate the path parameter.</param>
        /// <returns>MS_ERROR If the file cannot be opened or is not identified,
        /// otherwise CDF_MS_TYPE or CDF_GC_TYPE.</returns>
        public int ms_get_cdffile_type( string cdffile )

        {
          // Identifies a file without registering it in ms_clients. Both kinds need point_number.
          // A global ms_template_revision plus a scan_number dimension means MS; otherwise
          // aia_template_revision plus an ordinate_values variable means GC; anything else is
          // MS_ERROR. The finally block closes the file on every return after a successful open.
          int cdfid;
          nc_type att_type;
          int att_length;
          
           
          if (MS_ERROR == (cdfid = AIACommon.ncopen( cdffile,
                                              0))) 
          {
            return MS_ERROR;
          }

          try
          {

              // A file without point_number is rejected before any template attribute is checked.
              if (MS_ERROR == AIACommon.ncdimid(cdfid, "point_number"))
              {
                  return MS_ERROR;
              }
              // MS_ERROR as the variable id addresses global attributes, the same convention
              // read_attributes uses for rows owned by no variable.
              if (MS_ERROR == AIACommon.ncattinq(cdfid, MS_ERROR, "ms_template_revision", out  att_type, out att_length))
              {
                  if (MS_ERROR == AIACommon.ncattinq(cdfid, MS_ERROR, "aia_template_revision", out att_type, out att_length))
                  {
                      return MS_ERROR;
                  }
                  if (MS_ERROR == AIACommon.ncvarid(cdfid, "ordinate_values"))
                  {
                      return MS_ERROR;
                  }
                  return CDF_GC_TYPE;
              }
              if (MS_ERROR == AIACommon.ncdimid(cdfid, "scan_number"))
              {
                  return MS_ERROR;
              }
              return CDF_MS_TYPE;
          }
          finally
          {
              AIACommon.ncclose(cdfid); 
          }
        }

        #region tables


        #region Unnamed_PAIRS (anonymous struct)


        /// <summary>
        /// One row of ms_dimensions: the slot key in MS_Dimensions, the netCDF name, and the fixed
        /// size used on write.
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

        #endregion anonymous struct
        #region Unnamed_PAIRS2 (anonymous struct)
        /// <summary>
        /// Describes one netCDF variable for the generic loops. offset is the slot for its id in
        /// MS_Variables, data_offset the key of the member in the data object, ndim its rank, and
        /// dim the MS_Dimensions keys of its dimensions in order.
        /// </summary>
        internal class MS_Variable_Data
        {
            internal uint offset;
            internal string name;
            internal nc_type datatype;
            internal int data_offset;
            internal int ndim;
            /// <summary>
            /// The default two-element array is replaced by whatever the constructor receives; the
            /// loops read ndim entries from it.
            /// </summary>
            internal int[] dim = new int[2];
            internal MS_Variable_Data(uint offset, string  name, nc_type datatype,int data_offset,int ndim, int[] dim)
            {
                this.offset = offset;
                this.name = name;
                this.datatype = datatype;
                this.data_offset = data_offset;
                this.ndim = ndim;
                this.dim=dim;
            }
        }
        #endregion

        #region Unnamed_PAIRS3 (anonymous struct)
        /// <summary>
        /// One row of an attribute table; mandatory and enumerated are ints that the loops test
        /// against 0.
        /// </summary>
        internal class MS_Attribute_Data
        {
            internal uint offset;
            internal string name;
            internal int id;
            internal nc_type datatype;
            internal int mandatory;
            internal int enumerated;
            /// <summary>
            /// An int code, boxed as int when assigned, so the enum members receiving it must
            /// accept a boxed int.
            /// </summary>
            internal int default_value;
            internal MS_Attribute_Data(uint offset, string name, int id, nc_type datatype, int mandatory, int enumerated, int default_value)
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
        #endregion
        #endregion tables

        #region Unnamed_Tables
        /// <summary>
        /// Fixed-size dimensions defined for every written file and looked up on every read. The
        /// sized point_number and instrument_number dimensions are handled separately by
        /// ms_write_dimensions and ms_read_dimensions.
        /// </summary>
        private static MS_Dimension_Data[] ms_dimensions =
        {
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__2_BYTE_DIM,        "_2_byte_string",      2   ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__4_BYTE_DIM,        "_4_byte_string",      4   ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__8_BYTE_DIM,        "_8_byte_string",      8   ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__16_BYTE_DIM,       "_16_byte_string",    16   ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__32_BYTE_DIM,       "_32_byte_string",    32   ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__64_BYTE_DIM,       "_64_byte_string",    64   ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__128_BYTE_DIM,      "_128_byte_string",  128   ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS__255_BYTE_DIM,      "_255_byte_string",  255   ),
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS_RANGE_DIM,          "range",                2  ), 
            new MS_Dimension_Data(OFFSET_MS_DIMENSIONS_POINT_NUMBER_DIM,   "error_number",         1  ), 
        };



        
        /// <summary>
        /// Single entry for the error_log character variable over error_number rows of 64 bytes;
        /// row 0 maps to MS_Admin_Data.error_log. It is an instance field, unlike the other tables.
        /// </summary>
        private MS_Variable_Data[] error_variables =
        {
            new MS_Variable_Data(OFFSET_MS_VARIABLES_ERROR_LOG_ID,  "error_log", nc_type.NC_CHAR, (int)OFFSET_MS_ADMIN_DATA_ERROR_LOG,2, new int[2] {OFFSET_MS_DIMENSIONS_ERROR_NUMBER_DIM, OFFSET_MS_DIMENSIONS__64_BYTE_DIM}),
        };

        

        /*
         * Specific data to allow initialization of indexed variables and their initial storage
         * spaces.
         */


        static MS_Variable_Data[] instrument_variables = {

            new MS_Variable_Data( OFFSET_MS_VARIABLES_INSTRUMENT_NAME_ID,   "instrument_name",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_NAME,   2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_ID_ID,  "instrument_id",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_ID,     2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_MFR_ID, "instrument_mfr",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_MANUFACTURER,  2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_MODEL_ID,  "instrument_model",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_MODEL_NUMBER,       2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_SERIAL_NO_ID,  "instrument_serial_no",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_SERIAL_NUMBER,      2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_SW_VERSION_ID, "instrument_sw_version",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_SOFTWARE_VERSION,   2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_FW_VERSION_ID, "instrument_fw_version",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_FIRMWARE_VERSION,   2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_OS_VERSION_ID, "instrument_os_version",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_OPERATING_SYSTEM,   2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_APP_VERSION_ID, "instrument_app_version",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_APPLICATION_SOFTWARE,2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM}),
            new MS_Variable_Data(OFFSET_MS_VARIABLES_INSTRUMENT_COMMENTS_ID, "instrument_comments",
                            nc_type.NC_CHAR,  OFFSET_MS_INSTRUMENT_DATA_COMMENTS,     2,  new int[] {OFFSET_MS_DIMENSIONS_INSTRUMENT_NUMBER_DIM,
                                         OFFSET_MS_DIMENSIONS__32_BYTE_DIM})    };



        #endregion Unnamed_Tables


        #region tables


  
        /// <summary>
        /// Codes 0–2 match 'Centroided Mass Spectrum', 'Continuum Mass Spectrum' and 'Library Mass
        /// Spectrum' in ms_enums.
        /// </summary>
        public enum ms_admin_expt_t
        {
            expt_centroid,
            expt_continuum,
            expt_library,
        }

      
        #region Unnamed_Ms_enums (anonymous enum)

        //*
        //* dimension identifier and size
        //*

        internal struct ms_dim
        {
            /// <summary>
            /// Value type, so every copy carries its own id and size, independent of the
            /// MS_Dimensions slot it came from.
            /// </summary>
            internal int id;
            /// <summary>
            /// Element count of the dimension; 0 when the dimension was not found on read.
            /// </summary>
            internal int size;
        }

        /// <summary>
        /// Codes 76–79 match 'Short', 'Long', 'Float' and 'Double' in ms_enums, and ms_types pairs
        /// them with NC_SHORT, NC_INT, NC_FLOAT and NC_DOUBLE.
        /// </summary>
        public enum ms_data_format_t
        {
            data_short = 76,         /* short     INTEGER 2-byte SignedInteger   */
            data_long,               /* long      INTEGER 4-byte SignedInteger   */
            data_float,              /* float      REAL 4-byte          */
            data_double              /* double     REAL 8-byte          */
        }


        /// <summary>
        /// Codes 86–91 match the intensity literals in ms_enums, from 'Total Counts' to 'Other
        /// Intensity'.
        /// </summary>
        internal enum ms_data_intensity_t
        {
            intensity_counts = 86,   /* "Total Counts"              86         */
            intensity_cps,           /* "Counts Per Second"         87         */
            intensity_volts,         /* "Volts"                     88         */
            intensity_current,       /* "Current"                   89         */
            intensity_arbitrary,     /* "Arbitrary Intensity Units" 90         */
            intensity_other          /* "Other Intensity"           91         */
        }

        /// <summary>
        /// Codes 80–82 match 'M/Z', 'Arbitrary Mass Units' and 'Other Mass'.
        /// </summary>
        internal enum ms_data_mass_t
        {
            mass_m_z = 80,           /* "M/Z"                 80         */
            mass_arbitrary,          /* "Arbitrary Mass Units"    81         */
            mass_other               /* "Other Mass"            82         */
        }


        /// <summary>
        /// Codes 83–85 match 'Seconds', 'Arbitrary Time Units' and 'Other Time'.
        /// </summary>
        public enum ms_data_time_t
        {
            time_seconds = 83,       /* Seconds                  83         */
            time_arbitrary,          /* Arbitrary Time Units        84         */
            time_other               /* Other Time                85         */
        }

        /// <summary>
        /// Codes 92–94 have no literal in ms_enums, so ms_enum_to_string returns null for them and
        /// write_attributes leaves the uniform_sampling_flag attribute out.
        /// </summary>
        public enum ms_data_uniform_t
        {
            uniform_yes = 92,        /* YES                  92         */
            uniform_no,                  /* NO                     93         */
            uniform_undetermined     /* UNDETERMINED             94         */
        }

        /// <summary>
        /// Codes 3–8 match 'Solid', 'Liquid', 'Gas', 'Supercritical Fluid', 'Plasma' and 'Other
        /// State'.
        /// </summary>
        internal enum ms_sample_state_t
        {
            state_solid = 3,
            state_liquid,
            state_gas,
            state_supercrit,
            state_plasma,
            state_other
        }

        /// <summary>
        /// Codes 56–63 match the detector literals from 'Electron Multiplier' to 'Other Detector'
        /// in this order.
        /// </summary>
        internal enum ms_test_detector_t
        {
            detector_em = 56,
            detector_pm,
            detector_focal,
            detector_cup,
            detector_dynode_em,
            detector_dynode_pm,
            detector_multicoll,
            detector_other
        }

        /// <summary>
        /// Codes 69–71 match 'Up', 'Down' and 'Other Direction'.
        /// </summary>
        internal enum ms_test_direction_t
        {
            direction_up = 69,
            direction_down,
            direction_other
        }

        /// <summary>
        /// Codes 66–68 match 'Mass Scan', 'Selected Ion Detection' and 'Other Function'.
        /// </summary>
        internal enum ms_test_function_t
        {
            function_scan = 66,
            function_sid,
            function_other
        }

        /// <summary>
        /// Codes 25–40 follow the inlet literals, from 'Membrane Separator' (25) through 'Direct
        /// Inlet Probe' (29) to 'Other Inlet' (40).
        /// </summary>
        public enum ms_test_inlet_t
        {
            inlet_membrane = 25,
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
            inlet_other
        }

        /// <summary>
        /// Codes 41–53 follow the ionization literals, from 'Electron Impact' (41) to 'Other
        /// Ionization' (53).
        /// </summary>
        internal enum ms_test_ioniz_t
        {
            ionization_ei = 41,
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
            ionization_other
        }

        /// <summary>
        /// Codes 72–75 match 'Linear', 'Exponential', 'Quadratic' and 'Other Law'.
        /// </summary>
        internal enum ms_test_law_t
        {
            law_linear = 72,
            law_exponential,
            law_quadratic,
            law_other
        }

        /// <summary>
        /// Codes 54 and 55 match 'Positive Polarity' and 'Negative Polarity'.
        /// </summary>
        internal enum ms_test_polarity_t
        {
            polarity_plus = 54,
            polarity_minus
        }

        /// <summary>
        /// Codes 64 and 65 match 'Constant Resolution' and 'Proportional Resolution'.
        /// </summary>
        internal enum ms_test_res_t
        {
            resolution_constant = 64,
            resolution_proportional
        }

        /// <summary>
        /// Codes 9–24 follow the chromatography literals; 21 and 22 (separation_gc, separation_lc)
        /// have no literal in ms_enums.
        /// </summary>
        public enum ms_test_separation_t
        {
            separation_glc = 9,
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
            separation_gc,
            separation_lc,
            separation_other,
            separation_none
        }

        #endregion anonymous enum

        #region ms_attdata
        /*
         *BEGIN: ms_attdata 
         *
         *DESCRIPTION: Global attribute definitions.
         *
         *These tables define the internal knowledge about the contents
         *of the AIA netCDF files' attribute values.
         *
         *Administrative: attributes - includes creation time, owner,
         *                experiment information, program information,
         *                source file and format information, revision
         *                information.
         *
         *Sample:         attributes - includes state and comments.
         *
         *Raw Data:       attributes - includes time and intensity information.
         *
         *offset            offset of the member in the administrative, sample,
         *                  test or raw data object.
         *                  
         *id                Offset of the owning variable's ID in MS_Variables,
         *                  or MS_ERROR for a global attribute.
         *
         *type              Indicates the datatype of the NetCDF attribute.
         *
         *mandatory         Mandatory attributes MUST be defined.  If the attribute
         *                  is optional then this value is zero.
         *
         *enumerated        Enumerated types use enumerated constants to identify
         *                  the value.
         *
         *default_value     Value used for enumerated attributes that are absent.
         */



        static MS_Attribute_Data[] raw_data_attributes =
        {
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_UNITS, "detector_unit",             MS_ERROR, nc_type.NC_CHAR,  0,  1,  (int)ms_data_intensity_t.intensity_arbitrary),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_OFFSET,  "add_offset",              OFFSET_MS_VARIABLES_ORDINATE_VALUES_ID, nc_type.NC_DOUBLE,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_FACTOR,  "scale_factor",             OFFSET_MS_VARIABLES_ORDINATE_VALUES_ID, nc_type.NC_DOUBLE, 0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_LABEL,   "long_name",                OFFSET_MS_VARIABLES_ORDINATE_VALUES_ID, nc_type.NC_CHAR,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_STARTING_SCAN_NUMBER, "starting_scan_number",        MS_ERROR, nc_type.NC_INT,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MIN,  "global_time_min",             MS_ERROR, nc_type.NC_DOUBLE,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_AXIS_GLOBAL_MAX,   "global_time_max",             MS_ERROR, nc_type.NC_DOUBLE,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MIN,  "global_intensity_min",        MS_ERROR, nc_type.NC_DOUBLE,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_INTENSITY_AXIS_GLOBAL_MAX,  "global_intensity_max",        MS_ERROR, nc_type.NC_DOUBLE,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_RETENTION_UNIT,  "retention_unit",             MS_ERROR, nc_type.NC_CHAR,  0,  1,  (int)ms_data_time_t.time_seconds),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_TIME_FACTOR,  "time_factor",                  MS_ERROR, nc_type.NC_DOUBLE,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_UNIFORM_SAMPLING_FLAG,  "uniform_sampling_flag",        OFFSET_MS_VARIABLES_ORDINATE_VALUES_ID, nc_type.NC_CHAR,  0,  1,  (int)ms_data_uniform_t.uniform_undetermined),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_RUN_TIME,  "actual_run_time_length",            MS_ERROR, nc_type.NC_DOUBLE,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_DELAY_TIME,   "actual_delay_time",                MS_ERROR, nc_type.NC_DOUBLE,  0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_RAW_DATA_GLOBAL_COMMENTS,  "raw_data_comments",            MS_ERROR, nc_type.NC_CHAR,  0,  0,  0),        
        };

        /// <summary>
        /// Read by ms_read_global and written by ms_write_global; every row is a global attribute.
        /// Four rows are mandatory on read: dataset_completeness, aia_template_revision,
        /// netcdf_revision and injection_date_time_stamp.
        /// </summary>
        static MS_Attribute_Data[] admin_attributes =
        {
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_DATASET_COMPLETENESS,  "dataset_completeness",        MS_ERROR, nc_type.NC_CHAR, 1,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_MS_TEMPLATE_REVISION,  "aia_template_revision",      MS_ERROR, nc_type.NC_CHAR,  1,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NETCDF_REVISION,  "netcdf_revision",            MS_ERROR, nc_type.NC_CHAR,  1,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_LANGUAGES,  "languages",                 MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_COMMENTS,  "administrative_comments",    MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_DATASET_ORIGIN,  "dataset_origin",             MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_DATASET_OWNER,  "dataset_owner",              MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NETCDF_DATE_TIME,  "dataset_date_time_stamp",      MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_TITLE,  "experiment_title",            MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_DATE_TIME,  "injection_date_time_stamp",    MS_ERROR, nc_type.NC_CHAR,  1,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_0,  "experiment_x_ref_0",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_1,  "experiment_x_ref_1",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_2,  "experiment_x_ref_2",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXPERIMENT_X_REF_3,  "experiment_x_ref_3",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_OPERATOR_NAME,  "operator_name",               MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_PRE_EXPT_PROGRAM_NAME,  "pre_experiment_program_name",  MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_POST_EXPT_PROGRAM_NAME,  "post_experiment_program_name", MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_SOURCE_FILE_REFERENCE,  "source_file_reference",       MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_SOURCE_FILE_FORMAT,  "source_file_format",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_SOURCE_FILE_DATE_TIME,  "source_file_date_time_stamp",  MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_0,  "external_file_ref_0",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_1,  "external_file_ref_1",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_2,  "external_file_ref_2",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_EXTERNAL_FILE_REF_3,  "external_file_ref_3",          MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_0, "calibration_history_0",       MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_1,  "calibration_history_1",       MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_2,  "calibration_history_2",       MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_CALIBRATION_HISTORY_3,  "calibration_history_3",       MS_ERROR, nc_type.NC_CHAR,  0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_SEPARATION_EXPERIMENT_TYPE,  "separation_experiment_type",  MS_ERROR, nc_type.NC_CHAR, 0,   1,  (int)ms_test_separation_t.separation_gc),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_PROCESSED,  "number_of_times_processed",    MS_ERROR,  nc_type.NC_INT,   0,   0,  0),
            new MS_Attribute_Data(OFFSET_MS_ADMIN_DATA_NUMBER_TIMES_CALIBRATED,  "number_of_times_calibrated",   MS_ERROR,  nc_type.NC_INT,   0,   0,  0),        
        };

        /// <summary>
        /// Fourteen optional global string attributes; only sample_state is enumerated.
        /// </summary>
        static MS_Attribute_Data[] sample_attributes =
        {
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_INTERNAL_ID,  "sample_internal_id",   MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_EXTERNAL_ID,  "sample_external_id",   MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_RECEIPT_DATE_TIME,  "sample_receipt_date_time_stamp",   MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_OWNER,  "sample_owner",       MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_PROCEDURE_NAME,  "sample_procedure_name",    MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_MATRIX,  "sample_matrix",       MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_STORAGE,  "sample_storage",      MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_DISPOSAL,  "sample_disposal",     MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_HISTORY,  "sample_history",      MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_PREP_PROCEDURE,  "sample_prep_procedure",   MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_PREP_COMMENTS,  "sample_prep_comments",    MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_MANUAL_HANDLING,  "sample_manual_handling",  MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_COMMENTS,  "sample_comments",        MS_ERROR,  nc_type.NC_CHAR,   0,  0,  0),
            new MS_Attribute_Data(OFFSET_MS_SAMPLE_DATA_STATE,  "sample_state",           MS_ERROR,  nc_type.NC_CHAR,   0,  1,  (int)ms_sample_state_t.state_other),        
        };

        /// <summary>
        /// Supplies the defaults for the five-argument ms_init_global; each enumerated row names
        /// its default code.
        /// </summary>
        static MS_Attribute_Data[] test_attributes =
        {
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SEPARATION_TYPE,  "test_separation_type",                     MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_separation_t.separation_none),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_MS_INLET,  "test_ms_inlet",                                MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_inlet_t.inlet_direct),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_MS_INLET_TEMPERATURE,  "test_ms_inlet_temperature",                        MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_IONIZATION_MODE,  "test_ionization_mode",                            MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_ioniz_t.ionization_ei),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_IONIZATION_POLARITY, "test_ionization_polarity",                        MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_polarity_t.polarity_plus),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_ELECTRON_ENERGY, "test_electron_energy",                            MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_LASER_WAVELENGTH,  "test_laser_wavelength",                            MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_REAGENT_GAS,  "test_reagent_gas",                               MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_REAGENT_GAS_PRESSURE,  "test_reagent_gas_pressure",                       MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_FAB_TYPE,  "test_fab_type",                                MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_FAB_MATRIX,  "test_fab_matrix",                              MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SOURCE_TEMPERATURE,               "test_source_temperature",                     MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_FILAMENT_CURRENT,                 "test_filament_current",                      MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_EMISSION_CURRENT,                 "test_emission_current",                      MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_ACCELERATING_POTENTIAL,           "test_accelerating_potential",                 MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_DETECTOR_TYPE,                    "test_detector_type",                         MS_ERROR,       nc_type.NC_CHAR,        0,   1,         (int)ms_test_detector_t.detector_em),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_DETECTOR_POTENTIAL,               "test_detector_potential",                     MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_DETECTOR_ENTRANCE_POTENTIAL,      "test_detector_entrance_potential",            MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_RESOLUTION_TYPE,                  "test_resolution_type",                        MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_res_t.resolution_constant),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_RESOLUTION_METHOD,                "test_resolution_method",                      MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_FUNCTION,                    "test_scan_function",                         MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_function_t.function_scan),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_DIRECTION,                   "test_scan_direction",                        MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_direction_t.direction_up),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_LAW,                         "test_scan_law",                             MS_ERROR,       nc_type.NC_CHAR,         0,   1,         (int)ms_test_law_t.law_linear),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_SCAN_TIME,                       "test_scan_time",                             MS_ERROR,       nc_type.NC_FLOAT,        0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_MASS_CALIBRATION_FILE,            "mass_calibration_file",                       MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_EXTERNAL_REFERENCE_FILE,          "test_external_reference_file",                MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_INTERNAL_REFERENCE_FILE,          "test_internal_reference_file",                MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
            new MS_Attribute_Data(OFFSET_MS_TEST_DATA_COMMENTS,                         "test_comments",                               MS_ERROR,       nc_type.NC_CHAR,         0,   0,         0),
        };

        #endregion ms_attdata
        #endregion tables


        /* FUNCTION NAME: ms_write_global
        *
        * DESCRIPTION:  Procedure to write out NetCDF 'global attributes' for the instrument
        *                 data file.
        *
        * INPUT FORMAL PARAMETERS:  cdfid -    identifies the succesfully open output file.
        *
        *               admin_data - values for administrative types.
        *
        *               sample_data - values for sample types.
        *
        *               raw_data - values for raw data types.
        *
        * OUTPUT FORMAL PARAMETERS:     NONE
        *
        * RETURNS:   MS_ERROR    The function encountered an error writing out the
        *                                    global attributes.
        *
        *            MS_NO_ERROR    The function successfully wrote out the global attributes.
        */
        public int ms_write_global(
                                        int cdfid, /* self explanatory */
                                        MS_Admin_Data admin_data,
                                        MS_Sample_Data sample_data,
                                        MS_Raw_Data_Global raw_data)        
        {
            // Re-enters define mode, writes the admin, sample and raw-data attributes, leaves
            // define mode, then writes the error log row as variable data. The four fixed admin
            // values are substituted for the write and reset to null afterwards, so admin_data
            // holds null in those members after the call.
            int status;
            int ndx;

            // All three objects are required, because each is written in turn.
            if (null == admin_data || null == sample_data || null == raw_data)
            {
                return MS_ERROR;
            }

            if (MS_ERROR == (ndx = client_index(cdfid)))
            {
                return MS_ERROR;
            }

            MS_Dimensions dims = ms_clients[ndx].dims;
            MS_Variables vars = ms_clients[ndx].vars;
            // ms_open_write ended define mode, and netCDF only allows attributes to be added in
            // define mode.
            AIACommon.ncredef(cdfid);
            admin_data.dataset_completeness = ms_completeness_att;
            admin_data.ms_template_revision = ms_template_att;
            admin_data.netcdf_revision = ms_netcdf_att;
            admin_data.languages = ms_languages_att;
            // status is kept rather than returned at once, so the four substituted members are
            // reset even when writing fails.
            status = write_attributes(cdfid, nAdminA, vars, admin_attributes, admin_data);
            admin_data.dataset_completeness = null;
            admin_data.ms_template_revision = null;
            admin_data.netcdf_revision = null;
            admin_data.languages = null;
            if (MS_ERROR == status)
            {
                return MS_ERROR;
            }
            // Sample attributes are all global strings plus the sample_state literal.
            if (MS_ERROR == write_attributes(cdfid,
                                   nSamp,
                                   vars,
                                   sample_attributes,
                                   sample_data))
            {
                return MS_ERROR;
            }
            if (MS_ERROR == write_attributes(cdfid,
                                   nRaw,
                                   vars,
                                   raw_data_attributes,
                                   raw_data))
            {
                return MS_ERROR;
            }
            else
            {
                // Back to data mode before write_info, which writes variable values rather than
                // attributes.
                AIACommon.ncendef(cdfid);
            }

            //
            // put error_log
            //

            if (MS_ERROR == write_info(cdfid,
                                    vars,
                                    dims,
                                    -1,
                                    nError,
                                   admin_data,
                                   error_variables))
            {
                return MS_ERROR;
            }
            return MS_NO_ERROR;
        }

        /*
         *END SUBROUTINE NAME: ms_write_global()
         */
    }
}
