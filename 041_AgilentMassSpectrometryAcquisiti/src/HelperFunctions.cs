using System;
namespace Agilent.MassSpectrometry.Acquisition
{
    using TraceMe = Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe;

    internal class HelperFunctions
    {
        private const string TRACEKEY_LCDATAWRITER = "LCDW";

        /// <summary>
        /// The private constructor stops instances being made; only the static members are used.
        /// </summary>
        private HelperFunctions()
        {
            TraceMe.TR_SET_MODULE(TRACEKEY_LCDATAWRITER);
            TraceMe.Entry(1, "HelperFunctions::HelperFunctions");
            TraceMe.Exit(1, "HelperFunctions::HelperFunctions");
        }

        /// <summary>
        /// Adds only a single trailing directory separator when none is present, so "C:\Data" becomes
        /// "C:\Data\" and "C:\Data\" is left as it is. A null name throws.
        /// </summary>
        public static string AppendDoubleBackSlash(string DirName)
        {
            TraceMe.Entry(1, "HelperFunctions::AppendDoubleBackSlash");
            if (!DirName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                DirName += System.IO.Path.DirectorySeparatorChar;
            }
            TraceMe.TracePrint(1, "", "Dir Name:- " + DirName);
            TraceMe.Exit(1, "HelperFunctions::AppendDoubleBackSlash");
            return DirName;
        }
    }
}
