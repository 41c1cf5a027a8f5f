// Strongly typed access to Resources.resx (the message texts of LCDataWriter).
using System.Globalization;
using System.Resources;

namespace Agilent.MassSpectrometry.Acquisition.Properties
{
    internal class Resources
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Agilent.MassSpectrometry.Acquisition.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string IDS_ACQDIR_NOTEXIST => ResourceManager.GetString("IDS_ACQDIR_NOTEXIST", Culture);
        internal static string IDS_ADD_CHROMATOGRAM_FAILED => ResourceManager.GetString("IDS_ADD_CHROMATOGRAM_FAILED", Culture);
        internal static string IDS_ADD_SIGNAL_FAILED => ResourceManager.GetString("IDS_ADD_SIGNAL_FAILED", Culture);
        internal static string IDS_ADD_SPECTRUM_FAILED => ResourceManager.GetString("IDS_ADD_SPECTRUM_FAILED", Culture);
        internal static string IDS_DATAFILE_CLOSE_FAILED => ResourceManager.GetString("IDS_DATAFILE_CLOSE_FAILED", Culture);
        internal static string IDS_DATAFILE_NOTEXIST => ResourceManager.GetString("IDS_DATAFILE_NOTEXIST", Culture);
        internal static string IDS_DATAFILE_OPEN_FAILED => ResourceManager.GetString("IDS_DATAFILE_OPEN_FAILED", Culture);
        internal static string IDS_DEVICE_MGR_NULL => ResourceManager.GetString("IDS_DEVICE_MGR_NULL", Culture);
        internal static string IDS_END_DEVICE_FAILED => ResourceManager.GetString("IDS_END_DEVICE_FAILED", Culture);
        internal static string IDS_EXPECTED_FILE_VERSION => ResourceManager.GetString("IDS_EXPECTED_FILE_VERSION", Culture);
        internal static string IDS_FOR_DEVICE => ResourceManager.GetString("IDS_FOR_DEVICE", Culture);
        internal static string IDS_GIVEN_FILE_VERSION => ResourceManager.GetString("IDS_GIVEN_FILE_VERSION", Culture);
        internal static string IDS_INVALID_ORDINAL_NUM => ResourceManager.GetString("IDS_INVALID_ORDINAL_NUM", Culture);
        internal static string IDS_NEED_TO_CLOSE_FILE => ResourceManager.GetString("IDS_NEED_TO_CLOSE_FILE", Culture);
        internal static string IDS_START_DEVICE_FAILED => ResourceManager.GetString("IDS_START_DEVICE_FAILED", Culture);
    }
}
