using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines the CGC (Common Global Constants) class.
    /// </summary>
    internal static class CGC
    {
        /// <summary> Author of this algorithm. </summary>
        public const string AUTHOR_NAME = "Agilent Technologies, Inc.";

        /// <summary> Algorithm version.</summary>
        public const string ALGORITHM_VERSION = "1.0";

        /// <summary> The index of X value. </summary>
        internal const int XPointIndex = 0;

        /// <summary> The index of Y value. </summary>
        internal const int YPointIndex = 1;

        /// <summary>
        /// Chromatogram Data units
        /// </summary>
        internal const DataUnit DEFAULT_CHROM_X_DATAUNIT = DataUnit.Minute;

        /// <summary>
        /// Chromatogram DataValue type
        /// </summary>
        internal const DataValueType DEFAULT_CHROM_X_DATAVALUETYPE = DataValueType.Time;

        /// <summary>
        /// Chromatogram Data units
        /// </summary>
        internal const DataUnit DEFAULT_CHROM_Y_DATAUNIT = DataUnit.AbsoluteCounts;

        /// <summary>
        /// Chromatogram DataValue type
        /// </summary>
        internal const DataValueType DEFAULT_CHROM_Y_DATAVALUETYPE = DataValueType.Abundance;

        /// <summary>
        /// Spectra Data units
        /// </summary>
        internal const DataUnit DEFAULT_SPEC_X_DATAUNIT = DataUnit.MZ;

        /// <summary>
        /// Spectra DataValue type
        /// </summary>
        internal const DataValueType DEFAULT_SPEC_X_DATAVALUETYPE = DataValueType.ExactMass;

        /// <summary>
        /// Start
        /// </summary>
        public const string STR_START = "Starting";

        /// <summary>
        /// Done
        /// </summary>
        public const string STR_DONE = "Done preparing chromatograms";

        /// <summary>
        /// Opening File
        /// </summary>
        public const string STR_OPENINGFILE = "Opening file and reading data";

        /// <summary>
        /// Done
        /// </summary>
        public const string STR_DONE_OPENINGFILE = "Done opening file";

        /// <summary>
        /// Reading chrom info
        /// </summary>
        public const string STR_CHROMDATACREATIONSTART = "Reading chromatogram information";

        /// <summary>
        /// Adding description
        /// </summary>
        public const string STR_FILLDESCRIPTIONSTART = "Adding description information";

        /// <summary>
        /// TraceSwitch that controls tracing.
        /// </summary>
        public static TraceSwitch TS = new TraceSwitch("CoreDataAccess", "Debugging");

    }
}
