namespace Agilent.MSAcquisition.CustomizeFolder
{
    internal class Globals
    {
        public const int DEFAULDT_ICON_INDEX = 0;
        /// <summary>
        /// These constants are appended straight to caller paths, so each one begins with a
        /// directory separator.
        /// </summary>
        public static readonly string ACQDATA_FOLDER = System.IO.Path.DirectorySeparatorChar + "AcqData";
        public static readonly string DESKTOP_INI_FILE = System.IO.Path.DirectorySeparatorChar + "desktop.ini";
        public static readonly string MASSHUNTERDATAFILE_ICON = System.IO.Path.Combine(System.IO.Path.DirectorySeparatorChar + "system32", "tallalorMassHunter.ico");
    }
}
