using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;

namespace BasicTypes
{
    /// <summary>
    /// Zero means the charge type is unknown.
    /// </summary>
    public enum IonizationChargeType
    {
        Unkonwn = 0,
        Proton,
        Electron
    }

    public interface ISpectrum
    {
        /// <summary>
        /// Returns the signal values that fall in the given bin range.
        /// </summary>
        float[] GetImage(Mathematics.RangeInt binRange);

        /// <summary>
        /// Number of signals in the spectrum.
        /// </summary>
        int SignalCount { get; }

        float RT { get; set; }

        /// <summary>
        /// Summed height over the whole spectrum.
        /// </summary>
        float SummedHeight { get; }

        /// <summary>
        /// Provides the summed height within the specified range...
        /// Note that this is usually only called after many redundant calls of the parameterless
        /// method. see that for this method's purpose / usefulness.
        /// </summary>
        /// <param name="XRange"></param>
        /// <param name="searchStartSignalIndex"></param>
        /// <returns></returns>
        float CalculateSummmedHeight(Mathematics.RangeDouble XRange, ref int searchStartSignalIndex);

        /// <summary>
        /// The time-of-flight calibration attached to this spectrum.
        /// </summary>
        TOFCalib Calib { get; set; }
    }
}
