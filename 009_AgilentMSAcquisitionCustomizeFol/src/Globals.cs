namespace Agilent.MSAcquisition.CustomizeFolder
{
    internal class Globals
    {
        public const int DEFAULDT_ICON_INDEX = 0;
        /// <summary>
        /// These constants are appended straight to caller paths, so each one begins with a
        /// backslash.
        /// </summary>
        public const string ACQDATA_FOLDER = "\\AcqData";
        public const string DESKTOP_INI_FILE = "\\desktop.ini";
        public const string MASSHUNTERDATAFILE_ICON = "\\system32\\tallalorMassHunter.ico";
    }
}
