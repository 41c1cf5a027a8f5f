namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    ///   A strongly-typed resource class of the data-access texts.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.DataAccess.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string APSE_Parameters
        {
            get { return ResourceManager.GetString("APSE_Parameters", resourceCulture); }
        }

        internal static string Accumulation_Time_Array
        {
            get { return ResourceManager.GetString("Accumulation_Time_Array", resourceCulture); }
        }

        internal static string AcqMetaData_Is_Null
        {
            get { return ResourceManager.GetString("AcqMetaData_Is_Null", resourceCulture); }
        }

        internal static string Adding_Description_Information
        {
            get { return ResourceManager.GetString("Adding_Description_Information", resourceCulture); }
        }

        internal static string Arrays_Are_Not_Of_Equal_Size
        {
            get { return ResourceManager.GetString("Arrays_Are_Not_Of_Equal_Size", resourceCulture); }
        }

        internal static string Background_Spectra_For_Spectrum_Filter
        {
            get { return ResourceManager.GetString("Background_Spectra_For_Spectrum_Filter", resourceCulture); }
        }

        internal static string Background_Spectrum_Cannot_Be_MSMS
        {
            get { return ResourceManager.GetString("Background_Spectrum_Cannot_Be_MSMS", resourceCulture); }
        }

        internal static string Chrom_Desc
        {
            get { return ResourceManager.GetString("Chrom_Desc", resourceCulture); }
        }

        internal static string Data_Access_Units_And_Range_Units_Do_Not_Match
        {
            get { return ResourceManager.GetString("Data_Access_Units_And_Range_Units_Do_Not_Match", resourceCulture); }
        }

        internal static string Designated_Background_Spectra_Subtraction_Not_Supported_For_UV
        {
            get { return ResourceManager.GetString("Designated_Background_Spectra_Subtraction_Not_Supported_For_UV", resourceCulture); }
        }

        internal static string Designated_Background_Spectrum_Cannot_Be_Null
        {
            get { return ResourceManager.GetString("Designated_Background_Spectrum_Cannot_Be_Null", resourceCulture); }
        }

        internal static string Detector_Mode_Array
        {
            get { return ResourceManager.GetString("Detector_Mode_Array", resourceCulture); }
        }

        internal static string Device_Display_Name
        {
            get { return ResourceManager.GetString("Device_Display_Name", resourceCulture); }
        }

        internal static string Device_Table_Ref
        {
            get { return ResourceManager.GetString("Device_Table_Ref", resourceCulture); }
        }

        internal static string Done_Preparing_Chromatograms
        {
            get { return ResourceManager.GetString("Done_Preparing_Chromatograms", resourceCulture); }
        }

        internal static string ExcludeParamSet_Not_Valid
        {
            get { return ResourceManager.GetString("ExcludeParamSet_Not_Valid", resourceCulture); }
        }

        internal static string Fill_Spectral_Chrom_Description
        {
            get { return ResourceManager.GetString("Fill_Spectral_Chrom_Description", resourceCulture); }
        }

        internal static string Fill_Spectral_Chrom_Description_MSDetails
        {
            get { return ResourceManager.GetString("Fill_Spectral_Chrom_Description_MSDetails", resourceCulture); }
        }

        internal static string FxData_Cannot_Be_Null
        {
            get { return ResourceManager.GetString("FxData_Cannot_Be_Null", resourceCulture); }
        }

        internal static string MSDetails_Should_Not_Be_Null
        {
            get { return ResourceManager.GetString("MSDetails_Should_Not_Be_Null", resourceCulture); }
        }

        internal static string Nominal_Mass_Not_Found_In_xArray
        {
            get { return ResourceManager.GetString("Nominal_Mass_Not_Found_In_xArray", resourceCulture); }
        }

        internal static string Non_MS_Type_Spectra_Subtraction_Not_Supported
        {
            get { return ResourceManager.GetString("Non_MS_Type_Spectra_Subtraction_Not_Supported", resourceCulture); }
        }

        internal static string PSetExtractChrom_Object
        {
            get { return ResourceManager.GetString("PSetExtractChrom_Object", resourceCulture); }
        }

        internal static string PSetExtractChrom_Object_Not_Valid
        {
            get { return ResourceManager.GetString("PSetExtractChrom_Object_Not_Valid", resourceCulture); }
        }

        internal static string PSetExtractSpectrum
        {
            get { return ResourceManager.GetString("PSetExtractSpectrum", resourceCulture); }
        }

        internal static string PSetExtractSpectrum_Object
        {
            get { return ResourceManager.GetString("PSetExtractSpectrum_Object", resourceCulture); }
        }

        internal static string PSetExtractSpectrum_Object_Not_Valid
        {
            get { return ResourceManager.GetString("PSetExtractSpectrum_Object_Not_Valid", resourceCulture); }
        }

        internal static string PSetTofCalibration
        {
            get { return ResourceManager.GetString("PSetTofCalibration", resourceCulture); }
        }

        internal static string PSetUnit_Parameter_Cannot_Be_Null
        {
            get { return ResourceManager.GetString("PSetUnit_Parameter_Cannot_Be_Null", resourceCulture); }
        }

        internal static string PSetUnits_Expected_To_Be_Not_Null
        {
            get { return ResourceManager.GetString("PSetUnits_Expected_To_Be_Not_Null", resourceCulture); }
        }

        internal static string Peak_Object_Cannot_Be_Null
        {
            get { return ResourceManager.GetString("Peak_Object_Cannot_Be_Null", resourceCulture); }
        }

        internal static string Precision_Not_Found
        {
            get { return ResourceManager.GetString("Precision_Not_Found", resourceCulture); }
        }

        internal static string Range_Cannot_Be_Null
        {
            get { return ResourceManager.GetString("Range_Cannot_Be_Null", resourceCulture); }
        }

        internal static string Reading_Chromatogram_Information
        {
            get { return ResourceManager.GetString("Reading_Chromatogram_Information", resourceCulture); }
        }

        internal static string Rejection_Flag_Array
        {
            get { return ResourceManager.GetString("Rejection_Flag_Array", resourceCulture); }
        }

        internal static string SetUnitValue
        {
            get { return ResourceManager.GetString("SetUnitValue", resourceCulture); }
        }

        internal static string Source_Chromatogram
        {
            get { return ResourceManager.GetString("Source_Chromatogram", resourceCulture); }
        }

        internal static string Spec_Type_Cannot_Be_Unspecified
        {
            get { return ResourceManager.GetString("Spec_Type_Cannot_Be_Unspecified", resourceCulture); }
        }

        internal static string Spectrum_Objects_Cannot_Be_Null
        {
            get { return ResourceManager.GetString("Spectrum_Objects_Cannot_Be_Null", resourceCulture); }
        }

        internal static string Starting
        {
            get { return ResourceManager.GetString("Starting", resourceCulture); }
        }

        internal static string This_Spectrum_Type_Is_Not_Supported
        {
            get { return ResourceManager.GetString("This_Spectrum_Type_Is_Not_Supported", resourceCulture); }
        }

        internal static string UV_Spectrum
        {
            get { return ResourceManager.GetString("UV_Spectrum", resourceCulture); }
        }
    }
}
