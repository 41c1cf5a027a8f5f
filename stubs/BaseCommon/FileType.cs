// Stands in for the data-system enum of binary file type codes written at the head of each data file (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum FileType
    {
        Unspecified = 0,
        MSScan = 0x101,
        MSPeak = 0x102,
        MSProfile = 0x103,
        MSMassCal = 0x104,
        MSScanActuals = 0x105,
        MSPeriodicActuals = 0x106,
        Contents = 0x107,
        MSScan_XSpecific = 0x108,
        D = MSScan,
        ProfileData = MSProfile,
        PeakData = MSPeak,
        RawMSMassCal = MSMassCal,
        RawMSProfile = MSProfile,
        RawMSPeak = MSPeak,
        PeriodicActual = MSPeriodicActuals,
        MassSpecProfileBin = MSProfile,
        MassSpecPeakBin = MSPeak,
        MassSpecCalibrationBin = MSMassCal,
    }
}
